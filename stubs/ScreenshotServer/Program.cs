// Stand-in for the screenshot server that runs on the presenter's machine.
// It answers each HTTP GET on its port with a JPEG of this machine's screen (the X display it
// runs on), and sends its beacon "<port>,<description>" every second to UDP port 17312 of the
// beacon's target address.
// Usage: mono ScreenshotServer.exe [port] [description] [beacon target] [listening address]
// (defaults: 8080, "Screenshot server", 127.0.0.1, 127.0.0.1)
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ScreenshotServer {
	public class Program {
		private const int UDPbeaconPortNumber = 17312;

		public static void Main (string[] args) {
			int port = args.Length>0 ? int.Parse (args[0]) : 8080;
			string description = args.Length>1 ? args[1] : "Screenshot server";
			IPAddress target = IPAddress.Parse (args.Length>2 ? args[2] : "127.0.0.1");

			HttpListener listener = new HttpListener ();
			listener.Prefixes.Add ("http://"+(args.Length>3 ? args[3] : "127.0.0.1")+":"+port+"/");
			listener.Start ();
			new Thread (() => {
				UdpClient beacon = new UdpClient ();
				byte[] text = Encoding.ASCII.GetBytes (port+","+description);
				while (true) {
					beacon.Send (text, text.Length, new IPEndPoint (target, UDPbeaconPortNumber));
					Thread.Sleep (1000);
				}
			}) { IsBackground = true }.Start ();

			while (true) {
				HttpListenerContext c = listener.GetContext ();
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				using (Bitmap b = new Bitmap (screen.Width, screen.Height))
				using (Graphics g = Graphics.FromImage (b)) {
					g.CopyFromScreen (screen.Location, Point.Empty, screen.Size);
					c.Response.ContentType = "image/jpeg";
					b.Save (c.Response.OutputStream, ImageFormat.Jpeg);
				}
				c.Response.Close ();
			}
		}
	}
}
