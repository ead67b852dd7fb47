/*
 * Dialog with two numeric fields that start at the caller's thicknesses and are read back as
 * floats after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// Ink > Ink and Highlighter Settings: the thickness of the pen and of the highlighter.
	/// </summary>
	public class Form4 : System.Windows.Forms.Form {
		private Label label1;
		private Label label2;
		private NumericUpDown inkThickness;
		private NumericUpDown highlightThickness;
		private Button okButton;
		private Button cancelButton;

		public Form4 (float inkThickness, float highlightThickness) {
			InitializeComponent();
			// Setting Value outside a field's Minimum to Maximum throws
			// ArgumentOutOfRangeException. Ink accepts 0.5 to 20 in steps of 0.5, and the
			// highlighter accepts 1 to 50.
			this.inkThickness.Value = (decimal)inkThickness;
			this.highlightThickness.Value = (decimal)highlightThickness;
		}

		public float newPrefsInkThickness {
			get { return (float)inkThickness.Value; }
		}
		// whole numbers: the prefs file reads it back as one
		public float newPrefsHighlightThickness {
			get { return (float)highlightThickness.Value; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.inkThickness = new System.Windows.Forms.NumericUpDown();
			this.highlightThickness = new System.Windows.Forms.NumericUpDown();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.inkThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.highlightThickness)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(140, 20);
			this.label1.Text = "Ink thickness:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(140, 20);
			this.label2.Text = "Highlighter thickness:";
			// 
			// inkThickness
			// 
			this.inkThickness.DecimalPlaces = 1;
			this.inkThickness.Increment = new decimal(new int[] {5, 0, 0, 65536});
			this.inkThickness.Location = new System.Drawing.Point(160, 10);
			this.inkThickness.Maximum = new decimal(new int[] {20, 0, 0, 0});
			this.inkThickness.Minimum = new decimal(new int[] {5, 0, 0, 65536});
			this.inkThickness.Name = "inkThickness";
			this.inkThickness.Size = new System.Drawing.Size(60, 20);
			this.inkThickness.TabIndex = 0;
			// 
			// highlightThickness
			// 
			this.highlightThickness.Location = new System.Drawing.Point(160, 38);
			this.highlightThickness.Maximum = new decimal(new int[] {50, 0, 0, 0});
			this.highlightThickness.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.highlightThickness.Name = "highlightThickness";
			this.highlightThickness.Size = new System.Drawing.Size(60, 20);
			this.highlightThickness.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(64, 72);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(148, 72);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			// 
			// Form4
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(236, 104);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.inkThickness);
			this.Controls.Add(this.highlightThickness);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form4";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.inkThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.highlightThickness)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
