/*
 * Runs a single-window note taker whose document is a list of pages. Each page holds an optional
 * screenshot, ink drawn over it, typed notes and handwritten notes, all kept in parallel lists
 * inside NSO. Only the page on screen lives in the controls: gotoPage writes that page's text and
 * ink back into NSO before loading the next one, and doSave does the same before serializing NSO
 * with BinaryFormatter. Screenshots come from an HTTP download, from image files or from exported
 * PowerPoint slides. The download URL is typed in or picked from UDP beacons that a background
 * thread gathers. Ink modes are shared fields that setInkProperties copies onto the screen ink
 * control, while the handwritten-notes pad grows downward as ink nears its bottom.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using Microsoft.Ink;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Timer = System.Windows.Forms.Timer;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form {
		/// <summary>
		/// Ratio of 96 to the screen's horizontal DPI, set in Form1_Load and used to scale the ink
		/// view transform; it is 1 at 96 DPI and 0.8 at 120 DPI.
		/// </summary>
		public static float dpiCorrection = 1f;
		public static float DPIcorrection { get { return dpiCorrection; } set { dpiCorrection = value; } }
		private const int borderWidth = 4;
		private const int titlebarHeight = 21;
		private WebClient dNB = new WebClient ();
		private string screenURL = null;
		private static Socket beaconFinder;
		/// <summary>
		/// Local UDP port that FindServer binds to while waiting for server beacons.
		/// </summary>
		private const int UDPbeaconPortNumber = 17312;
		/// <summary>
		/// Search time in seconds: menuServerFind_Click waits this many times 1000 ms for the
		/// listener thread, and progressThreadMethod spreads its steps over the same span.
		/// </summary>
		private const int howLongToSearch = 10;
		static private string server;
		/// <summary>
		/// Filled by the FindServer thread and read by menuServerFind_Click after the wait; entry i
		/// of serverIPList pairs with entry i of serverPortDescriptionList, which holds the raw
		/// beacon bytes.
		/// </summary>
		static private ArrayList serverIPList;
		static private ArrayList serverPortDescriptionList;
		static private byte[] buffer;
		/// <summary>
		/// Image of the page on screen, or null for a blank page; MyRedraw scales a copy of it into
		/// inkPicture1.
		/// </summary>
		private Image currentScreenshot = null;
		/// <summary>
		/// Page limit: the add and insert handlers refuse once lastPage reaches 511, that is when
		/// the document holds 512 pages.
		/// </summary>
		private const int currPageMax = 512;
		/// <summary>
		/// Eraser width is this factor times the rounded-up ink width, as set in setInkProperties.
		/// </summary>
		private const int inkEraserWidthFactor = 5;
		/// <summary>
		/// Screen pixels per millimetre, DpiX divided by 25.4, about 3.78 at 96 DPI; used to turn
		/// pixel offsets into ink-space units.
		/// </summary>
		private float PixelsPerMM;
		private TextBox notePad;
		private Splitter splitter;
		/// <summary>
		/// Status-bar text saved before a long operation and put back when it ends; holdCursor
		/// plays the same role for the cursor.
		/// </summary>
		private string holdStatus;
		private Form7 pageJumpDialog;

		/// <summary>
		/// True while a pen button whose name contains Barrel is held down; SetEditingMode then
		/// switches the screen ink to selection.
		/// </summary>
		private bool BarrelButtonDepressed = false;

		// document variables require cleanup on various events (like appending, doc switching, editing of any kind, etc.)
		private int currPage;
		/// <summary>
		/// Zero-based index of the last page, always page count minus one; currPage is the page on
		/// screen and is set to -1 before a gotoPage that must not write the controls back into
		/// NSO.
		/// </summary>
		private int lastPage;
		private SaveFileDialog saveFileDialog1;
		private string savePath;
		private OpenFileDialog openFileDialog1;
		private string initialReadPath;
		/// <summary>
		/// Set by any text change, stroke or page edit and cleared after saving, opening or
		/// starting a new document; New, Open, Import and Exit ask to save while it is true.
		/// </summary>
		private bool dirty;
		// end of document variables

		private Cursor inkCursor;
		private Cursor holdCursor;
		/// <summary>
		/// inkCursor is taken from pencilCursor or eraserCursor by the pen and eraser handlers and
		/// is shown on inkPicture1 while ink is not hidden.
		/// </summary>
		private Cursor pencilCursor;
		private Cursor eraserCursor;

		// ink variables
		private System.Drawing.Color inkColor;
		private float inkBaseWidth;
		/// <summary>
		/// Multiplier on inkBaseWidth: the pen or highlighter thickness preference, or 0.2 times
		/// eraseWidthFactor for the eraser.
		/// </summary>
		private float inkWidthFactor;
		/// <summary>
		/// Eraser size chosen from the menus: 2, 4 or 8 for small, medium and large.
		/// </summary>
		private int eraseWidthFactor;
		/// <summary>
		/// CopyPen for the pen and MaskPen for the highlighter, so highlighter strokes combine with
		/// the pixels beneath them instead of covering them.
		/// </summary>
		private RasterOperation inkRasterOp;
		private enum MyInkMode { Pen, Highlighter, Eraser }
		private MyInkMode inkType;
		private InkOverlayEditingMode inkEditingMode;
		private InkOverlayEraserMode inkEraserMode;
		/// <summary>
		/// Colors remembered so the toolbar buttons and their drop-down popups can restore the last
		/// pen or highlighter without a menu choice.
		/// </summary>
		private Color lastPenColor;
		private Color lastHighlightColor;
		// end of ink variables

		private MainMenu mainMenu1;
		private MainMenu mainMenuHolder;
		private MenuItem menuFileNew;
		private MenuItem menuFileOpen;
		private MenuItem menuFileSave;
		private MenuItem menuFileSaveAs;
		private MenuItem menuFileExit;
		private MenuItem menuItem9;
		private MenuItem menuItem4;
		private MenuItem menuFile;
		private MenuItem menuServer;
		private MenuItem menuServerFind;
		private MenuItem menuServerManual;
		private MenuItem menuItem7;
		private MenuItem menuDocument;
		private MenuItem menuDocumentAppendScreenshot;
		private MenuItem menuDocumentAppendBlank;
		private MenuItem menuDocumentInsertDuplicate;
		private MenuItem menuDocumentInsertBlank;
		private MenuItem menuItem3;
		private MenuItem menuDocumentPreferences;
		private MenuItem menuInk;
		private MenuItem menuInkBlack;
		private MenuItem menuItem10;
		private MenuItem menuInkBlue;
		private MenuItem menuInkGreen;
		private MenuItem menuInkRed;
		private MenuItem menuInkYellow;
		private MenuItem menuInkHide;
		private MenuItem menuItem1;
		private MenuItem menuInkPurple;
		private MenuItem menuInkCustomPen;
		private ColorDialog colorDialog1;
		private MenuItem menuInkCustomHighlighter;
		private StatusBar statusBar1;
		private Timer timerInitialOpen;
		private MenuItem menuItem2;
		private MenuItem menuInkEraseStrokes;

		private MenuItem menuItem5;
		private MenuItem menuInkPreferences;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Alignment of the open document: 0 fills the window, 1 fills it to 80%, and any other
		/// value fills it to 90% and centers the image; defaultScreenAlign is the value kept in the
		/// prefs file.
		/// </summary>
		private int prefsScreenAlign;
		private int defaultScreenAlign;
		private MenuItem menuItem6;
		private MenuItem menuFilePreferences;
		private MenuItem menuHelp;
		private MenuItem menuHelpContents;
		private MenuItem menuHelpIndex;
		private MenuItem menuHelpSearch;
		private MenuItem menuHelpAbout;

		/// <summary>
		/// Pen and highlighter widths used as inkWidthFactor; they are 1 and 5 when no prefs file
		/// exists.
		/// </summary>
		private float prefsInkThickness;
		private float prefsHighlightThickness;
		private ToolBar toolBar1;
		private ToolBarButton forwardButton;
		private ToolBarButton backButton;
		private System.Windows.Forms.ImageList toolbarImageList;
		private ToolBarButton toolBarButton1;
		private ToolBarButton toolBarButton2;
		private ToolBarButton toolBarButton3;
		private ToolBarButton toolBarButton4;
		private ToolBarButton toolBarButton5;
		private ToolBarButton toolBarButton6;
		private ToolBarButton toolBarButton7;
		private ToolBarButton toolBarButton8;
		private ToolBarButton toolBarButton9;
		private ToolBarButton toolBarButton10;
		private ToolBarButton appendScreenButton;
		private ToolBarButton appendBlankButton;
		private ToolBarButton toolBarButton11;
		private ToolBarButton toolBarButton12;
		private ToolBarButton toolBarButton13;
		private ToolBarButton toolBarButton14;
		private ToolBarButton toolBarButton15;
		private ToolBarButton toolBarButton16;
		private ToolBarButton toolBarButton17;
		private ToolBarButton toolBarButton18;
		private ToolBarButton toolBarButton19;
		private ToolBarButton toolBarButton20;
		private ToolBarButton penButton;
		private ToolBarButton highlighterButton;
		private ToolBarButton eraserButton;
		private ContextMenu penContextMenu;
		private ContextMenu highlighterContextMenu;
		private ContextMenu eraserContextMenu;

		private MenuItem menuPCMblack;
		private MenuItem menuPCMblue;
		private MenuItem menuPCMgreen;
		private MenuItem menuPCMred;
		private MenuItem menuPCMcustom;
		private MenuItem menuHCMpurple;
		private MenuItem menuHCMyellow;
		private MenuItem menuHCMcustom;
		private MenuItem menuECMstroke;
		private MenuItem menuInkEraser1;
		private MenuItem menuInkEraser3;
		private MenuItem menuInkEraser2;
		private MenuItem menuECMeraser1;
		private MenuItem menuECMeraser3;
		private MenuItem menuECMeraser2;

		private StatusBarPanel statusBarPanel1;
		private StatusBarPanel statusBarPanel2;
		private StatusBarPanel statusBarPanel3;
		private Panel panel1;
		private Microsoft.Ink.InkPicture inkPicture1;
		private MenuItem menuFileSaveAsHTML;
		private SaveFileDialog saveFileDialog2;
		private ToolBarButton gotoButton;
		private ToolBarButton deleteCurrentButton;
		private ImageList variousImages;
		private MenuItem menuItem8;
		private MenuItem menuDocumentDeleteCurrent;
		private MenuItem menuDocumentInsertScreenshot;
		private Label statusPart1;
		private Label statusPart2;
		private ProgressBar statusPart3;
		private System.Windows.Forms.Panel statusPanel;
		private MenuItem menuItem15;
		/// <summary>
		/// Compared with a fixed literal to pick the default save-name extension, and shown in the
		/// color scheme dialog title.
		/// </summary>
		public string appVariant;
		private string appTitleText;
		private MenuItem menuDocumentAppendFromFile;
		private OpenFileDialog openFileDialog2;

		private MenuItem menuDocumentInsertFromFile;
		/// <summary>
		/// Document store with one entry per page in each of its screen, on-screen ink, typed text
		/// and ink notes lists, indexed by page number. Every add, insert and delete here touches
		/// all four lists together so they stay the same length.
		/// </summary>
		private NotesSerializationObjectV2 NSO = new NotesSerializationObjectV2 ();
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TabControl notesTabControl;
		private Panel inkPad;
		/// <summary>
		/// Pixel position of the lowest handwritten ink in the notes pad, used to size
		/// inkPadInkPicture and as the scroll target when it grows.
		/// </summary>
		private System.Drawing.Point bottomPoint;
		private System.Windows.Forms.Panel notesPanel;
		/// <summary>
		/// Scroll offset of the notes pad as a positive point, the form the AutoScrollPosition
		/// setter takes; it is restored after focus, resize and activation changes.
		/// </summary>
		private System.Drawing.Point holdPoint;
		/// <summary>
		/// Saved holdPoint for each page, kept the same length as the NSO lists and reset to (0,0)
		/// for new or loaded pages.
		/// </summary>
		private System.Collections.ArrayList holdPointsArray = new System.Collections.ArrayList ();
		Microsoft.Ink.InkPicture inkPadInkPicture;
		private System.Windows.Forms.Timer increaseWritingAreaTimer;
		private StatusBarPanel statusBarPanel4;
		/// <summary>
		/// Icon of the grow button in the fourth status panel, kept so it can be cleared on the
		/// typed-notes tab and put back on the handwritten one.
		/// </summary>
		private System.Drawing.Icon scrollIcon;
		private OpenFileDialog openFileDialog3;
		private MenuItem menuFileImport;
		private int traceCounter;

		public Form1 (string[] argv) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Captured before any ink mode is applied, so every later width is this base times a
			// factor and never a compounded value.
			inkBaseWidth = inkPicture1.DefaultDrawingAttributes.Width;
			scrollIcon = statusBarPanel4.Icon;

			// needed basically to create the first NSO
			emptyTheDocumentBuffer();

			toolBar1.Refresh ();
			// A file path given on the command line is only remembered here; Form1_Load starts
			// timerInitialOpen, whose tick opens it once the window is up.
			if (argv.Length > 0) initialReadPath = argv[0];
		}
		
		/// <summary>
		/// Writes one comma-separated ASCII line to a prefs file beside the executable, one file
		/// per user name. The fields are a leading B, the two ink widths, the screen color, the
		/// default alignment, the splitter color, the notes colors, then the font name, size,
		/// style, unit and character set. loadPrefs reads them back by position, so the order must
		/// match.
		/// </summary>
		private void savePrefs () {
			FileStream f = fileDeleteAndRecreate (Application.StartupPath+"\\prefs."+Environment.UserName);
			Encoding en = Encoding.ASCII;
			byte[] bytes =
				en.GetBytes("B,"
                            +prefsInkThickness+","
                            +prefsHighlightThickness+","
                            +inkPicture1.BackColor.ToArgb()+","
                            +defaultScreenAlign+","
                            +splitter.BackColor.ToArgb()+","
                            +notePad.BackColor.ToArgb()+","
                            +notePad.ForeColor.ToArgb()+","
                            +notePad.Font.Name+","
                            +notePad.Font.Size+","
                            +notePad.Font.Style+","
                            +notePad.Font.Unit+","
                            +notePad.Font.GdiCharSet);
			f.Write (bytes, 0, bytes.Length);
			f.Close ();
		}

		/// <summary>
		/// Restores the preferences written by savePrefs. With no file it applies built-in
		/// defaults. With a file that fails to parse, it closes and deletes the file and calls
		/// itself again, and that call takes the default branch.
		/// </summary>
		private void loadPrefs () {
			string prefsFilePath = Application.StartupPath+"\\prefs."+Environment.UserName;
			if (!File.Exists(prefsFilePath)) {
				// these are the original defaults
				prefsInkThickness = 1f;
				prefsHighlightThickness = 5f;
				inkPicture1.BackColor = panel1.BackColor = Color.LightBlue;
				prefsScreenAlign = 2;
				defaultScreenAlign = prefsScreenAlign;
				splitter.BackColor = SystemColors.Control;
				notePad.BackColor = SystemColors.Window;
				notePad.ForeColor = SystemColors.WindowText; 
				notePad.Font = new Font ("Courier New",14.25f,FontStyle.Regular,GraphicsUnit.Point, ((System.Byte)(0)));
				return;
			}

			FileStream f = File.OpenRead (prefsFilePath);
			byte[] b = new byte[f.Length];
			f.Read (b, 0, (int)f.Length);
			string inStr = Encoding.ASCII.GetString(b);

			// Field 0 is the leading marker and is not checked; fields 1 to 7 are read by
			// position.
			string[] inStrArray=inStr.Split(',');
			try {
				prefsInkThickness = float.Parse(inStrArray[1]);
				prefsHighlightThickness = int.Parse(inStrArray[2]);
				inkPicture1.BackColor = panel1.BackColor = Color.FromArgb(int.Parse(inStrArray[3]));
				prefsScreenAlign = int.Parse(inStrArray[4]);
				defaultScreenAlign = prefsScreenAlign;
				splitter.BackColor = Color.FromArgb(int.Parse(inStrArray[5]));
				notePad.BackColor = Color.FromArgb(int.Parse(inStrArray[6]));
				notePad.ForeColor = Color.FromArgb(int.Parse(inStrArray[7]));
				// NOTE:  THESE PREFS FILES REQUIRE SPECIAL HANDLING FOR FONTS!!!
				// A font style such as "Bold, Italic" contains commas itself,
				// so it is spread over several of the split fields.
				string selectFont = inStrArray[8].Substring(inStrArray[8].IndexOf("=")+1);
				// IndexOf returns -1 when a field has no equals sign, so the Substring starts at 0
				// and keeps the whole field.
				float selectFontSize = float.Parse(inStrArray[9].Substring(inStrArray[9].IndexOf("=")+1));
					FontStyle selectStyle = FontStyle.Regular;
					// Fields from index 10 up to the second-to-last hold the style pieces and the
					// unit. A line ending in Bold, Italic,Point,0 splits into Bold, space Italic,
					// Point and 0, so the loop sees the first three and sets Bold and Italic,
					// while the unit matches no style name.
					for (int i=10; i<inStrArray.Length-1; i++) {
						if (inStrArray[i].IndexOf("Bold")!=-1) selectStyle = selectStyle | FontStyle.Bold;
						if (inStrArray[i].IndexOf("Italic")!=-1) selectStyle = selectStyle | FontStyle.Italic;
						if (inStrArray[i].IndexOf("Underline")!=-1) selectStyle = selectStyle | FontStyle.Underline;
						if (inStrArray[i].IndexOf("Strikeout")!=-1) selectStyle = selectStyle | FontStyle.Strikeout;						
					}
					// The character set is always the last field, however many pieces the style
					// took.
					byte selectCharSet = byte.Parse(inStrArray[inStrArray.Length-1]);
					notePad.Font = new Font (selectFont,selectFontSize,selectStyle,GraphicsUnit.Point, selectCharSet);

				f.Close ();
			} catch (Exception) { f.Close(); File.Delete(prefsFilePath); loadPrefs(); return; }
		}
		
		private void Form1_Load(object sender, System.EventArgs e) {
			// These DPI-dependent values need the form's Graphics, so they are computed on load
			// rather than in the constructor.
			PixelsPerMM = (float)(CreateGraphics().DpiX/25.4);
			DPIcorrection = 96f/CreateGraphics().DpiX;

			statusPart1.Top =
				statusPart1.Left = 0;
			statusPart1.Width = statusPanel.Width;
			statusPart1.Height = statusPanel.Height;
			// MyRedraw and ink enabling run only after those values exist, since MyRedraw divides
			// by PixelsPerMM and scales by DPIcorrection.
			MyRedraw ();
			penClicked ();
			inkPicture1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			SetInkEnabled (inkPicture1,true);
			SetInkEnabled (inkPadInkPicture,true);
			holdStatus = statusBar1.Panels[0].Text = " Server not set...";
			holdCursor = Cursor.Current;
			if (initialReadPath != null) timerInitialOpen.Enabled = true;
			this.Refresh();
			// Cleared last so that the start-up steps above leave a new document that is not
			// marked as changed.
			dirty = false;
		}		
		/// <summary>
		/// Activation and deactivation restore and record the notes pad scroll offset, so it
		/// survives switching to other windows.
		/// </summary>
		private void Form1_Activated(object sender, System.EventArgs e) {
			gotoInkPadHoldpoint();
		}
		private void Form1_Deactivate(object sender, System.EventArgs e) {
			setHoldPointToAutoScrollPos();
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Closing goes ahead only when doExit allows it; otherwise the close is cancelled and
			// the form stays open.
			if (doExit()) return;
			else e.Cancel = true;
		}

		/// <summary>
		/// Enabling takes effect at once. Disabling repeats, each pass setting InkEnabled to
		/// CollectingInk, and exits only once InkEnabled reads false; an exception from the
		/// assignment is swallowed and the pass repeated. Callers that replace Ink, change
		/// AutoRedraw or resize the picture call this with false first.
		/// </summary>
		private void SetInkEnabled (Microsoft.Ink.InkPicture ip, bool val) {
			if (val) ip.InkEnabled = true;
			else {
				// wait until the current stroke is finished before switching off
				while (ip.InkEnabled) {
					try {
						ip.InkEnabled = ip.CollectingInk;
					} catch (Exception) { }
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components holds the timers and image lists that InitializeComponent creates with
			// it.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.backButton = new System.Windows.Forms.ToolBarButton();
			this.gotoButton = new System.Windows.Forms.ToolBarButton();
			this.forwardButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.appendScreenButton = new System.Windows.Forms.ToolBarButton();
			this.appendBlankButton = new System.Windows.Forms.ToolBarButton();
			this.deleteCurrentButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton13 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton14 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton15 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton16 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton17 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton18 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton19 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton20 = new System.Windows.Forms.ToolBarButton();
			this.penButton = new System.Windows.Forms.ToolBarButton();
			this.penContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuPCMblack = new System.Windows.Forms.MenuItem();
			this.menuPCMblue = new System.Windows.Forms.MenuItem();
			this.menuPCMgreen = new System.Windows.Forms.MenuItem();
			this.menuPCMred = new System.Windows.Forms.MenuItem();
			this.menuPCMcustom = new System.Windows.Forms.MenuItem();
			this.highlighterButton = new System.Windows.Forms.ToolBarButton();
			this.highlighterContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuHCMpurple = new System.Windows.Forms.MenuItem();
			this.menuHCMyellow = new System.Windows.Forms.MenuItem();
			this.menuHCMcustom = new System.Windows.Forms.MenuItem();
			this.eraserButton = new System.Windows.Forms.ToolBarButton();
			this.eraserContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuECMeraser1 = new System.Windows.Forms.MenuItem();
			this.menuECMeraser2 = new System.Windows.Forms.MenuItem();
			this.menuECMeraser3 = new System.Windows.Forms.MenuItem();
			this.menuECMstroke = new System.Windows.Forms.MenuItem();
			this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.notePad = new System.Windows.Forms.TextBox();
			this.splitter = new System.Windows.Forms.Splitter();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuFileNew = new System.Windows.Forms.MenuItem();
			this.menuFileOpen = new System.Windows.Forms.MenuItem();
			this.menuFileImport = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuFileSave = new System.Windows.Forms.MenuItem();
			this.menuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuFileSaveAsHTML = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuFilePreferences = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuServer = new System.Windows.Forms.MenuItem();
			this.menuServerFind = new System.Windows.Forms.MenuItem();
			this.menuServerManual = new System.Windows.Forms.MenuItem();
			this.menuDocument = new System.Windows.Forms.MenuItem();
			this.menuDocumentAppendScreenshot = new System.Windows.Forms.MenuItem();
			this.menuDocumentAppendBlank = new System.Windows.Forms.MenuItem();
			this.menuDocumentAppendFromFile = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuDocumentInsertScreenshot = new System.Windows.Forms.MenuItem();
			this.menuDocumentInsertDuplicate = new System.Windows.Forms.MenuItem();
			this.menuDocumentInsertBlank = new System.Windows.Forms.MenuItem();
			this.menuDocumentInsertFromFile = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuDocumentDeleteCurrent = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuDocumentPreferences = new System.Windows.Forms.MenuItem();
			this.menuInk = new System.Windows.Forms.MenuItem();
			this.menuInkBlack = new System.Windows.Forms.MenuItem();
			this.menuInkBlue = new System.Windows.Forms.MenuItem();
			this.menuInkGreen = new System.Windows.Forms.MenuItem();
			this.menuInkRed = new System.Windows.Forms.MenuItem();
			this.menuInkCustomPen = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuInkPurple = new System.Windows.Forms.MenuItem();
			this.menuInkYellow = new System.Windows.Forms.MenuItem();
			this.menuInkCustomHighlighter = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuInkEraser1 = new System.Windows.Forms.MenuItem();
			this.menuInkEraser2 = new System.Windows.Forms.MenuItem();
			this.menuInkEraser3 = new System.Windows.Forms.MenuItem();
			this.menuInkEraseStrokes = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuInkHide = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuInkPreferences = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpContents = new System.Windows.Forms.MenuItem();
			this.menuHelpIndex = new System.Windows.Forms.MenuItem();
			this.menuHelpSearch = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuHelpAbout = new System.Windows.Forms.MenuItem();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
			this.timerInitialOpen = new System.Windows.Forms.Timer(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.statusPart3 = new System.Windows.Forms.ProgressBar();
			this.statusPart2 = new System.Windows.Forms.Label();
			this.statusPart1 = new System.Windows.Forms.Label();
			this.inkPicture1 = new Microsoft.Ink.InkPicture();
			this.notesPanel = new System.Windows.Forms.Panel();
			this.inkPad = new System.Windows.Forms.Panel();
			this.inkPadInkPicture = new Microsoft.Ink.InkPicture();
			this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
			this.variousImages = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
			this.notesTabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.increaseWritingAreaTimer = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).BeginInit();
			this.panel1.SuspendLayout();
			this.statusPanel.SuspendLayout();
			this.notesPanel.SuspendLayout();
			this.inkPad.SuspendLayout();
			this.notesTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.backButton,
            this.gotoButton,
            this.forwardButton,
            this.toolBarButton1,
            this.toolBarButton2,
            this.toolBarButton3,
            this.toolBarButton4,
            this.toolBarButton5,
            this.toolBarButton6,
            this.toolBarButton7,
            this.toolBarButton8,
            this.toolBarButton9,
            this.toolBarButton10,
            this.appendScreenButton,
            this.appendBlankButton,
            this.deleteCurrentButton,
            this.toolBarButton11,
            this.toolBarButton12,
            this.toolBarButton13,
            this.toolBarButton14,
            this.toolBarButton15,
            this.toolBarButton16,
            this.toolBarButton17,
            this.toolBarButton18,
            this.toolBarButton19,
            this.toolBarButton20,
            this.penButton,
            this.highlighterButton,
            this.eraserButton});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.toolbarImageList;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 55);
			this.toolBar1.TabIndex = 11;
			this.toolBar1.Wrappable = false;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// backButton
			// 
			this.backButton.ImageIndex = 0;
			this.backButton.Text = "Back";
			// 
			// gotoButton
			// 
			this.gotoButton.ImageIndex = 1;
			this.gotoButton.Text = "GoTo";
			// 
			// forwardButton
			// 
			this.forwardButton.ImageIndex = 2;
			this.forwardButton.Text = "Next";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// appendScreenButton
			// 
			this.appendScreenButton.ImageIndex = 3;
			this.appendScreenButton.Text = "Append Screenshot";
			// 
			// appendBlankButton
			// 
			this.appendBlankButton.ImageIndex = 4;
			this.appendBlankButton.Text = "Append Blank Page";
			// 
			// deleteCurrentButton
			// 
			this.deleteCurrentButton.ImageIndex = 5;
			this.deleteCurrentButton.Text = "Delete Current Page";
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton12
			// 
			this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton13
			// 
			this.toolBarButton13.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton14
			// 
			this.toolBarButton14.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton15
			// 
			this.toolBarButton15.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton16
			// 
			this.toolBarButton16.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton17
			// 
			this.toolBarButton17.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton18
			// 
			this.toolBarButton18.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton19
			// 
			this.toolBarButton19.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton20
			// 
			this.toolBarButton20.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// penButton
			// 
			this.penButton.DropDownMenu = this.penContextMenu;
			this.penButton.ImageIndex = 6;
			this.penButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.penButton.Text = "Pen Tool";
			// 
			// penContextMenu
			// 
			this.penContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPCMblack,
            this.menuPCMblue,
            this.menuPCMgreen,
            this.menuPCMred,
            this.menuPCMcustom});
			this.penContextMenu.Popup += new System.EventHandler(this.penContextMenu_Popup);
			// 
			// menuPCMblack
			// 
			this.menuPCMblack.Index = 0;
			this.menuPCMblack.Text = "Black";
			this.menuPCMblack.Click += new System.EventHandler(this.menuPCMblack_Click);
			// 
			// menuPCMblue
			// 
			this.menuPCMblue.Index = 1;
			this.menuPCMblue.Text = "Blue";
			this.menuPCMblue.Click += new System.EventHandler(this.menuPCMblue_Click);
			// 
			// menuPCMgreen
			// 
			this.menuPCMgreen.Index = 2;
			this.menuPCMgreen.Text = "Green";
			this.menuPCMgreen.Click += new System.EventHandler(this.menuPCMgreen_Click);
			// 
			// menuPCMred
			// 
			this.menuPCMred.Index = 3;
			this.menuPCMred.Text = "Red";
			this.menuPCMred.Click += new System.EventHandler(this.menuPCMred_Click);
			// 
			// menuPCMcustom
			// 
			this.menuPCMcustom.Index = 4;
			this.menuPCMcustom.Text = "Custom...";
			this.menuPCMcustom.Click += new System.EventHandler(this.menuPCMcustom_Click);
			// 
			// highlighterButton
			// 
			this.highlighterButton.DropDownMenu = this.highlighterContextMenu;
			this.highlighterButton.ImageIndex = 7;
			this.highlighterButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.highlighterButton.Text = "Highlighter";
			// 
			// highlighterContextMenu
			// 
			this.highlighterContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHCMpurple,
            this.menuHCMyellow,
            this.menuHCMcustom});
			this.highlighterContextMenu.Popup += new System.EventHandler(this.highlighterContextMenu_Popup);
			// 
			// menuHCMpurple
			// 
			this.menuHCMpurple.Index = 0;
			this.menuHCMpurple.Text = "Purple";
			this.menuHCMpurple.Click += new System.EventHandler(this.menuHCMpurple_Click);
			// 
			// menuHCMyellow
			// 
			this.menuHCMyellow.Index = 1;
			this.menuHCMyellow.Text = "Yellow";
			this.menuHCMyellow.Click += new System.EventHandler(this.menuHCMyellow_Click);
			// 
			// menuHCMcustom
			// 
			this.menuHCMcustom.Index = 2;
			this.menuHCMcustom.Text = "Custom...";
			this.menuHCMcustom.Click += new System.EventHandler(this.menuHCMcustom_Click);
			// 
			// eraserButton
			// 
			this.eraserButton.DropDownMenu = this.eraserContextMenu;
			this.eraserButton.ImageIndex = 8;
			this.eraserButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.eraserButton.Text = "Eraser";
			// 
			// eraserContextMenu
			// 
			this.eraserContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuECMeraser1,
            this.menuECMeraser2,
            this.menuECMeraser3,
            this.menuECMstroke});
			this.eraserContextMenu.Popup += new System.EventHandler(this.eraserContextMenu_Popup);
			// 
			// menuECMeraser1
			// 
			this.menuECMeraser1.Index = 0;
			this.menuECMeraser1.Text = "Small Eraser";
			this.menuECMeraser1.Click += new System.EventHandler(this.menuECMeraser1_Click);
			// 
			// menuECMeraser2
			// 
			this.menuECMeraser2.Index = 1;
			this.menuECMeraser2.Text = "Medium Eraser";
			this.menuECMeraser2.Click += new System.EventHandler(this.menuECMeraser2_Click);
			// 
			// menuECMeraser3
			// 
			this.menuECMeraser3.Index = 2;
			this.menuECMeraser3.Text = "Large Eraser";
			this.menuECMeraser3.Click += new System.EventHandler(this.menuECMeraser3_Click);
			// 
			// menuECMstroke
			// 
			this.menuECMstroke.Index = 3;
			this.menuECMstroke.Text = "Erase Strokes";
			this.menuECMstroke.Click += new System.EventHandler(this.menuECMstroke_Click);
			// 
			// toolbarImageList
			// 
			this.toolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.toolbarImageList.ImageSize = new System.Drawing.Size(32, 32);
			this.toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolbarImageList.ImageStream")));
			this.toolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// notePad
			// 
			this.notePad.AcceptsTab = true;
			this.notePad.Dock = System.Windows.Forms.DockStyle.Fill;
			this.notePad.Font = new System.Drawing.Font("Courier New", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.notePad.Multiline = true;
			this.notePad.Name = "notePad";
			this.notePad.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.notePad.Size = new System.Drawing.Size(792, 112);
			this.notePad.TabIndex = 0;
			this.notePad.Text = "";
			this.notePad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.notePad_KeyDown);
			this.notePad.SizeChanged += new System.EventHandler(this.notePad_SizeChanged);
			this.notePad.TextChanged += new System.EventHandler(this.notePad_TextChanged);
			// 
			// splitter
			// 
			this.splitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter.Location = new System.Drawing.Point(0, 405);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(792, 8);
			this.splitter.TabIndex = 9;
			this.splitter.TabStop = false;
			this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
			this.splitter.Move += new System.EventHandler(this.splitter_Move);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuServer,
            this.menuDocument,
            this.menuInk,
            this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileImport,
            this.menuItem9,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.menuFileSaveAsHTML,
            this.menuItem6,
            this.menuFilePreferences,
            this.menuItem4,
            this.menuFileExit});
			this.menuFile.Text = "&File";
			// 
			// menuFileNew
			// 
			this.menuFileNew.Index = 0;
			this.menuFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuFileNew.Text = "&New";
			this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
			// 
			// menuFileOpen
			// 
			this.menuFileOpen.Index = 1;
			this.menuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuFileOpen.Text = "&Open";
			this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
			// 
			// menuFileImport
			// 
			this.menuFileImport.Index = 2;
			this.menuFileImport.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			this.menuFileImport.Text = "&Import PowerPoint...";
			this.menuFileImport.Click += new System.EventHandler(this.menuFileImport_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 3;
			this.menuItem9.Text = "-";
			// 
			// menuFileSave
			// 
			this.menuFileSave.Index = 4;
			this.menuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuFileSave.Text = "&Save";
			this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
			// 
			// menuFileSaveAs
			// 
			this.menuFileSaveAs.Index = 5;
			this.menuFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuFileSaveAs.Text = "Save &As...";
			this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
			// 
			// menuFileSaveAsHTML
			// 
			this.menuFileSaveAsHTML.Index = 6;
			this.menuFileSaveAsHTML.Text = "Save As &HTML...";
			this.menuFileSaveAsHTML.Visible = false;
			this.menuFileSaveAsHTML.Click += new System.EventHandler(this.menuFileSaveAsHTML_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 7;
			this.menuItem6.Text = "-";
			// 
			// menuFilePreferences
			// 
			this.menuFilePreferences.Index = 8;
			this.menuFilePreferences.Text = "BIRD Preferences...";
			this.menuFilePreferences.Click += new System.EventHandler(this.menuFilePreferences_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 9;
			this.menuItem4.Text = "-";
			// 
			// menuFileExit
			// 
			this.menuFileExit.Index = 10;
			this.menuFileExit.Text = "E&xit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuServer
			// 
			this.menuServer.Index = 1;
			this.menuServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuServerFind,
            this.menuServerManual});
			this.menuServer.Text = "&ServerSettings";
			// 
			// menuServerFind
			// 
			this.menuServerFind.Index = 0;
			this.menuServerFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.menuServerFind.Text = "&Automatically Find";
			this.menuServerFind.Click += new System.EventHandler(this.menuServerFind_Click);
			// 
			// menuServerManual
			// 
			this.menuServerManual.Index = 1;
			this.menuServerManual.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
			this.menuServerManual.Text = "&Manually Set...";
			this.menuServerManual.Click += new System.EventHandler(this.menuServerManual_Click);
			// 
			// menuDocument
			// 
			this.menuDocument.Index = 2;
			this.menuDocument.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuDocumentAppendScreenshot,
            this.menuDocumentAppendBlank,
            this.menuDocumentAppendFromFile,
            this.menuItem7,
            this.menuDocumentInsertScreenshot,
            this.menuDocumentInsertDuplicate,
            this.menuDocumentInsertBlank,
            this.menuDocumentInsertFromFile,
            this.menuItem8,
            this.menuDocumentDeleteCurrent,
            this.menuItem3,
            this.menuDocumentPreferences});
			this.menuDocument.Text = "&Document";
			// 
			// menuDocumentAppendScreenshot
			// 
			this.menuDocumentAppendScreenshot.Index = 0;
			this.menuDocumentAppendScreenshot.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			this.menuDocumentAppendScreenshot.Text = "Append New &Screenshot Page To End";
			this.menuDocumentAppendScreenshot.Click += new System.EventHandler(this.menuDocumentAppendScreenshot_Click);
			// 
			// menuDocumentAppendBlank
			// 
			this.menuDocumentAppendBlank.Index = 1;
			this.menuDocumentAppendBlank.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.menuDocumentAppendBlank.Text = "Append New &Blank Page To End";
			this.menuDocumentAppendBlank.Click += new System.EventHandler(this.menuDocumentAppendBlank_Click);
			// 
			// menuDocumentAppendFromFile
			// 
			this.menuDocumentAppendFromFile.Index = 2;
			this.menuDocumentAppendFromFile.Text = "Append Image(s) From File(s)...";
			this.menuDocumentAppendFromFile.Click += new System.EventHandler(this.menuDocumentAppendFromFile_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "-";
			// 
			// menuDocumentInsertScreenshot
			// 
			this.menuDocumentInsertScreenshot.Index = 4;
			this.menuDocumentInsertScreenshot.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftG;
			this.menuDocumentInsertScreenshot.Text = "Ins&ert New Screenshot Page After Current";
			this.menuDocumentInsertScreenshot.Click += new System.EventHandler(this.menuDocumentInsertScreenshot_Click);
			// 
			// menuDocumentInsertDuplicate
			// 
			this.menuDocumentInsertDuplicate.Index = 5;
			this.menuDocumentInsertDuplicate.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftD;
			this.menuDocumentInsertDuplicate.Text = "&Insert Duplicate Screenshot After Current";
			this.menuDocumentInsertDuplicate.Click += new System.EventHandler(this.menuDocumentInsertDuplicate_Click);
			// 
			// menuDocumentInsertBlank
			// 
			this.menuDocumentInsertBlank.Index = 6;
			this.menuDocumentInsertBlank.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
			this.menuDocumentInsertBlank.Text = "I&nsert New Blank Page After Current";
			this.menuDocumentInsertBlank.Click += new System.EventHandler(this.menuDocumentInsertBlank_Click);
			// 
			// menuDocumentInsertFromFile
			// 
			this.menuDocumentInsertFromFile.Index = 7;
			this.menuDocumentInsertFromFile.Text = "Insert Image(s) From File(s)...";
			this.menuDocumentInsertFromFile.Click += new System.EventHandler(this.menuDocumentInsertFromFile_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 8;
			this.menuItem8.Text = "-";
			// 
			// menuDocumentDeleteCurrent
			// 
			this.menuDocumentDeleteCurrent.Index = 9;
			this.menuDocumentDeleteCurrent.Text = "&Delete Current Page";
			this.menuDocumentDeleteCurrent.Click += new System.EventHandler(this.menuDocumentDeleteCurrent_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 10;
			this.menuItem3.Text = "-";
			// 
			// menuDocumentPreferences
			// 
			this.menuDocumentPreferences.Index = 11;
			this.menuDocumentPreferences.Text = "Screenshot Alignment...";
			this.menuDocumentPreferences.Click += new System.EventHandler(this.menuDocumentPreferences_Click);
			// 
			// menuInk
			// 
			this.menuInk.Index = 3;
			this.menuInk.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuInkBlack,
            this.menuInkBlue,
            this.menuInkGreen,
            this.menuInkRed,
            this.menuInkCustomPen,
            this.menuItem2,
            this.menuInkPurple,
            this.menuInkYellow,
            this.menuInkCustomHighlighter,
            this.menuItem10,
            this.menuInkEraser1,
            this.menuInkEraser2,
            this.menuInkEraser3,
            this.menuInkEraseStrokes,
            this.menuItem1,
            this.menuInkHide,
            this.menuItem5,
            this.menuInkPreferences});
			this.menuInk.Text = "&Ink";
			// 
			// menuInkBlack
			// 
			this.menuInkBlack.Checked = true;
			this.menuInkBlack.Index = 0;
			this.menuInkBlack.RadioCheck = true;
			this.menuInkBlack.Text = "&Black";
			this.menuInkBlack.Click += new System.EventHandler(this.menuInkBlack_Click);
			// 
			// menuInkBlue
			// 
			this.menuInkBlue.Index = 1;
			this.menuInkBlue.RadioCheck = true;
			this.menuInkBlue.Text = "B&lue";
			this.menuInkBlue.Click += new System.EventHandler(this.menuInkBlue_Click);
			// 
			// menuInkGreen
			// 
			this.menuInkGreen.Index = 2;
			this.menuInkGreen.RadioCheck = true;
			this.menuInkGreen.Text = "&Green";
			this.menuInkGreen.Click += new System.EventHandler(this.menuInkGreen_Click);
			// 
			// menuInkRed
			// 
			this.menuInkRed.Index = 3;
			this.menuInkRed.RadioCheck = true;
			this.menuInkRed.Text = "&Red";
			this.menuInkRed.Click += new System.EventHandler(this.menuInkRed_Click);
			// 
			// menuInkCustomPen
			// 
			this.menuInkCustomPen.Index = 4;
			this.menuInkCustomPen.RadioCheck = true;
			this.menuInkCustomPen.Text = "Custom...";
			this.menuInkCustomPen.Click += new System.EventHandler(this.menuInkCustomPen_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 5;
			this.menuItem2.Text = "-";
			// 
			// menuInkPurple
			// 
			this.menuInkPurple.Index = 6;
			this.menuInkPurple.RadioCheck = true;
			this.menuInkPurple.Text = "&Purple Highlighter";
			this.menuInkPurple.Click += new System.EventHandler(this.menuInkPurple_Click);
			// 
			// menuInkYellow
			// 
			this.menuInkYellow.Index = 7;
			this.menuInkYellow.RadioCheck = true;
			this.menuInkYellow.Text = "&Yellow Highlighter";
			this.menuInkYellow.Click += new System.EventHandler(this.menuInkYellow_Click);
			// 
			// menuInkCustomHighlighter
			// 
			this.menuInkCustomHighlighter.Index = 8;
			this.menuInkCustomHighlighter.RadioCheck = true;
			this.menuInkCustomHighlighter.Text = "Custom Highlighter...";
			this.menuInkCustomHighlighter.Click += new System.EventHandler(this.menuInkCustomHighlighter_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 9;
			this.menuItem10.Text = "-";
			// 
			// menuInkEraser1
			// 
			this.menuInkEraser1.Index = 10;
			this.menuInkEraser1.RadioCheck = true;
			this.menuInkEraser1.Text = "Small Eraser";
			this.menuInkEraser1.Click += new System.EventHandler(this.menuInkEraser1_Click);
			// 
			// menuInkEraser2
			// 
			this.menuInkEraser2.Index = 11;
			this.menuInkEraser2.Text = "Medium Eraser";
			this.menuInkEraser2.Click += new System.EventHandler(this.menuInkEraser2_Click);
			// 
			// menuInkEraser3
			// 
			this.menuInkEraser3.Index = 12;
			this.menuInkEraser3.Text = "Large Eraser";
			this.menuInkEraser3.Click += new System.EventHandler(this.menuInkEraser3_Click);
			// 
			// menuInkEraseStrokes
			// 
			this.menuInkEraseStrokes.Index = 13;
			this.menuInkEraseStrokes.RadioCheck = true;
			this.menuInkEraseStrokes.Text = "Erase Strokes";
			this.menuInkEraseStrokes.Click += new System.EventHandler(this.menuInkEraseStrokes_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 14;
			this.menuItem1.RadioCheck = true;
			this.menuItem1.Text = "-";
			// 
			// menuInkHide
			// 
			this.menuInkHide.Index = 15;
			this.menuInkHide.Text = "&Hide Ink";
			this.menuInkHide.Click += new System.EventHandler(this.menuInkHide_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 16;
			this.menuItem5.Text = "-";
			// 
			// menuInkPreferences
			// 
			this.menuInkPreferences.Index = 17;
			this.menuInkPreferences.Text = "Ink and Highlighter Settings...";
			this.menuInkPreferences.Click += new System.EventHandler(this.menuInkPreferences_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 4;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpContents,
            this.menuHelpIndex,
            this.menuHelpSearch,
            this.menuItem15,
            this.menuHelpAbout});
			this.menuHelp.Text = "&Help";
			// 
			// menuHelpContents
			// 
			this.menuHelpContents.Enabled = false;
			this.menuHelpContents.Index = 0;
			this.menuHelpContents.Text = "&Contents...";
			// 
			// menuHelpIndex
			// 
			this.menuHelpIndex.Enabled = false;
			this.menuHelpIndex.Index = 1;
			this.menuHelpIndex.Text = "&Index...";
			// 
			// menuHelpSearch
			// 
			this.menuHelpSearch.Enabled = false;
			this.menuHelpSearch.Index = 2;
			this.menuHelpSearch.Text = "&Search...";
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 3;
			this.menuItem15.Text = "-";
			// 
			// menuHelpAbout
			// 
			this.menuHelpAbout.Index = 4;
			this.menuHelpAbout.Text = "&About...";
			this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 549);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2,
            this.statusBarPanel3,
            this.statusBarPanel4});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(792, 22);
			this.statusBar1.TabIndex = 12;
			this.statusBar1.Text = "statusBar1";
			this.statusBar1.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar1_PanelClick);
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel1.Text = "Status";
			this.statusBarPanel1.Width = 248;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel2.Text = "Page #";
			this.statusBarPanel2.Width = 248;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel3.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel3.Text = "Unused";
			this.statusBarPanel3.Width = 248;
			// 
			// statusBarPanel4
			// 
			this.statusBarPanel4.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.statusBarPanel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel4.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel4.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel4.Icon")));
			this.statusBarPanel4.ToolTipText = "Manually grow ink notes length.";
			this.statusBarPanel4.Width = 31;
			// 
			// timerInitialOpen
			// 
			this.timerInitialOpen.Tick += new System.EventHandler(this.timerInitialOpen_Tick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.statusPanel);
			this.panel1.Controls.Add(this.inkPicture1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 55);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(792, 358);
			this.panel1.TabIndex = 13;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// statusPanel
			// 
			this.statusPanel.BackColor = System.Drawing.Color.Transparent;
			this.statusPanel.Controls.Add(this.statusPart3);
			this.statusPanel.Controls.Add(this.statusPart2);
			this.statusPanel.Controls.Add(this.statusPart1);
			this.statusPanel.Location = new System.Drawing.Point(264, 72);
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Size = new System.Drawing.Size(184, 72);
			this.statusPanel.TabIndex = 19;
			this.statusPanel.Visible = false;
			// 
			// statusPart3
			// 
			this.statusPart3.Location = new System.Drawing.Point(8, 32);
			this.statusPart3.Maximum = 10;
			this.statusPart3.Name = "statusPart3";
			this.statusPart3.Size = new System.Drawing.Size(168, 24);
			this.statusPart3.Step = 1;
			this.statusPart3.TabIndex = 20;
			// 
			// statusPart2
			// 
			this.statusPart2.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.statusPart2.Location = new System.Drawing.Point(8, 8);
			this.statusPart2.Name = "statusPart2";
			this.statusPart2.Size = new System.Drawing.Size(168, 16);
			this.statusPart2.TabIndex = 19;
			this.statusPart2.Text = "Searching for BIRD Servers...";
			this.statusPart2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// statusPart1
			// 
			this.statusPart1.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.statusPart1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.statusPart1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.statusPart1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.statusPart1.Name = "statusPart1";
			this.statusPart1.Size = new System.Drawing.Size(184, 72);
			this.statusPart1.TabIndex = 17;
			this.statusPart1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// inkPicture1
			// 
			this.inkPicture1.BackColor = System.Drawing.Color.Yellow;
			this.inkPicture1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inkPicture1.InkEnabled = false;
			this.inkPicture1.MarginX = -2147483648;
			this.inkPicture1.MarginY = -2147483648;
			this.inkPicture1.Name = "inkPicture1";
			this.inkPicture1.Size = new System.Drawing.Size(792, 358);
			this.inkPicture1.TabIndex = 15;
			this.inkPicture1.NewInAirPackets += new Microsoft.Ink.InkCollectorNewInAirPacketsEventHandler(this.inkPicture1_NewInAirPackets);
			this.inkPicture1.CursorButtonDown += new Microsoft.Ink.InkCollectorCursorButtonDownEventHandler(this.inkPicture1_CursorButtonDown);
			this.inkPicture1.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.inkPicture1_StrokeHappened);
			this.inkPicture1.CursorInRange += new Microsoft.Ink.InkCollectorCursorInRangeEventHandler(this.inkPicture1_CursorInRange);
			this.inkPicture1.CursorButtonUp += new Microsoft.Ink.InkCollectorCursorButtonUpEventHandler(this.inkPicture1_CursorButtonUp);
			// 
			// notesPanel
			// 
			this.notesPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.notesPanel.Controls.Add(this.notePad);
			this.notesPanel.Controls.Add(this.inkPad);
			this.notesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.notesPanel.Location = new System.Drawing.Point(0, 413);
			this.notesPanel.Name = "notesPanel";
			this.notesPanel.Size = new System.Drawing.Size(792, 112);
			this.notesPanel.TabIndex = 20;
			// 
			// inkPad
			// 
			this.inkPad.AutoScroll = true;
			this.inkPad.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.inkPad.Controls.Add(this.inkPadInkPicture);
			this.inkPad.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inkPad.Name = "inkPad";
			this.inkPad.Size = new System.Drawing.Size(792, 112);
			this.inkPad.TabIndex = 15;
			this.inkPad.SizeChanged += new System.EventHandler(this.inkPad_SizeChanged);
			// 
			// inkPadInkPicture
			// 
			this.inkPadInkPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inkPadInkPicture.BackgroundImage")));
			this.inkPadInkPicture.Location = new System.Drawing.Point(264, 8);
			this.inkPadInkPicture.MarginX = -2147483648;
			this.inkPadInkPicture.MarginY = -2147483648;
			this.inkPadInkPicture.Name = "inkPadInkPicture";
			this.inkPadInkPicture.Size = new System.Drawing.Size(296, 40);
			this.inkPadInkPicture.TabIndex = 0;
			this.inkPadInkPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.inkPadInkPicture_MouseDown);
			this.inkPadInkPicture.NewInAirPackets += new Microsoft.Ink.InkCollectorNewInAirPacketsEventHandler(this.inkPadInkPicture_NewInAirPackets);
			this.inkPadInkPicture.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.inkPadInkPicture_Stroke);
			this.inkPadInkPicture.Painted += new Microsoft.Ink.InkOverlayPaintedEventHandler(this.inkPadInkPicture_Painted);
			// 
			// saveFileDialog2
			// 
			this.saveFileDialog2.FileName = "doc1";
			// 
			// variousImages
			// 
			this.variousImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.variousImages.ImageSize = new System.Drawing.Size(16, 16);
			this.variousImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// notesTabControl
			// 
			this.notesTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.notesTabControl.Controls.Add(this.tabPage1);
			this.notesTabControl.Controls.Add(this.tabPage2);
			this.notesTabControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.notesTabControl.Location = new System.Drawing.Point(0, 525);
			this.notesTabControl.Name = "notesTabControl";
			this.notesTabControl.SelectedIndex = 0;
			this.notesTabControl.Size = new System.Drawing.Size(792, 24);
			this.notesTabControl.TabIndex = 14;
			this.notesTabControl.SelectedIndexChanged += new System.EventHandler(this.notesTabControl_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(784, 0);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Typewritten Notes";
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 4);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(784, -2);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Handwritten Notes";
			// 
			// increaseWritingAreaTimer
			// 
			this.increaseWritingAreaTimer.Interval = 2000;
			this.increaseWritingAreaTimer.Tick += new System.EventHandler(this.increaseWritingAreaTimer_Tick);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.ClientSize = new System.Drawing.Size(792, 571);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.notesPanel);
			this.Controls.Add(this.notesTabControl);
			this.Controls.Add(this.statusBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "7";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Activated += new System.EventHandler(this.Form1_Activated);
			this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).EndInit();
			this.panel1.ResumeLayout(false);
			this.statusPanel.ResumeLayout(false);
			this.notesPanel.ResumeLayout(false);
			this.inkPad.ResumeLayout(false);
			this.notesTabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms and the COM-based ink and PowerPoint objects need the UI thread in a
		/// single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main(string[] argv) {
			Application.Run (new Form1 (argv));
		}

		/// <summary>
		/// Rebuilds the scaled screenshot in inkPicture1 and a matching ink view transform, so
		/// strokes stay over the same spots of the image at any window size. The transform shifts
		/// the ink by the image's pixel offset, converted to ink-space hundredths of a millimetre,
		/// and scales it by the image scale times DPIcorrection. It runs on resize, splitter moves,
		/// every panel1 paint, page changes and preference changes.
		/// </summary>
		private void MyRedraw () {
			//
			// have to do all this because we want to change the ClientSize in response to a call to Form1_Resize event,
			// but by default Form1_Resize doesn't get called for this
			if (WindowState!=FormWindowState.Minimized) {
				// Splitter limits follow the form height: at height 600 in a landscape window
				// MinExtra is 300 and MinSize is 60, while a portrait window would get a MinExtra
				// of 200.
				if (Height<Width) splitter.MinExtra = Height/2;
				else splitter.MinExtra = Height/3;
				splitter.MinSize = Height/10;
				float scaler;
				int ih, iv;
				// The old image is disposed only after the new one is assigned, so the control
				// never shows a disposed bitmap.
				Image oldImage = inkPicture1.Image;
				if (currentScreenshot!=null) {
					// we have to make a copy of the image, here, because none of the SuspendLayout()/ResumeLayout() options works
					float scaler1 = (float)(inkPicture1.Height-splitter.Height)/(float)currentScreenshot.Height;
					float scaler2 = (float)inkPicture1.Width/(float)currentScreenshot.Width;
					switch (prefsScreenAlign) {
						// automatically fill window
					case 0:
						// Modes 0 and 1 use Normal size mode, which draws the image at the
						// top-left, so the ink needs no offset.
						scaler = Math.Min(scaler1,scaler2)*1f;
						inkPicture1.Image = new Bitmap (currentScreenshot,new Size ((int)(currentScreenshot.Width*scaler),(int)(currentScreenshot.Height*scaler)));
						ih = 0;
						iv = 0;
						inkPicture1.SizeMode = PictureBoxSizeMode.Normal;						
						break;
						// automatically fill window to 80%
					case 1:
						scaler = Math.Min(scaler1,scaler2)*0.8f;
						inkPicture1.Image = new Bitmap (currentScreenshot,new Size ((int)(currentScreenshot.Width*scaler),(int)(currentScreenshot.Height*scaler)));
						ih = 0;
						iv = 0;
						inkPicture1.SizeMode = PictureBoxSizeMode.Normal;						
						break;
						// automatically fill window to 90%
					default:
						// Continuing the example, 0.456 times 0.9 gives 0.410 and a 420 by 315
						// image. Centering leaves ih = (792-420)/2 = 186 and iv = (358-315)/2 = 21
						// pixels, and the transform shifts the ink by the same amounts.
						scaler = Math.Min(scaler1,scaler2)*0.9f;
						inkPicture1.Image = new Bitmap (currentScreenshot,new Size ((int)(currentScreenshot.Width*scaler),(int)(currentScreenshot.Height*scaler)));
						ih = (inkPicture1.Width-inkPicture1.Image.Width)/2;
						iv = (inkPicture1.Height-inkPicture1.Image.Height)/2;
						inkPicture1.SizeMode = PictureBoxSizeMode.CenterImage;
						break;
					}
				} else {
					// A blank page has no image, so the scale comes from the control height alone
					// and there is no offset.
					scaler = (float)(inkPicture1.Height)/768f*0.9f;
					inkPicture1.Image = null;
					ih = 0;
					iv = 0;
				}
				if (oldImage!=null) oldImage.Dispose ();
				// NOTE:  THE MatrixXXXX LINES ARE WHAT TAKE TIME TO COMPLETE A MyRedraw
				Matrix m = new Matrix ();
				// Pixels divided by pixels per millimetre give millimetres, and times 100 give the
				// ink-space unit of a hundredth of a millimetre: 186 pixels at 96 DPI is about
				// 4921 units.
				m.Translate (
					ih*100/PixelsPerMM, iv*100/PixelsPerMM);
				m.Scale (
					scaler*DPIcorrection, scaler*DPIcorrection);
				// This architecture is necessary because when one changes
				// the size of the neat image, it automatically resets
				// the ViewTransform matrix - so we have set down how things
				// were and restore after we are through
				bool enabledHold = inkPicture1.Enabled;
				// Enabled, AutoRedraw and InkEnabled are saved, switched off around
				// SetViewTransform and then restored, so a redraw never leaves ink collection in a
				// different state from before.
				bool autoRedrawHold = inkPicture1.AutoRedraw;
				bool inkEnabledHold = inkPicture1.InkEnabled;
				inkPicture1.Enabled = false;
				inkPicture1.AutoRedraw = false;
				inkPicture1.SuspendLayout();
				inkPicture1.InkEnabled = false;
				inkPicture1.Renderer.SetViewTransform (m);
				inkPicture1.AutoRedraw = autoRedrawHold;
				inkPicture1.Enabled = enabledHold;
				inkPicture1.ResumeLayout();
				inkPicture1.InkEnabled = inkEnabledHold;

				// Each redraw hands focus back to the active notes tab.
				focusToNotes();
			}
		}
		/// <summary>
		/// Both ink controls are disabled while the notes pad picture is resized and rescrolled,
		/// then restored before MyRedraw rescales the screen image. The picture is made scrollThick
		/// (17) pixels narrower than the pad to leave room for the vertical scroll bar.
		/// </summary>
		private void Form1_Resize(object sender, System.EventArgs e) {
			bool enabledHold = inkPicture1.Enabled;
			bool padEnabledHold = inkPadInkPicture.Enabled;
			inkPicture1.Enabled = false;
			inkPadInkPicture.Enabled = false;
			inkPadInkPicture.Width = inkPad.Width-scrollThick;
			setInkPadInkPictureHeight();
			gotoInkPadHoldpoint();
			inkPadInkPicture.Enabled = padEnabledHold;
			inkPicture1.Enabled = enabledHold;
			MyRedraw();
		}

		// fat kluge to work around the inability of these 2 Microsoft classes
		// to work together properly
		private void setInkPadInkPictureHeight () {
			// Height is the larger of the ink bottom plus 10 and the pad height, plus 1. With ink
			// reaching pixel 300 in a 112-pixel pad it becomes 311; with no ink below the pad it
			// stays one pixel taller than the pad.
			inkPadInkPicture.Height = Math.Max(bottomPoint.Y+10,inkPad.Height)+1;
		}
		/// <summary>
		/// Recomputes bottomPoint from the ink bounding box, converted from ink space to pixels,
		/// and returns true when the pixel Y did not change.
		/// </summary>
		private bool setBottomOfInkPadInkPicture () {
			int holdY = bottomPoint.Y;
			bottomPoint.Y = inkPadInkPicture.Ink.GetBoundingBox().Bottom;
			using (Graphics g = CreateGraphics()) inkPadInkPicture.Renderer.InkSpaceToPixel(g, ref bottomPoint);
			return holdY==bottomPoint.Y;
		}
		private void gotoBottomOfInkPadInkPicture () {
			inkPad.AutoScrollPosition = this.bottomPoint;
			setHoldPointToAutoScrollPos ();
		}
		private void gotoInkPadHoldpoint () {
			inkPad.AutoScrollPosition = holdPoint;
		}
		private void setHoldPointToAutoScrollPos () {
			// AutoScrollPosition reads back as negative offsets but is set with positive ones, so
			// the sign is flipped to keep holdPoint ready for gotoInkPadHoldpoint.
			holdPoint = new Point (-inkPad.AutoScrollPosition.X, -inkPad.AutoScrollPosition.Y);
		}

		/// <summary>
		/// Moving the splitter changes the height of the screen area, so the image is rescaled.
		/// </summary>
		private void splitter_Move(object sender, System.EventArgs e) {
			MyRedraw();
		}
		private void splitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
			setInkPadInkPictureHeight();
		}

		/// <summary>
		/// Any edit marks the document changed, including text loaded by gotoPage; gotoPage puts
		/// the flag back afterwards.
		/// </summary>
		private void notePad_TextChanged(object sender, System.EventArgs e) {
			dirty = true;
		}
		private void showAbout () {
			Form6 about = new Form6 ();
			about.Text = this.Text+": About...";
			about.ShowDialog (this);
		}
		private void hcilButton_Click(object sender, System.EventArgs e) {
			showAbout ();
			this.notePad.Focus();
		}

		/// <summary>
		/// Takes one-based numbers; callers pass currPage+1 and lastPage+1, so page index 0 of
		/// three pages shows Page 1 of 3.
		/// </summary>
		private void displayPageNumber (int page, int of) {
			statusBar1.Panels[1].Text =
				"Page "+Convert.ToString(page)+" of "+Convert.ToString(of);
		}

		/// <summary>
		/// Switches the controls to page i. Unless currPage is -1, the current text, both inks and
		/// the pad scroll offset are first stored in NSO and holdPointsArray at currPage. Callers
		/// set currPage to -1 when that slot was removed or refilled and must not be overwritten.
		/// Then the image, both inks, the offset and the text of page i are loaded.
		/// </summary>
		private void gotoPage (int i) {
			// Loading the page text fires TextChanged, which sets dirty, so the flag is saved here
			// and restored at the end; moving between pages alone does not mark the document
			// changed.
			bool dirtyHold = dirty;
			if (currPage!=-1) {
				NSO.addTextNotesString(notePad.Text,currPage);
				NSO.addInkOnScreenBytes(inkPicture1.Ink.Save(PersistenceFormat.InkSerializedFormat),currPage);
				NSO.addInkNotesBytes(inkPadInkPicture.Ink.Save(PersistenceFormat.InkSerializedFormat),currPage);
				holdPointsArray[currPage] = holdPoint;
			}
			currPage = i;
			displayPageNumber (currPage+1,lastPage+1);
			currentScreenshot = NSO.getScreenIMAGE(currPage);
			// Ink collection and automatic redraw are stopped before the Ink object is disposed
			// and replaced, so no stroke lands in the old object.
			SetInkEnabled (inkPicture1,false);
			inkPicture1.AutoRedraw = false;
			inkPicture1.Ink.Dispose();
			inkPicture1.Ink = new Ink ();
			inkPicture1.Ink.Load(NSO.getInkOnScreenBytes(currPage));

			SetInkEnabled(inkPadInkPicture,false);
			inkPadInkPicture.AutoRedraw = false;
			inkPadInkPicture.Ink.Dispose();
			inkPadInkPicture.Ink = new Ink ();
			inkPadInkPicture.Ink.Load(NSO.getInkNotesBytes(currPage));
			// The pad height is recalculated from the newly loaded ink before the saved scroll
			// offset is applied, so the offset fits inside the picture.
			setBottomOfInkPadInkPicture();
			setInkPadInkPictureHeight();
			holdPoint = (Point)holdPointsArray[currPage];
			gotoInkPadHoldpoint();
			inkPadInkPicture.AutoRedraw = true;
			SetInkEnabled(inkPadInkPicture,true);
			// Re-applies the Hide Ink choice, which decides whether the screen ink collects and
			// redraws on the new page.
			SetInkByHiddenVal ();
			notePad.Text = NSO.getTextNotesString(currPage);
			// Places the caret after the last character.
			notePad.Select(notePad.Text.Length,0);
			GC.Collect();
			MyRedraw ();
			dirty = dirtyHold;
		}

		/// <summary>
		/// Deletes first because OpenWrite does not truncate, so a shorter write would otherwise
		/// leave old bytes at the end of the file.
		/// </summary>
		private System.IO.FileStream fileDeleteAndRecreate (string filename) {
			System.IO.File.Delete (filename);
			return System.IO.File.OpenWrite (filename);
		}

		private void doSaveAsHTML (string filePath) {
		}

		/// <summary>
		/// Serializes NSO to savePath, which must already be set. The current page's text and both
		/// inks are copied into NSO first, because NSO otherwise holds them only as of the last
		/// page change. Ink collection is paused during the write and then returned to its earlier
		/// state.
		/// </summary>
		private void doSave () {
			holdStatus = statusBar1.Panels[0].Text;
			holdCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			statusBar1.Panels[0].Text = " Saving...";

			NSO.addTextNotesString(notePad.Text,currPage);
			NSO.addInkOnScreenBytes(inkPicture1.Ink.Save(PersistenceFormat.InkSerializedFormat),currPage);
			NSO.addInkNotesBytes(inkPadInkPicture.Ink.Save(PersistenceFormat.InkSerializedFormat),currPage);

			bool inkholder = inkPicture1.InkEnabled;
			bool inkholder2 = inkPadInkPicture.InkEnabled;
			SetInkEnabled (inkPicture1,false);
			SetInkEnabled (inkPadInkPicture,false);
			// The document's alignment is stored with it, and doOpen reads it back into
			// prefsScreenAlign.
			NSO.setAlignment(prefsScreenAlign);
			// FileMode.Create replaces any existing file, so the stream holds only the new
			// serialization.
			System.IO.Stream f = System.IO.File.Open (savePath,FileMode.Create);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter b = new BinaryFormatter ();
			b.Serialize (f, NSO);
			f.Close ();

			Cursor.Current = holdCursor;
			SetInkEnabled (inkPicture1,inkholder);
			SetInkEnabled (inkPadInkPicture,inkholder2);
			dirty = false;
			statusBar1.Panels[0].Text = holdStatus;
		}

		// Mono takes Alt+arrows for the dialog keys before the notes' KeyDown: hand them on
		protected override bool ProcessCmdKey (ref Message msg, Keys keyData) {
			// Keys are passed to notePad_KeyDown only while the text box has focus. Returning true
			// for a handled key stops further processing, so one Alt+arrow turns one page.
			KeyEventArgs e = new KeyEventArgs (keyData);
			if (notePad.Focused) notePad_KeyDown (notePad, e);
			return e.Handled || base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// Alt+Left and Alt+Right turn to the previous and next page; both handlers check bounds,
		/// so nothing happens at the first or last page.
		/// </summary>
		private void notePad_KeyDown (object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.Alt) {
				if (e.KeyCode==System.Windows.Forms.Keys.Left) {
					backButton_Click (sender, e);
					e.Handled = true;
				}
				if (e.KeyCode==System.Windows.Forms.Keys.Right) {
					forwardButton_Click (sender, e);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Stops both ink controls and empties NSO and holdPointsArray; the document then has no
		/// pages, so callers must add or load pages before the next gotoPage.
		/// </summary>
		private void flushCurrent () {
			SetInkEnabled (inkPicture1,false);
			inkPicture1.AutoRedraw = false;
			SetInkEnabled (inkPadInkPicture,false);
			inkPadInkPicture.AutoRedraw = false;
			NSO.Clear();
			holdPointsArray.Clear();
			GC.Collect();
		}

		/// <summary>
		/// Copies the shared ink fields onto one control. The eraser is 5 times the rounded-up
		/// stroke width: with a base width of 50 and the small eraser's factor of 0.4, the stroke
		/// width is 20 and the eraser 100.
		/// </summary>
		private void setInkProperties (Microsoft.Ink.InkPicture inkParam) {
			inkParam.DefaultDrawingAttributes.Color = inkColor;
			inkParam.DefaultDrawingAttributes.RasterOperation = inkRasterOp;
			inkParam.DefaultDrawingAttributes.Width = inkBaseWidth*inkWidthFactor;
			inkParam.EraserMode = inkEraserMode;
			inkParam.EraserWidth = inkEraserWidthFactor*(int)Math.Ceiling(inkParam.DefaultDrawingAttributes.Width);
			inkParam.EditingMode = inkEditingMode;
		}

		/// <summary>
		/// Resets to a new one-page document. It clears everything, adds one blank page to each NSO
		/// list and to holdPointsArray, and loads that page's empty ink into both controls. It then
		/// applies the current ink settings and preferences and clears the save path and the dirty
		/// flag. The constructor, New, Import and the failed-open path all use it.
		/// </summary>
		private void emptyTheDocumentBuffer () {
			// The default file name extension depends on appVariant.
			if (appVariant=="BIRD") saveFileDialog1.FileName = "doc1.snt";
			else saveFileDialog1.FileName = "doc1.mnt";
			flushCurrent();
			loadPrefs();
			currPage = 0;
			lastPage = 0;
			currentScreenshot = null;
			NSO.addScreenBytes(null);
			NSO.addInkOnScreenBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));
			NSO.addInkNotesBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));

			inkPicture1.Ink.Dispose ();
			inkPicture1.Ink = new Ink ();
			inkPicture1.Ink.Load (NSO.getInkOnScreenBytes(currPage));
			inkPicture1.Cursor = inkCursor;
			inkPicture1.DefaultDrawingAttributes.Color = inkColor;
			inkPicture1.DefaultDrawingAttributes.RasterOperation = inkRasterOp;
			inkPicture1.DefaultDrawingAttributes.Width = inkBaseWidth*inkWidthFactor;
			inkPicture1.EraserMode = inkEraserMode;
			inkPicture1.EraserWidth = inkEraserWidthFactor*(int)Math.Ceiling(inkPicture1.DefaultDrawingAttributes.Width);
			inkPicture1.EditingMode = inkEditingMode;
			SetInkByHiddenVal ();

			inkPadInkPicture.Ink.Dispose ();
			inkPadInkPicture.Ink = new Ink ();
			inkPadInkPicture.Ink.Load(NSO.getInkNotesBytes(currPage));
			SetInkEnabled(inkPadInkPicture,true);
			inkPadInkPicture.AutoRedraw = true;
			// With no handwritten ink the bottom is 0, so setInkPadInkPictureHeight makes the
			// picture one pixel taller than the pad.
			bottomPoint.Y = 0;

			setInkPadInkPictureHeight();
			holdPointsArray.Add (new Point (0,0));
			// maybe no objects etc. but currPage = 0 and lastPage = 0 as the default situation
			currentScreenshot = null;
			notePad.Text = "";
			// The text entry is added last; with the adds above, page 0 now has an entry in each
			// of the four lists.
			NSO.addTextNotesString(new String(' ',0));
			displayPageNumber (currPage+1,lastPage+1);
			loadPrefs ();
			dirty = false;
			MyRedraw ();
			// An empty savePath makes the next Save ask for a file name.
			statusBar1.Panels[2].Text = savePath = "";
			this.Text = appTitleText;
		}

		/// <summary>
		/// When there are unsaved changes the user is asked first: Yes saves, No discards and
		/// Cancel keeps the current document.
		/// </summary>
		private void menuFileNew_Click(object sender, System.EventArgs e) {
			if (dirty) {
				// if user says to save changes
				DialogResult result = MessageBox.Show (this,"Save before switching documents?",this.Text+": Save?",MessageBoxButtons.YesNoCancel);
				if (result==DialogResult.Yes) {
					menuFileSave_Click (sender, e);
					statusBar1.Panels[0].Text = holdStatus;
					Cursor.Current = holdCursor;
				} else if (result==DialogResult.Cancel) { focusToNotes(); return; }
			}
			emptyTheDocumentBuffer ();
		}

		/// <summary>
		/// Loads a document file in up to three attempts. It tries the current format with
		/// NotesFileBinder, then the current class under the older type name, then the oldest
		/// format, and each older layout is converted page by page into a
		/// NotesSerializationObjectV2. If all three fail, the user is told and a new empty document
		/// is started.
		/// </summary>
		private void doOpen (string filename) {
			this.Refresh();
			holdStatus = statusBar1.Panels[0].Text;
			holdCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			statusBar1.Panels[0].Text = " Opening...";

			// The current pages are flushed before reading, so a failed open cannot fall back to
			// them.
			flushCurrent();
			System.IO.Stream f = System.IO.File.Open (filename,FileMode.Open);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter b = new BinaryFormatter ();
			b.Binder = new NotesFileBinder ();
			try {
				NSO = (NotesSerializationObjectV2)b.Deserialize(f);
			} catch (Exception) {
				// try to convert a file with old structure (e.g. V1), otherwise exit
				try {
					// Each retry reopens the file, since the failed attempt has already read part
					// of the stream.
					f.Close();
					f = System.IO.File.Open(filename,FileMode.Open);
					// this is kluge because the structure of the preamble has changed
					// but it is actually the key to the internal class
					// so, we rename the preamble bits (class and assembly) to be same as before,
					// each time increasing versions - we don't have to change addition data, just preamble
					b.Binder = new NotesSerializationObjectV2();
					b.Binder.BindToType("BIRD NotesAndScreenshots","NotesSerializationObjectV2");

					NotesSerializationObjectV2 OldNotesSerializationObject = (NotesSerializationObjectV2)b.Deserialize(f);

					NSO = new NotesSerializationObjectV2();
					NSO.setAlignment(OldNotesSerializationObject.getAlignment());
					for (int i=0; i<OldNotesSerializationObject.getSize(); i++) {
						NSO.addScreenBytes(OldNotesSerializationObject.getScreenBYTES(i));
						NSO.addInkOnScreenBytes(OldNotesSerializationObject.getInkOnScreenBytes(i));
						NSO.addTextNotesString(OldNotesSerializationObject.getTextNotesString(i));
						// Each copied page gets an empty handwritten-notes ink, since only the
						// screen, on-screen ink and text are taken from the older object.
						NSO.addInkNotesBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));
					}
				} catch (Exception) {
					f.Close();
					statusBar1.Panels[0].Text = " Opening from old format...";
					f = System.IO.File.Open(filename,FileMode.Open);
					try {
						// same preamble renaming as above, for the oldest file structure
						b.Binder = new NotesSerializationObject();
						b.Binder.BindToType("BIRD NotesAndScreenshots","NotesSerializationObject");

						NotesSerializationObject OldNotesSerializationObject = (NotesSerializationObject)b.Deserialize(f);

						NSO = new NotesSerializationObjectV2();
						NSO.setAlignment(OldNotesSerializationObject.getAlignment());
						Image fromConverter;
						System.IO.MemoryStream m;
						for (int i=0; i<OldNotesSerializationObject.getSize(); i++) {
							// Images from the oldest format are re-encoded as JPEG bytes; a null
							// image stays null, which is a blank page.
							fromConverter = OldNotesSerializationObject.getScreenGIF(i);
							if (fromConverter!=null) {
								m = new System.IO.MemoryStream();
								fromConverter.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);
								NSO.addScreenBytes(m.ToArray());
							} else {
								NSO.addScreenBytes(null);
							}
							NSO.addInkOnScreenBytes(OldNotesSerializationObject.getInkBytes(i));
							NSO.addTextNotesString(OldNotesSerializationObject.getTextString(i));
							NSO.addInkNotesBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));
						}
					} catch (Exception) {
						MessageBox.Show (this,"For some reason, you attempted to open a Non-(TE)BIRD file.",this.Text+": Non-(TE)BIRD file...",MessageBoxButtons.OK);
						// dirty is cleared so menuFileNew_Click starts the empty document without
						// asking to save.
						dirty = false;
						menuFileNew_Click (this, new EventArgs ());
						f.Close ();
						statusBar1.Panels[0].Text = holdStatus;
						Cursor.Current = holdCursor;
						return;
					}
				}
			}
			f.Close ();
			saveFileDialog1.FileName = filename;
			// One zero scroll offset per loaded page keeps holdPointsArray the same length as NSO.
			for (int i=0; i<NSO.getSize(); i++)
				holdPointsArray.Add (new Point(0,0));
			lastPage = NSO.getSize()-1;
			prefsScreenAlign = NSO.getAlignment();

			// With currPage at -1, gotoPage loads page 0 without writing anything back, since the
			// controls still hold the previous document's content.
			currPage = -1;
			gotoPage(0);
			savePath = filename;
			statusBar1.Panels[2].Text = System.IO.Path.GetFileName(savePath)+"   ";
			this.Text = appTitleText+": "+statusBar1.Panels[2].Text;
			dirty = false;

			statusBar1.Panels[0].Text = holdStatus;
			Cursor.Current = holdCursor;
		}

		private void menuFileOpen_Click(object sender, System.EventArgs e) {
			if (dirty) {
				// if user says to save changes
				DialogResult result = MessageBox.Show (this,"Save before switching documents?",this.Text+": Save?",MessageBoxButtons.YesNoCancel);
				if (result==DialogResult.Yes) {
					menuFileSave_Click (sender, e);
					statusBar1.Panels[0].Text = holdStatus;
					Cursor.Current = holdCursor;
				} else if (result==DialogResult.Cancel) { focusToNotes(); return; }
			}
			
			if (openFileDialog1.ShowDialog(this)==DialogResult.OK) {
				doOpen (openFileDialog1.FileName);
			}
			focusToNotes();
		}

		/// <summary>
		/// Replaces the document with one page per slide of a chosen presentation. PowerPoint opens
		/// it and exports the slides as JPEG files into a temporary directory, and each file is
		/// re-encoded and appended without switching pages. Any exception leads to a new empty
		/// document and a message.
		/// </summary>
		private void menuFileImport_Click(object sender, System.EventArgs e) {
			holdStatus = statusBar1.Panels[0].Text;
			holdCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			statusBar1.Panels[0].Text = " Importing PowerPoint file...";
			DialogResult result;
			if (dirty) {
				// if user says to save changes
				result = MessageBox.Show (this,"Save before switching documents?",this.Text+": Save?",MessageBoxButtons.YesNoCancel);
				if (result==DialogResult.Yes) {
					menuFileSave_Click (sender, e);
					statusBar1.Panels[0].Text = holdStatus;
					Cursor.Current = holdCursor;
				} else if (result==DialogResult.Cancel) { notePad.Focus(); return; }
			}
			result = openFileDialog3.ShowDialog();
			if (result!=DialogResult.Cancel) {
				try {
					emptyTheDocumentBuffer ();
					Cursor.Current = Cursors.WaitCursor;
					PowerPoint.Application powerPointApp = new PowerPoint.ApplicationClass ();
					PowerPoint.Presentation powerPointPresentation =
						powerPointApp.Presentations.Open (openFileDialog3.FileName,Office.MsoTriState.msoTrue,Office.MsoTriState.msoTrue,Office.MsoTriState.msoFalse);

					// The save name is the presentation path without its last four characters,
					// which removes the extension from a name ending in .ppt.
					saveFileDialog1.FileName = openFileDialog3.FileName.Substring (0,openFileDialog3.FileName.Length-4);

					// the slides are exported as JPEG files into a fresh temporary directory
					string newDirPath = System.IO.Path.GetTempFileName();
					// GetTempFileName creates an empty file with a unique name; deleting it and
					// cutting the last four characters, the .tmp extension, frees that name for a
					// directory.
					System.IO.File.Delete(newDirPath);
					newDirPath = newDirPath.Substring(0,newDirPath.Length-4);
					System.IO.Directory.CreateDirectory(newDirPath);
					// Export height is fixed at 1024 pixels and the width follows the slide's
					// aspect ratio: a 720 by 540 slide has a ratio of 1.333 and exports at 1365 by
					// 1024.
					float scaler = powerPointPresentation.PageSetup.SlideWidth/powerPointPresentation.PageSetup.SlideHeight;
					int horizontalPix;
					int verticalPix;
					if (scaler>0) {
						verticalPix = 1024;
						horizontalPix = (int)(verticalPix*scaler);
					} else {
						horizontalPix = 1024;
						verticalPix = (int)(horizontalPix*scaler);
					}
					Cursor.Current = Cursors.WaitCursor;
					powerPointPresentation.Export (newDirPath,"JPG",horizontalPix,verticalPix);
					for (int i = 1; i<=powerPointPresentation.Slides.Count; i++) {
						// The loop reads SlideN.jpg for N from 1 to the slide count and deletes
						// each file after use, so the directory is empty when it is removed.
						Image psimg = new Bitmap(newDirPath+"\\Slide"+i.ToString()+".jpg");
						System.IO.MemoryStream screenJpgStream = new System.IO.MemoryStream();
						psimg.Save(screenJpgStream, System.Drawing.Imaging.ImageFormat.Jpeg);
						appendPageWith(screenJpgStream.ToArray(),false);
						psimg.Dispose();
						System.IO.File.Delete(newDirPath+"\\Slide"+i.ToString()+".jpg");
						// The document started with one blank page from emptyTheDocumentBuffer,
						// and after the first slide is appended that page is removed. deletePage
						// leaves currPage at -1, so gotoPage(0) shows the first slide without
						// writing the blank page back.
						if (i==1) {
							// drop the blank page that the new document started with
							loadPrefs();
							deletePage (0);
							gotoPage (0);
							Cursor.Current = Cursors.WaitCursor;
						}
					}
					System.IO.Directory.Delete(newDirPath);
					powerPointPresentation.Close();
					notePad.Focus ();
					// currPage is set to -1 again so the final gotoPage(0) does not store the page
					// on screen into NSO first.
					currPage = -1;
					gotoPage (0);
				} catch (Exception ed) {
					menuFileNew_Click (this, new EventArgs ());
					MessageBox.Show (this,"You need to have PowerPoint 2000 or later installed to use this feature.",this.Text+": PowerPoint not installed...",MessageBoxButtons.OK);
				}
			}
			statusBar1.Panels[0].Text = holdStatus;
			Cursor.Current = holdCursor;
		}
		
		/// <summary>
		/// Saves to savePath, asking for a name first when it is empty. It returns false only when
		/// that dialog is cancelled, and doExit uses this to keep the window open.
		/// </summary>
		private bool menuFileSaveHelper (object sender, System.EventArgs e) {
			bool isOK = true;
			if (savePath=="") {
				if (saveFileDialog1.ShowDialog(this)==DialogResult.OK) {
					savePath = saveFileDialog1.FileName;
					statusBar1.Panels[2].Text = System.IO.Path.GetFileName(savePath)+"   ";
					doSave ();
					this.Text = appTitleText+": "+statusBar1.Panels[2].Text;
				} else {
					isOK = false;
				}
			}
			else {
				GC.Collect();
				doSave ();
			}
			// Focus() is VERY important for preventing annoying
			// focus flutters
			focusToNotes();
			return isOK;
		}
		/// <summary>
		/// Creates a folder named after the chosen path with _files appended before calling
		/// doSaveAsHTML; returns false when the dialog is cancelled.
		/// </summary>
		private bool menuFileSaveAsHTMLHelper (object sender, System.EventArgs e) {
			bool isOK = true;
			if (saveFileDialog2.ShowDialog(this)==DialogResult.OK) {
				String savePath = saveFileDialog2.FileName;
				if (!System.IO.Directory.Exists (savePath+"_files")) System.IO.Directory.CreateDirectory (savePath+"_files");
				doSaveAsHTML (savePath);
			} else {
				isOK = false;
			}
			focusToNotes();
			return isOK;
		}
		private void menuFileSave_Click(object sender, System.EventArgs e) {
			menuFileSaveHelper (sender, e);
		}
		private void menuFileSaveAs_Click(object sender, System.EventArgs e) {
			// Clearing savePath forces menuFileSaveHelper to show the file dialog even when the
			// document already has a file.
			statusBar1.Panels[2].Text = savePath = "";
			menuFileSaveHelper (sender, e);
			this.Text = appTitleText+": "+statusBar1.Panels[2].Text;
		}

		private void menuFileSaveAsHTML_Click(object sender, System.EventArgs e) {
			menuFileSaveAsHTMLHelper (sender, e);
		}

		/// <summary>
		/// Passes the current colors and font to the dialog and, on OK, applies the returned values
		/// and writes the prefs file; panel1 gets the same color as the ink picture.
		/// </summary>
		private void menuFilePreferences_Click(object sender, System.EventArgs e) {
			Form5 prefsDialog = new Form5 (inkPicture1.BackColor,splitter.BackColor,notePad.BackColor,notePad.ForeColor,notePad.Font);
			prefsDialog.Text = this.Text+": "+this.appVariant+" Color Scheme...";
			DialogResult result = prefsDialog.ShowDialog (this);
			if (result==DialogResult.OK) {
				inkPicture1.BackColor =
					panel1.BackColor = prefsDialog.newScreenColor;
				splitter.BackColor = prefsDialog.newSplitterColor;
				notePad.BackColor = prefsDialog.newTextBackColor;
				notePad.ForeColor = prefsDialog.newTextForeColor;
				notePad.Font = prefsDialog.newTextFont;
				savePrefs ();
			}
			prefsDialog.Dispose();
			MyRedraw();
		}

		/// <summary>
		/// Returns true when the window may close: the document is unchanged, the user chooses not
		/// to save, or saving succeeds. Cancel, or cancelling the save dialog, returns false, and
		/// Form1_Closing then cancels the close.
		/// </summary>
		private bool doExit () {
			bool ok2exit = false;
			if (dirty) {
				EventArgs e = new EventArgs ();
				DialogResult result = MessageBox.Show (this,"Save before exiting?",this.Text+": Save?",MessageBoxButtons.YesNoCancel);
				if (result==DialogResult.No) ok2exit = true; // if user says to just quit
				else if (result==DialogResult.Yes) { // if user says to save and then quit
					// if file was saved okay, then return true
					if (menuFileSaveHelper (this,e)) ok2exit = true;
					// if user attempted to save, but then cancelled
					// by cancel save dialog box, then cancel quit, too
					else if (e.GetType().ToString()=="System.ComponentModel.CancelEventArgs")
						((CancelEventArgs)e).Cancel = true;
				} else if (result==DialogResult.Cancel && e.GetType().ToString()=="System.ComponentModel.CancelEventArgs") {
					((CancelEventArgs)e).Cancel = true;
				}
			} else {
				ok2exit = true;
			}
			return ok2exit;
		}
		private void menuFileExit_Click(object sender, System.EventArgs e) {
			// Goes through Close so the Closing handler can ask about saving.
			Close ();
		}

		/// <summary>
		/// Runs on a background thread. Each pass binds a new UDP socket to UDPbeaconPortNumber on
		/// all interfaces, waits for one datagram, and records the sender's address and the
		/// datagram buffer. menuServerFind_Click ends the thread after the search time.
		/// </summary>
		private void FindServer() {
			EndPoint source = new IPEndPoint (IPAddress.Any,UDPbeaconPortNumber);
			server = "";
			serverIPList = new ArrayList();
			serverPortDescriptionList = new ArrayList ();
			// collect beacons until the searching thread is aborted
			while (true) {
				// A new 1024-byte buffer of spaces each pass, so every list entry keeps its own
				// bytes, and whatever part a short beacon leaves unfilled stays as spaces that are
				// trimmed later.
				buffer = Encoding.ASCII.GetBytes(new String (' ',1024));
				EndPoint beaconSender = new IPEndPoint (IPAddress.None,0);
				beaconFinder = new Socket (AddressFamily.InterNetwork,SocketType.Dgram,ProtocolType.Udp);
				beaconFinder.Bind (source);
				beaconFinder.ReceiveFrom (buffer,ref beaconSender);
				serverIPList.Add (((IPEndPoint)beaconSender).Address.ToString());
				serverPortDescriptionList.Add (buffer);
				beaconFinder.Close();
			}
		}
		/// <summary>
		/// Steps the progress bar over the search time: with Maximum 20 and a 10-second search each
		/// pause is ceil(1000/(20/10)) = 500 ms, and the inclusive loop makes 21 pauses.
		/// </summary>
		private void progressThreadMethod () {
			int everySoMuch = (int)Math.Ceiling(1000.0/((double)statusPart3.Maximum/howLongToSearch));
			for (int i=statusPart3.Minimum; i<=statusPart3.Maximum; i++) {
				Thread.Sleep (everySoMuch);
				statusPart3.PerformStep ();
				statusPart3.Refresh ();
			}
		}
		/// <summary>
		/// Starts the beacon listener and the progress thread and waits up to howLongToSearch
		/// seconds for the listener. It then offers the distinct servers heard in a list dialog,
		/// and the chosen one sets screenURL; with none found, screenURL is cleared.
		/// </summary>
		private void menuServerFind_Click(object sender, System.EventArgs e) {
			holdCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			statusBar1.Panels[0].Text = " Searching for server...";
			Thread foundServer = new Thread (FindServer);
			Thread foundProgress = new Thread (progressThreadMethod);
			statusPanel.Top = (panel1.Height-statusPanel.Height)/2;
			statusPanel.Left = (panel1.Width-statusPanel.Width)/2;
			statusPart3.Minimum = 0;
			statusPart3.Maximum = 20;
			statusPart3.Step = 1;
			statusPart3.Value = statusPart3.Minimum;
			statusPanel.Show ();
			// meant to make the message display before time is lost to searching
			statusPanel.Refresh ();
			foundProgress.Start ();
			foundServer.Start();
			// The listener loop has no exit of its own, so after the wait it is aborted and its
			// socket closed to free the port; the progress thread is stopped too.
			if (!foundServer.Join(howLongToSearch*1000)) { foundServer.Abort(); beaconFinder.Close(); foundProgress.Abort(); }
			statusPanel.Hide ();
			if (serverIPList.Count==0) {
				try {
					beaconFinder.Shutdown(SocketShutdown.Both);
					beaconFinder.Close();
				} catch (Exception ee) {}
				statusBar1.Panels[0].Text = " Server not set...";
				MessageBox.Show (this,"Server Not Found - Either search for, or manually set a new one.",this.Text+": Server Not Found");
				screenURL = null;
				Cursor.Current = holdCursor;
			} else {
				string thisLine;
				ListBox list = new ListBox();
				ArrayList dupList = new ArrayList();
				for (int i=0; i<serverIPList.Count; i++) {
					server = (string)serverIPList[i];
					thisLine = Encoding.ASCII.GetString((byte[])serverPortDescriptionList[i]);
					int pointer = thisLine.IndexOf(",");
					screenURL = "http://"+server+":"+thisLine.Substring(0,pointer);
					// Repeated beacons from one server give the same URL and are listed once.
					// dupList and the list items grow together, so the selected index points at
					// the matching URL in dupList.
					if (dupList.IndexOf(screenURL)==-1) {
						dupList.Add(screenURL);
						list.Items.Add (thisLine.Substring(pointer+1).Trim(' ')+"   [ "+screenURL+" ]");
					}
				}
				Form8 serverDialog = new Form8 (list);
				DialogResult result = serverDialog.ShowDialog (this);
				if (result==DialogResult.OK) {
					screenURL = (string)dupList[serverDialog.selectedServer];
					statusBar1.Panels[0].Text = " Server is set.";
				} else {
					screenURL = null;
					statusBar1.Panels[0].Text = " Server not set...";
				}
				serverDialog.Dispose();
			}
			focusToNotes();
		}
		/// <summary>
		/// Shows the current URL, or an empty box when none is set; OK with an empty box leaves
		/// screenURL unchanged.
		/// </summary>
		private void menuServerManual_Click(object sender, System.EventArgs e) {
			string backVar;
			if (screenURL!=null) backVar = screenURL;
			else backVar = "";
			Form2 getURL = new Form2 (this.Location,this.Size,backVar);
			getURL.Text = this.Text+": Manually Set URL...";
			DialogResult result = getURL.ShowDialog (this);
			if (result==DialogResult.OK && getURL.userSetURL.Text!="") {
				screenURL = getURL.userSetURL.Text;
				statusBar1.Panels[0].Text = " Ready";
			}
			getURL.Dispose ();
			focusToNotes();
		}

		/// <summary>
		/// Adds a page at the end with the given image bytes (null for a blank page), empty inks,
		/// empty text and a zero scroll offset. It marks the document changed and bumps lastPage.
		/// With gotoNewPage false the controls stay on the current page with ink collection off;
		/// Import passes false and moves between pages itself.
		/// </summary>
		private void appendPageWith (byte[] imageForPage, bool gotoNewPage) {
			SetInkEnabled (inkPicture1,false);
			SetInkEnabled (inkPadInkPicture,false);
			inkPicture1.AutoRedraw = false;
			inkPadInkPicture.AutoRedraw = false;
			NSO.addScreenBytes(imageForPage);
			NSO.addInkOnScreenBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));
			NSO.addTextNotesString(new String(' ',0));
			NSO.addInkNotesBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));
			holdPointsArray.Add (new Point(0,0));
			dirty = true;
			lastPage++;
			if (gotoNewPage) {
				gotoPage (lastPage);
				SetInkByHiddenVal ();
				inkPadInkPicture.AutoRedraw = true;
				SetInkEnabled(inkPadInkPicture,true);
				MyRedraw();
			}
		}
		private void menuDocumentAppendScreenshot_Click(object sender, System.EventArgs e) {
			// The check compares with the last index, so 512 pages is the most this handler
			// allows.
			if (lastPage==currPageMax-1) {
				MessageBox.Show (this,"No more pages may be added to this document.  This version only allows up to "+currPageMax.ToString()+" pages.",this.Text+": Page Limit Reached");
				return;
			}
			holdStatus = statusBar1.Panels[0].Text;
			statusBar1.Panels[0].Text = " Getting screenshot...";
			byte[] b;
			if (screenURL!=null) {
				try {
					// The downloaded bytes become the page image as they are; a failed download
					// appends nothing and restores the previous status text.
					b = dNB.DownloadData (screenURL);
					appendPageWith (b,true);
					statusBar1.Panels[0].Text = " Ready";
				} catch (Exception ee) {
					MessageBox.Show (this,ee.Message + " Server Not Available - Either search for, or manually set a new one.",this.Text+": Server Not Available");
					statusBar1.Panels[0].Text = holdStatus;
				}
			} else {
				MessageBox.Show (this,"Server Not Set - Either search for, or manually set one.",this.Text+": Server Not Set");
				statusBar1.Panels[0].Text = holdStatus;
			}
			focusToNotes();
		}
		private void menuDocumentAppendBlank_Click(object sender, System.EventArgs e) {
			if (lastPage==currPageMax-1) {
				MessageBox.Show (this,"No more pages may be added to this document.  This version only allows up to "+currPageMax.ToString()+" pages.",this.Text+": Page Limit Reached");
				return;
			}
			appendPageWith (null,true);
			focusToNotes();
		}
		/// <summary>
		/// Each chosen file is decoded and re-encoded, as GIF when its extension is .gif and as
		/// JPEG otherwise. After all of them are appended, the view returns to the first new page,
		/// hold+1.
		/// </summary>
		private void menuDocumentAppendFromFile_Click(object sender, System.EventArgs e) {
			openFileDialog2.Filter = "Images (*.gif,*.jpg,*.jpeg)|*.gif;*.jpg;*.jpeg";
			openFileDialog2.AddExtension = true;
			openFileDialog2.Multiselect = true;
			DialogResult r = openFileDialog2.ShowDialog(this);
			if (r==DialogResult.OK) {
				int hold = lastPage;
				for (int i=0; i<openFileDialog2.FileNames.Length; i++) {
					Image pic = new Bitmap (openFileDialog2.FileNames[i]);
					System.IO.MemoryStream m = new System.IO.MemoryStream();
					if (System.IO.Path.GetExtension(openFileDialog2.FileNames[i]).ToLower()==".gif") {
						pic.Save(m, System.Drawing.Imaging.ImageFormat.Gif);
					} else {
						pic.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					appendPageWith (m.ToArray(),true);
					pic.Dispose();
				}
				if (openFileDialog2.FileNames.Length>0) gotoPage (hold+1);
			}
		}

		/// <summary>
		/// Inserts a page at currPage+1 into all four NSO lists and holdPointsArray, then shows it,
		/// so repeated calls place each new page after the previous new one and keep the selection
		/// order.
		/// </summary>
		private void insertPageWith (byte[] imageForPage) {
			SetInkEnabled (inkPicture1,false);
			SetInkEnabled (inkPadInkPicture,false);
			inkPicture1.AutoRedraw = false;
			inkPadInkPicture.AutoRedraw = false;
			NSO.insertScreenBytes(imageForPage,currPage+1);
			NSO.insertInkOnScreenBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat),currPage+1);
			NSO.insertTextNotesString(new String(' ',0),currPage+1);
			NSO.insertInkNotesBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat),currPage+1);
			holdPointsArray.Insert (currPage+1,new Point(0,0));
			dirty = true;
			lastPage++;
			gotoPage (currPage+1);
			SetInkByHiddenVal ();
			inkPadInkPicture.AutoRedraw = true;
			SetInkEnabled(inkPadInkPicture,true);
			MyRedraw();
		}
		private void menuDocumentInsertScreenshot_Click(object sender, System.EventArgs e) {
			if (lastPage==currPageMax-1) {
				MessageBox.Show (this,"No more pages may be added to this document.  This version only allows up to "+currPageMax.ToString()+" pages.",this.Text+": Page Limit Reached");
				focusToNotes();
				return;
			}
			holdStatus = statusBar1.Panels[0].Text;
			statusBar1.Panels[0].Text = " Getting screenshot...";
			byte[] b;
			if (screenURL!=null) {
				try {
					b = dNB.DownloadData (screenURL);
					insertPageWith (b);
					statusBar1.Panels[0].Text = " Ready";
				} catch (Exception ee) {
					MessageBox.Show (this,ee.Message + " Server Not Available - Either search for, or manually set a new one.",this.Text+": Server Not Available");
					statusBar1.Panels[0].Text = holdStatus;
				}
			} else {
				MessageBox.Show (this,"Server Not Set - Either search for, or manually set one.",this.Text+": Server Not Set");
				statusBar1.Panels[0].Text = holdStatus;
			}
			focusToNotes();
		}
		private void menuDocumentInsertDuplicate_Click(object sender, System.EventArgs e) {
			if (lastPage==currPageMax-1) {
				MessageBox.Show (this,"No more pages may be added to this document.  This version only allows up to "+currPageMax.ToString()+" pages.",this.Text+": Page Limit Reached");
				focusToNotes();
				return;
			}
			// A page with an image gets a clone of its bytes so the two pages do not share one
			// array, and a blank page is duplicated as another blank page; ink and notes are not
			// copied.
			if (NSO.getScreenIMAGE(currPage)!=null) insertPageWith ((byte[])NSO.getScreenBYTES(currPage).Clone());
			else insertPageWith (null);
			focusToNotes();
		}
		private void menuDocumentInsertBlank_Click(object sender, System.EventArgs e) {
			if (lastPage==currPageMax-1) {
				MessageBox.Show (this,"No more pages may be added to this document.  This version only allows up to "+currPageMax.ToString()+" pages.",this.Text+": Page Limit Reached");
				focusToNotes();
				return;
			}
			insertPageWith (null);
			focusToNotes();
		}
		/// <summary>
		/// hold+1 is the first inserted page, since each insert follows the one before. Three files
		/// inserted while on page 2 become pages 3, 4 and 5, and the view goes back to page 3.
		/// </summary>
		private void menuDocumentInsertFromFile_Click(object sender, System.EventArgs e) {
			openFileDialog2.Filter = "Images (*.gif,*.jpg,*.jpeg)|*.gif;*.jpg;*.jpeg";
			openFileDialog2.AddExtension = true;
			openFileDialog2.Multiselect = true;
			DialogResult r = openFileDialog2.ShowDialog(this);
			if (r==DialogResult.OK) {
				int hold = currPage;
				for (int i=0; i<openFileDialog2.FileNames.Length; i++) {
					Image pic = new Bitmap (openFileDialog2.FileNames[i]);
					System.IO.MemoryStream m = new System.IO.MemoryStream();
					if (System.IO.Path.GetExtension(openFileDialog2.FileNames[i]).ToLower()==".gif") {
						pic.Save(m, System.Drawing.Imaging.ImageFormat.Gif);
					} else {
						pic.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					insertPageWith (m.ToArray());
					pic.Dispose();
				}
				if (openFileDialog2.FileNames.Length>0) gotoPage (hold+1);
			}
		}

		/// <summary>
		/// The alignment is saved with the document, so changing it marks the document dirty; when
		/// asked, it also becomes the default in the prefs file.
		/// </summary>
		private void menuDocumentPreferences_Click(object sender, System.EventArgs e) {
			Form3 getOffset = new Form3 (prefsScreenAlign);
			getOffset.Text = this.Text+": Screenshot Alignment...";
			DialogResult result = getOffset.ShowDialog (this);
			if (result==DialogResult.OK) {
				prefsScreenAlign = getOffset.newPrefsScreenAlign;
				dirty = true;
				// added preference for default alignment of doc...
				if (getOffset.saveAsDefault) {
					defaultScreenAlign = prefsScreenAlign;
					savePrefs ();
				}
			}
			getOffset.Dispose();
			MyRedraw();
		}

		/// <summary>
		/// Removes one page from every NSO list and from holdPointsArray, then moves currPage and
		/// lastPage down by one; callers decide which page to show next.
		/// </summary>
		private void deletePage (int pageToDelete) {
			NSO.removeAtScreenBytes(pageToDelete);
			NSO.removeAtInkOnScreenBytes(pageToDelete);
			NSO.removeAtTextNotesString(pageToDelete);
			NSO.removeAtInkNotesBytes(pageToDelete);
			holdPointsArray.RemoveAt(pageToDelete);

			currPage--;
			lastPage--;
		}
		/// <summary>
		/// After the delete, currPage points at the page before the removed one. Deleting page 0 of
		/// three leaves currPage at -1, so it becomes 0 and shows the old second page. Deleting the
		/// only page leaves both at -1, so a blank page is added. currPage is then set to -1 so
		/// gotoPage does not write the removed page's controls over the page now in that slot.
		/// </summary>
		private void deleteCurrentPage () {
			deletePage (currPage);
			if (currPage<0) {
				if (lastPage<0) {
					NSO.addScreenBytes(null);
					NSO.addInkOnScreenBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));
					NSO.addTextNotesString(new String(' ',0));
					NSO.addInkNotesBytes((new Ink()).Save(PersistenceFormat.InkSerializedFormat));
					holdPointsArray.Add (new Point (0,0));
					lastPage=0;
				}
				currPage = 0;
			} // okay, so lastPage and currPage are initially -1
			dirty = true;
			int hold = currPage;
			currPage = -1;
			gotoPage (hold);
		}

		private void menuDocumentDeleteCurrent_Click(object sender, System.EventArgs e) {
			if (MessageBox.Show(this,"Delete current page?",this.Text+": Delete page?",MessageBoxButtons.YesNo)==DialogResult.No) return;
			deleteCurrentPage ();
		}

		/// <summary>
		/// Any stroke on the screen ink marks the document changed.
		/// </summary>
		private void inkPicture1_StrokeHappened(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e) {
			focusToNotes(); // prevent weird focus switching issue
			dirty = true;
		}

		/// <summary>
		/// Unchecks the first Count-3 items of the Ink menu: of its 18 items, indices 0 to 14 are
		/// cleared, and Hide Ink and the two items after it are left alone.
		/// </summary>
		private void clearInkChecks () {
			// minor kludge so we don't uncheck Hide Ink menu item
			for (int i=0; i<menuInk.MenuItems.Count-3; i++)
				menuInk.MenuItems[i].Checked = false;
		}
		private void clearPenChecks () {
			for (int i=0; i<penContextMenu.MenuItems.Count; i++)
				penContextMenu.MenuItems[i].Checked = false;
		}
		private void clearHighlighterChecks () {
			for (int i=0; i<highlighterContextMenu.MenuItems.Count; i++)
				highlighterContextMenu.MenuItems[i].Checked = false;
		}
		private void clearEraserChecks () {
			for (int i=0; i<eraserContextMenu.MenuItems.Count; i++)
				eraserContextMenu.MenuItems[i].Checked = false;
		}

		/// <summary>
		/// Switches to pen or highlighter drawing with the given color and width factor, then
		/// applies the shared settings to inkPicture1 only; the notes pad keeps its own drawing
		/// attributes.
		/// </summary>
		private void changeInkAndTurnOnInk (System.Drawing.Color c, bool highlight, float w) {
			inkColor = c;
			inkWidthFactor = w;
			if (highlight) inkRasterOp = RasterOperation.MaskPen;
			else inkRasterOp = RasterOperation.CopyPen;
			inkEditingMode = InkOverlayEditingMode.Ink;
			inkCursor = pencilCursor;
			setInkProperties(inkPicture1);
			inkPicture1.Cursor = inkCursor;
		}
		/// <summary>
		/// Each pen color handler sets the drawing state, remembers the color for the toolbar
		/// button and syncs the checks in both the Ink menu and the pen drop-down.
		/// </summary>
		private void menuInkBlack_Click(object sender, System.EventArgs e) {
			changeInkAndTurnOnInk (Color.Black, false, prefsInkThickness);
			lastPenColor = Color.Black;
			inkType = MyInkMode.Pen;
			clearInkChecks();
			menuInkBlack.Checked = true;
			clearPenChecks ();
			menuPCMblack.Checked = true;
			penClicked ();
		}
		private void menuInkBlue_Click(object sender, System.EventArgs e) {
			changeInkAndTurnOnInk (Color.Blue, false, prefsInkThickness);
			lastPenColor = Color.Blue;
			inkType = MyInkMode.Pen;
			clearInkChecks();
			menuInkBlue.Checked = true;
			clearPenChecks ();
			menuPCMblue.Checked = true;
			penClicked ();
		}
		private void menuInkGreen_Click(object sender, System.EventArgs e) {
			changeInkAndTurnOnInk (Color.ForestGreen, false, prefsInkThickness);
			lastPenColor = Color.ForestGreen;
			inkType = MyInkMode.Pen;
			clearInkChecks();
			menuInkGreen.Checked = true;
			clearPenChecks ();
			menuPCMgreen.Checked = true;
			penClicked ();
		}
		private void menuInkRed_Click(object sender, System.EventArgs e) {
			changeInkAndTurnOnInk (Color.Red, false, prefsInkThickness);
			lastPenColor = Color.Red;
			inkType = MyInkMode.Pen;
			clearInkChecks();
			menuInkRed.Checked = true;
			clearPenChecks ();
			menuPCMred.Checked = true;
			penClicked ();
		}
		private void menuInkCustomPen_Click(object sender, System.EventArgs e) {
			DialogResult result = colorDialog1.ShowDialog(this);
			if (result==DialogResult.OK) {
				changeInkAndTurnOnInk (colorDialog1.Color, false, prefsInkThickness);
				lastPenColor = colorDialog1.Color;
				inkType = MyInkMode.Pen;
				clearInkChecks();
				menuInkCustomPen.Checked = true;
				clearPenChecks ();
				menuPCMcustom.Checked = true;
				penClicked ();
			}
		}

		/// <summary>
		/// The highlighter handlers mirror the pen ones, using MaskPen and the highlighter
		/// thickness.
		/// </summary>
		private void menuInkPurple_Click(object sender, System.EventArgs e) {
			changeInkAndTurnOnInk (Color.MediumPurple, true, prefsHighlightThickness);
			lastHighlightColor = Color.MediumPurple;
			inkType = MyInkMode.Highlighter;
			clearInkChecks();
			menuInkPurple.Checked = true;
			clearHighlighterChecks ();
			menuHCMpurple.Checked = true;
			highlighterClicked ();
		}
		private void menuInkYellow_Click(object sender, System.EventArgs e) {
			changeInkAndTurnOnInk (Color.FromArgb(255,255,47), true, prefsHighlightThickness);
			lastHighlightColor = Color.FromArgb(255,255,47);
			inkType = MyInkMode.Highlighter;
			clearInkChecks();
			menuInkYellow.Checked = true;
			clearHighlighterChecks ();
			menuHCMyellow.Checked = true;
			highlighterClicked ();
		}
		private void menuInkCustomHighlighter_Click(object sender, System.EventArgs e) {
			DialogResult result = colorDialog1.ShowDialog(this);
			if (result==DialogResult.OK) {
				changeInkAndTurnOnInk (colorDialog1.Color, true, prefsHighlightThickness);
				lastHighlightColor = colorDialog1.Color;
				inkType = MyInkMode.Highlighter;
				clearInkChecks();
				menuInkCustomHighlighter.Checked = true;
				clearHighlighterChecks ();
				menuHCMcustom.Checked = true;
				highlighterClicked ();
			}
		}

		/// <summary>
		/// Puts inkPicture1 in delete mode with the given eraser mode. The width factor is 0.2
		/// times eraseWidthFactor, so small, medium and large give 0.4, 0.8 and 1.6 times the base
		/// width, and the eraser is five times that width rounded up.
		/// </summary>
		private void activateEraser (InkOverlayEraserMode eMode) {
			inkWidthFactor = 0.2f*eraseWidthFactor;
			inkEraserMode = eMode;
			inkType = MyInkMode.Eraser;
			inkEditingMode = InkOverlayEditingMode.Delete;
			inkCursor = eraserCursor;
			setInkProperties(inkPicture1);
			inkPicture1.Cursor = inkCursor;
		}
		private void menuInkEraser1_Click(object sender, System.EventArgs e) {
			eraseWidthFactor = 2;
			activateEraser (InkOverlayEraserMode.PointErase);
			clearInkChecks();
			menuInkEraser1.Checked = true;
			clearEraserChecks ();
			menuECMeraser1.Checked = true;
			eraserClicked ();
		}
		private void menuInkEraser2_Click(object sender, System.EventArgs e) {
			eraseWidthFactor = 4;
			activateEraser (InkOverlayEraserMode.PointErase);
			clearInkChecks();
			menuInkEraser2.Checked = true;
			clearEraserChecks ();
			menuECMeraser2.Checked = true;
			eraserClicked ();
		}
		private void menuInkEraser3_Click(object sender, System.EventArgs e) {
			eraseWidthFactor = 8;
			activateEraser (InkOverlayEraserMode.PointErase);
			clearInkChecks();
			menuInkEraser3.Checked = true;
			clearEraserChecks ();
			menuECMeraser3.Checked = true;
			eraserClicked ();
		}
		/// <summary>
		/// Stroke erasing keeps the last eraseWidthFactor, since it removes each whole stroke it
		/// touches.
		/// </summary>
		private void menuInkEraseStrokes_Click(object sender, System.EventArgs e) {
			activateEraser (InkOverlayEraserMode.StrokeErase);
			clearInkChecks();
			menuInkEraseStrokes.Checked = true;
			clearEraserChecks ();
			menuECMstroke.Checked = true;
			eraserClicked ();
		}

		/// <summary>
		/// While Hide Ink is checked, the screen ink neither collects nor redraws and the default
		/// cursor shows; otherwise the ink cursor returns and both are enabled.
		/// </summary>
		private void SetInkByHiddenVal () {
			if (!menuInkHide.Checked) {
				inkPicture1.Cursor = inkCursor;
			} else {
				inkPicture1.Cursor = Cursors.Default;
			}
			SetInkEnabled (inkPicture1,!menuInkHide.Checked);
			inkPicture1.AutoRedraw = !menuInkHide.Checked;
		}
		private void menuInkHide_Click(object sender, System.EventArgs e) {
			menuInkHide.Checked = !menuInkHide.Checked;
			SetInkByHiddenVal ();
			// The full refresh repaints the screen area so hidden strokes disappear or reappear at
			// once.
			this.Refresh();
		}

		/// <summary>
		/// New widths take effect at once for the pen or highlighter in use; in eraser mode they
		/// are only stored and apply on the next switch.
		/// </summary>
		private void menuInkPreferences_Click(object sender, System.EventArgs e) {
			Form4 setWidths = new Form4 (prefsInkThickness,prefsHighlightThickness);
			setWidths.Text = this.Text+": Ink Settings...";
			DialogResult result = setWidths.ShowDialog (this);
			if (result==DialogResult.OK) {
				prefsInkThickness = setWidths.newPrefsInkThickness;
				prefsHighlightThickness = setWidths.newPrefsHighlightThickness;
				if (inkType==MyInkMode.Pen) changeInkAndTurnOnInk (inkColor,false,prefsInkThickness);
				else if (inkType==MyInkMode.Highlighter)  changeInkAndTurnOnInk (inkColor,true,prefsHighlightThickness);
				savePrefs ();
			}
			setWidths.Dispose();
			MyRedraw();
		}

		private void menuHelpAbout_Click(object sender, System.EventArgs e) {
			showAbout ();
			focusToNotes();
		}

		// clever architecture to avoid sending appTitleText to constructor
		private void timerInitialOpen_Tick(object sender, System.EventArgs e) {
			// The timer is turned off first so the open happens only once.
			timerInitialOpen.Enabled = false;
			if (initialReadPath!=null) doOpen (initialReadPath);
		}

		private void backButton_Click(object sender, System.EventArgs e) {
			// Moves only when there is an earlier page; forwardButton_Click checks against
			// lastPage the same way.
			if (currPage>0) gotoPage(currPage-1);
			focusToNotes();
		}
		private void gotoButton_Click(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			// The jump dialog gets the current and last page indices and opens at the toolbar
			// button's offset from the form's top-left corner; chosenPage is used as a page index.
			pageJumpDialog = new Form7 (currPage,lastPage);
			Point loc = this.Location;
			loc.X += e.Button.Rectangle.X;
			loc.Y += e.Button.Rectangle.Y;
			pageJumpDialog.Location = loc;
			if (pageJumpDialog.ShowDialog (this)==DialogResult.OK)
				gotoPage (pageJumpDialog.chosenPage);
			pageJumpDialog.Dispose();
		}

		private void forwardButton_Click(object sender, System.EventArgs e) {
			if (currPage<lastPage) gotoPage (currPage+1);
			focusToNotes();
		}

		/// <summary>
		/// Exactly one of the three tool buttons is shown pushed, and SetEditingMode reads these
		/// Pushed states to choose the mode.
		/// </summary>
		private void penClicked () {
			penButton.Pushed = true;
			highlighterButton.Pushed = false;
			eraserButton.Pushed = false;
		}
		private void highlighterClicked () {
			penButton.Pushed = false;
			highlighterButton.Pushed = true;
			eraserButton.Pushed = false;
		}
		private void eraserClicked () {
			penButton.Pushed = false;
			highlighterButton.Pushed = false;
			eraserButton.Pushed = true;
		}

		/// <summary>
		/// Routes toolbar clicks to the matching menu handlers; the three tool buttons restore the
		/// last remembered pen color, highlighter color or eraser mode.
		/// </summary>
		private void toolBar1_ButtonClick (object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			if (e.Button==backButton) backButton_Click (sender, e);
			else if (e.Button==gotoButton) gotoButton_Click (sender, e);
			else if (e.Button==forwardButton) forwardButton_Click (sender, e);
			else if (e.Button==appendScreenButton) menuDocumentAppendScreenshot_Click (sender, e);
			else if (e.Button==appendBlankButton) menuDocumentAppendBlank_Click (sender, e);
			else if (e.Button==deleteCurrentButton) menuDocumentDeleteCurrent_Click (sender, e);
			else if (e.Button==penButton) {
				clearInkChecks();
				changeInkAndTurnOnInk (lastPenColor, false, prefsInkThickness);
				inkType = MyInkMode.Pen;
				penClicked ();
			} else if (e.Button==highlighterButton) {
				clearInkChecks();
				changeInkAndTurnOnInk (lastHighlightColor, true, prefsHighlightThickness);
				inkType = MyInkMode.Highlighter;
				highlighterClicked ();
			} else if (e.Button==eraserButton) {
				clearInkChecks();
				activateEraser (inkEraserMode);
				eraserClicked ();
			}
		}

		/// <summary>
		/// Opening a tool's drop-down selects that tool with its last settings before any item is
		/// chosen; the highlighter and eraser popups do the same.
		/// </summary>
		private void penContextMenu_Popup(object sender, System.EventArgs e) {
			clearInkChecks();
			changeInkAndTurnOnInk (lastPenColor, false, prefsInkThickness);
			inkType = MyInkMode.Pen;
			penClicked ();
		}
		private void menuPCMblack_Click(object sender, System.EventArgs e) {
			menuInkBlack_Click (sender,e);
		}
		private void menuPCMblue_Click(object sender, System.EventArgs e) {
			menuInkBlue_Click (sender,e);
		}
		private void menuPCMgreen_Click(object sender, System.EventArgs e) {
			menuInkGreen_Click (sender,e);
		}
		private void menuPCMred_Click(object sender, System.EventArgs e) {
			menuInkRed_Click (sender,e);
		}
		private void menuPCMcustom_Click(object sender, System.EventArgs e) {
			menuInkCustomPen_Click (sender,e);
		}

		private void highlighterContextMenu_Popup(object sender, System.EventArgs e) {
			clearInkChecks();
			changeInkAndTurnOnInk (lastHighlightColor, true, prefsHighlightThickness);
			inkType = MyInkMode.Highlighter;
			highlighterClicked ();
		}
		private void menuHCMpurple_Click(object sender, System.EventArgs e) {
			menuInkPurple_Click (sender, e);
		}
		private void menuHCMyellow_Click(object sender, System.EventArgs e) {
			menuInkYellow_Click (sender, e);
		}
		private void menuHCMcustom_Click(object sender, System.EventArgs e) {
			menuInkCustomHighlighter_Click (sender, e);
		}
		
		private void eraserContextMenu_Popup(object sender, System.EventArgs e) {
			clearInkChecks();
			activateEraser (inkEraserMode);
			eraserClicked ();
		}
		private void menuECMeraser1_Click(object sender, System.EventArgs e) {
			menuInkEraser1_Click (sender, e);
		}
		private void menuECMeraser2_Click(object sender, System.EventArgs e) {
			menuInkEraser2_Click (sender, e);
		}
		private void menuECMeraser3_Click(object sender, System.EventArgs e) {
			menuInkEraser3_Click (sender, e);
		}
		private void menuECMstroke_Click(object sender, System.EventArgs e) {
			menuInkEraseStrokes_Click (sender, e);
		}

		// The barrel button state is re-read on each cursor event
		private void SetBarrelMode (Microsoft.Ink.Cursor c) {
			// Reset for each button press
			BarrelButtonDepressed = false;
			// The flag ends true if any cursor button whose name contains Barrel reads Down.
			for (int i=0; i<c.Buttons.Count; i++) {
				if (c.Buttons[i].Name.IndexOf("Barrel")!=-1) {
					if (c.Buttons[i].State==CursorButtonState.Down) {
						BarrelButtonDepressed=true;
					}
				}
			}
		}

		/// <summary>
		/// A held barrel button switches to selection. Otherwise, and only when nothing is
		/// selected, the mode is rebuilt from the tool state: the inverted pen end or the pushed
		/// eraser button gives the eraser, the pushed pen button gives the pen, and anything else
		/// gives the highlighter. While a selection exists the mode is left unchanged.
		/// </summary>
		private void SetEditingMode (Microsoft.Ink.Cursor c) {
			if (BarrelButtonDepressed) {
				inkPicture1.EditingMode = InkOverlayEditingMode.Select;
			} else {
				if (inkPicture1.Selection.Count==0) {
					// Inverted trumps the local button press so that the Eraser doesn't fall out of sync
					if (c.Inverted || eraserButton.Pushed) {
						activateEraser (inkEraserMode);
					} else if (penButton.Pushed) {
						changeInkAndTurnOnInk (lastPenColor, false, prefsInkThickness);
					} else {
						changeInkAndTurnOnInk (lastHighlightColor, true, prefsHighlightThickness);
					}
				}
			}
		}

		/// <summary>
		/// Every paint of panel1 repeats the full rescale in MyRedraw.
		/// </summary>
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			MyRedraw ();
		}

		/// <summary>
		/// Cursor down, cursor up, entering range and in-air movement all recompute the editing
		/// mode, so turning the pen over or pressing the barrel button takes effect before the next
		/// stroke.
		/// </summary>
		private void inkPicture1_CursorButtonDown(object sender, Microsoft.Ink.InkCollectorCursorButtonDownEventArgs e) {
			SetBarrelMode (e.Cursor);
			SetEditingMode (e.Cursor);
		}
		private void inkPicture1_CursorButtonUp(object sender, Microsoft.Ink.InkCollectorCursorButtonUpEventArgs e) {
			BarrelButtonDepressed = false;
			SetEditingMode (e.Cursor);
		}
		private void inkPicture1_CursorInRange(object sender, Microsoft.Ink.InkCollectorCursorInRangeEventArgs e) {
			SetBarrelMode (e.Cursor);
			SetEditingMode (e.Cursor);
		}
		private void inkPicture1_NewInAirPackets(object sender, Microsoft.Ink.InkCollectorNewInAirPacketsEventArgs e) {
			SetBarrelMode (e.Cursor);
			SetEditingMode (e.Cursor);
		}

		/// <summary>
		/// Tab 0 shows the typed notes and removes the grow icon. The other tab shows the
		/// handwritten pad, restores the icon and resizes the pad picture from its ink.
		/// </summary>
		private void notesTabControl_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (notesTabControl.SelectedIndex==0) {
				inkPad.Hide();
				notePad.Show();
				statusBar1.Panels[3].Icon = null;
				notePad.Focus();
				notePad.Select(notePad.Text.Length,0);
			} else {
				notePad.Hide();
				inkPad.Show();
				statusBar1.Panels[3].Icon = scrollIcon; 
				inkPadInkPicture.Focus();

				setBottomOfInkPadInkPicture();
				setInkPadInkPictureHeight();
			}
		}

		/// <summary>
		/// The ink pad takes the text box's size, so both tabs show the same area.
		/// </summary>
		private void notePad_SizeChanged(object sender, System.EventArgs e) {
			inkPad.Size = notePad.Size;
		}

		/// <summary>
		/// Width is the larger of the pad width and the ink's right edge in pixels, less 17 for the
		/// scroll bar; height is one pixel more than the pad.
		/// </summary>
		private void inkPad_SizeChanged(object sender, System.EventArgs e) {
			inkPadInkPicture.Top = inkPadInkPicture.Left = 0;
			Point point = new Point (inkPadInkPicture.Ink.GetBoundingBox().Right,
				inkPadInkPicture.Ink.GetBoundingBox().Bottom);
			using (Graphics g = CreateGraphics()) inkPadInkPicture.Renderer.InkSpaceToPixel(g,ref point);
			inkPadInkPicture.Width = Math.Max(inkPad.Width,point.X)-scrollThick;
			inkPadInkPicture.Height = inkPad.Height+1;
		}

		private const int sideBorder = 4;
		private const int titleBar = 30;
		private const int bottomBorder = 4;
		/// <summary>
		/// Width in pixels left for the notes pad's vertical scroll bar.
		/// </summary>
		private const int scrollThick = 17;

		private void inkPadInkPicture_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			increaseWritingAreaTimer.Enabled = false; // cancel next expansion, since we started writing again
			gotoInkPadHoldpoint ();
		}
		
		private void inkPadInkPicture_Painted(object sender, System.Windows.Forms.PaintEventArgs e) {
			// Each repaint records the current scroll offset, so holdPoint follows any scrolling
			// the user does.
			setHoldPointToAutoScrollPos();
		}

		/// <summary>
		/// Turning the pen over erases on the notes pad; the normal end writes.
		/// </summary>
		private void inkPadInkPicture_NewInAirPackets(object sender, Microsoft.Ink.InkCollectorNewInAirPacketsEventArgs e) {
			if (e.Cursor.Inverted)
				inkPadInkPicture.EditingMode = InkOverlayEditingMode.Delete;
			else
				inkPadInkPicture.EditingMode =InkOverlayEditingMode.Ink;
		}
		/// <summary>
		/// Tracks the lowest ink point. When a stroke ends below the visible pad the picture grows
		/// at once, and in every case the timer is restarted for a delayed grow.
		/// </summary>
		private void inkPadInkPicture_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e) {
			increaseWritingAreaTimer.Enabled = false; // knock out the last time-sensitive expansion
			dirty = true;
			bool newBottom = false;
			Point aPoint;
			using (Graphics g = CreateGraphics()) {
				aPoint = new Point (e.Stroke.GetBoundingBox().Right,e.Stroke.GetBoundingBox().Bottom);
				inkPadInkPicture.Renderer.InkSpaceToPixel(g,ref aPoint);
				if (aPoint.Y>bottomPoint.Y) {
					bottomPoint = aPoint;
					newBottom = true;
				}
				if (newBottom && bottomPoint.Y>inkPad.Height) {
					setInkPadInkPictureHeight();
					increaseWritingAreaHelper(true);
				}
			}
			// The delay depends on how far right the stroke ended: 500 ms at the right edge, 1250
			// ms at the middle and 2000 ms at the left edge.
			increaseWritingAreaTimer.Interval = (int)(500+1500*(1-aPoint.X/(double)inkPadInkPicture.Width));
			increaseWritingAreaTimer.Enabled = true;
		}
		/// <summary>
		/// With lowInkGrow true the picture is only resized to fit bottomPoint. With false, and
		/// only when the lowest ink is within 1.5 background-image heights of the picture's bottom,
		/// bottomPoint moves two image heights below the ink and the pad scrolls there. For a
		/// 20-pixel image, ink at 290 in a 300-pixel picture qualifies, and bottomPoint becomes
		/// 330. holdPoint then takes the new scroll offset.
		/// </summary>
		private void increaseWritingAreaHelper (bool lowInkGrow) {
			Point lastPoint = new Point (0,inkPadInkPicture.Ink.GetBoundingBox().Bottom);
			using (Graphics g = inkPadInkPicture.CreateGraphics()) inkPadInkPicture.Renderer.InkSpaceToPixel(g,ref lastPoint);
			// the bit at the end is crucial because of the bug that InkPicture's don't alway resize
			if (lastPoint.Y>inkPadInkPicture.Height-inkPadInkPicture.BackgroundImage.Height*1.5 || lowInkGrow) {
				if (!lowInkGrow) {
					int bottomY = lastPoint.Y;
					bottomY += inkPadInkPicture.BackgroundImage.Height*2;
					bottomPoint = inkPad.AutoScrollPosition = new Point (0,bottomY);
				}
				inkPadInkPicture.AutoRedraw = false;
				SetInkEnabled(inkPadInkPicture,false);
				setInkPadInkPictureHeight();
				if (!lowInkGrow) gotoBottomOfInkPadInkPicture();
				SetInkEnabled(inkPadInkPicture,true);
				inkPadInkPicture.AutoRedraw = true;
				holdPoint = inkPad.AutoScrollPosition;
				this.Refresh();
			}
		}

		/// <summary>
		/// Each tick turns the timer off again, so it fires once per stroke and only the next
		/// stroke restarts it.
		/// </summary>
		private void increaseWritingAreaTimer_Tick(object sender, System.EventArgs e) {
			increaseWritingAreaTimer.Enabled = false;
			increaseWritingAreaHelper (false);
		}

		/// <summary>
		/// Finds the grow panel by its tooltip text and pushes bottomPoint two background-image
		/// heights below the current picture height, then resizes the picture and scrolls to the
		/// new bottom.
		/// </summary>
		private void statusBar1_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e) {
			if (e.StatusBarPanel.ToolTipText == statusBar1.Panels[3].ToolTipText) {
				increaseWritingAreaTimer.Enabled = false;
				int bottomY = inkPadInkPicture.Height;
				bottomY += inkPadInkPicture.BackgroundImage.Height*2;
				bottomPoint = inkPad.AutoScrollPosition = new Point (0,bottomY);
				inkPadInkPicture.Enabled = false;
				SetInkEnabled(inkPadInkPicture,false);
				setInkPadInkPictureHeight();
				gotoBottomOfInkPadInkPicture();
				setHoldPointToAutoScrollPos();
				inkPadInkPicture.Enabled = true;
				SetInkEnabled(inkPadInkPicture,true);
				inkPadInkPicture.AutoRedraw = true;
				this.Refresh();
			}
		}

		/// <summary>
		/// Moves focus to the active notes tab. On the handwritten tab it records the scroll offset
		/// first and focuses the picture while it is disabled. It then resizes the picture and
		/// restores the recorded offset.
		/// </summary>
		private void focusToNotes () {
			if (notesTabControl.SelectedIndex==0) {
				notePad.Focus();
				notePad.ScrollToCaret ();
				this.InvokeGotFocus (notePad,new EventArgs ());
			} else {
				if (!inkPadInkPicture.Focused) {
					// BOTH NECESSARY TO FIX INTERMITTENT BUGS WITH AUTO SCROLL
					setHoldPointToAutoScrollPos ();
					inkPadInkPicture.Enabled = false; inkPadInkPicture.Focus(); inkPadInkPicture.Enabled = true;
					// NECESSARY TO FIX INTERMITTENT BUGS WITH AUTO SCROLL
					setInkPadInkPictureHeight();
					gotoInkPadHoldpoint();
				}
			}
		}

		private void screenAndNotesPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

		}
	}
}
