/*
 * Dialog that shows a ListBox the caller has built, selects its first line, and reports the
 * selected index after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// ServerSettings > Automatically Find: the servers found, one a line; the user picks one.
	/// </summary>
	public class Form8 : System.Windows.Forms.Form {
		private ListBox serverList;
		private Button okButton;
		private Button cancelButton;

		public Form8 (ListBox list) {
			// This is assigned before InitializeComponent, which only places and adds this list
			// and does not create one.
			serverList = list;
			InitializeComponent();
			// Throws if the list is empty, since index 0 does not exist.
			serverList.SelectedIndex = 0;
		}

		// the chosen line's index
		public int selectedServer {
			get { return serverList.SelectedIndex; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// serverList
			// 
			this.serverList.Location = new System.Drawing.Point(8, 8);
			this.serverList.Name = "serverList";
			this.serverList.Size = new System.Drawing.Size(400, 120);
			this.serverList.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(248, 136);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(332, 136);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// Form8
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(416, 168);
			this.Controls.Add(this.serverList);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form8";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Servers found";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
