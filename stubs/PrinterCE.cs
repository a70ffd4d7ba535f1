// Stand-in for the print engine (PrinterCE.NetCF) and its printer. The printer is a folder:
// each page is drawn into a white 200 dpi image, and EndDoc saves the document's pages as PNG
// files in the folder named by the environment variable PRINTOUT (default: "printout" in the
// current folder).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace FieldSoftware.PrinterCE_NetCF
{
	public class PrinterCEException : Exception
	{
		public PrinterCEException(string message) : base(message) { }
	}

	public class PrinterCE
	{
		public enum MEASUREMENT_UNITS { TWIPS, INCHES }
		// The values of both JUSTIFY enums are half-steps: 0 left/top, 1 centre, 2 right/bottom.
		public enum JUSTIFY_HORIZ { PCE_JUST_LEFT, PCE_JUST_CENTER, PCE_JUST_RIGHT }
		public enum JUSTIFY_VERT { PCE_JUST_TOP, PCE_JUST_MID, PCE_JUST_BOTTOM }
		// Quarter turns clockwise.
		public enum ROTATION_TYPE { PCE_ROT_NORTH, PCE_ROT_EAST, PCE_ROT_SOUTH, PCE_ROT_WEST }
		public enum ORIENTATION { PCE_PORTRAIT, PCE_LANDSCAPE }
		public enum FILL_STYLE { PCE_TRANSPARENT, PCE_FILLED }
		// PCE_EXCEPT_CRITICAL throws only when the job can't go on (a cancelled setup dialog).
		public enum EXCEPTION_LEVEL { PCE_EXCEPT_CRITICAL, PCE_EXCEPT_ALL }
		public enum FLOW_OPTIONS { PCE_FLOW_NORMAL }
		public enum PORT_SPEED { PORT_SPEED_UNSET, PORT_SPEED_1, PORT_SPEED_2, PORT_SPEED_3, PORT_SPEED_4, PORT_SPEED_5, PORT_SPEED_6 }
		public enum SERIAL_HANDSHAKE { SERIAL_HANDSHAKE_NOT_SET, SERIAL_HANDSHAKE_NONE, SERIAL_HANDSHAKE_RNG, SERIAL_HANDSHAKE_XONXOFF }

		static readonly Version version = typeof(PrinterCE).Assembly.GetName().Version;
		public static int vMajor { get { return version.Major; } }
		public static int vMinor { get { return version.Minor; } }
		public static int vPatch { get { return version.Build; } }
		public static int vBuild { get { return version.Revision; } }

		internal const int Dpi = 200;
		static readonly string[] papers = { "Letter (8.5 x 11 in)", "4 x 6 in", "2 x 4 in" };
		static readonly double[,] paperSizes = { { 8.5, 11 }, { 4, 6 }, { 2, 4 } };

		readonly EXCEPTION_LEVEL exceptionLevel;
		double pageWidth, pageHeight;			// inches
		string jobName;
		Bitmap page;
		readonly List<Bitmap> pages = new List<Bitmap>();	// finished, waiting for EndDoc
		internal Graphics graphics;

		public MEASUREMENT_UNITS ScaleMode { get; set; }
		public double DrawWidth { get; set; }
		public Color ForeColor { get; set; } = Color.Black;
		public Color FillColor { get; set; } = Color.White;
		public FILL_STYLE FillStyle { get; set; }
		public string FontName { get; set; } = "Arial";
		public double FontSize { get; set; } = 10;
		public bool FontBold { get; set; }
		public bool FontItalic { get; set; }
		public ROTATION_TYPE Rotation { get; set; }
		public JUSTIFY_HORIZ JustifyHoriz { get; set; }
		public JUSTIFY_VERT JustifyVert { get; set; }
		public double TextX { get; set; }
		public double TextY { get; set; }
		public ORIENTATION PrOrientation { get; private set; }
		public double PrPgWidth { get { return pageWidth * Unit; } }
		public double PrPgHeight { get { return pageHeight * Unit; } }

		public PrinterCE(string key) : this(EXCEPTION_LEVEL.PCE_EXCEPT_CRITICAL, key) { }

		public PrinterCE(EXCEPTION_LEVEL exceptionLevel, string key)
		{
			this.exceptionLevel = exceptionLevel;
		}

		internal static string OutputFolder()
		{
			string folder = Environment.GetEnvironmentVariable("PRINTOUT");
			return Directory.CreateDirectory(String.IsNullOrEmpty(folder) ? "printout" : folder).FullName;
		}

		// Units in an inch: twips by default.
		double Unit { get { return ScaleMode == MEASUREMENT_UNITS.INCHES ? 1D : 1440D; } }
		internal float Dots(double units) { return (float)(units / Unit * Dpi); }
		internal double Units(float dots) { return dots * Unit / Dpi; }
		// Left and top edges, in dots, of something w x h dots placed against (x, y) by the justification.
		internal float Left(double x, float w) { return Dots(x) - w * (int)JustifyHoriz / 2f; }
		float Top(double y, float h) { return Dots(y) - h * (int)JustifyVert / 2f; }

		public void SelectPrinter(bool showDialog)
		{
			int paper = 0;
			PrOrientation = ORIENTATION.PCE_PORTRAIT;
			if (showDialog)
			{
				using (Form dlg = new Form())
				{
					dlg.Text = "Print Setup";
					dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
					dlg.ClientSize = new Size(200, 110);
					ComboBox paperBox = Choice(dlg, "Paper", 10, papers);
					ComboBox orientationBox = Choice(dlg, "Orientation", 40, "Portrait", "Landscape");
					dlg.AcceptButton = DialogButton(dlg, "OK", DialogResult.OK, 10);
					dlg.CancelButton = DialogButton(dlg, "Cancel", DialogResult.Cancel, 105);
					if (dlg.ShowDialog() != DialogResult.OK)
						throw new PrinterCEException("Print setup cancelled");
					paper = paperBox.SelectedIndex;
					PrOrientation = (ORIENTATION)orientationBox.SelectedIndex;
				}
			}
			bool landscape = PrOrientation == ORIENTATION.PCE_LANDSCAPE;
			pageWidth = paperSizes[paper, landscape ? 1 : 0];
			pageHeight = paperSizes[paper, landscape ? 0 : 1];
			jobName = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
			BlankPage();
		}

		static ComboBox Choice(Form dlg, string name, int top, params string[] items)
		{
			ComboBox box = new ComboBox();
			box.Name = name;
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			box.Items.AddRange(items);
			box.SelectedIndex = 0;
			box.SetBounds(10, top, 180, 22);
			dlg.Controls.Add(box);
			return box;
		}

		static Button DialogButton(Form dlg, string text, DialogResult result, int left)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			button.SetBounds(left, 75, 85, 26);
			dlg.Controls.Add(button);
			return button;
		}

		void BlankPage()
		{
			page = new Bitmap((int)Math.Round(pageWidth * Dpi), (int)Math.Round(pageHeight * Dpi));
			page.SetResolution(Dpi, Dpi);
			graphics = Graphics.FromImage(page);
			graphics.Clear(Color.White);
		}

		void FinishPage()
		{
			graphics.Dispose();
			pages.Add(page);
			page = null;
		}

		public void NewPage()
		{
			FinishPage();
			BlankPage();
		}

		public void EndDoc()
		{
			FinishPage();
			for (int i = 0; i < pages.Count; i++)
				pages[i].Save(Path.Combine(OutputFolder(), jobName + "-" + (i + 1).ToString("D3") + ".png"), ImageFormat.Png);
			ShutDown();
		}

		// Releases the pages; a document that EndDoc has not ended is dropped.
		public void ShutDown()
		{
			if (page != null)
				FinishPage();
			foreach (Bitmap finished in pages)
				finished.Dispose();
			pages.Clear();
		}

		Pen MakePen()
		{
			return new Pen(ForeColor, Math.Max(1f, Dots(DrawWidth)));
		}

		Font MakeFont()
		{
			FontStyle style = (FontBold ? FontStyle.Bold : FontStyle.Regular) | (FontItalic ? FontStyle.Italic : FontStyle.Regular);
			return new Font(FontName, (float)(FontSize * Dpi / 72D), style, GraphicsUnit.Pixel);
		}

		SizeF Measure(string s, Font font)
		{
			return graphics.MeasureString(s, font, PointF.Empty, StringFormat.GenericTypographic);
		}

		public void DrawLine(double x1, double y1, double x2, double y2)
		{
			using (Pen pen = MakePen())
				graphics.DrawLine(pen, Dots(x1), Dots(y1), Dots(x2), Dots(y2));
		}

		public void DrawRect(double x1, double y1, double x2, double y2)
		{
			DrawShape(x1, y1, x2, y2, false);
		}

		public void DrawEllipse(double x1, double y1, double x2, double y2)
		{
			DrawShape(x1, y1, x2, y2, true);
		}

		void DrawShape(double x1, double y1, double x2, double y2, bool ellipse)
		{
			RectangleF r = RectangleF.FromLTRB(Dots(Math.Min(x1, x2)), Dots(Math.Min(y1, y2)), Dots(Math.Max(x1, x2)), Dots(Math.Max(y1, y2)));
			if (FillStyle == FILL_STYLE.PCE_FILLED)
				using (Brush brush = new SolidBrush(FillColor))
					if (ellipse)
						graphics.FillEllipse(brush, r);
					else
						graphics.FillRectangle(brush, r);
			using (Pen pen = MakePen())
				if (ellipse)
					graphics.DrawEllipse(pen, r);
				else
					graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
		}

		public double GetStringWidth(string s)
		{
			using (Font font = MakeFont())
				return Units(Measure(s, font).Width);
		}

		public double GetStringHeight
		{
			get
			{
				using (Font font = MakeFont())
					return Units(font.GetHeight(graphics));
			}
		}

		public void DrawText(string s, double x, double y)
		{
			using (Font font = MakeFont())
			using (Brush brush = new SolidBrush(ForeColor))
			{
				SizeF size = new SizeF(Measure(s, font).Width, font.GetHeight(graphics));
				System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
				graphics.TranslateTransform(Dots(x), Dots(y));
				graphics.RotateTransform(90 * (int)Rotation);
				graphics.DrawString(s, font, brush, Left(0, size.Width), Top(0, size.Height), StringFormat.GenericTypographic);
				graphics.Restore(state);
			}
		}

		// Draws at TextX, TextY, then moves them one line down in the text's own direction.
		public void DrawText(string s)
		{
			DrawText(s, TextX, TextY);
			double line = GetStringHeight;
			double angle = Math.PI / 2D * (int)Rotation;
			TextX -= line * Math.Sin(angle);
			TextY += line * Math.Cos(angle);
		}

		// Draws as much of text as fits in the box, a line at a time, and returns how many of
		// its characters it used. A y of -1 is the page top, a height of -1 reaches the page
		// bottom. The demo passes 0 for reserved1 and reserved2 and -1 for reserved3; they
		// change nothing here.
		public int DrawTextFlow(string text, double reserved1, double reserved2, double x, double y,
			double width, double height, int reserved3, FLOW_OPTIONS options)
		{
			if (y < 0)
				y = 0;
			float bottom = Dots(height < 0 ? PrPgHeight : y + height);
			float top = Dots(y);
			int pos = 0;
			using (Font font = MakeFont())
			using (Brush brush = new SolidBrush(ForeColor))
			{
				float lineHeight = font.GetHeight(graphics);
				while (pos < text.Length && top + lineHeight <= bottom)
				{
					int end = text.IndexOf('\n', pos);
					if (end < 0)
						end = text.Length;
					int stop = (end > pos && text[end - 1] == '\r') ? end - 1 : end;
					// fit: the most characters from pos on, up to the line end, that fit the width
					int fit = pos;
					for (int high = stop; fit < high; )
					{
						int mid = (fit + high + 1) / 2;
						if (Measure(text.Substring(pos, mid - pos), font).Width <= Dots(width))
							fit = mid;
						else
							high = mid - 1;
					}
					int lineEnd, next;
					if (fit == stop)
					{
						lineEnd = stop;
						next = end + 1;
					}
					else
					{
						int space = text.LastIndexOf(' ', fit, fit - pos);
						// Wrap at the last space that fits, else break the word
						lineEnd = space > pos ? space : Math.Max(fit, pos + 1);
						next = space > pos ? space + 1 : lineEnd;
					}
					graphics.DrawString(text.Substring(pos, lineEnd - pos), font, brush, Dots(x), top, StringFormat.GenericTypographic);
					top += lineHeight;
					pos = Math.Min(next, text.Length);
				}
			}
			return pos;
		}

		static Image LoadPicture(string path)
		{
			// Through a stream: MONO_IOMAP maps backslash paths for managed file access only.
			return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
		}

		public bool GetPictureDims(string path, out double width, out double height)
		{
			width = height = 0;
			try
			{
				using (Image picture = LoadPicture(path))
				{
					width = picture.Width / picture.HorizontalResolution * Unit;
					height = picture.Height / picture.VerticalResolution * Unit;
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void DrawPicture(string path, double x, double y, double width, double height, bool keepAspect)
		{
			Image picture;
			try
			{
				picture = LoadPicture(path);
			}
			catch (Exception e)
			{
				if (exceptionLevel == EXCEPTION_LEVEL.PCE_EXCEPT_ALL)
					throw new PrinterCEException("Picture can't be read: " + path + ": " + e.Message);
				return;
			}
			using (picture)
			{
				float w = Dots(width), h = Dots(height);
				if (keepAspect)
				{
					float scale = Math.Min(w / picture.Width, h / picture.Height);
					w = picture.Width * scale;
					h = picture.Height * scale;
				}
				graphics.DrawImage(picture, Left(x, w), Top(y, h), w, h);
			}
		}
	}
}
