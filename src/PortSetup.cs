/*
 * A modal dialog that collects a port, baud rate, handshake and form-feed choice; the caller reads
 * the public controls after ShowDialog returns, and OK or Cancel (also Enter and Escape) close it
 * through their DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrCEDemo_NetCF
{
	/// <summary>
	/// Port, baud rate and handshake for the AsciiCE demo. The lists are public and in the order
	/// of the arrays in Demos.AsciiCEdemo, which reads their SelectedIndex.
	/// </summary>
	public class PortSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// No list gets a preset selection, so each SelectedIndex stays -1 until the user picks an
		/// entry.
		/// </summary>
		public System.Windows.Forms.ComboBox PortSelect;
		public System.Windows.Forms.ComboBox BaudRate;
		public System.Windows.Forms.ComboBox Handshake;
		public System.Windows.Forms.CheckBox FormFeed;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;

		public PortSetup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.PortSelect = new System.Windows.Forms.ComboBox();
			this.BaudRate = new System.Windows.Forms.ComboBox();
			this.Handshake = new System.Windows.Forms.ComboBox();
			this.FormFeed = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 11);
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.Text = "Port";
			// 
			// PortSelect
			// 
			this.PortSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PortSelect.Items.AddRange(new object[] {"Not set", "Bluetooth", "COM1", "COM2", "COM3", "COM4",
				"COM9", "COM10", "COM13", "Infrared", "LPT1", "LPT2", "File", "SPP"});
			this.PortSelect.Location = new System.Drawing.Point(89, 8);
			this.PortSelect.Name = "PortSelect";
			this.PortSelect.Size = new System.Drawing.Size(136, 22);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 41);
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.Text = "Baud rate";
			// 
			// BaudRate
			// 
			this.BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BaudRate.Items.AddRange(new object[] {"Not set", "115200", "57600", "38400", "19200", "9600", "4800"});
			this.BaudRate.Location = new System.Drawing.Point(89, 38);
			this.BaudRate.Name = "BaudRate";
			this.BaudRate.Size = new System.Drawing.Size(136, 22);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 71);
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.Text = "Handshake";
			// 
			// Handshake
			// 
			this.Handshake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Handshake.Items.AddRange(new object[] {"Not set", "None", "RNG", "Xon/Xoff"});
			this.Handshake.Location = new System.Drawing.Point(89, 68);
			this.Handshake.Name = "Handshake";
			this.Handshake.Size = new System.Drawing.Size(136, 22);
			// 
			// FormFeed
			// 
			this.FormFeed.Location = new System.Drawing.Point(9, 98);
			this.FormFeed.Name = "FormFeed";
			this.FormFeed.Size = new System.Drawing.Size(216, 20);
			this.FormFeed.Text = "Form feed at end";
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(9, 128);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(104, 32);
			this.OK.Text = "OK";
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(121, 128);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(104, 32);
			this.Cancel.Text = "Cancel";
			// 
			// PortSetup
			// 
			this.AcceptButton = this.OK;
			this.CancelButton = this.Cancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(234, 170);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.PortSelect);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.BaudRate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.Handshake);
			this.Controls.Add(this.FormFeed);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.Name = "PortSetup";
			this.Text = "Port Setup";
			this.ResumeLayout(false);

		}
	}
}
