/*
 * Drives the preferences, manual URL, document preferences, ink settings and About dialogs. Each
 * test first sets the dialog's answer with Ui.Answer, then clicks the menu item that opens it, and
 * then checks the form's fields or controls. Ui.Prefs is the preferences file. Several tests start
 * the program a second time to see what it reads back from that file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace SimpleNotesAndScreenshots.Tests {
	public class DialogTests : IDisposable {
		/// <summary>
		/// xUnit makes a new instance for each test and disposes it afterwards, so every test
		/// starts and ends with no preferences file.
		/// </summary>
		public DialogTests () { File.Delete (Ui.Prefs); }
		public void Dispose () { File.Delete (Ui.Prefs); }

		[Fact]
		public void PreferencesApplyAtOnceAndComeBackAtTheNextStart () {
			Ui.Run (() => {
				Font font = new Font ("DejaVu Sans", 12f, FontStyle.Bold|FontStyle.Italic);
				using (Form1 f = Ui.Start ()) {
					Ui.Answer (d => {
						Form5 p = (Form5)d;
						p.newScreenColor = Color.Green;
						p.newSplitterColor = Color.Gray;
						p.newTextBackColor = Color.Black;
						p.newTextForeColor = Color.White;
						p.newTextFont = font;
						d.DialogResult = DialogResult.OK;
					});
					Ui.Click (f, "menuFilePreferences");
					// Colours are compared by ToArgb because Color equality also compares names,
					// so Color.Green would not equal the same colour read back as ARGB. The new
					// colour shows on the open form without a restart.
					Assert.Equal (Color.Green.ToArgb (), Ui.Get<InkPicture> (f, "inkPicture1").BackColor.ToArgb ());
				}
				using (Form1 f = Ui.Start ()) {
					TextBox notes = Ui.Get<TextBox> (f, "notePad");
					Assert.Equal (Color.Green.ToArgb (), Ui.Get<InkPicture> (f, "inkPicture1").BackColor.ToArgb ());
					Assert.Equal (Color.Gray.ToArgb (), Ui.Get<Splitter> (f, "splitter").BackColor.ToArgb ());
					Assert.Equal (Color.Black.ToArgb (), notes.BackColor.ToArgb ());
					Assert.Equal (Color.White.ToArgb (), notes.ForeColor.ToArgb ());
					Assert.Equal (font.Name, notes.Font.Name);
					Assert.Equal (12f, notes.Font.Size);
					Assert.Equal (FontStyle.Bold|FontStyle.Italic, notes.Font.Style);
				}
				// a damaged prefs file gives way to the defaults
				File.WriteAllText (Ui.Prefs, "B,1,x");
				// The prefs file was overwritten just above with three comma-separated fields that
				// do not parse. The start then uses the light blue default and deletes the file.
				using (Form1 f = Ui.Start ()) {
					Assert.Equal (Color.LightBlue.ToArgb (), Ui.Get<InkPicture> (f, "inkPicture1").BackColor.ToArgb ());
					Assert.False (File.Exists (Ui.Prefs));
				}
			});
		}

		[Fact]
		public void ManuallySetTheScreenshotUrlButNotAnEmptyOne () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Answer (d => { ((Form2)d).userSetURL.Text = "http://127.0.0.1:1/"; d.DialogResult = DialogResult.OK; });
					Ui.Click (f, "menuServerManual");
					Assert.Equal ("http://127.0.0.1:1/", Ui.Get<string> (f, "screenURL"));
					// An empty URL is not taken, so the one set before stays.
					Ui.Answer (d => { ((Form2)d).userSetURL.Text = ""; d.DialogResult = DialogResult.OK; });
					Ui.Click (f, "menuServerManual");
					Assert.Equal ("http://127.0.0.1:1/", Ui.Get<string> (f, "screenURL"));
				}
			});
		}

		[Fact]
		public void ScreenshotAlignmentRedrawsAndMayBecomeTheDefault () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Answer (d => { Ui.Get<RadioButton> (d, "fill80Button").Checked = true; d.DialogResult = DialogResult.Cancel; });
					Ui.Click (f, "menuDocumentPreferences");
					// With no prefs file the value is 2 here, so the choice made in the cancelled
					// dialog is dropped. The next OK with fill80 gives 1.
					Assert.Equal (2, Ui.Get<int> (f, "prefsScreenAlign"));
					Ui.Answer (d => { Ui.Get<RadioButton> (d, "fill80Button").Checked = true; d.DialogResult = DialogResult.OK; });
					Ui.Click (f, "menuDocumentPreferences");
					Assert.Equal (1, Ui.Get<int> (f, "prefsScreenAlign"));
					// OK alone applies the alignment to this run without writing the prefs file.
					// The saveAsDefault box in the next answer is what writes it.
					Assert.False (File.Exists (Ui.Prefs));
					Ui.Answer (d => { Ui.Get<CheckBox> (d, "saveAsDefaultBox").Checked = true; d.DialogResult = DialogResult.OK; });
					Ui.Click (f, "menuDocumentPreferences");
				}
				// The last answer only ticked the checkbox, and the fresh start reads 1, the
				// alignment then in force.
				using (Form1 f = Ui.Start ())
					Assert.Equal (1, Ui.Get<int> (f, "prefsScreenAlign"));
			});
		}

		[Fact]
		public void InkSettingsSetTheThicknessAndAreSaved () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Answer (d => {
						Ui.Get<NumericUpDown> (d, "inkThickness").Value = 2.5m;
						Ui.Get<NumericUpDown> (d, "highlightThickness").Value = 8;
						d.DialogResult = DialogResult.OK;
					});
					Ui.Click (f, "menuInkPreferences");
					InkPicture screen = Ui.Get<InkPicture> (f, "inkPicture1");
					Ui.Draw (screen, MouseButtons.Left, 50, 50, 100, 60);
					// The first stroke's width is the default DrawingAttributes width times 2.5,
					// so the thickness acts as a factor on the default.
					Assert.Equal (2.5f*new DrawingAttributes ().Width, Ui.Get<float> (Ui.Attributes (screen, 0), "Width"));
				}
				using (Form1 f = Ui.Start ()) {
					Assert.Equal (2.5f, Ui.Get<float> (f, "prefsInkThickness"));
					Assert.Equal (8f, Ui.Get<float> (f, "prefsHighlightThickness"));
				}
			});
		}

		[Fact]
		public void AboutShowsTheProgramsNameAndVersion () {
			Ui.Run (() => {
				string text = null;
				using (Form1 f = Ui.Start ()) {
					// The label's text is captured inside the answer, while the dialog exists, and
					// checked after the form is gone.
					Ui.Answer (d => { text = Ui.Get<Label> (d, "nameLabel").Text; d.DialogResult = DialogResult.OK; });
					Ui.Click (f, "menuHelpAbout");
				}
				Assert.StartsWith ("SimpleNotesAndScreenshots\nVersion ", text);
			});
		}
	}
}
