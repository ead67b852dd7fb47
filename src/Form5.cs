/*
 * Dialog that edits four colours and a font held in public fields. Each button opens the shared
 * colour or font dialog with the current value, keeps the pick only on OK, then calls showSample
 * to repaint a small mock-up of the screen panel, the splitter strip and the notes label. The
 * caller reads the fields once this dialog returns OK. After Cancel the fields may still hold
 * colours or a font picked along the way, so the caller has to check the dialog result before
 * using them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// File > Preferences: the colour scheme and the notes font.
	/// </summary>
	public class Form5 : System.Windows.Forms.Form {
		private Button screenColorButton;
		private Button splitterColorButton;
		private Button textBackColorButton;
		private Button textForeColorButton;
		private Button fontButton;
		private Panel sampleScreen;
		private Panel sampleSplitter;
		private Label sampleText;
		private ColorDialog colorDialog1;
		private FontDialog fontDialog1;
		private Button okButton;
		private Button cancelButton;

		public Color newScreenColor;
		public Color newSplitterColor;
		public Color newTextBackColor;
		public Color newTextForeColor;
		public Font newTextFont;

		public Form5 (Color screen, Color splitter, Color textBack, Color textFore, Font textFont) {
			InitializeComponent();
			newScreenColor = screen;
			newSplitterColor = splitter;
			newTextBackColor = textBack;
			newTextForeColor = textFore;
			newTextFont = textFont;
			// Without this call the mock-up would show the designer's default colours until the
			// first pick.
			showSample ();
		}

		private void showSample () {
			sampleScreen.BackColor = newScreenColor;
			sampleSplitter.BackColor = newSplitterColor;
			sampleText.BackColor = newTextBackColor;
			sampleText.ForeColor = newTextForeColor;
			sampleText.Font = newTextFont;
		}

		/// <summary>
		/// Returns c unchanged when the user cancels the colour dialog, so each handler can assign
		/// the result unconditionally.
		/// </summary>
		private Color chooseColor (Color c) {
			colorDialog1.Color = c;
			if (colorDialog1.ShowDialog(this)==DialogResult.OK) return colorDialog1.Color;
			return c;
		}

		private void screenColorButton_Click(object sender, System.EventArgs e) {
			newScreenColor = chooseColor (newScreenColor);
			showSample ();
		}
		private void splitterColorButton_Click(object sender, System.EventArgs e) {
			newSplitterColor = chooseColor (newSplitterColor);
			showSample ();
		}
		private void textBackColorButton_Click(object sender, System.EventArgs e) {
			newTextBackColor = chooseColor (newTextBackColor);
			showSample ();
		}
		private void textForeColorButton_Click(object sender, System.EventArgs e) {
			newTextForeColor = chooseColor (newTextForeColor);
			showSample ();
		}
		private void fontButton_Click(object sender, System.EventArgs e) {
			// The font dialog opens on the current font; on Cancel newTextFont is kept, and
			// showSample simply repaints it.
			fontDialog1.Font = newTextFont;
			if (fontDialog1.ShowDialog(this)==DialogResult.OK) newTextFont = fontDialog1.Font;
			showSample ();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.screenColorButton = new System.Windows.Forms.Button();
			this.splitterColorButton = new System.Windows.Forms.Button();
			this.textBackColorButton = new System.Windows.Forms.Button();
			this.textForeColorButton = new System.Windows.Forms.Button();
			this.fontButton = new System.Windows.Forms.Button();
			this.sampleScreen = new System.Windows.Forms.Panel();
			this.sampleSplitter = new System.Windows.Forms.Panel();
			this.sampleText = new System.Windows.Forms.Label();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// screenColorButton
			// 
			this.screenColorButton.Location = new System.Drawing.Point(12, 12);
			this.screenColorButton.Name = "screenColorButton";
			this.screenColorButton.Size = new System.Drawing.Size(140, 24);
			this.screenColorButton.TabIndex = 0;
			this.screenColorButton.Text = "Screen Color...";
			this.screenColorButton.Click += new System.EventHandler(this.screenColorButton_Click);
			// 
			// splitterColorButton
			// 
			this.splitterColorButton.Location = new System.Drawing.Point(12, 40);
			this.splitterColorButton.Name = "splitterColorButton";
			this.splitterColorButton.Size = new System.Drawing.Size(140, 24);
			this.splitterColorButton.TabIndex = 1;
			this.splitterColorButton.Text = "Splitter Color...";
			this.splitterColorButton.Click += new System.EventHandler(this.splitterColorButton_Click);
			// 
			// textBackColorButton
			// 
			this.textBackColorButton.Location = new System.Drawing.Point(12, 68);
			this.textBackColorButton.Name = "textBackColorButton";
			this.textBackColorButton.Size = new System.Drawing.Size(140, 24);
			this.textBackColorButton.TabIndex = 2;
			this.textBackColorButton.Text = "Notes Background...";
			this.textBackColorButton.Click += new System.EventHandler(this.textBackColorButton_Click);
			// 
			// textForeColorButton
			// 
			this.textForeColorButton.Location = new System.Drawing.Point(12, 96);
			this.textForeColorButton.Name = "textForeColorButton";
			this.textForeColorButton.Size = new System.Drawing.Size(140, 24);
			this.textForeColorButton.TabIndex = 3;
			this.textForeColorButton.Text = "Notes Text Color...";
			this.textForeColorButton.Click += new System.EventHandler(this.textForeColorButton_Click);
			// 
			// fontButton
			// 
			this.fontButton.Location = new System.Drawing.Point(12, 124);
			this.fontButton.Name = "fontButton";
			this.fontButton.Size = new System.Drawing.Size(140, 24);
			this.fontButton.TabIndex = 4;
			this.fontButton.Text = "Notes Font...";
			this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
			// 
			// sampleScreen
			// 
			this.sampleScreen.Controls.Add(this.sampleSplitter);
			this.sampleScreen.Controls.Add(this.sampleText);
			this.sampleScreen.Location = new System.Drawing.Point(164, 12);
			this.sampleScreen.Name = "sampleScreen";
			this.sampleScreen.Size = new System.Drawing.Size(200, 136);
			// 
			// sampleSplitter
			// 
			this.sampleSplitter.Location = new System.Drawing.Point(0, 80);
			this.sampleSplitter.Name = "sampleSplitter";
			this.sampleSplitter.Size = new System.Drawing.Size(200, 6);
			// 
			// sampleText
			// 
			this.sampleText.Location = new System.Drawing.Point(0, 86);
			this.sampleText.Name = "sampleText";
			this.sampleText.Size = new System.Drawing.Size(200, 50);
			this.sampleText.Text = "Notes";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(208, 160);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(290, 160);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "Cancel";
			// 
			// Form5
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(376, 192);
			this.Controls.Add(this.screenColorButton);
			this.Controls.Add(this.splitterColorButton);
			this.Controls.Add(this.textBackColorButton);
			this.Controls.Add(this.textForeColorButton);
			this.Controls.Add(this.fontButton);
			this.Controls.Add(this.sampleScreen);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form5";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
