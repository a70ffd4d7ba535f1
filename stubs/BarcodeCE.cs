// Stand-in for the print engine's barcode part (BarcodeCE), printing on the same stand-in
// printer as PrinterCE. ZXing.Net gives the bar patterns; the UPC/EAN add-ons, POSTNET and
// the check characters that ZXing leaves to its caller are made here.
using System;
using System.Drawing;
using System.Linq;
using ZXing.OneD;

namespace FieldSoftware.PrinterCE_NetCF
{
	public class BarcodeCE : PrinterCE
	{
		public enum TYPE_UPC { PCE_UPCA, PCE_UPCE, PCE_EAN13, PCE_EAN8 }
		public enum TYPE_MSI { PCE_MOD1010_MOD10, PCE_MOD1110_MOD10, PCE_MOD1010_NOCHECKSUM }
		public enum TYPE_128 { PCE_128AUTO, PCE_EAN128 }
		public enum TYPE_CODABAR { PCE_BASE, PCE_CHECKSUM16 }
		public enum TYPE_39 { PCE_CODE39, PCE_CODE39_CHK, PCE_CODE39_HIBC }
		public enum TYPE_2of5 { PCE_2of5INTERL_BASE, PCE_2of5INTERL_CHECKSUM }
		public enum BARCODE_FIT { PCE_BARCODE_FIT_SMALLER }

		const float ModuleDots = 2f;				// narrowest bar: 0.01 in
		const float BarDots = 0.4f * Dpi;			// bars 0.4 in high
		const double LabelPoints = 6;				// a label under them 0.1 in high: 1/2 in in all
		// UPC/EAN digits in the L (odd parity) set; R is the complement, G the reversed R.
		static readonly string[] lCodes = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
		// Parity of the five digits of an EAN-5 add-on, by its check value.
		static readonly string[] addOn5Parity = { "GGLLL", "GLGLL", "GLLGL", "GLLLG", "LGGLL", "LLGGL", "LLLGG", "LGLGL", "LGLLG", "LLGLG" };
		// POSTNET: five bars a digit, 1 tall and 0 short.
		static readonly string[] postnetCodes = { "11000", "00011", "00101", "00110", "01001", "01010", "01100", "10001", "10010", "10100" };
		const string code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
		const string codabarChars = "0123456789-$:/.+ABCD";

		public BarcodeCE(string key) : base(key) { }

		public double DrawUPC(string part1, string part2, string addOn, double x, double y, bool text,
			TYPE_UPC type, int numberSystem, BARCODE_FIT fit)
		{
			string data = (type == TYPE_UPC.PCE_EAN8 ? "" : numberSystem.ToString()) + part1 + part2;
			OneDimensionalCodeWriter[] writers = { new EAN13Writer(), new UPCEWriter(), new EAN13Writer(), new EAN8Writer() };
			// UPC-A is EAN-13 with a leading 0; the writers add the check digit.
			string modules = Modules(writers[(int)type].encode((type == TYPE_UPC.PCE_UPCA ? "0" : "") + data));
			if (addOn.Length > 0)
				modules += "000000000" + AddOn(addOn);
			return Bars(modules, x, y, text ? (data + " " + addOn).Trim() : null, fit);
		}

		public double DrawMSI(string data, double x, double y, bool text, TYPE_MSI type, BARCODE_FIT fit)
		{
			string digits = data;
			if (type == TYPE_MSI.PCE_MOD1110_MOD10)
				digits += Mod11(digits);
			else if (type == TYPE_MSI.PCE_MOD1010_MOD10)
				digits += MsiMod10(digits);
			if (type != TYPE_MSI.PCE_MOD1010_NOCHECKSUM)
				digits += MsiMod10(digits);
			return Bars(Modules(new MSIWriter().encode(digits)), x, y, text ? data : null, fit);
		}

		// ZXing's Code 93 writer adds both check characters and shifts what is outside the
		// base set (lower case) into full ASCII, so extended needs no work of its own here.
		public double DrawCode93(string data, double x, double y, bool text, BARCODE_FIT fit, bool extended)
		{
			return Bars(Modules(new Code93Writer().encode(data)), x, y, text ? data : null, fit);
		}

		public double DrawCode128(string data, double x, double y, bool text, TYPE_128 type, BARCODE_FIT fit)
		{
			// U+00F1 asks ZXing's writer for FNC1.
			string content = (type == TYPE_128.PCE_EAN128 ? "\u00f1" : "") + data;
			return Bars(Modules(new Code128Writer().encode(content)), x, y, text ? data : null, fit);
		}

		public double DrawCodabar(string data, double x, double y, bool text, TYPE_CODABAR type, BARCODE_FIT fit)
		{
			string content = data;
			if (type == TYPE_CODABAR.PCE_CHECKSUM16)
			{
				int sum = data.ToUpperInvariant().Sum(c => codabarChars.IndexOf(c));
				content = data.Insert(data.Length - 1, codabarChars[(16 - sum % 16) % 16].ToString());
			}
			return Bars(Modules(new CodaBarWriter().encode(content)), x, y, text ? data : null, fit);
		}

		// As for Code 93, ZXing's Code 39 writer moves to full ASCII by itself where the data needs it.
		public double DrawCode39(string data, double x, double y, bool text, TYPE_39 type, BARCODE_FIT fit, bool extended)
		{
			string content = (type == TYPE_39.PCE_CODE39_HIBC ? "+" : "") + data;
			if (type != TYPE_39.PCE_CODE39)
				content += code39Chars[content.Sum(c => code39Chars.IndexOf(c)) % 43];
			return Bars(Modules(new Code39Writer().encode(content)), x, y, text ? data : null, fit);
		}

		public double Draw2of5(string data, double x, double y, bool text, TYPE_2of5 type, BARCODE_FIT fit)
		{
			string digits = type == TYPE_2of5.PCE_2of5INTERL_CHECKSUM ? OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(data) : data;
			if (digits.Length % 2 == 1)
				digits = "0" + digits;
			return Bars(Modules(new ITFWriter().encode(digits)), x, y, text ? data : null, fit);
		}

		public double DrawPostnet(string zip, double x, double y, bool text)
		{
			string digits = zip.Replace("-", "");
			digits += (10 - digits.Sum(c => c - '0') % 10) % 10;
			// Each bar is two modules wide with two modules of space after it; s marks a short bar.
			string bars = "1" + String.Concat(digits.Select(c => postnetCodes[c - '0'])) + "1";
			string modules = String.Concat(bars.Select(b => b == '1' ? "1100" : "ss00"));
			return Bars(modules, x, y, text ? zip : null, null);
		}

		static string Modules(bool[] pattern)
		{
			return new string(pattern.Select(bar => bar ? '1' : '0').ToArray());
		}

		static string AddOn(string digits)
		{
			string parity;
			if (digits.Length == 2)
				parity = new[] { "LL", "LG", "GL", "GG" }[int.Parse(digits) % 4];
			else
				parity = addOn5Parity[digits.Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 9)).Sum() % 10];
			string modules = "1011";
			for (int i = 0; i < digits.Length; i++)
			{
				string code = lCodes[digits[i] - '0'];
				if (parity[i] == 'G')
					code = new string(code.Select(m => m == '0' ? '1' : '0').Reverse().ToArray());
				modules += (i > 0 ? "01" : "") + code;
			}
			return modules;
		}

		// MSI's Mod 10: the digits in odd places from the right doubled, digit sums added.
		static int MsiMod10(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
			{
				int d = (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 2 : 1);
				sum += d / 10 + d % 10;
			}
			return (10 - sum % 10) % 10;
		}

		// Mod 11 with weights 2 to 7 from the right.
		static int Mod11(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
				sum += (digits[digits.Length - 1 - i] - '0') * (2 + i % 6);
			return (11 - sum % 11) % 11;
		}

		// Draws the modules (1 a bar, s a short bar, 0 a space) 0.4 in high, placed against
		// (x, y) by JustifyHoriz, with the label under them in a 6 point font, and returns the
		// width drawn. With fit, a barcode that would run past the page's right edge is made
		// narrower.
		double Bars(string modules, double x, double y, string label, BARCODE_FIT? fit)
		{
			float width = modules.Length * ModuleDots;
			float pageRight = Dots(PrPgWidth);
			if (fit != null && JustifyHoriz != JUSTIFY_HORIZ.PCE_JUST_RIGHT && Left(x, width) + width > pageRight)
				width = (pageRight - Dots(x)) / (1f - (int)JustifyHoriz / 2f);
			float left = Left(x, width), top = Dots(y), module = width / modules.Length;
			using (Brush brush = new SolidBrush(ForeColor))
			{
				for (int i = 0, j; i < modules.Length; i = j)
				{
					for (j = i + 1; j < modules.Length && modules[j] == modules[i]; j++) { }
					float height = modules[i] == 's' ? BarDots * 0.4f : BarDots;
					if (modules[i] != '0')
						graphics.FillRectangle(brush, left + i * module, top + BarDots - height, (j - i) * module, height);
				}
			}
			if (label != null)
			{
				JUSTIFY_HORIZ horiz = JustifyHoriz;
				JUSTIFY_VERT vert = JustifyVert;
				double fontSize = FontSize;
				JustifyHoriz = JUSTIFY_HORIZ.PCE_JUST_CENTER;
				JustifyVert = JUSTIFY_VERT.PCE_JUST_TOP;
				FontSize = LabelPoints;
				DrawText(label, Units(left + width / 2f), Units(top + BarDots));
				JustifyHoriz = horiz;
				JustifyVert = vert;
				FontSize = fontSize;
			}
			return Units(width);
		}
	}
}
