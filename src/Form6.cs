/*
 * About box that fills its label from the executing assembly's name and version, on two lines. Its
 * one button answers both Enter and Escape.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// Help > About: the program's name and version.
	/// </summary>
	public class Form6 : System.Windows.Forms.Form {
		private Label nameLabel;
		private Button okButton;

		public Form6 () {
			InitializeComponent();
			AssemblyName a = Assembly.GetExecutingAssembly().GetName();
			nameLabel.Text = a.Name+"\nVersion "+a.Version;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.nameLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.Location = new System.Drawing.Point(12, 12);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(280, 48);
			this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(114, 72);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			// 
			// Form6
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(304, 104);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form6";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
