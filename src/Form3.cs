/*
 * Dialog that maps three radio buttons to the numbers 0, 1 and 2 in both directions. The
 * constructor checks the button for align, newPrefsScreenAlign reads the checked one back, and
 * saveAsDefault reports the check box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// Document > Screenshot Alignment: how the screenshot fills the window.
	/// </summary>
	public class Form3 : System.Windows.Forms.Form {
		private RadioButton fillButton;
		private RadioButton fill80Button;
		private RadioButton fill90Button;
		private CheckBox saveAsDefaultBox;
		private Button okButton;
		private Button cancelButton;

		public Form3 (int align) {
			InitializeComponent();
			// Any value other than 0 or 1, negative ones included, checks the third button, so it
			// reads back as 2.
			if (align==0) fillButton.Checked = true;
			else if (align==1) fill80Button.Checked = true;
			else fill90Button.Checked = true;
		}

		// the numbers MyRedraw knows
		public int newPrefsScreenAlign {
			get { return fillButton.Checked ? 0 : fill80Button.Checked ? 1 : 2; }
		}
		public bool saveAsDefault {
			get { return saveAsDefaultBox.Checked; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.fillButton = new System.Windows.Forms.RadioButton();
			this.fill80Button = new System.Windows.Forms.RadioButton();
			this.fill90Button = new System.Windows.Forms.RadioButton();
			this.saveAsDefaultBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// fillButton
			// 
			this.fillButton.Location = new System.Drawing.Point(12, 8);
			this.fillButton.Name = "fillButton";
			this.fillButton.Size = new System.Drawing.Size(240, 20);
			this.fillButton.TabIndex = 0;
			this.fillButton.Text = "Fill the window";
			// 
			// fill80Button
			// 
			this.fill80Button.Location = new System.Drawing.Point(12, 32);
			this.fill80Button.Name = "fill80Button";
			this.fill80Button.Size = new System.Drawing.Size(240, 20);
			this.fill80Button.TabIndex = 1;
			this.fill80Button.Text = "Fill the window to 80%";
			// 
			// fill90Button
			// 
			this.fill90Button.Location = new System.Drawing.Point(12, 56);
			this.fill90Button.Name = "fill90Button";
			this.fill90Button.Size = new System.Drawing.Size(240, 20);
			this.fill90Button.TabIndex = 2;
			this.fill90Button.Text = "Fill the window to 90%, centred";
			// 
			// saveAsDefaultBox
			// 
			this.saveAsDefaultBox.Location = new System.Drawing.Point(12, 88);
			this.saveAsDefaultBox.Name = "saveAsDefaultBox";
			this.saveAsDefaultBox.Size = new System.Drawing.Size(240, 20);
			this.saveAsDefaultBox.TabIndex = 3;
			this.saveAsDefaultBox.Text = "Save as the default";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(96, 120);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(180, 120);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			// 
			// Form3
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(264, 152);
			this.Controls.Add(this.fillButton);
			this.Controls.Add(this.fill80Button);
			this.Controls.Add(this.fill90Button);
			this.Controls.Add(this.saveAsDefaultBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form3";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
