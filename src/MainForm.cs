/*
 * Shows a grid of buttons whose Click handlers each call one static method on Demos, plus an Exit
 * button that ends the message loop. Main builds the form, overwrites the version label's text
 * with Demos.Version, then runs the form as the application's main window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrCEDemo_NetCF
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button HelloWorld;
		private System.Windows.Forms.Button Thumbnails;
		private System.Windows.Forms.Button Barcodes;
		private System.Windows.Forms.Button AsciiCE;
		private System.Windows.Forms.Button TextColumns;
		private System.Windows.Forms.Button TextWheel;
		private System.Windows.Forms.Button LineFun;
		private System.Windows.Forms.Button Exit;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label Version;

		public MainForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Places controls at absolute pixel positions within a 234x291 client area; Dpi
		/// auto-scaling against 96 DPI resizes them on screens with other densities.
		/// </summary>
		private void InitializeComponent()
		{
			this.HelloWorld = new System.Windows.Forms.Button();
			this.Thumbnails = new System.Windows.Forms.Button();
			this.TextWheel = new System.Windows.Forms.Button();
			this.Barcodes = new System.Windows.Forms.Button();
			this.TextColumns = new System.Windows.Forms.Button();
			this.LineFun = new System.Windows.Forms.Button();
			this.Version = new System.Windows.Forms.Label();
			this.AsciiCE = new System.Windows.Forms.Button();
			this.Exit = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// HelloWorld
			// 
			this.HelloWorld.Location = new System.Drawing.Point(9, 8);
			this.HelloWorld.Name = "HelloWorld";
			this.HelloWorld.Size = new System.Drawing.Size(104, 32);
			this.HelloWorld.TabIndex = 2;
			this.HelloWorld.Text = "Hello World";
			this.HelloWorld.Click += new System.EventHandler(this.HelloWorld_Click);
			// 
			// Thumbnails
			// 
			this.Thumbnails.Location = new System.Drawing.Point(9, 48);
			this.Thumbnails.Name = "Thumbnails";
			this.Thumbnails.Size = new System.Drawing.Size(104, 32);
			this.Thumbnails.TabIndex = 3;
			this.Thumbnails.Text = "Thumbnails";
			this.Thumbnails.Click += new System.EventHandler(this.Thumbnails_Click);
			// 
			// TextWheel
			// 
			this.TextWheel.Location = new System.Drawing.Point(9, 88);
			this.TextWheel.Name = "TextWheel";
			this.TextWheel.Size = new System.Drawing.Size(104, 32);
			this.TextWheel.TabIndex = 4;
			this.TextWheel.Text = "Text Wheel";
			this.TextWheel.Click += new System.EventHandler(this.TextWheel_Click);
			// 
			// Barcodes
			// 
			this.Barcodes.Location = new System.Drawing.Point(121, 8);
			this.Barcodes.Name = "Barcodes";
			this.Barcodes.Size = new System.Drawing.Size(104, 32);
			this.Barcodes.TabIndex = 5;
			this.Barcodes.Text = "Barcodes";
			this.Barcodes.Click += new System.EventHandler(this.Barcodes_Click);
			// 
			// TextColumns
			// 
			this.TextColumns.Location = new System.Drawing.Point(121, 48);
			this.TextColumns.Name = "TextColumns";
			this.TextColumns.Size = new System.Drawing.Size(104, 32);
			this.TextColumns.TabIndex = 6;
			this.TextColumns.Text = "Text Columns";
			this.TextColumns.Click += new System.EventHandler(this.TextColumns_Click);
			// 
			// LineFun
			// 
			this.LineFun.Location = new System.Drawing.Point(121, 88);
			this.LineFun.Name = "LineFun";
			this.LineFun.Size = new System.Drawing.Size(104, 32);
			this.LineFun.TabIndex = 7;
			this.LineFun.Text = "Line Fun";
			this.LineFun.Click += new System.EventHandler(this.LineFun_Click);
			// 
			// Version
			// 
			this.Version.Location = new System.Drawing.Point(13, 165);
			this.Version.Name = "Version";
			this.Version.Size = new System.Drawing.Size(208, 14);
			this.Version.Text = "Version 1.0.0.0";
			this.Version.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// AsciiCE
			// 
			this.AsciiCE.Location = new System.Drawing.Point(13, 211);
			this.AsciiCE.Name = "AsciiCE";
			this.AsciiCE.Size = new System.Drawing.Size(96, 32);
			this.AsciiCE.TabIndex = 9;
			this.AsciiCE.Text = "AsciiCE Demo";
			this.AsciiCE.Click += new System.EventHandler(this.AsciiCE_Click);
			// 
			// Exit
			// 
			this.Exit.Location = new System.Drawing.Point(125, 211);
			this.Exit.Name = "Exit";
			this.Exit.Size = new System.Drawing.Size(96, 32);
			this.Exit.TabIndex = 10;
			this.Exit.Text = "Exit";
			this.Exit.Click += new System.EventHandler(this.Exit_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(13, 181);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 13);
			this.label1.Text = "BridaTia Products (c) 2013";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(234, 291);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.HelloWorld);
			this.Controls.Add(this.Thumbnails);
			this.Controls.Add(this.TextWheel);
			this.Controls.Add(this.Barcodes);
			this.Controls.Add(this.TextColumns);
			this.Controls.Add(this.LineFun);
			this.Controls.Add(this.Version);
			this.Controls.Add(this.AsciiCE);
			this.Controls.Add(this.Exit);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.Name = "MainForm";
			this.Text = "PrCEDemo_NetCF";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);

		}

		static void Main() 
		{
			MainForm frmMain = new MainForm();
			// Must follow the constructor, because InitializeComponent first gives this label its
			// own fixed text.
			frmMain.Version.Text = Demos.Version;
			Application.Run(frmMain);
		}

		private void HelloWorld_Click(object sender, EventArgs e)
		{
			Demos.HelloWorld();
		}

		private void Thumbnails_Click(object sender, EventArgs e)
		{
			Demos.Thumbnails();
		}

		private void TextWheel_Click(object sender, EventArgs e)
		{
			Demos.TextWheel();
		}

		private void Barcodes_Click(object sender, EventArgs e)
		{
			Demos.BarcodeCETest();
		}

		private void TextColumns_Click(object sender, EventArgs e)
		{
			Demos.TextColumns();
		}

		private void LineFun_Click(object sender, EventArgs e)
		{
			Demos.LineFun();
		}

		private void AsciiCE_Click(object sender, EventArgs e)
		{
			Demos.AsciiCEdemo();
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
		
		}
	}
}
