/*
 * Exercises the document through the program's menus and toolbar: new, save and open, images and
 * blank pages, duplicate and delete, the page limit, paging, and per-page notes and ink. The
 * document is read from the form's NSO field and the notes box from notePad. Ui.Reply lines up
 * answers to the program's questions and messages in the order they come, Ui.Files sets what a
 * file dialog returns, and Ui.Status reads a status bar panel. OldDocument writes files in older
 * formats and Stranger writes a file of no document, so Open can be checked on both.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace SimpleNotesAndScreenshots.Tests {
	public class DocumentTests {
		static NotesSerializationObjectV2 Doc (Form1 f) { return Ui.Get<NotesSerializationObjectV2> (f, "NSO"); }
		static TextBox Notes (Form1 f) { return Ui.Get<TextBox> (f, "notePad"); }

		/// <summary>
		/// Writes a 64 by 48 red picture, as GIF for "gif" and JPEG for any other format, and
		/// returns its path. Tests look for that 64 by 48 size to find these pictures among the
		/// pages.
		/// </summary>
		static string Image (string format) {
			string path = Ui.Temp ("picture."+format);
			using (Bitmap b = new Bitmap (64, 48)) {
				using (Graphics g = Graphics.FromImage (b)) g.Clear (Color.Red);
				b.Save (path, format=="gif" ? ImageFormat.Gif : ImageFormat.Jpeg);
			}
			return path;
		}

		// a document as an earlier build wrote it: its class and assembly named otherwise
		[Serializable]
		class OldDocument : ISerializable {
			readonly string type;
			readonly object[] members;
			/// <summary>
			/// Members come as name, value pairs and the loop reads them two at a time, so an odd
			/// count throws on the last name.
			/// </summary>
			public OldDocument (string type, params object[] members) { this.type = type; this.members = members; }
			public void GetObjectData (SerializationInfo info, StreamingContext context) {
				// Setting AssemblyName and FullTypeName makes BinaryFormatter write the stream as
				// an object of that type in that assembly. The program then reads it as one of its
				// own documents, though no such class exists here.
				info.AssemblyName = "BIRD NotesAndScreenshots";
				info.FullTypeName = type;
				for (int i=0; i<members.Length; i+=2) info.AddValue ((string)members[i], members[i+1]);
			}
			public string Save () {
				string path = Ui.Temp ("old.mnt");
				using (Stream s = File.Create (path)) new BinaryFormatter ().Serialize (s, this);
				return path;
			}
		}

		// an object of no document: a file that holds it is refused before the object is made
		[Serializable]
		class Stranger {
			/// <summary>
			/// Counts finished deserializations. Staying at zero shows the program refused the file
			/// before building the object. The field is static and never reset.
			/// </summary>
			public static int Made;
			[OnDeserialized]
			void Deserialized (StreamingContext context) { Made++; }
		}

		[Fact]
		public void StartShowsAnEmptyDocumentOrTheOneNamed () {
			Ui.Run (() => {
				string path = Ui.Temp ("doc.mnt");
				using (Form1 f = Ui.Start ()) {
					Assert.Equal ("Page 1 of 1", Ui.Status (f, 1));
					Ui.Click (f, "menuDocumentAppendBlank");
					Ui.Files (f, "saveFileDialog1", path);
					Ui.Click (f, "menuFileSave");
				}
				using (Form1 f = Ui.Start (path)) {
					// This lets the document named at start load before the panels are read. Panel
					// 1 shows the page position, and panel 2 shows the file name followed by three
					// spaces.
					Ui.Pump (400);
					Assert.Equal ("Page 1 of 2", Ui.Status (f, 1));
					Assert.Equal ("doc.mnt   ", Ui.Status (f, 2));
				}
			});
		}

		[Fact]
		public void NewAsksToSaveAChangedDocument () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Click (f, "menuDocumentAppendBlank");
					// Cancel keeps the changed two-page document. The No below drops it unsaved
					// and leaves one blank page.
					Ui.Reply (DialogResult.Cancel);
					Ui.Click (f, "menuFileNew");
					Assert.Equal ("Page 2 of 2", Ui.Status (f, 1));
					Ui.Reply (DialogResult.No);
					Ui.Click (f, "menuFileNew");
					Assert.Equal ("Page 1 of 1", Ui.Status (f, 1));
					Assert.Equal (1, Doc (f).getSize ());
				}
			});
		}

		[Fact]
		public void SaveThenOpenKeepsEveryPartOfEveryPage () {
			Ui.Run (() => {
				string path = Ui.Temp ("doc.mnt");
				using (Form1 f = Ui.Start ()) {
					Ui.Files (f, "openFileDialog2", Image ("gif"));
					Ui.Click (f, "menuDocumentAppendFromFile");
					Notes (f).Text = "typed";
					// The appended picture became the current page, so the notes, screen ink and
					// ink pad ink all go on page 2. That is the page the forward button reaches
					// after reopening.
					Ui.Draw (Ui.Get<InkPicture> (f, "inkPicture1"), MouseButtons.Left, 100, 100, 150, 120);
					Ui.Get<TabControl> (f, "notesTabControl").SelectedIndex = 1;
					// Lets the ink pad tab show before drawing on it.
					Ui.Pump ();
					// Three points make one stroke, whose three points are checked after
					// reopening.
					Ui.Draw (Ui.Get<InkPicture> (f, "inkPadInkPicture"), MouseButtons.Left, 10, 10, 60, 20, 90, 15);
					Ui.Answer (d => { Ui.Get<RadioButton> (d, "fillButton").Checked = true; d.DialogResult = DialogResult.OK; });
					Ui.Click (f, "menuDocumentPreferences");
					Ui.Files (f, "saveFileDialog1", path);
					Ui.Click (f, "menuFileSaveAs");
					// New clears the document before Open, so what follows can only come from the
					// file.
					Ui.Click (f, "menuFileNew");
					Ui.Files (f, "openFileDialog1", path);
					Ui.Click (f, "menuFileOpen");

					Assert.Equal ("Page 1 of 2", Ui.Status (f, 1));
					// fillButton is alignment 0, and the reopened document carries it.
					Assert.Equal (0, Ui.Get<int> (f, "prefsScreenAlign"));
					Assert.Null (Doc (f).getScreenBYTES (0));
					Ui.Toolbar (f, "forwardButton");
					Assert.Equal (new Size (64, 48), Doc (f).getScreenIMAGE (1).Size);
					Assert.Equal ("typed", Notes (f).Text);
					Assert.Single (Ui.Strokes (Ui.Get<InkPicture> (f, "inkPicture1")));
					Assert.Equal (3, Ui.Get<System.Collections.Generic.List<PointF>> (Ui.Strokes (Ui.Get<InkPicture> (f, "inkPadInkPicture"))[0], "Points").Count);
				}
			});
		}

		[Fact]
		public void OpenReadsOlderFormatsAndRefusesOtherFiles () {
			Ui.Run (() => {
				// Ink bytes with no strokes, used for pages without ink.
				byte[] noInk = new Ink ().Save (PersistenceFormat.InkSerializedFormat);
				byte[] gif = File.ReadAllBytes (Image ("gif"));
				// Each type gets the field names and per-page lists its format holds. The first V2
				// page has no screenshot.
				string v2 = new OldDocument ("NotesSerializationObjectV2",
					"screenBytes", new System.Collections.ArrayList { null, gif },
					"inkOnScreenBytes", new System.Collections.ArrayList { noInk, noInk },
					"textNotesStrings", new System.Collections.ArrayList { "one", "two" },
					"alignment", 1).Save ();
				string oldest = new OldDocument ("NotesSerializationObject",
					"screenGIFBytes", new System.Collections.ArrayList { gif },
					"inkBytes", new System.Collections.ArrayList { noInk },
					"textStrings", new System.Collections.ArrayList { "oldest" },
					"alignment", 0).Save ();
				string other = Ui.Temp ("other.mnt");
				using (Stream s = File.Create (other)) new BinaryFormatter ().Serialize (s, new Stranger ());
				byte[] otherBytes = File.ReadAllBytes (other);
				using (Form1 f = Ui.Start ()) {
					Ui.Files (f, "openFileDialog1", v2);
					Ui.Click (f, "menuFileOpen");
					Assert.Equal ("Page 1 of 2", Ui.Status (f, 1));
					Assert.Equal ("one", Notes (f).Text);
					Assert.Equal (1, Ui.Get<int> (f, "prefsScreenAlign"));
					Ui.Toolbar (f, "forwardButton");
					Assert.Equal ("two", Notes (f).Text);
					Assert.NotNull (Doc (f).getScreenIMAGE (1));
					// Page 2's ink pad has no strokes, since its bytes held none.
					Assert.Empty (Ui.Strokes (Ui.Get<InkPicture> (f, "inkPadInkPicture")));

					Ui.Files (f, "openFileDialog1", oldest);
					Ui.Click (f, "menuFileOpen");
					Assert.Equal ("Page 1 of 1", Ui.Status (f, 1));
					Assert.Equal ("oldest", Notes (f).Text);
					Assert.Equal (new Size (64, 48), Doc (f).getScreenIMAGE (0).Size);

					// over a changed document: No to saving it, then the message, and no second question
					Notes (f).Text = "changed";
					// Three answers are lined up: No to saving the changed notes, OK to the
					// refusal message, and Yes for a second question. The one left over shows no
					// second question came.
					Ui.Reply (DialogResult.No);
					Ui.Files (f, "openFileDialog1", other);
					Ui.Reply (DialogResult.OK);
					Ui.Reply (DialogResult.Yes);
					Ui.Click (f, "menuFileOpen");
					Assert.Equal (1, Ui.Unanswered ());
					Assert.EndsWith ("Non-(TE)BIRD file...", Ui.Captions[Ui.Captions.Count-1]);
					Assert.Equal (0, Stranger.Made);
					// After the refusal the document is a single blank page.
					Assert.Equal ("Page 1 of 1", Ui.Status (f, 1));
					Assert.Equal ("", Notes (f).Text);
					// that file is not the document's: Save asks for a name
					Ui.Reply (DialogResult.Cancel);
					Ui.Click (f, "menuFileSave");
					Assert.Equal (0, Ui.Unanswered ());
					// Nothing was written to the refused file.
					Assert.Equal (otherBytes, File.ReadAllBytes (other));
				}
			});
		}

		[Fact]
		public void ExitAndClosingAskToSaveAChangedDocument () {
			Ui.Run (() => {
				Form1 f = Ui.Start ();
				Notes (f).Text = "changed";
				Ui.Reply (DialogResult.Cancel);
				Ui.Click (f, "menuFileExit");
				// Cancel to the save question keeps the form open, both from the Exit menu and
				// from Close.
				Assert.False (f.IsDisposed);
				Ui.Reply (DialogResult.Cancel);
				f.Close ();
				Assert.False (f.IsDisposed);
				// a second question, if one came, is answered too
				Ui.Reply (DialogResult.No);
				Ui.Reply (DialogResult.No);
				Ui.Click (f, "menuFileExit");
				Assert.True (f.IsDisposed);
				// Only one of the two No answers was used, so Exit asked once.
				Assert.Equal (1, Ui.Unanswered ());
			});
		}

		[Fact]
		public void BlankPagesAreAppendedOrInsertedAfterTheCurrent () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					// Page 1 gets "1" and an appended page gets "3". Back on page 1, Insert puts a
					// new page between them, which takes "2", and a last Append makes four,
					// leaving the texts 1, 2, 3 in order.
					Notes (f).Text = "1";
					Ui.Toolbar (f, "appendBlankButton");
					Notes (f).Text = "3";
					Ui.Toolbar (f, "backButton");
					Ui.Click (f, "menuDocumentInsertBlank");
					Notes (f).Text = "2";
					Ui.Click (f, "menuDocumentAppendBlank");
					Assert.Equal ("Page 4 of 4", Ui.Status (f, 1));
					for (int i=0; i<3; i++) Assert.Equal ((i+1).ToString (), Doc (f).getTextNotesString (i));
				}
			});
		}

		[Fact]
		public void ImagesFromFilesBecomePages () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Files (f, "openFileDialog2", Image ("gif"), Image ("jpg"));
					Ui.Click (f, "menuDocumentAppendFromFile");
					// Two files append two pages and the first of them becomes current, giving
					// page 2 of 3.
					Assert.Equal ("Page 2 of 3", Ui.Status (f, 1));
					Ui.Toolbar (f, "backButton");
					Ui.Files (f, "openFileDialog2", Image ("jpg"));
					Ui.Click (f, "menuDocumentInsertFromFile");
					Assert.Equal ("Page 2 of 4", Ui.Status (f, 1));
					Assert.Null (Doc (f).getScreenBYTES (0));
					for (int i=1; i<4; i++) Assert.Equal (new Size (64, 48), Doc (f).getScreenIMAGE (i).Size);
					// The GIF appended at index 1 moved to index 2 when the JPEG was inserted
					// after page 1. Its bytes still begin with GIF.
					Assert.Equal (new byte[] { (byte)'G', (byte)'I', (byte)'F' }, new ArraySegment<byte> (Doc (f).getScreenBYTES (2), 0, 3));
				}
			});
		}

		[Fact]
		public void DuplicateCopiesTheCurrentScreenshot () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Files (f, "openFileDialog2", Image ("jpg"));
					Ui.Click (f, "menuDocumentAppendFromFile");
					Ui.Click (f, "menuDocumentInsertDuplicate");
					Assert.Equal ("Page 3 of 3", Ui.Status (f, 1));
					Assert.Equal (Doc (f).getScreenBYTES (1), Doc (f).getScreenBYTES (2));
					// The copy has equal bytes held in a separate array.
					Assert.NotSame (Doc (f).getScreenBYTES (1), Doc (f).getScreenBYTES (2));
				}
			});
		}

		[Fact]
		public void DeleteAsksThenRemovesTheCurrentPage () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Notes (f).Text = "kept";
					Ui.Click (f, "menuDocumentAppendBlank");
					// No to the delete question keeps both pages.
					Ui.Reply (DialogResult.No);
					Ui.Toolbar (f, "deleteCurrentButton");
					Assert.Equal ("Page 2 of 2", Ui.Status (f, 1));
					Ui.Reply (DialogResult.Yes);
					Ui.Click (f, "menuDocumentDeleteCurrent");
					Assert.Equal ("Page 1 of 1", Ui.Status (f, 1));
					Assert.Equal ("kept", Notes (f).Text);
					// the only page gone, a blank one stands in its place
					Ui.Reply (DialogResult.Yes);
					Ui.Click (f, "menuDocumentDeleteCurrent");
					Assert.Equal ("Page 1 of 1", Ui.Status (f, 1));
					Assert.Equal ("", Notes (f).Text);
				}
			});
		}

		[Fact]
		public void NoMoreThan512Pages () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					while (Doc (f).getSize ()<512) Ui.Call (f, "menuDocumentAppendBlank_Click", f, EventArgs.Empty);
					foreach (string item in new[] { "menuDocumentAppendBlank", "menuDocumentInsertBlank", "menuDocumentInsertDuplicate", "menuDocumentAppendScreenshot", "menuDocumentInsertScreenshot" }) {
						// At the limit each of the five items shows a message, answered with OK,
						// and adds no page.
						Ui.Reply (DialogResult.OK);
						Ui.Click (f, item);
						Assert.EndsWith ("Page Limit Reached", Ui.Captions[Ui.Captions.Count-1]);
					}
					Assert.Equal (512, Doc (f).getSize ());
				}
			});
		}

		// Alt with a key in the typed notes, as Mono's message loop hands it on
		static void AltKey (Form1 f, Keys key) {
			Notes (f).Focus ();
			// 0x104 is WM_SYSKEYDOWN, a key pressed with Alt, aimed at the notes box.
			Message m = Message.Create (Notes (f).Handle, 0x104, (IntPtr)key, IntPtr.Zero);
			try {
				// Alt is held while the message is handled and let go in finally, so a failure
				// leaves no key down for later tests.
				Ui.Hold (Keys.Menu, true);
				// If PreProcessMessage does not take the key, the TextBox's protected WndProc gets
				// it through reflection.
				if (!Notes (f).PreProcessMessage (ref m)) typeof (TextBox).GetMethod ("WndProc", BindingFlags.NonPublic|BindingFlags.Instance).Invoke (Notes (f), new object[] { m });
			} finally { Ui.Hold (Keys.Menu, false); }
			// Gives the form time to act on the key.
			Ui.Pump (20);
		}

		[Fact]
		public void PagingByToolbarGoToAndAltArrows () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Ui.Click (f, "menuDocumentAppendBlank");
					Ui.Click (f, "menuDocumentAppendBlank");
					Ui.Toolbar (f, "backButton");
					Assert.Equal ("Page 2 of 3", Ui.Status (f, 1));
					Ui.Toolbar (f, "forwardButton");
					Ui.Toolbar (f, "forwardButton");
					// The second forward, on the last page, leaves it there.
					Assert.Equal ("Page 3 of 3", Ui.Status (f, 1));
					Ui.Answer (d => { Ui.Get<NumericUpDown> (d, "pageNumber").Value = 1; d.DialogResult = DialogResult.OK; });
					Ui.Toolbar (f, "gotoButton");
					Assert.Equal ("Page 1 of 3", Ui.Status (f, 1));
					AltKey (f, Keys.Right);
					Assert.Equal ("Page 2 of 3", Ui.Status (f, 1));
					AltKey (f, Keys.Left);
					AltKey (f, Keys.Left);
					// The second Alt+Left on page 1 stays on page 1.
					Assert.Equal ("Page 1 of 3", Ui.Status (f, 1));
				}
			});
		}

		[Fact]
		public void TypedNotesStayWithTheirPage () {
			Ui.Run (() => {
				using (Form1 f = Ui.Start ()) {
					Notes (f).Text = "first";
					Ui.Click (f, "menuDocumentAppendBlank");
					// A new page starts with empty notes, and each page's text comes back when
					// paging to it.
					Assert.Equal ("", Notes (f).Text);
					Notes (f).Text = "second";
					Ui.Toolbar (f, "backButton");
					Assert.Equal ("first", Notes (f).Text);
					Ui.Toolbar (f, "forwardButton");
					Assert.Equal ("second", Notes (f).Text);
				}
			});
		}
	}
}
