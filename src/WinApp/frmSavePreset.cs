/*
 * A fixed-size modal dialog with one text box for a preset name. PresetName reads and writes that
 * text box directly, so a value set before ShowDialog is the default text and the typed text is
 * read back afterwards. OK and Cancel close the dialog through their DialogResult, and Enter and
 * Escape press them as AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Patmulgen.WinApp {
	/// <summary>
	/// Asks for the name a preset is saved under. The caller sets PresetName before ShowDialog
	/// and reads it back after DialogResult.OK.
	/// </summary>
	public class frmSavePreset : System.Windows.Forms.Form {
		private System.Windows.Forms.Label lblPresetName;
		private System.Windows.Forms.TextBox txtPresetName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSavePreset() {
			InitializeComponent();
		}

		/// <summary>
		/// No field backs this property; the text box is the only store, so InitializeComponent
		/// must have run before it is used.
		/// </summary>
		public string PresetName {
			get {
				return this.txtPresetName.Text;
			}
			set {
				this.txtPresetName.Text = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lblPresetName = new System.Windows.Forms.Label();
			this.txtPresetName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPresetName
			// 
			this.lblPresetName.Location = new System.Drawing.Point(8, 12);
			this.lblPresetName.Name = "lblPresetName";
			this.lblPresetName.Size = new System.Drawing.Size(72, 16);
			this.lblPresetName.TabIndex = 0;
			this.lblPresetName.Text = "Preset Name";
			// 
			// txtPresetName
			// 
			this.txtPresetName.Location = new System.Drawing.Point(88, 9);
			this.txtPresetName.Name = "txtPresetName";
			this.txtPresetName.Size = new System.Drawing.Size(200, 20);
			this.txtPresetName.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(132, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(213, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSavePreset
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 72);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtPresetName);
			this.Controls.Add(this.lblPresetName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSavePreset";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save Preset";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
