using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using FieldSoftware.PrinterCE_NetCF;

namespace PrCEDemo_NetCF
{
	public class Demos
	{
		// PrinterCE.NET Compact version and license key
		private const string LICENSE_KEY = "YOUR-LICENSE-KEY";
		public static string Version
		{
			// Each part is formatted as a plain integer, for example v1.2.3.4.
			get{ return String.Format( "PrinterCE.NetCF v{0:0}.{1:0}.{2:0}.{3:0}",
				PrinterCE.vMajor, PrinterCE.vMinor, PrinterCE.vPatch, PrinterCE.vBuild);	}
		}

		//	Demo C#.NetCF Hello World application using PrinterCE.netCF
		public static void HelloWorld()
		{
			PrinterCE prinCE = null;
			try
			{
				prinCE = new PrinterCE( LICENSE_KEY );				// Create new PrinterCE object
				// Units are set before the page size is read, so PrPgWidth and PrPgHeight come
				// back in inches.
				prinCE.ScaleMode = PrinterCE.MEASUREMENT_UNITS.INCHES;
				prinCE.SelectPrinter( true );									// Display print setup dlg

				double pgWidth = prinCE.PrPgWidth;					// Get printer page width
				double pgHeight = prinCE.PrPgHeight;				// Get printer page height

				//	Draw border with 30 thousandths of inch thickness
				prinCE.DrawWidth = 0.03D;										// Line thickness = 30 thousandths inch
				prinCE.ForeColor = Color.DarkGreen;					// Change line color
				double left = 0.05;													// 1.27mm or .05 of an inch
				double top = 0.03;													// 0.762mm or .03 of an inch
				double right = pgWidth - 0.03;							// 0.762mm or .03 of an inch
				double bottom = pgHeight - 0.03;						// 0.762mm or .03 of an inch
				// DrawRect takes the two corners, not a width and height.
				prinCE.DrawRect(left, top, right, bottom);	// Draw a border around the print area

				//	Print Hello World in the center of the print area
				prinCE.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PCE_JUST_CENTER;
				prinCE.JustifyVert = PrinterCE.JUSTIFY_VERT.PCE_JUST_MID;
				prinCE.ForeColor = Color.DarkBlue;						// Change text color
				string str = "Hello World";
				double centerWidth = pgWidth / 2D;						// Print area center X coordinate
				double centerHeight = pgHeight / 2D;					// Print area center Y coordinate
				prinCE.DrawText( str, centerWidth, centerHeight );

				//	Draw a rect around the center text
				double textBoxWidth = prinCE.GetStringWidth(str) + 0.2;	// Text width + 200 thousandths of inch
				double textBoxHeight = prinCE.GetStringHeight + 0.1;		// Text height + 100 thousandths of inch
				prinCE.ForeColor = Color.DarkRed;						// Change line color
				prinCE.DrawWidth = 0.03D;										// Line thickness = 30 thousandths inch
				double textLeft = centerWidth - textBoxWidth / 2D;
				double textTop = centerHeight - textBoxHeight / 2D;
				double textRight = centerWidth + textBoxWidth / 2D;
				double textBottom = centerHeight + textBoxHeight / 2D;
				prinCE.DrawRect(textLeft, textTop, textRight, textBottom);

				// Draw lines connecting border corners with text box corners
				prinCE.ForeColor = Color.DarkTurquoise;					// Change line color
				prinCE.DrawWidth = 0.015D; // 15 thousandths inch
				prinCE.DrawLine(left, top, textLeft, textTop);
				prinCE.DrawLine(left, bottom, textLeft, textBottom);
				prinCE.DrawLine(right, top, textRight, textTop);
				prinCE.DrawLine(right, bottom, textRight, textBottom);

				prinCE.EndDoc();
			}
			catch( PrinterCEException )
			{	//	Normally handle the exception, but for a simple Hello World demo,
				//	make sure to shutdown the print engine
				if (prinCE != null)
					prinCE.ShutDown();
				// Nulling after ShutDown stops the finally block from shutting down a second time.
				// On success, finally still shuts down after EndDoc.
				prinCE = null;
				MessageBox.Show( "PrinterCE Exception", "Exception" );
			}
			finally
			{
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
			}
		}

		//	Display Barcode Generator Demo, runs on specified printer
		//	using PrinterCE and BarcodeCE DLLs
		public static void BarcodeCETest()
		{
			BarcodeCE barCE = null;
			try
			{
				barCE = new BarcodeCE(LICENSE_KEY);
				barCE.SelectPrinter( true );					// Display print setup dlg
				barCE.ScaleMode = PrinterCE.MEASUREMENT_UNITS.INCHES; // set measurement to inches
				double xPos;
				double yPos = 0.0;
				double barcodeWidth;
				double prWidth = barCE.PrPgWidth;					// Page width in inches
				double prHeight = barCE.PrPgHeight;					// Page height in inches
				double textHeight = barCE.GetStringHeight;

				// The full sheet layout puts several barcodes on a row. It needs at least 6.95 x
				// 7.5 in, and any smaller page takes the single column layout below.
				if ((prWidth >= 6.95) && (prHeight >= 7.5))
				{																	// 8.5in X 11in paper
					barCE.DrawText("---- UPC EAN13, EAN8 ----", 0.0, yPos);
					yPos += textHeight;
					// Each draw call returns the width just drawn. The next barcode in the row
					// starts 0.25 in to the right of it.
					barcodeWidth = barCE.DrawUPC("781572", "31856","90000", 0.0, yPos, true,
							BarcodeCE.TYPE_UPC.PCE_EAN13, 0, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					barcodeWidth = barCE.DrawUPC("0123456","","", barcodeWidth+0.25, yPos, true,
							BarcodeCE.TYPE_UPC.PCE_EAN8, 0, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);

					yPos += 0.75;			// 1/2 in + .25in white space

					barCE.DrawText("---- UPC : A+2, A, E+2, E ----", 0.0, yPos);
					yPos += textHeight;
					barcodeWidth = barCE.DrawUPC("25274", "79382", "02", 0.0, yPos, true,
						BarcodeCE.TYPE_UPC.PCE_UPCA, 0, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					xPos = barcodeWidth + 0.25;
					barcodeWidth = barCE.DrawUPC("24100", "16149","", xPos, yPos, true,
						BarcodeCE.TYPE_UPC.PCE_UPCA, 0, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					// xPos accumulates here so each barcode in the row sits after all of the
					// earlier ones.
					xPos += barcodeWidth + 0.25;
					barcodeWidth = barCE.DrawUPC("123643", "", "02", xPos, yPos, true,
						BarcodeCE.TYPE_UPC.PCE_UPCE, 0, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					xPos += barcodeWidth + 0.25;
					barcodeWidth = barCE.DrawUPC("522361","","", xPos, yPos, true,
						BarcodeCE.TYPE_UPC.PCE_UPCE, 0, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					yPos += 0.75;			// 1/2 in + .25 in white space

					barCE.DrawText("---- Code MSI Plessey: Mod1010, Mod1110, Mod10----", 0.0, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawMSI("987654",0.0,yPos,true, BarcodeCE.TYPE_MSI.PCE_MOD1010_MOD10,
						BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					xPos = barcodeWidth + 0.25;
					barcodeWidth = barCE.DrawMSI("987654",xPos,yPos,true,BarcodeCE.TYPE_MSI.PCE_MOD1110_MOD10,
						BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					// xPos is not advanced, so a fourth barcode in this row would overlap this
					// one.
					barcodeWidth = barCE.DrawMSI("987654", xPos + barcodeWidth + 0.25, yPos, true,
						BarcodeCE.TYPE_MSI.PCE_MOD1010_NOCHECKSUM, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					yPos += 0.6;

					barCE.DrawText("---- Code 93 : Base, Extend ----", 0.0, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCode93("CODE 93", 0.0, yPos, true, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, true );
					barcodeWidth = barCE.DrawCode93("Extend 93", barcodeWidth+0.25, yPos, true, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, true );
					yPos += 0.6;

					barCE.DrawText("---- Code 128 : Auto, Auto, UCC128 ----", 0.0, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCode128("CODE 128", 0.0, yPos, true,
						BarcodeCE.TYPE_128.PCE_128AUTO, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER );
					xPos = barcodeWidth + 0.2;
					barcodeWidth = barCE.DrawCode128("1234 abc", xPos, yPos, true,
						BarcodeCE.TYPE_128.PCE_128AUTO, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					barcodeWidth = barCE.DrawCode128("0123456789012345678", xPos + barcodeWidth + 0.2, yPos,
						true, BarcodeCE.TYPE_128.PCE_EAN128, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER );
					yPos += 0.75; // 0.5in + .25in white space

					barCE.DrawText("---- Codabar : Base & Checksum16 ----", 0.0, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCodabar("a$123b", 0.00, yPos, true, BarcodeCE.TYPE_CODABAR.PCE_BASE, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER );
					xPos = barcodeWidth + 0.25;
					barcodeWidth = barCE.DrawCodabar("A123456B", xPos, yPos, true, BarcodeCE.TYPE_CODABAR.PCE_CHECKSUM16, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);
					yPos += 0.6;

					barCE.DrawText( "---- CODE 3 of 9 : Normal, Checksum, HIBC, Normal ----", 0.0, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCode39("Extend39", 0.0, yPos, true,
						BarcodeCE.TYPE_39.PCE_CODE39, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, true );
					barcodeWidth = barCE.DrawCode39("MOD43", barcodeWidth+0.25, yPos, true,
						BarcodeCE.TYPE_39.PCE_CODE39_CHK, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, false );
					yPos += 0.5;

					barcodeWidth = barCE.DrawCode39("HIBC CODE", 0.0, yPos, true,
						BarcodeCE.TYPE_39.PCE_CODE39_HIBC, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, false );
					barcodeWidth = barCE.DrawCode39("LIBRARY", barcodeWidth+0.25, yPos, true,
						BarcodeCE.TYPE_39.PCE_CODE39, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, false );
					yPos += 0.6;

					barCE.DrawText("---- CODE 2 of 5 : Base, Checksum ----", 0.0, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.Draw2of5("1991", 0.0, yPos, true, BarcodeCE.TYPE_2of5.PCE_2of5INTERL_BASE, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER );
					barcodeWidth = barCE.Draw2of5("12345678", barcodeWidth+0.25, yPos, true, BarcodeCE.TYPE_2of5.PCE_2of5INTERL_CHECKSUM, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER );
					yPos += 0.6;

					barCE.DrawText("---- PostNet ----", 0.0, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawPostnet("95709-9694", 0.0, yPos, true);
					barcodeWidth = barCE.DrawPostnet("94294-0894", barcodeWidth+0.25, yPos, true);
				}
				else
				{	// Smaller paper: barcodes centered, new page when needed
					// Centre justification with x at the page middle centres each heading and
					// barcode horizontally.
					xPos = prWidth / 2D;
					barCE.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PCE_JUST_CENTER;
					barCE.DrawText("---- UPC A ----", xPos, yPos);
					yPos += textHeight;
					barcodeWidth = barCE.DrawUPC("24100", "16149", "", xPos, yPos, true,
						BarcodeCE.TYPE_UPC.PCE_UPCA, 0, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);

					yPos += 0.75;	// Increment for barcode and white space
					// 0.8 in is kept free for the next heading and barcode. If less than that
					// remains, printing moves to the top of a new page.
					if ((yPos + 0.8) >= prHeight) // Issue new page when next barcode won't fit
					{
						barCE.NewPage();
						yPos = 0.0;
					}

					barCE.DrawText("---- Code MSI Plessey ----", xPos, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawMSI("987654", xPos, yPos, true,
						BarcodeCE.TYPE_MSI.PCE_MOD1010_MOD10, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);

					yPos +=0.6;
					if ((yPos + 0.8) >= prHeight) // Issue new page when next barcode won't fit
					{
						barCE.NewPage();
						yPos = 0.0;
					}
				
					barCE.DrawText("---- Code 93 ----", xPos, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCode93("CODE 93", xPos, yPos, true, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, true );

					yPos    +=0.6;
					// A larger margin of 0.95 in is kept ahead of the Code 128 block.
					if ((yPos + 0.95) >= prHeight) // Issue new page when next barcode won't fit
					{
						barCE.NewPage();
						yPos = 0.0;
					}
				
					barCE.DrawText("---- Code 128 ----", xPos, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCode128("1234 abc", xPos, yPos, true, BarcodeCE.TYPE_128.PCE_128AUTO, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER );

					yPos    +=0.75; //  0.5in + .25in white space
					if ((yPos + 0.8) >= prHeight) // Issue new page when next barcode won't fit
					{
						barCE.NewPage();
						yPos = 0.0;
					}

					barCE.DrawText("---- Codabar ----", xPos, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCodabar("A123456B", xPos, yPos, true, BarcodeCE.TYPE_CODABAR.PCE_CHECKSUM16, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER);

					yPos    +=0.6;
					if ((yPos + 0.8) >= prHeight) // Issue new page when next barcode won't fit
					{
						barCE.NewPage();
						yPos = 0.0;
					}

					barCE.DrawText( "---- CODE 3 of 9 ----", xPos, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.DrawCode39("LIBRARY", xPos, yPos, true, BarcodeCE.TYPE_39.PCE_CODE39, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER, false );

					yPos    +=0.6;
					if ((yPos + 0.8) >= prHeight) // Issue new page when next barcode won't fit
					{
						barCE.NewPage();
						yPos = 0.0;
					}

					barCE.DrawText("---- CODE 2 of 5 ----", xPos, yPos );
					yPos += textHeight;
					barcodeWidth = barCE.Draw2of5("12345678", xPos, yPos, true, BarcodeCE.TYPE_2of5.PCE_2of5INTERL_CHECKSUM, BarcodeCE.BARCODE_FIT.PCE_BARCODE_FIT_SMALLER );

					yPos    +=0.6;
					if ((yPos + 0.8) >= prHeight) // Issue new page when next barcode won't fit
					{
						barCE.NewPage();
						yPos = 0.0;
					}

					// Print Postnet only when the page is wide enough
					if (prWidth >= 3.0)
					{
						barCE.DrawText("---- PostNet ----", xPos, yPos );
						yPos += textHeight;
						barcodeWidth = barCE.DrawPostnet("94294-0894", xPos, yPos, true);
					}
				}

				barCE.EndDoc();
			}
			catch( PrinterCEException )
			{	// Normally handle the exception, but for a simple demo,
				// make sure to shutdown the print engine

				if (barCE != null)
					barCE.ShutDown();
				barCE = null;
				MessageBox.Show( "BarcodeCE Exception", "Exception" );
			}
			finally
			{
				if (barCE != null)
					barCE.ShutDown();
				barCE = null;
			}
		}

		//	Demo printing text 4 times, in each of the 4 possible orientations
		public static void TextWheel()
		{
			PrinterCE prinCE = null;
			try
			{
				prinCE = new PrinterCE( LICENSE_KEY );			// Create new PrinterCE object
				prinCE.ScaleMode = PrinterCE.MEASUREMENT_UNITS.INCHES;
				prinCE.SelectPrinter( true );								// Display print setup dlg

				string str;
				int n1FontSize;
				int n2FontSize;
				int n3FontSize;
				// Font sizes come in three width bands: above 4 in, 2 in or less, and anything in
				// between.
				if (prinCE.PrPgWidth > 4.0D)
				{
					n1FontSize = 14;
					n2FontSize = 18;
					n3FontSize = 26;
				}
				else if (prinCE.PrPgWidth <= 2D)
				{
					n1FontSize = 9;
					n2FontSize = 12;
					n3FontSize = 18;
				}
				else
				{
					n1FontSize = 12;
					n2FontSize = 16;
					n3FontSize = 22;
				}

				// Pass 0 falls to the default case, so North prints first, then East, South and
				// West.
				for (int i = 0; i < 4; i++)
				{
					// Bold, italic and position are reset on every pass because the previous pass
					// left them bold, italic and moved. The three DrawText calls without
					// coordinates then draw from the page centre.
					prinCE.TextX = prinCE.PrPgWidth/2D;
					prinCE.TextY = prinCE.PrPgHeight/2D;
					prinCE.FontBold = false;
					prinCE.FontItalic = false;
					prinCE.FontSize = n1FontSize;

					switch (i)
					{
						case 1:
							prinCE.Rotation = PrinterCE.ROTATION_TYPE.PCE_ROT_EAST;
							str = "East";
							break;
						case 2:
							prinCE.Rotation = PrinterCE.ROTATION_TYPE.PCE_ROT_SOUTH;
							str = "South";
							break;
						case 3:
							prinCE.Rotation = PrinterCE.ROTATION_TYPE.PCE_ROT_WEST;
							str = "West";
							break;
						default:
							prinCE.Rotation = PrinterCE.ROTATION_TYPE.PCE_ROT_NORTH;
							str = "North";
							break;
					}

					prinCE.ForeColor = Color.Black;
					string strOrien = (prinCE.PrOrientation == PrinterCE.ORIENTATION.PCE_PORTRAIT) ?
						"Portrait" : "Landscape";
					prinCE.DrawText( strOrien + " Orientation" );
					prinCE.FontSize = n2FontSize;
					prinCE.FontBold = true;
					prinCE.FontItalic = true;
					prinCE.ForeColor = Color.Magenta;
					prinCE.DrawText( "Bold & italics" );
					prinCE.FontSize = n3FontSize;
					prinCE.ForeColor = Color.Cyan;
					prinCE.DrawText( str );
				}

				prinCE.EndDoc();

			}
			catch ( PrinterCEException )
			{	//	Normally handle the exception, but for a simple Hello World demo,
				//	make sure to shutdown the print engine
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
				MessageBox.Show( "PrinterCE Exception", "Exception" );
			}
			finally
			{
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
			}
		}

		//	Demo printing lines, basic geometrics and rotated text
		public static void LineFun()
		{
			PrinterCE prinCE = null;
			try
			{
				// ScaleMode is not set here, so every size and threshold in this method is in the
				// engine's default units, not inches.
				prinCE = new PrinterCE( LICENSE_KEY );
				prinCE.SelectPrinter( true );

				double pgWidth = prinCE.PrPgWidth;
				double pgHeight = prinCE.PrPgHeight;
				double left;
				double top;
				double right;
				double bottom;
				double horzDivision;
				double vertDivision;
				double x;
				double y;
				double textHeight;

				prinCE.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PCE_JUST_CENTER;
				prinCE.JustifyVert = PrinterCE.JUSTIFY_VERT.PCE_JUST_MID;

				//	Font sizes depend on page size
				int fontSize;
				int fontSize2;
				// These thresholds use the same default units as PrPgWidth and PrPgHeight. Larger
				// pages get larger fonts.
				if ((pgWidth > (6D * 1080D)) && (pgHeight > (4D * 1080D)))
				{
					fontSize = 36;
					fontSize2 = 32;
				}
				else if ((pgWidth <= (4D * 1080D)) || (pgHeight < (2D * 1080D)))
				{
					fontSize = 15;
					fontSize2 = 10;
				}
				else
				{
					fontSize = 22;
					fontSize2 = 16;
				}

				prinCE.FontName = "Courier New";
				prinCE.FontSize = fontSize;
				prinCE.FontItalic = false;
				prinCE.ForeColor = Color.DarkMagenta;

				//	Draw title centered at proper height
				x = pgWidth / 2D;
				textHeight = prinCE.GetStringHeight;
				// On short pages the drawing fills the page minus one text height. That leaves
				// half a text height above the title and half a text height at the bottom.
				if (pgHeight < 4320D)
				{
					pgHeight -= textHeight;	// Need 1/2 textHeight border at bottom
					y = textHeight / 2D;
				}
				else
				{
					pgHeight = 2880D; // Max height for picture
					y = 720D;  // top border
				}
				prinCE.DrawText("Line Fun Demo", x, y);

				//	Draw frame in black
				left = 0D;
				right = pgWidth;
				y += textHeight / 2D;			// Move below title
				// The drawing height is capped so tall pages get a drawing of fixed size.
				if (pgHeight > 2880D)
					pgHeight = 2880D;// Max height for picture
				bottom = y + pgHeight;
				prinCE.ForeColor = Color.Black;
				// The same value sets both the frame's line thickness and its inset from the page
				// edges.
				int borderSep = 72; // Frame thickness and inset
				left += borderSep;
				right -= borderSep;
				y += borderSep;
				bottom -= borderSep;
				// From here pgWidth and pgHeight hold the inner frame size, not the page size.
				pgWidth = right - left;
				pgHeight = bottom - y;
				prinCE.DrawWidth = borderSep;
				prinCE.DrawRect(left, y, right, bottom);
				top = y;

				//	Criss cross pattern from border points
				prinCE.DrawWidth = 10D;
				// Twenty-five divisions give 24 lines on each side, so no line lands on the frame
				// corners.
				horzDivision = pgWidth / 25D;
				vertDivision = pgHeight / 25D;
				x = left;
				y = bottom - vertDivision;
				for (int i = 0; i < 24; i++)
				{
					x += horzDivision;
					prinCE.DrawLine(left + x, top, left, y);
					prinCE.DrawLine(right - x, top, right, y);
					y -= vertDivision;
				}

				prinCE.DrawWidth = 20D;
				prinCE.FillStyle = PrinterCE.FILL_STYLE.PCE_FILLED;
				prinCE.FillColor = Color.Pink;
				//	Draw filled ellipse inside frame with pink interior
				top += 720D;
				bottom -= 120D;
				x = pgWidth / 2D;
				prinCE.DrawEllipse(x - pgWidth / 3D, top, x + pgWidth / 3D, bottom);

				//	Draw text in blue
				prinCE.ForeColor = Color.DarkBlue;
				prinCE.FontSize = fontSize2;
				prinCE.FontName = "Arial";
				prinCE.FontItalic = true;
				prinCE.DrawText("PrinterCE.NetCF", x, top + (bottom - top) / 2D);

				prinCE.EndDoc();
			}
			catch (PrinterCEException)
			{	//	Normally handle the exception, but for a simple Hello World demo,
				//	make sure to shutdown the print engine
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
				MessageBox.Show( "PrinterCE Exception", "Exception" );
			}
			finally
			{
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
			}
		}

		public static void Thumbnails()
		{
			PrinterCE prinCE = null;
			try
			{
				// This constructor asks for exceptions at every error level, so failures reach the
				// catch below.
				prinCE = new PrinterCE( PrinterCE.EXCEPTION_LEVEL.PCE_EXCEPT_ALL, LICENSE_KEY );
				prinCE.SelectPrinter( true );

				prinCE.ScaleMode = PrinterCE.MEASUREMENT_UNITS.INCHES;

				// Calculate how many horizontal and vertical images can fit on each page
				double prWidth = prinCE.PrPgWidth;
				double prHeight = prinCE.PrPgHeight;
				// One thumbnail cell per whole inch across, but never fewer than two columns, so a
				// page 1.9 in wide still gets two cells of 0.95 in each.
				int imagesWide = (int)prWidth;
				if (imagesWide <= 1)
					imagesWide = 2;
				int imagesHigh = (int)prHeight;
				if (imagesHigh < 1)
					imagesHigh = 1;
				double thumbWidth = prWidth / imagesWide;
				double thumbHeight = prHeight / imagesHigh;

				// Adjust vertical and horizontal to keep aspect ratio
				if (thumbWidth < thumbHeight)
				{
					imagesHigh = (int)(prHeight / thumbWidth);
					if (imagesHigh < 1)
						imagesHigh = 1;
					thumbHeight = prHeight / imagesHigh;
				}
				else
				{
					imagesWide = (int)(prWidth / thumbHeight);
					if (imagesWide <= 1)
						imagesWide = 2;
					thumbWidth = prWidth / imagesWide;
				}
	
				// Picture size leaves a gap between images and vertical space for caption
				double picWidth = thumbWidth - 0.1D;			// 100 thousandths-inch gap between images
				double picHeight = thumbHeight - 0.3D;		// Space under images for text caption

				// Need 1/2 image space borders around images on outside edges of page
				prinCE.JustifyHoriz = PrinterCE.JUSTIFY_HORIZ.PCE_JUST_CENTER;
				double origX = thumbWidth/2D;
				double origY = thumbHeight/2D;
				double x = origX;
				double y = origY;
				prinCE.FontSize = 9; // Font 9 point for captions

				string path = "\\Images";
				int pathLength = path.Length;
 
				if ( Directory.Exists(path) )
				{
					double imageWidth;
					double imageHeight;
					string[] filesInFolder = Directory.GetFiles( path, "*.*" );
					// Directory.GetFiles does not promise any order, so sorting keeps the
					// thumbnails in name order.
					Array.Sort( filesInFolder ); // Order alphabetically or images appear in random order
					foreach( string str in filesInFolder ) // Repetitive for each image in sorted array
					{
						//	Only print files that are pictures
						if (prinCE.GetPictureDims(str, out imageWidth, out imageHeight))
						{
							prinCE.JustifyVert = PrinterCE.JUSTIFY_VERT.PCE_JUST_MID; // Keep picture above text
							prinCE.DrawPicture( str, x, y, picWidth, picHeight, true );

							prinCE.JustifyVert = PrinterCE.JUSTIFY_VERT.PCE_JUST_TOP; // Caption below picture
							// The captured path length plus one drops the folder name and its
							// separator from the caption. The caption is drawn just below the
							// picture, in the space kept for it at the bottom of the cell.
							prinCE.DrawText( str.Substring(pathLength + 1),
								x, y + picHeight/2D);

							x += thumbWidth; // Ready for next image
							// x is a cell centre, so it passes prWidth only after the last cell in
							// a row. With 4 cells of 1.0 in, centres fall at 0.5 to 3.5 and the
							// next would be 4.5.
							if (x > prWidth)
							{
								x = origX;			// At X origin on next line down
								y += thumbHeight;

								// Like x, y is a cell centre, so a new page starts only once the
								// next row's centre falls below the page.
								if (y > prHeight)
								{
									prinCE.NewPage();
									y = origY;
								}
							}
						}
					} // for each file in folder
				} // If Directory exists

				prinCE.EndDoc();
			}
			catch (PrinterCEException)
			{	//	Normally handle the exception, but for a simple Hello World demo,
				//	make sure to shutdown the print engine
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
				MessageBox.Show( "PrinterCE Exception", "Exception" );
			}
			finally
			{
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
			}
		}

		// Print selected text file in columns
		public static void TextColumns()
		{
			PrinterCE prinCE = null;
			try
			{
				// Get the file to print
				FileDialog dlg = new OpenFileDialog();
				dlg.InitialDirectory = "\\";
				dlg.Filter = "Text files (*.txt)|*.txt";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string fileName = dlg.FileName;
					StreamReader streamReader = new StreamReader( fileName );
					string str = streamReader.ReadToEnd();
					streamReader.Close();

					// Create new PrinterCE object
					prinCE = new PrinterCE( LICENSE_KEY );
					prinCE.SelectPrinter( true );
					prinCE.ScaleMode = PrinterCE.MEASUREMENT_UNITS.INCHES;

					//	Have small space between columns
					double pgWidth = prinCE.PrPgWidth;
					bool blDoubleCol = (pgWidth > 4D);
					double horzSpace;
					double colWidth;
					if ( blDoubleCol )
					{
						horzSpace = (pgWidth > 6D) ? 0.75D : 0.25D;					// 3/4 in. or 1/4 in.
						colWidth = (pgWidth - horzSpace) / 2D;	// Two columns with space between
					}
					else
					{
						horzSpace = 0D;
						colWidth = pgWidth;
					}

					// Print text in as many columns and pages as needed
					double nextColX = 0D;
					for (;;)
					{
						// The return value is how many characters fit in this column, and the rest
						// of the loop uses it that way. Zero stops the loop so text that cannot be
						// placed does not loop forever. A count of the whole remaining length
						// means the file is finished.
						int parsedStrLen = prinCE.DrawTextFlow( str, 0D, 0D, nextColX,
							-1D, colWidth, -1D, -1, PrinterCE.FLOW_OPTIONS.PCE_FLOW_NORMAL );
						if ((parsedStrLen == 0) || (parsedStrLen >= str.Length))
							break;

						str = str.Remove( 0, parsedStrLen );

						// Columns fill left, then right, then a new page. On an 8.0 in page the
						// gap is 0.75, each column is 3.625 wide, and the right column starts at
						// 4.375. On a 5.0 in page the gap is 0.25, each column is 2.375 wide, and
						// the right column starts at 2.625.
						if (blDoubleCol && (nextColX == 0D))
							nextColX = colWidth + horzSpace;
						else
						{
							nextColX = 0D;

							prinCE.NewPage();
						}

					} // for unlimited # columns
					prinCE.EndDoc();
				}
			}
			catch (PrinterCEException)
			{	//	Normally handle the exception, but for a simple Hello World demo,
				//	make sure to shutdown the print engine
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
				MessageBox.Show( "PrinterCE Exception", "Exception" );
			}
			finally
			{
				if (prinCE != null)
					prinCE.ShutDown();
				prinCE = null;
			}
		}

		// ASCII Demo, runs on PrinterCE supported printers, and
		// prints to selected port, for example to OBEX port with Bluetooth
		public static void AsciiCEdemo()
		{
			string[] lines =
				{" "," ","AsciiCE Printing for .Net Compact Framework","   (Included with PrinterCE.NetCF)",
					"-------------------------------------------"," ","AsciiCE allows your application to:",
					" * Send text to ANY Ascii printer"," * Offers maximum printing speed",
					" * Offers maximum printer choices"," * Suitable for text-only printing",
					" * Print via Bluetooth, Infrared & Serial ports"," * Send printer control strings",
					" * Read data from Mag Card Readers"," ",
					"- Works with .Net Compact Framework devices","  including Windows Mobile and CE.Net platforms."," ",
					"- Supports C# and VB.Net for Visual Studio.Net CF"," ",
					"- AsciiCE is included with PrinterCE.NetCF"," ",
					"For more info:"," * http://www.printvendor.example/PrinterCE_NetCF.htm"," * email: techsupport@printvendor.example"};

			// Select port, baud rate & handshake
			PortSetup port = new PortSetup();
			// Index 0 in each list maps to the unset entry in the matching array below.
			port.PortSelect.SelectedIndex = 0;
			port.BaudRate.SelectedIndex = 0;
			port.Handshake.SelectedIndex = 0;

			if (port.ShowDialog() == DialogResult.OK)
			{
				// Set up to print out selected port
				AsciiCE.ASCIIPORT[] portToPrint =
					{AsciiCE.ASCIIPORT.ASCIIPORT_NULL, AsciiCE.ASCIIPORT.ASCIIPORT_BLUETOOTH,
						AsciiCE.ASCIIPORT.ASCIIPORT_COM1, AsciiCE.ASCIIPORT.ASCIIPORT_COM2,
						AsciiCE.ASCIIPORT.ASCIIPORT_COM3, AsciiCE.ASCIIPORT.ASCIIPORT_COM4,
						AsciiCE.ASCIIPORT.ASCIIPORT_COM9, AsciiCE.ASCIIPORT.ASCIIPORT_COM10,
						AsciiCE.ASCIIPORT.ASCIIPORT_COM13, AsciiCE.ASCIIPORT.ASCIIPORT_INFRARED,
						AsciiCE.ASCIIPORT.ASCIIPORT_LPT1, AsciiCE.ASCIIPORT.ASCIIPORT_LPT2,
						AsciiCE.ASCIIPORT.ASCIIPORT_FILE, AsciiCE.ASCIIPORT.ASCIIPORT_SPP};

				// Baud rates
				PrinterCE.PORT_SPEED[] baudToUse =
					{ PrinterCE.PORT_SPEED.PORT_SPEED_UNSET, PrinterCE.PORT_SPEED.PORT_SPEED_6, 
						PrinterCE.PORT_SPEED.PORT_SPEED_5, PrinterCE.PORT_SPEED.PORT_SPEED_4,
						PrinterCE.PORT_SPEED.PORT_SPEED_3, PrinterCE.PORT_SPEED.PORT_SPEED_2,
						PrinterCE.PORT_SPEED.PORT_SPEED_1 };
				
				// Handshake types
				PrinterCE.SERIAL_HANDSHAKE[] handshakeToUse =
					{ PrinterCE.SERIAL_HANDSHAKE.SERIAL_HANDSHAKE_NOT_SET, PrinterCE.SERIAL_HANDSHAKE.SERIAL_HANDSHAKE_NONE,
						PrinterCE.SERIAL_HANDSHAKE.SERIAL_HANDSHAKE_RNG, PrinterCE.SERIAL_HANDSHAKE.SERIAL_HANDSHAKE_XONXOFF };

				// Port selected by user
				AsciiCE.ASCIIPORT portSelected = portToPrint[port.PortSelect.SelectedIndex];
				PrinterCE.PORT_SPEED baudSelected   = baudToUse[port.BaudRate.SelectedIndex];
				PrinterCE.SERIAL_HANDSHAKE hwSelected  = handshakeToUse[port.Handshake.SelectedIndex];
				// The setup dialog is hidden before printing starts.
				port.Visible = false;

				AsciiCE asciiCE = null;
				try
				{
					// Create a new AsciiCE object
					asciiCE = new AsciiCE( LICENSE_KEY );
					// If the port cannot be opened, nothing is sent and the port is still closed
					// in finally.
					if ( asciiCE.SelectPort(portSelected, baudSelected, hwSelected) )
					{
						foreach (string str in lines)
						{
							asciiCE.Text( str );
							asciiCE.CrLf();
						}

						if (port.FormFeed.Checked)
							asciiCE.FormFeed();
						else
						{
							// Without a form feed, three blank lines push the last text out of the
							// printer.
							asciiCE.CrLf();							// Needed lines at end of print
							asciiCE.CrLf();
							asciiCE.CrLf();
						}
					}
				}
				catch ( PrinterCEException )
				{								// Something wrong with printer driver
					if (asciiCE != null)
						asciiCE.ShutDown();
					// After ShutDown the object is nulled so finally does not call ClosePort on
					// it.
					asciiCE = null;
					MessageBox.Show( "AsciiCE Exception", "Exception" );
				}
				finally
				{
					if (asciiCE != null)
						asciiCE.ClosePort();
					asciiCE = null;
				}
			}
		}

	} // Class Demos
}// Namespace PrCEDemo_NetCF
