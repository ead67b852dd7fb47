/*
 * Drives a shown Form1 as a user would and checks its ink. Menu items and toolbar buttons are
 * clicked by field name, and synthetic mouse events go to the page's ink picture and the notes
 * pad's. Stroke counts and drawing attributes are then read back by reflection. Each test runs
 * through Ui.Run on the one shared STA thread and disposes its form. Page ownership of ink is
 * checked by appending a blank page, seeing empty ink, then going back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace SimpleNotesAndScreenshots.Tests {
	public class InkTests {
		static InkPicture Screen (Form1 f) { return Ui.Get<InkPicture> (f, "inkPicture1"); }
		static InkPicture Pad (Form1 f) { return Ui.Get<InkPicture> (f, "inkPadInkPicture"); }
		/// <summary>
		/// Colour, width and raster operation are read from the stroke's DrawingAttributes field,
		/// and stroke is an index into the Strokes list.
		/// </summary>
		static Color Color (InkPicture p, int stroke) { return Ui.Get<Color> (Ui.Attributes (p, stroke), "Color"); }
		static float Width (InkPicture p, int stroke) { return Ui.Get<float> (Ui.Attributes (p, stroke), "Width"); }
		static RasterOperation Operation (InkPicture p, int stroke) { return Ui.Get<RasterOperation> (Ui.Attributes (p, stroke), "RasterOperation"); }

		[Fact]
		public void PensAndHighlightersDrawInkThatStaysWithItsPage () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					// A fresh DrawingAttributes gives the default pen width, so the highlighter's
					// width can be stated as a multiple of it.
					float baseWidth = new DrawingAttributes ().Width;
					Ui.Click (f, "menuInkRed");
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 50, 100, 60);
					Ui.Click (f, "menuInkYellow");
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 80, 100, 90);
					Ui.Toolbar (f, "penButton");
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 110, 100, 120);
					Ui.Click (f, "menuPCMblue");
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 140, 100, 150);
					// Colours are compared through ToArgb because Color equality also compares the
					// colour's name, so Color.Red and FromArgb(255, 0, 0) would differ.
					Assert.Equal (System.Drawing.Color.Red.ToArgb (), Color (Screen (f), 0).ToArgb ());
					Assert.Equal (RasterOperation.CopyPen, Operation (Screen (f), 0));
					Assert.Equal (baseWidth, Width (Screen (f), 0));
					Assert.Equal (System.Drawing.Color.FromArgb (255, 255, 47).ToArgb (), Color (Screen (f), 1).ToArgb ());
					// MaskPen combines the ink with what lies beneath, as a highlighter does,
					// where the pen's CopyPen paints over it.
					Assert.Equal (RasterOperation.MaskPen, Operation (Screen (f), 1));
					Assert.Equal (5*baseWidth, Width (Screen (f), 1));
					// Stroke 2 being red shows that the toolbar pen restores the last pen colour
					// rather than keeping the highlighter's yellow.
					Assert.Equal (System.Drawing.Color.Red.ToArgb (), Color (Screen (f), 2).ToArgb ());
					Assert.Equal (System.Drawing.Color.Blue.ToArgb (), Color (Screen (f), 3).ToArgb ());

					// Appending moves to the new page, so the screen shows no ink; going back
					// restores all four strokes of the first page.
					Ui.Click (f, "menuDocumentAppendBlank");
					Assert.Empty (Ui.Strokes (Screen (f)));
					Ui.Toolbar (f, "backButton");
					Assert.Equal (4, Ui.Strokes (Screen (f)).Count);
				}
			});
		}

		// the view transform keeps the ink on its place of the screenshot as the window changes
		[Fact]
		public void InkFollowsTheScreenshotsScaleAndPlace () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					string gif = Ui.Temp ("p.jpg");
					new Bitmap (400, 300).Save (gif, System.Drawing.Imaging.ImageFormat.Jpeg);
					Ui.Files (f, "openFileDialog2", gif);
					Ui.Click (f, "menuDocumentAppendFromFile");
					// Assumes the image is centred in the control: the offset
					// (controlWidth-imageWidth)/2 plus half the image. For an 800-wide control and
					// a 400-wide image, that is 200+200=400.
					Func<Point> centre = () => {
						Image i = Screen (f).Image;
						return new Point ((Screen (f).Width-i.Width)/2+i.Width/2, (Screen (f).Height-i.Height)/2+i.Height/2);
					};
					Point c = centre ();
					Ui.Draw (Screen (f), MouseButtons.Left, c.X, c.Y);
					f.Size = new Size (f.Width+200, f.Height+150);
					Ui.Pump ();
					// Rectangle.Empty when there isn't exactly one stroke makes the asserts below
					// fail rather than throw.
					Rectangle box = Ui.Strokes (Screen (f)).Count==1 ? Screen (f).Ink.GetBoundingBox () : Rectangle.Empty;
					Point p = box.Location;
					// The renderer's conversion applies the view transform, so p is where the
					// stroke is now drawn in pixels.
					using (Graphics g = Screen (f).CreateGraphics ()) Screen (f).Renderer.InkSpaceToPixel (g, ref p);
					// The centre must really move after the resize, or the check below would pass
					// without any transform.
					Assert.NotEqual (c, centre ());
					Assert.InRange (p.X, centre ().X-1, centre ().X+1);
					Assert.InRange (p.Y, centre ().Y-1, centre ().Y+1);
				}
			});
		}

		[Fact]
		public void ErasersRemovePartsOrWholeStrokes () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					// The first stroke passes through (150,100) in its middle, where the eraser
					// will tap.
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 100, 150, 100, 250, 100);
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 200, 250, 200);
					Ui.Click (f, "menuInkEraser3");
					// A point eraser splits the stroke at the tap, giving two pieces plus the
					// second stroke: three.
					Ui.Draw (Screen (f), MouseButtons.Left, 150, 100);
					// the first stroke split in two
					Assert.Equal (3, Ui.Strokes (Screen (f)).Count);
					Ui.Click (f, "menuInkEraseStrokes");
					// Crossing the y=200 stroke with the stroke eraser removes it whole.
					Ui.Draw (Screen (f), MouseButtons.Left, 150, 195, 150, 205);
					Assert.Equal (2, Ui.Strokes (Screen (f)).Count);
					Ui.Toolbar (f, "penButton");
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 250, 250, 250);
					Ui.Toolbar (f, "eraserButton");
					// Only a whole-stroke erase leaves the count at 2 here, so the toolbar eraser
					// uses the last chosen eraser kind.
					Ui.Draw (Screen (f), MouseButtons.Left, 150, 245, 150, 255);
					Assert.Equal (2, Ui.Strokes (Screen (f)).Count);
				}
			});
		}

		[Fact]
		public void BarrelButtonSelectsAndTheInvertedPenErases () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Draw (Screen (f), MouseButtons.Left, 100, 100, 140, 110);
					Ui.Draw (Screen (f), MouseButtons.Left, 300, 100, 340, 110);
					// The right button draws a closed lasso from (80,80) to (160,130), which
					// encloses only the first stroke.
					Ui.Draw (Screen (f), MouseButtons.Right, 80, 80, 160, 80, 160, 130, 80, 130, 80, 80);
					Assert.Equal (InkOverlayEditingMode.Select, Screen (f).EditingMode);
					Assert.Single (Screen (f).Selection);
					Rectangle before = ((Stroke)Ui.Strokes (Screen (f))[0]).GetBoundingBox ();
					// Dragging from inside the selection moves it down, so its bounding box's Y
					// grows.
					Ui.Draw (Screen (f), MouseButtons.Left, 120, 105, 220, 205);
					Assert.True (((Stroke)Ui.Strokes (Screen (f))[0]).GetBoundingBox ().Y>before.Y);
					// A tap outside the selection clears it and returns to inking, and the move
					// added no stroke.
					Ui.Draw (Screen (f), MouseButtons.Left, 400, 300);
					Assert.Empty (Screen (f).Selection);
					Assert.Equal (InkOverlayEditingMode.Ink, Screen (f).EditingMode);
					Assert.Equal (2, Ui.Strokes (Screen (f)).Count);

					// The pad must be shown, since Ui.Draw refuses controls that are hidden or
					// disabled.
					Ui.Get<TabControl> (f, "notesTabControl").SelectedIndex = 1;
					Ui.Pump ();
					Ui.Draw (Pad (f), MouseButtons.Left, 10, 20, 80, 20);
					try {
						// While Ctrl is held, the pen is inverted and erases.
						Ui.Hold (Keys.ControlKey, true);
						// Crosses the second screen stroke, which spans x 300 to 340, at x=320.
						Ui.Draw (Screen (f), MouseButtons.Left, 320, 90, 320, 120);
						Ui.Hover (Pad (f), 40, 5);
						Ui.Draw (Pad (f), MouseButtons.Left, 40, 5, 40, 35);
					} finally { Ui.Hold (Keys.ControlKey, false); }
					Assert.Single (Ui.Strokes (Screen (f)));
					Assert.Empty (Ui.Strokes (Pad (f)));
					// A hover with Ctrl up brings the screen back to inking.
					Ui.Hover (Screen (f), 10, 10);
					Assert.Equal (InkOverlayEditingMode.Ink, Screen (f).EditingMode);
				}
			});
		}

		// Mono disables the form while a dialog is up; the page's ink must not stay disabled
		[Fact]
		public void ThePenDrawsOnThePageAfterADialog () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					// Queued before the click because the About dialog is modal and blocks the
					// click until the answer closes it.
					Ui.Reply (DialogResult.OK);
					Ui.Click (f, "menuHelpAbout");
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 50, 100, 60);
					Assert.Single (Ui.Strokes (Screen (f)));
				}
			});
		}

		[Fact]
		public void HideInkHidesItAndStopsCollecting () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 50, 100, 60);
					Ui.Click (f, "menuInkHide");
					// Hiding ink turns off AutoRedraw, and the stroke below is not collected.
					Assert.False (Screen (f).AutoRedraw);
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 80, 100, 90);
					Assert.Single (Ui.Strokes (Screen (f)));
					Ui.Click (f, "menuInkHide");
					Assert.True (Screen (f).AutoRedraw);
					Ui.Draw (Screen (f), MouseButtons.Left, 50, 80, 100, 90);
					Assert.Equal (2, Ui.Strokes (Screen (f)).Count);
				}
			});
		}

		[Fact]
		public void HandwrittenNotesStayWithTheirPageAndTheirAreaGrows () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Get<TabControl> (f, "notesTabControl").SelectedIndex = 1;
					Ui.Pump ();
					int height = Pad (f).Height;
					int bottom = Ui.Get<Panel> (f, "inkPad").Height-5;
					// The stroke ends at bottom+10, 5 pixels past the panel's height.
					Ui.Draw (Pad (f), MouseButtons.Left, 10, bottom-20, 60, bottom+10);
					// Waits 2.5 seconds so that the pad can grow.
					Ui.Pump (2500);
					Assert.True (Pad (f).Height>height);
					height = Pad (f).Height;
					StatusBar bar = Ui.Get<StatusBar> (f, "statusBar1");
					// the panel that grows the area shows on this tab
					Assert.NotNull (bar.Panels[3].Icon);
					// Clicks status panel 3 through its protected handler. The pad must then grow
					// by at least two background image heights.
					Ui.Call (bar, "OnPanelClick", new StatusBarPanelClickEventArgs (bar.Panels[3], MouseButtons.Left, 1, 0, 0));
					Assert.True (Pad (f).Height>=height+2*Pad (f).BackgroundImage.Height);
					// and the pen still writes there
					Ui.Draw (Pad (f), MouseButtons.Left, 10, 10, 60, 20);

					// Handwritten notes also belong to their page.
					Ui.Click (f, "menuDocumentAppendBlank");
					Assert.Empty (Ui.Strokes (Pad (f)));
					Ui.Toolbar (f, "backButton");
					Assert.Equal (2, Ui.Strokes (Pad (f)).Count);
				}
			});
		}
	}
}
