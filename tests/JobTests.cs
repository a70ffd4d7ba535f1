using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FieldSoftware.PrinterCE_NetCF;
using PrCEDemo_NetCF;
using Xunit;

// Each test runs a job as a user would: a timer answers each dialog the job opens, in turn,
// and notes the text of each message box. Pages and port files go to a folder of the test's.
public class JobTests : IDisposable
{
	/// <summary>
	/// The GUID makes the folder unique to this instance. It is not created here: OutputFolder
	/// creates it on first use, which is why Pages and Dispose check that it exists.
	/// </summary>
	readonly string printout = Path.Combine(Path.GetTempPath(), "printout-" + Guid.NewGuid().ToString("N"));

	public JobTests()
	{
		// OutputFolder reads PRINTOUT on every call, so both EndDoc's pages and AsciiCE's port
		// files land in this folder.
		Environment.SetEnvironmentVariable("PRINTOUT", printout);
	}

	public void Dispose()
	{
		if (Directory.Exists(printout))
			Directory.Delete(printout, true);
	}

	static void Click(Form form, string text)
	{
		// First throws if no button has that text, which fails the test.
		form.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
	}

	// Answers the print setup dialog: paper 0 Letter, 1 4 x 6, 2 2 x 4; orientation 0 Portrait, 1 Landscape.
	static Action<Form> Setup(int paper, int orientation)
	{
		// The combo boxes are found by the names "Paper" and "Orientation" that PrinterCE.Choice
		// gives them.
		return form =>
		{
			((ComboBox)form.Controls["Paper"]).SelectedIndex = paper;
			((ComboBox)form.Controls["Orientation"]).SelectedIndex = orientation;
			Click(form, "OK");
		};
	}

	static readonly Action<Form> Cancel = form => Click(form, "Cancel");

	/// <summary>
	/// This is a Windows Forms timer, so its ticks arrive through the message loop. While the job
	/// is blocked in a dialog's ShowDialog, that dialog's loop dispatches them, and this lets the
	/// handler answer the dialog.
	/// </summary>
	static List<string> Run(Action job, params Action<Form>[] answers)
	{
		List<string> messages = new List<string>();
		// Each form is answered once. ToArray copies OpenForms first, because answering a form
		// closes it and would change the collection during enumeration.
		HashSet<Form> seen = new HashSet<Form>();
		int next = 0;
		using (Timer timer = new Timer())
		{
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					// Because of the short-circuit, a form that is not yet visible is not added to
					// seen, so a later tick still answers it once it shows.
					if (!form.Visible || !seen.Add(form))
						continue;
					// Any form type with a non-public instance field msgbox_text is taken to be a
					// message box. Its text is recorded and it is closed with OK, without using up
					// an answer.
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null)
					{
						messages.Add((string)text.GetValue(form));
						// Setting DialogResult on a modal form closes it and ends its ShowDialog.
						form.DialogResult = DialogResult.OK;
					}
					else
						(next < answers.Length ? answers[next++] : Cancel)(form);
				}
			};
			timer.Start();
			// The job runs synchronously on this thread; the using stops and disposes the timer
			// once the job returns.
			job();
		}
		return messages;
	}

	Bitmap[] Pages()
	{
		if (!Directory.Exists(printout))
			return new Bitmap[0];
		// Page files are named job name plus a three-digit page number, so name order is page
		// order. Reading through a MemoryStream leaves no file open, so Dispose can delete the
		// folder.
		return Directory.GetFiles(printout, "*.png").OrderBy(name => name)
			.Select(name => new Bitmap(new MemoryStream(File.ReadAllBytes(name)))).ToArray();
	}

	// How many pixels of exactly this colour lie in the area.
	static int Ink(Bitmap page, Color color, Rectangle area)
	{
		// This clips the area to the page so that LockBits gets a valid rectangle; a strip
		// reaching past the edge is counted only where it lies on the page.
		area.Intersect(new Rectangle(Point.Empty, page.Size));
		// Locking as 32bpp ARGB makes each pixel one int, comparable to ToArgb. Rows are copied
		// one at a time because Stride spans the whole bitmap row, not just the area.
		BitmapData data = page.LockBits(area, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		int[] pixels = new int[area.Width * area.Height];
		for (int row = 0; row < area.Height; row++)
			Marshal.Copy(data.Scan0 + row * data.Stride, pixels, row * area.Width, area.Width);
		page.UnlockBits(data);
		// Only exact matches count, so antialiased edge pixels are missed; the tests therefore use
		// lower bounds.
		return pixels.Count(argb => argb == color.ToArgb());
	}

	static int Ink(Bitmap page, Color color)
	{
		return Ink(page, color, new Rectangle(Point.Empty, page.Size));
	}

	static Rectangle Quarter(Bitmap page, int column, int row)
	{
		// Column and row are 0 or 1. The callers' quarter % 2 and quarter / 2 give quarters 0 to 3
		// as top-left, top-right, bottom-left, bottom-right.
		return new Rectangle(column * page.Width / 2, row * page.Height / 2, page.Width / 2, page.Height / 2);
	}

	[Fact]
	public void StartShowsTheEngineVersionAndExitCloses()
	{
		string version = null;
		// Main is non-public and static with no parameters, so it is invoked by reflection with
		// null arguments.
		MethodInfo main = typeof(MainForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
		Run(() => main.Invoke(null, null), form =>
		{
			// The first form the timer sees is the main form itself.
			version = ((MainForm)form).Version.Text;
			Click(form, "Exit");
		});
		Assert.Equal("PrinterCE.NetCF v" + typeof(PrinterCE).Assembly.GetName().Version, version);
	}

	[Fact]
	public void HelloWorldPrintsBorderBoxTextAndLines()
	{
		Assert.Empty(Run(Demos.HelloWorld, Setup(0, 0)));
		Bitmap page = Pages().Single();
		// Letter portrait at 200 dpi: 8.5 × 200 = 1700 by 11 × 200 = 2200 dots.
		Assert.Equal(new Size(1700, 2200), page.Size);
		Assert.True(Ink(page, Color.DarkGreen, new Rectangle(0, 0, 20, 2200)) > 4000);		// left border
		Assert.True(Ink(page, Color.DarkGreen, new Rectangle(1680, 0, 20, 2200)) > 4000);	// right border
		Rectangle middle = new Rectangle(650, 1000, 400, 200);
		// The page's whole dark red ink count must lie inside the middle rectangle.
		Assert.Equal(Ink(page, Color.DarkRed), Ink(page, Color.DarkRed, middle));
		Assert.True(Ink(page, Color.DarkBlue, middle) > 100);
		for (int quarter = 0; quarter < 4; quarter++)
			Assert.True(Ink(page, Color.DarkTurquoise, Quarter(page, quarter % 2, quarter / 2)) > 500);
	}

	[Fact]
	public void CancelledSetupShowsTheExceptionAndPrintsNothing()
	{
		// The cancelled setup surfaces as exactly one message box with this text, and no page is
		// saved.
		Assert.Equal(new[] { "PrinterCE Exception" }, Run(Demos.HelloWorld, Cancel));
		Assert.Empty(Pages());
	}

	[Fact]
	public void TextWheelTurnsTheTextAboutTheCentre()
	{
		Assert.Empty(Run(Demos.TextWheel, Setup(1, 1)));
		Bitmap page = Pages().Single();
		// 4 × 6 in landscape swaps the sides: 6 × 200 = 1200 wide by 4 × 200 = 800 high.
		Assert.Equal(new Size(1200, 800), page.Size);
		for (int quarter = 0; quarter < 4; quarter++)
			foreach (Color color in new[] { Color.Black, Color.Magenta, Color.Cyan })
				Assert.True(Ink(page, color, Quarter(page, quarter % 2, quarter / 2)) > 100);
	}

	[Fact]
	public void LineFunDrawsInsideASmallPage()
	{
		Assert.Empty(Run(Demos.LineFun, Setup(2, 0)));
		Bitmap page = Pages().Single();
		Assert.True(Ink(page, Color.DarkMagenta, new Rectangle(0, 0, 400, 120)) > 100);	// title
		Assert.True(Ink(page, Color.Black, new Rectangle(0, 120, 30, 400)) > 1000);		// frame
		Assert.True(Ink(page, Color.Pink) > 10000);
		Assert.True(Ink(page, Color.DarkBlue) > 100);
	}

	[Fact]
	public void ThumbnailsPrintPicturesInNameOrder()
	{
		// The test writes and then deletes /Images at the root, so it refuses to run where one
		// already exists.
		Assert.False(Directory.Exists("/Images"), "the test makes its own /Images");
		Assert.Empty(Run(Demos.Thumbnails, Setup(0, 0)));
		Bitmap empty = Pages().Single();
		// With no /Images, the job still saves one page, and that page is entirely white.
		Assert.Equal(empty.Width * empty.Height, Ink(empty, Color.White));
		// This removes the first run's page so that Pages sees only the second job's output.
		Directory.Delete(printout, true);

		Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Orange, Color.Purple, Color.Brown };
		Directory.CreateDirectory("/Images");
		try
		{
			// The assertion below expects no message box even with this non-picture file in the
			// folder.
			File.WriteAllText("/Images/a-notes.txt", "not a picture");
			for (int i = 0; i < colors.Length; i++)
				using (Bitmap picture = new Bitmap(40 + 30 * i, 60))
				{
					using (Graphics g = Graphics.FromImage(picture))
						g.Clear(colors[i]);
					picture.Save("/Images/p" + i + ".png", ImageFormat.Png);
				}
			Assert.Empty(Run(Demos.Thumbnails, Setup(2, 0)));
		}
		finally
		{
			Directory.Delete("/Images", true);
		}
		// 2 x 4 in: cells of 1 x 1 in, two across, so the ninth picture starts page two.
		Bitmap[] pages = Pages();
		Assert.Equal(2, pages.Length);
		for (int i = 0; i < colors.Length; i++)
			Assert.True(Ink(pages[i / 8], colors[i], new Rectangle(i % 2 * 200 + 90, i % 8 / 2 * 200 + 90, 20, 20)) == 400, "picture " + i);
		// The bottom row of cells ends at 800 dots, so its captions fall within 770 to 800.
		Assert.True(Ink(pages[0], Color.Black, new Rectangle(0, 770, 400, 30)) > 100);		// captions of the bottom row
	}

	[Fact]
	public void TextColumnsFlowsTheFileIntoTwoColumnsOverPages()
	{
		// Cancelling the file dialog ends the job with nothing printed.
		Assert.Empty(Run(Demos.TextColumns, Cancel));
		Assert.Empty(Pages());

		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllText(file, String.Concat(Enumerable.Range(1, 400).Select(i => "Line " + i + " of the text to flow into columns.\r\n")));
		Action<Form> open = form =>
		{
			// Of the combo boxes whose exact type is ComboBox, the topmost is taken to be the file
			// name box.
			form.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
			Click(form, "Open");
		};
		// The first answer fills the open dialog and the second answers print setup.
		Assert.Empty(Run(Demos.TextColumns, open, Setup(0, 0)));
		File.Delete(file);
		Bitmap[] pages = Pages();
		Assert.True(pages.Length >= 2);
		// Letter: columns 3.875 in wide with a 0.75 in gap between them
		Assert.True(Ink(pages[0], Color.Black, new Rectangle(0, 1000, 775, 1000)) > 1000);
		// Columns of 775 dots with a 150-dot gap span 0 to 775 and 925 to 1700; the strip from 780
		// to 920 lies wholly inside the gap.
		Assert.Equal(0, Ink(pages[0], Color.Black, new Rectangle(780, 0, 140, 2200)));
		Assert.True(Ink(pages[0], Color.Black, new Rectangle(925, 1000, 775, 1000)) > 1000);
	}

	// The barcodes that the page holds, each as its format and text. The page is read with a
	// white margin on its left, as a reader needs room before a barcode that starts at the edge.
	static string[] Decode(Bitmap page)
	{
		ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
		reader.Options.TryHarder = true;
		reader.Options.PossibleFormats = new[] { ZXing.BarcodeFormat.EAN_13, ZXing.BarcodeFormat.EAN_8, ZXing.BarcodeFormat.UPC_E,
			ZXing.BarcodeFormat.MSI, ZXing.BarcodeFormat.CODE_93, ZXing.BarcodeFormat.CODE_128, ZXing.BarcodeFormat.CODABAR,
			ZXing.BarcodeFormat.CODE_39, ZXing.BarcodeFormat.ITF };
		using (Bitmap margined = new Bitmap(page.Width + 100, page.Height))
		{
			using (Graphics g = Graphics.FromImage(margined))
			{
				g.Clear(Color.White);
				// The page is drawn 100 pixels to the right, leaving the white margin.
				g.DrawImageUnscaled(page, 100, 0);
			}
			// DecodeMultiple returns null when nothing is found, so an empty array stands in.
			return (reader.DecodeMultiple(margined) ?? new ZXing.Result[0]).Select(r => r.BarcodeFormat + " " + r.Text).ToArray();
		}
	}

	[Fact]
	public void BarcodesPrintTheirDataOnLetter()
	{
		Assert.Empty(Run(Demos.BarcodeCETest, Setup(0, 0)));
		string[] found = Decode(Pages().Single());
		Assert.Contains("EAN_13 0781572318563", found);
		Assert.Contains("CODE_128 1234 abc", found);
	}

	[Fact]
	public void BarcodesBreakPagesOnSmallPaper()
	{
		Assert.Empty(Run(Demos.BarcodeCETest, Setup(1, 0)));
		Bitmap[] pages = Pages();
		// On 4 × 6 in the barcodes need a second page. Its POSTNET is not among the decoded
		// formats, so it is checked by ink.
		Assert.Equal(2, pages.Length);
		Assert.Contains("CODE_128 1234 abc", Decode(pages[0]));
		Assert.True(Ink(pages[1], Color.Black) > 1000);		// PostNet
	}

	[Fact]
	public void AsciiCESendsTheLinesToTheChosenPort()
	{
		Action<Form> com1 = form =>
		{
			PortSetup setup = (PortSetup)form;
			// Index 2 is COM1, which AsciiCE writes to COM1.txt; index 5 is 9600 baud.
			setup.PortSelect.SelectedIndex = 2;
			setup.BaudRate.SelectedIndex = 5;
			setup.FormFeed.Checked = true;
			Click(form, "OK");
		};
		Assert.Empty(Run(Demos.AsciiCEdemo, com1));
		string sent = File.ReadAllText(Path.Combine(printout, "COM1.txt"));
		// There are 25 CRLF pairs: splitting on them gives one more piece than separators.
		Assert.Equal(25, sent.Split(new[] { "\r\n" }, StringSplitOptions.None).Length - 1);
		Assert.StartsWith(" \r\n \r\nAsciiCE Printing for .Net Compact Framework\r\n", sent);
		// With FormFeed checked, the file ends in a form feed right after the last line.
		Assert.EndsWith("techsupport@printvendor.example\r\n\f", sent);

		Action<Form> file = form =>
		{
			((PortSetup)form).PortSelect.SelectedIndex = 12;
			Click(form, "OK");
		};
		Assert.Empty(Run(Demos.AsciiCEdemo, file));
		Assert.EndsWith("techsupport@printvendor.example\r\n\r\n\r\n\r\n", File.ReadAllText(Path.Combine(printout, "FILE.txt")));
	}

	[Fact]
	public void AsciiCEWithNoPortWritesNothing()
	{
		// OK with no port chosen must show no message box and write no file; an empty folder is
		// allowed.
		Assert.Empty(Run(Demos.AsciiCEdemo, form => Click(form, "OK")));
		Assert.False(Directory.Exists(printout) && Directory.GetFiles(printout).Length > 0);
	}
}
