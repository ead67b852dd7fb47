// Stand-in for PowerPoint's automation interface, which needs PowerPoint itself and COM.
// Only the members the program calls. It reads a .pptx presentation (a zip): the slides, their
// size and their text; Export draws each slide as a white picture with its text, saved as JPEG.
// A file that is no such presentation makes Open throw, as PowerPoint would.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace Office {
	public enum MsoTriState { msoFalse = 0, msoTrue = -1 }
}

namespace PowerPoint {
	public interface Application {
		Presentations Presentations { get; }
	}

	public class ApplicationClass : Application {
		public Presentations Presentations { get { return new Presentations (); } }
	}

	public class Presentations {
		public Presentation Open (string fileName, Office.MsoTriState readOnly, Office.MsoTriState untitled, Office.MsoTriState withWindow) {
			return new Presentation (fileName);
		}
	}

	public class PageSetup {
		public float SlideWidth, SlideHeight;
	}

	public class Slides {
		internal List<string> Texts = new List<string> ();
		public int Count { get { return Texts.Count; } }
	}

	public class Presentation {
		public PageSetup PageSetup = new PageSetup ();
		public Slides Slides = new Slides ();

		internal Presentation (string fileName) {
			using (ZipArchive zip = ZipFile.OpenRead (fileName)) {
				Match size = Regex.Match (Read (zip, "ppt/presentation.xml"), "<p:sldSz[^>]*?cx=\"(\\d+)\"[^>]*?cy=\"(\\d+)\"");
				// 12700 EMU to the point
				PageSetup.SlideWidth = long.Parse (size.Groups[1].Value)/12700f;
				PageSetup.SlideHeight = long.Parse (size.Groups[2].Value)/12700f;
				for (int n=1; zip.GetEntry ("ppt/slides/slide"+n+".xml")!=null; n++) {
					List<string> runs = new List<string> ();
					foreach (Match t in Regex.Matches (Read (zip, "ppt/slides/slide"+n+".xml"), "<a:t>([^<]*)</a:t>"))
						runs.Add (System.Net.WebUtility.HtmlDecode (t.Groups[1].Value));
					Slides.Texts.Add (string.Join ("\n", runs));
				}
			}
		}

		private static string Read (ZipArchive zip, string name) {
			using (StreamReader r = new StreamReader (zip.GetEntry (name).Open ())) return r.ReadToEnd ();
		}

		public void Export (string path, string filterName, int scaleWidth, int scaleHeight) {
			for (int n=1; n<=Slides.Count; n++) {
				using (Bitmap b = new Bitmap (scaleWidth, scaleHeight))
				using (Graphics g = Graphics.FromImage (b))
				using (Font f = new Font (FontFamily.GenericSansSerif, scaleHeight/20f, GraphicsUnit.Pixel)) {
					g.Clear (Color.White);
					g.DrawString (Slides.Texts[n-1], f, Brushes.Black, new RectangleF (scaleWidth/20f, scaleHeight/20f, scaleWidth*0.9f, scaleHeight*0.9f));
					b.Save (path+"\\Slide"+n+".jpg", ImageFormat.Jpeg);
				}
			}
		}

		public void Close () { }
	}
}
