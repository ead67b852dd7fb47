/*
 * Checks Form1's server commands against real ScreenshotServer.exe processes started under mono on
 * local ports. Server finds a free port by binding a listener to port 0 and releasing it. It
 * passes the port and a description to the server, then polls the URL up to 50 times, about five
 * seconds, until it answers. Find is tested with no servers and then with two. Manual entry is
 * tested with appending and inserting screenshots, and again after the server is gone.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace SimpleNotesAndScreenshots.Tests {
	public class ServerTests {
		// the screenshot server stand-in on a free port of 127.0.0.1
		static Process Server (string description, out string url) {
			TcpListener l = new TcpListener (IPAddress.Loopback, 0);
			l.Start ();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop ();
			url = "http://127.0.0.1:"+port;
			// The description is quoted so that it arrives as one argument.
			Process p = Process.Start (new ProcessStartInfo ("mono", "ScreenshotServer.exe "+port+" \""+description+"\"") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
			for (int i=0; i<50; i++) {
				// The first successful download ends the wait.
				try { new WebClient ().DownloadData (url); break; } catch (WebException) { Ui.Pump (100); }
			}
			return p;
		}

		[Fact]
		public void AutomaticallyFindListsTheServersHeard () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Reply (DialogResult.OK);
					Ui.Click (f, "menuServerFind");
					// With no servers running, Find shows a "Server Not Found" dialog and leaves
					// screenURL null.
					Assert.EndsWith ("Server Not Found", Ui.Captions[Ui.Captions.Count-1]);
					Assert.Null (Ui.Get<string> (f, "screenURL"));

					string url1, url2;
					using (Process one = Server ("Room one", out url1))
					using (Process two = Server ("Room two", out url2)) {
						try {
							string[] lines = null;
							Ui.Answer (d => {
								ListBox list = Ui.Get<ListBox> (d, "serverList");
								lines = new string[list.Items.Count];
								list.Items.CopyTo (lines, 0);
								// The list order is not fixed, so the line for "Room two" is
								// picked by checking the first entry.
								list.SelectedIndex = lines[0].StartsWith ("Room two") ? 0 : 1;
								d.DialogResult = DialogResult.OK;
							});
							Ui.Click (f, "menuServerFind");
							Assert.Equal (2, lines.Length);
							Assert.Contains ("Room one   [ "+url1+" ]", lines);
							Assert.Equal (url2, Ui.Get<string> (f, "screenURL"));
							Assert.Equal (" Server is set.", Ui.Status (f, 0));
						} finally { one.Kill (); two.Kill (); }
					}
				}
			});
		}

		[Fact]
		public void ScreenshotsAreAppendedOrInsertedFromTheServer () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Reply (DialogResult.OK);
					Ui.Click (f, "menuDocumentAppendScreenshot");
					Assert.EndsWith ("Server Not Set", Ui.Captions[Ui.Captions.Count-1]);
					string url;
					using (Process server = Server ("Room", out url)) {
						try {
							Ui.Answer (d => { ((Form2)d).userSetURL.Text = url; d.DialogResult = DialogResult.OK; });
							Ui.Click (f, "menuServerManual");
							Ui.Toolbar (f, "appendScreenButton");
							Ui.Toolbar (f, "backButton");
							// Append makes page 2 of 2, Back returns to page 1, and Insert places
							// a page after it, giving "Page 2 of 3".
							Ui.Click (f, "menuDocumentInsertScreenshot");
						} finally { server.Kill (); }
					}
					NotesSerializationObjectV2 doc = Ui.Get<NotesSerializationObjectV2> (f, "NSO");
					Assert.Equal ("Page 2 of 3", Ui.Status (f, 1));
					// Both fetched screenshots have the primary screen's size.
					Assert.Equal (Screen.PrimaryScreen.Bounds.Size, doc.getScreenIMAGE (1).Size);
					Assert.Equal (Screen.PrimaryScreen.Bounds.Size, doc.getScreenIMAGE (2).Size);
					Ui.Reply (DialogResult.OK);
					// With the server killed, Insert shows "Server Not Available" and the page
					// count stays at 3.
					Ui.Click (f, "menuDocumentInsertScreenshot");
					Assert.EndsWith ("Server Not Available", Ui.Captions[Ui.Captions.Count-1]);
					Assert.Equal (3, doc.getSize ());
				}
			});
		}
	}
}
