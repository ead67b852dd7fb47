/*
 * Checks PowerPoint import. Presentation writes a small .pptx zip with a 4:3 slide size and one
 * text run per slide, and Dark counts dark pixels to tell slides with more text. Import should
 * make a page of each slide and report a file that is no presentation.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Xunit;

namespace SimpleNotesAndScreenshots.Tests {
	public class ImportTests {
		static string Presentation (params string[] slides) {
			string path = Ui.Temp ("talk.pptx");
			using (ZipArchive zip = ZipFile.Open (path, ZipArchiveMode.Create)) {
				using (StreamWriter w = new StreamWriter (zip.CreateEntry ("ppt/presentation.xml").Open ()))
					w.Write ("<p:presentation><p:sldSz cx=\"9144000\" cy=\"6858000\" type=\"screen4x3\"/></p:presentation>");
				for (int i=0; i<slides.Length; i++)
					using (StreamWriter w = new StreamWriter (zip.CreateEntry ("ppt/slides/slide"+(i+1)+".xml").Open ()))
						w.Write ("<p:sld><a:r><a:t>"+slides[i]+"</a:t></a:r></p:sld>");
			}
			return path;
		}

		static int Dark (Image i) {
			Bitmap b = new Bitmap (i);
			int n = 0;
			// Samples every second pixel on both axes, a quarter of the picture, and counts those
			// under half brightness.
			for (int x=0; x<b.Width; x+=2) for (int y=0; y<b.Height; y+=2) if (b.GetPixel (x, y).GetBrightness ()<0.5f) n++;
			return n;
		}

		[Fact]
		public void ImportPowerPointMakesAPageOfEachSlide () {
			Ui.Run (() => {
				int before = Directory.GetFiles (Path.GetTempPath (), "*.jpg").Length;
				using (Form1 f = Ui.Start ()) {
					Ui.Files (f, "openFileDialog3", Presentation ("One", "Two, and a longer line of text"));
					Ui.Click (f, "menuFileImport");
					NotesSerializationObjectV2 doc = Ui.Get<NotesSerializationObjectV2> (f, "NSO");
					Assert.Equal ("Page 1 of 2", Ui.Status (f, 1));
					// The slide size is 9144000 by 6858000 EMU, which is 720 by 540 points. 1365
					// by 1024 keeps that 4:3 ratio, since 1024 times 720/540 is 1365.3.
					Assert.Equal (new Size (1365, 1024), doc.getScreenIMAGE (0).Size);
					int one = Dark (doc.getScreenIMAGE (0)), two = Dark (doc.getScreenIMAGE (1));
					// The first slide shows some text, and less of it than the second slide with
					// its longer line.
					Assert.InRange (one, 1, two-1);
				}
				// No JPEG is left behind in the temp folder once the form is closed.
				Assert.Equal (before, Directory.GetFiles (Path.GetTempPath (), "*.jpg").Length);
			});
		}

		[Fact]
		public void ImportOfAFileThatIsNoPresentationSaysSo () {
			Ui.Run (() => {
				string text = Ui.Temp ("talk.pptx");
				File.WriteAllText (text, "no presentation");
				using (Form1 f = Ui.Start ()) {
					Ui.Click (f, "menuDocumentAppendBlank");
					// No answers the save question for the changed two-page document, and OK
					// closes the error message. Ending on one page shows that document was
					// dropped.
					Ui.Reply (DialogResult.No);
					Ui.Files (f, "openFileDialog3", text);
					Ui.Reply (DialogResult.OK);
					Ui.Click (f, "menuFileImport");
					Assert.EndsWith ("PowerPoint not installed...", Ui.Captions[Ui.Captions.Count-1]);
					Assert.Equal ("Page 1 of 1", Ui.Status (f, 1));
				}
			});
		}
	}
}
