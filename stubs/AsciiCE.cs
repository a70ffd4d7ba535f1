// Stand-in for the print engine's AsciiCE port writer. The ports are devices this machine
// lacks: each is a file named after the port (COM1.txt, FILE.txt, ...) in the folder where
// the stand-in printer puts its pages, begun anew when the port is opened.
using System;
using System.IO;
using System.Text;

namespace FieldSoftware.PrinterCE_NetCF
{
	public class AsciiCE
	{
		public enum ASCIIPORT
		{
			ASCIIPORT_NULL, ASCIIPORT_BLUETOOTH, ASCIIPORT_COM1, ASCIIPORT_COM2, ASCIIPORT_COM3,
			ASCIIPORT_COM4, ASCIIPORT_COM9, ASCIIPORT_COM10, ASCIIPORT_COM13, ASCIIPORT_INFRARED,
			ASCIIPORT_LPT1, ASCIIPORT_LPT2, ASCIIPORT_FILE, ASCIIPORT_SPP
		}

		FileStream port;

		public AsciiCE(string key) { }

		// Opens the port and returns true; ASCIIPORT_NULL opens nothing and returns false. A file
		// has no speed or handshake, so those two are not used.
		public bool SelectPort(ASCIIPORT port, PrinterCE.PORT_SPEED speed, PrinterCE.SERIAL_HANDSHAKE handshake)
		{
			if (port == ASCIIPORT.ASCIIPORT_NULL)
				return false;
			ClosePort();
			string name = port.ToString().Substring("ASCIIPORT_".Length) + ".txt";
			this.port = File.Create(Path.Combine(PrinterCE.OutputFolder(), name));
			return true;
		}

		public void Text(string s)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(s);
			port.Write(bytes, 0, bytes.Length);
		}

		public void CrLf()
		{
			Text("\r\n");
		}

		public void FormFeed()
		{
			Text("\f");
		}

		public void ClosePort()
		{
			if (port != null)
				port.Close();
			port = null;
		}

		public void ShutDown()
		{
			ClosePort();
		}
	}
}
