/*
 * Dialog with one public text box that the caller reads after OK. The box starts filled with url,
 * and the dialog opens centred over the rectangle given by location and size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// ServerSettings > Manually Set: the URL of the screenshot server.
	/// </summary>
	public class Form2 : System.Windows.Forms.Form {
		private Label label1;
		public TextBox userSetURL;
		private Button okButton;
		private Button cancelButton;

		public Form2 (Point location, Size size, string url) {
			// This must run first, because it creates userSetURL and sets the Width and Height
			// that the centring uses.
			InitializeComponent();
			userSetURL.Text = url;
			// over the middle of the main window
			Location = new Point (location.X+(size.Width-Width)/2, location.Y+(size.Height-Height)/2);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.userSetURL = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 16);
			this.label1.Text = "Screenshot URL:";
			// 
			// userSetURL
			// 
			this.userSetURL.Location = new System.Drawing.Point(8, 28);
			this.userSetURL.Name = "userSetURL";
			this.userSetURL.Size = new System.Drawing.Size(400, 20);
			this.userSetURL.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(248, 60);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(332, 60);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// Form2
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(416, 92);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.userSetURL);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
