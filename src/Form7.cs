/*
 * Page picker that counts pages from 1 while the caller counts from 0. The constructor adds 1 to
 * both arguments, and chosenPage subtracts it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// The toolbar's GoTo: the page to go to.
	/// </summary>
	public class Form7 : System.Windows.Forms.Form {
		private Label label1;
		private NumericUpDown pageNumber;
		private Button okButton;
		private Button cancelButton;

		public Form7 (int currPage, int lastPage) {
			InitializeComponent();
			// Maximum is set before Value, because Value above the default Maximum of 100 would
			// throw. For example, lastPage 149 and currPage 120 show 121 in a range of 1 to 150.
			pageNumber.Maximum = lastPage+1;
			pageNumber.Value = currPage+1;
			label1.Text = "Page (1 to "+(lastPage+1)+"):";
		}

		// zero-based, as gotoPage takes it
		public int chosenPage {
			get { return (int)pageNumber.Value-1; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.pageNumber = new System.Windows.Forms.NumericUpDown();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pageNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			// 
			// pageNumber
			// 
			this.pageNumber.Location = new System.Drawing.Point(116, 10);
			this.pageNumber.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.pageNumber.Name = "pageNumber";
			this.pageNumber.Size = new System.Drawing.Size(60, 20);
			this.pageNumber.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(12, 44);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(96, 44);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// Form7
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(188, 76);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pageNumber);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form7";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			((System.ComponentModel.ISupportInitialize)(this.pageNumber)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
