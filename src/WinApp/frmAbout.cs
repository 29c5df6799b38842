/*
 * A borderless, topmost about window that also serves as a splash screen. As an about box, Load
 * writes the four parts of frmMain.VersionInfo into a label, a click on the form fades it out and
 * closes it, and the link label opens a web page through the shell. For splash use, call
 * InitSplashScreen before showing the form so that Load skips the version text and clicks are
 * ignored, then end it with DelayedClose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Patmulgen.WinApp {
	/// <summary>
	/// Summary description for frmAbout.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form {
		private System.Windows.Forms.LinkLabel lnkVMP;
        private System.Windows.Forms.Label lblVersionInfo;

        private bool _isSplashScreen = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmAbout() {
            InitializeComponent();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAbout));
            this.lnkVMP = new System.Windows.Forms.LinkLabel();
            this.lblVersionInfo = new Label();
            this.SuspendLayout();
            // 
            // lnkVMP
            // 
            this.lnkVMP.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkVMP.BackColor = System.Drawing.Color.Transparent;
            this.lnkVMP.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lnkVMP.LinkColor = System.Drawing.Color.White;
            this.lnkVMP.Location = new System.Drawing.Point(18, 175);
            this.lnkVMP.Name = "lnkVMP";
            this.lnkVMP.Size = new System.Drawing.Size(240, 15);
            this.lnkVMP.TabIndex = 4;
            this.lnkVMP.TabStop = true;
            this.lnkVMP.Text = "www.garvinix.com";
            this.lnkVMP.VisitedLinkColor = System.Drawing.Color.White;
            this.lnkVMP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkVMP_LinkClicked);
            // 
            // lblVersionInfo
            //
            this.lblVersionInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionInfo.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblVersionInfo.ForeColor = System.Drawing.Color.White;
            this.lblVersionInfo.Location = new System.Drawing.Point(19, 160);
            this.lblVersionInfo.Name = "lblVersionInfo";
            this.lblVersionInfo.Size = new System.Drawing.Size(274, 14);
            this.lblVersionInfo.TabIndex = 5;
            // 
            // frmAbout
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.lblVersionInfo);
            this.Controls.Add(this.lnkVMP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.TopMost = true;
            this.Click += new System.EventHandler(this.About_Click);
            this.Load += new System.EventHandler(this.About_Load);
            this.ResumeLayout(false);

		}
		#endregion

        private void lnkVMP_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            System.Diagnostics.Process.Start("http://www.garvinix.com/redirect/patmulgen.html");
        }

        private void About_Click(object sender, System.EventArgs e) {
            if (!_isSplashScreen) {
                this.FadeOut();
            }
        }

        private void FadeOut() {
            // Twenty steps of 0.05 take the opacity from 1 to 0 over about 200 ms of sleeping, and
            // DoEvents lets each step repaint because the loop blocks the UI thread.
            for (int x = 0; x < 20; x++) {
                this.Opacity -= .05;
                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
            this.Close();
        }

        private void About_Load(object sender, System.EventArgs e) {
            this.Opacity = 0;
            this.Opacity = 1;
            if (!_isSplashScreen) {
                Version vers = frmMain.VersionInfo;
                this.lblVersionInfo.Text = "v" + vers.Major + "." + vers.Minor + " build " + vers.Build + " revision " + vers.Revision;
            }
        }

        public void InitSplashScreen() {
            this.lnkVMP.Visible = false;
            this._isSplashScreen = true;
        }

        public void DelayedClose() {
            System.Windows.Forms.Application.DoEvents();
            // Fifty 10 ms sleeps keep the splash visible for about half a second while it still
            // handles messages.
            for (int x = 0; x < 50; x++) {
                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
            this.FadeOut();
        }
	}
}
