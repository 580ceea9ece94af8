/*
 * Shows a borderless start panel with up to five recent-file links, each with an icon, plus links
 * for help, support, a web page and an about box. One shared form is created lazily by Instance(),
 * and the constructor then takes the configurator singleton, which opens files and shows help and
 * the about box. Recent-file slots stay as the designer left them until ResetRecentFiles is called
 * with the list. After that, clicking one passes the link's displayed text to the configurator as
 * the file path. Any exception from a link action is shown in a message box instead of propagating
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace EasyConnect.Configuration
{
    public class fclsConfigDefaultForm : System.Windows.Forms.Form
    {
        private fclsConfigurator configurator;
        /// <summary>
        /// Shared form handed out by Instance(); it stays null until the first call.
        /// </summary>
        private static fclsConfigDefaultForm instance;
        private System.Windows.Forms.Label lblRecentFiles;
        private System.Windows.Forms.LinkLabel linkMru1;
        private System.Windows.Forms.PictureBox picMru1;
        private System.Windows.Forms.PictureBox picAbout;
        private System.Windows.Forms.LinkLabel linkMru2;
        private System.Windows.Forms.LinkLabel linkAbout;
        private System.Windows.Forms.PictureBox picMru2;
        private System.Windows.Forms.PictureBox picObmelin;
        private System.Windows.Forms.LinkLabel linkMru5;
        private System.Windows.Forms.LinkLabel linkObmelin;
        private System.Windows.Forms.PictureBox picMru5;
        private System.Windows.Forms.LinkLabel linkMru4;
        private System.Windows.Forms.PictureBox picMru4;
        private System.Windows.Forms.PictureBox picSupport;
        private System.Windows.Forms.LinkLabel linkMru3;
        private System.Windows.Forms.LinkLabel linkSupport;
        private System.Windows.Forms.PictureBox picMru3;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.LinkLabel linkHelp;
        private System.Windows.Forms.Label lblResources;
        private System.Windows.Forms.PictureBox picBxSel;

        /// <summary>
        /// The first call builds the form and every later call returns that same object, so state
        /// set by ResetRecentFiles carries across callers.
        /// </summary>
        public static fclsConfigDefaultForm Instance()
        {
            if (instance == null)
            {
                instance = new fclsConfigDefaultForm();
            }
            return instance;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Private, so forms are only created through Instance(). The configurator is fetched after
        /// the controls exist, and every link handler below depends on that reference.
        /// </summary>
        fclsConfigDefaultForm()
        {
            InitializeComponent();
            configurator = fclsConfigurator.Instance();

        }

        /// <summary>
        /// Every slot is hidden first so paths from an earlier list don't linger, then slot i+1 is
        /// shown for a non-empty entry at index i. For example, ["a", "", "c"] shows slots 1 and 3
        /// and leaves slot 2 hidden. Entries past index 4 match no case and are dropped, an empty
        /// list leaves all five hidden, and a null list throws at Count.
        /// </summary>
        public void ResetRecentFiles(List<string> mruList)
        {
            picMru1.Visible = linkMru1.Visible = false;
            picMru2.Visible = linkMru2.Visible = false;
            picMru3.Visible = linkMru3.Visible = false;
            picMru4.Visible = linkMru4.Visible = false;
            picMru5.Visible = linkMru5.Visible = false;

            for (int i = 0; i < mruList.Count; i++)
            {
                string strFile = mruList[i];
                // A null or empty entry keeps its slot hidden, so gaps can appear between visible
                // links.
                if (!string.IsNullOrEmpty(strFile))
                {
                    switch (i)
                    {
                        case 0:
                            picMru1.Visible = linkMru1.Visible = true;
                            linkMru1.Text = strFile;
                            break;
                        case 1:
                            picMru2.Visible = linkMru2.Visible = true;
                            linkMru2.Text = strFile;
                            break;
                        case 2:
                            picMru3.Visible = linkMru3.Visible = true;
                            linkMru3.Text = strFile;
                            break;
                        case 3:
                            picMru4.Visible = linkMru4.Visible = true;
                            linkMru4.Text = strFile;
                            break;
                        case 4:
                            picMru5.Visible = linkMru5.Visible = true;
                            linkMru5.Text = strFile;
                            break;
                    }
                }
            }
        }

        #region events

        /// <summary>
        /// All five recent-file links share this handler. The path comes from the link's Text,
        /// which ResetRecentFiles set; AutoEllipsis shortens only what is drawn, not Text.
        /// </summary>
        private void MRUFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Senders that are not link labels are ignored.
                if (sender is LinkLabel)
                {
                    string strFileName = (sender as LinkLabel).Text;
                    configurator.OpenFile(strFileName);
                }
            }
            catch (System.Exception exp)
            {
                // The exception message is shown under the Resource.error caption; nothing is
                // rethrown or logged.
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                configurator.ShowHelpFile();
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void linkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start hands the mailto target to the shell, which opens the default mail
                // handler.
                System.Diagnostics.Process.Start(@"mailto:support@vendor.example");
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void linkObmelin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A bare host name is passed to the shell; if the shell cannot resolve it, the
                // exception lands in the catch below.
                System.Diagnostics.Process.Start(@"www.vendor.example");
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void linkAbout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                configurator.ShowAboutBox();
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region class overrides

        /// <summary>
        /// Only the components container is released here; the child controls are disposed by the
        /// base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control takes its position, size and text from the form's resource file through
        /// ApplyResources, keyed by its name. The link labels get LimeGreen link colour and their
        /// click handlers. BeginInit/EndInit bracket the picture boxes, and
        /// SuspendLayout/ResumeLayout batch the layout passes until every control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsConfigDefaultForm));
            this.lblRecentFiles = new System.Windows.Forms.Label();
            this.linkMru1 = new System.Windows.Forms.LinkLabel();
            this.picMru1 = new System.Windows.Forms.PictureBox();
            this.picAbout = new System.Windows.Forms.PictureBox();
            this.linkMru2 = new System.Windows.Forms.LinkLabel();
            this.linkAbout = new System.Windows.Forms.LinkLabel();
            this.picMru2 = new System.Windows.Forms.PictureBox();
            this.picObmelin = new System.Windows.Forms.PictureBox();
            this.linkMru5 = new System.Windows.Forms.LinkLabel();
            this.linkObmelin = new System.Windows.Forms.LinkLabel();
            this.picMru5 = new System.Windows.Forms.PictureBox();
            this.linkMru4 = new System.Windows.Forms.LinkLabel();
            this.picMru4 = new System.Windows.Forms.PictureBox();
            this.picSupport = new System.Windows.Forms.PictureBox();
            this.linkMru3 = new System.Windows.Forms.LinkLabel();
            this.linkSupport = new System.Windows.Forms.LinkLabel();
            this.picMru3 = new System.Windows.Forms.PictureBox();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.lblResources = new System.Windows.Forms.Label();
            this.picBxSel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picMru1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObmelin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSupport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxSel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRecentFiles
            // 
            this.lblRecentFiles.AccessibleDescription = null;
            this.lblRecentFiles.AccessibleName = null;
            resources.ApplyResources(this.lblRecentFiles, "lblRecentFiles");
            this.lblRecentFiles.BackColor = System.Drawing.Color.Transparent;
            this.lblRecentFiles.ForeColor = System.Drawing.SystemColors.Control;
            this.lblRecentFiles.Name = "lblRecentFiles";
            // 
            // linkMru1
            // 
            this.linkMru1.AccessibleDescription = null;
            this.linkMru1.AccessibleName = null;
            resources.ApplyResources(this.linkMru1, "linkMru1");
            this.linkMru1.AutoEllipsis = true;
            this.linkMru1.BackColor = System.Drawing.Color.Transparent;
            this.linkMru1.Font = null;
            this.linkMru1.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkMru1.Name = "linkMru1";
            this.linkMru1.TabStop = true;
            this.linkMru1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MRUFile_LinkClicked);
            // 
            // picMru1
            // 
            this.picMru1.AccessibleDescription = null;
            this.picMru1.AccessibleName = null;
            resources.ApplyResources(this.picMru1, "picMru1");
            this.picMru1.BackColor = System.Drawing.Color.Transparent;
            this.picMru1.BackgroundImage = null;
            this.picMru1.Font = null;
            this.picMru1.ImageLocation = null;
            this.picMru1.Name = "picMru1";
            this.picMru1.TabStop = false;
            // 
            // picAbout
            // 
            this.picAbout.AccessibleDescription = null;
            this.picAbout.AccessibleName = null;
            resources.ApplyResources(this.picAbout, "picAbout");
            this.picAbout.BackColor = System.Drawing.Color.Transparent;
            this.picAbout.BackgroundImage = null;
            this.picAbout.Font = null;
            this.picAbout.ImageLocation = null;
            this.picAbout.Name = "picAbout";
            this.picAbout.TabStop = false;
            // 
            // linkMru2
            // 
            this.linkMru2.AccessibleDescription = null;
            this.linkMru2.AccessibleName = null;
            resources.ApplyResources(this.linkMru2, "linkMru2");
            this.linkMru2.AutoEllipsis = true;
            this.linkMru2.BackColor = System.Drawing.Color.Transparent;
            this.linkMru2.Font = null;
            this.linkMru2.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkMru2.Name = "linkMru2";
            this.linkMru2.TabStop = true;
            this.linkMru2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MRUFile_LinkClicked);
            // 
            // linkAbout
            // 
            this.linkAbout.AccessibleDescription = null;
            this.linkAbout.AccessibleName = null;
            resources.ApplyResources(this.linkAbout, "linkAbout");
            this.linkAbout.BackColor = System.Drawing.Color.Transparent;
            this.linkAbout.Font = null;
            this.linkAbout.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkAbout.Name = "linkAbout";
            this.linkAbout.TabStop = true;
            this.linkAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAbout_LinkClicked);
            // 
            // picMru2
            // 
            this.picMru2.AccessibleDescription = null;
            this.picMru2.AccessibleName = null;
            resources.ApplyResources(this.picMru2, "picMru2");
            this.picMru2.BackColor = System.Drawing.Color.Transparent;
            this.picMru2.BackgroundImage = null;
            this.picMru2.Font = null;
            this.picMru2.ImageLocation = null;
            this.picMru2.Name = "picMru2";
            this.picMru2.TabStop = false;
            // 
            // picObmelin
            // 
            this.picObmelin.AccessibleDescription = null;
            this.picObmelin.AccessibleName = null;
            resources.ApplyResources(this.picObmelin, "picObmelin");
            this.picObmelin.BackColor = System.Drawing.Color.Transparent;
            this.picObmelin.BackgroundImage = null;
            this.picObmelin.Font = null;
            this.picObmelin.ImageLocation = null;
            this.picObmelin.Name = "picObmelin";
            this.picObmelin.TabStop = false;
            // 
            // linkMru5
            // 
            this.linkMru5.AccessibleDescription = null;
            this.linkMru5.AccessibleName = null;
            resources.ApplyResources(this.linkMru5, "linkMru5");
            this.linkMru5.AutoEllipsis = true;
            this.linkMru5.BackColor = System.Drawing.Color.Transparent;
            this.linkMru5.Font = null;
            this.linkMru5.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkMru5.Name = "linkMru5";
            this.linkMru5.TabStop = true;
            this.linkMru5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MRUFile_LinkClicked);
            // 
            // linkObmelin
            // 
            this.linkObmelin.AccessibleDescription = null;
            this.linkObmelin.AccessibleName = null;
            resources.ApplyResources(this.linkObmelin, "linkObmelin");
            this.linkObmelin.BackColor = System.Drawing.Color.Transparent;
            this.linkObmelin.Font = null;
            this.linkObmelin.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkObmelin.Name = "linkObmelin";
            this.linkObmelin.TabStop = true;
            this.linkObmelin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkObmelin_LinkClicked);
            // 
            // picMru5
            // 
            this.picMru5.AccessibleDescription = null;
            this.picMru5.AccessibleName = null;
            resources.ApplyResources(this.picMru5, "picMru5");
            this.picMru5.BackColor = System.Drawing.Color.Transparent;
            this.picMru5.BackgroundImage = null;
            this.picMru5.Font = null;
            this.picMru5.ImageLocation = null;
            this.picMru5.Name = "picMru5";
            this.picMru5.TabStop = false;
            // 
            // linkMru4
            // 
            this.linkMru4.AccessibleDescription = null;
            this.linkMru4.AccessibleName = null;
            resources.ApplyResources(this.linkMru4, "linkMru4");
            this.linkMru4.AutoEllipsis = true;
            this.linkMru4.BackColor = System.Drawing.Color.Transparent;
            this.linkMru4.Font = null;
            this.linkMru4.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkMru4.Name = "linkMru4";
            this.linkMru4.TabStop = true;
            this.linkMru4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MRUFile_LinkClicked);
            // 
            // picMru4
            // 
            this.picMru4.AccessibleDescription = null;
            this.picMru4.AccessibleName = null;
            resources.ApplyResources(this.picMru4, "picMru4");
            this.picMru4.BackColor = System.Drawing.Color.Transparent;
            this.picMru4.BackgroundImage = null;
            this.picMru4.Font = null;
            this.picMru4.ImageLocation = null;
            this.picMru4.Name = "picMru4";
            this.picMru4.TabStop = false;
            // 
            // picSupport
            // 
            this.picSupport.AccessibleDescription = null;
            this.picSupport.AccessibleName = null;
            resources.ApplyResources(this.picSupport, "picSupport");
            this.picSupport.BackColor = System.Drawing.Color.Transparent;
            this.picSupport.BackgroundImage = null;
            this.picSupport.Font = null;
            this.picSupport.ImageLocation = null;
            this.picSupport.Name = "picSupport";
            this.picSupport.TabStop = false;
            // 
            // linkMru3
            // 
            this.linkMru3.AccessibleDescription = null;
            this.linkMru3.AccessibleName = null;
            resources.ApplyResources(this.linkMru3, "linkMru3");
            this.linkMru3.AutoEllipsis = true;
            this.linkMru3.BackColor = System.Drawing.Color.Transparent;
            this.linkMru3.Font = null;
            this.linkMru3.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkMru3.Name = "linkMru3";
            this.linkMru3.TabStop = true;
            this.linkMru3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MRUFile_LinkClicked);
            // 
            // linkSupport
            // 
            this.linkSupport.AccessibleDescription = null;
            this.linkSupport.AccessibleName = null;
            resources.ApplyResources(this.linkSupport, "linkSupport");
            this.linkSupport.BackColor = System.Drawing.Color.Transparent;
            this.linkSupport.Font = null;
            this.linkSupport.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkSupport.Name = "linkSupport";
            this.linkSupport.TabStop = true;
            this.linkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSupport_LinkClicked);
            // 
            // picMru3
            // 
            this.picMru3.AccessibleDescription = null;
            this.picMru3.AccessibleName = null;
            resources.ApplyResources(this.picMru3, "picMru3");
            this.picMru3.BackColor = System.Drawing.Color.Transparent;
            this.picMru3.BackgroundImage = null;
            this.picMru3.Font = null;
            this.picMru3.ImageLocation = null;
            this.picMru3.Name = "picMru3";
            this.picMru3.TabStop = false;
            // 
            // picHelp
            // 
            this.picHelp.AccessibleDescription = null;
            this.picHelp.AccessibleName = null;
            resources.ApplyResources(this.picHelp, "picHelp");
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.BackgroundImage = null;
            this.picHelp.Font = null;
            this.picHelp.ImageLocation = null;
            this.picHelp.Name = "picHelp";
            this.picHelp.TabStop = false;
            // 
            // linkHelp
            // 
            this.linkHelp.AccessibleDescription = null;
            this.linkHelp.AccessibleName = null;
            resources.ApplyResources(this.linkHelp, "linkHelp");
            this.linkHelp.BackColor = System.Drawing.Color.Transparent;
            this.linkHelp.Font = null;
            this.linkHelp.LinkColor = System.Drawing.Color.LimeGreen;
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.TabStop = true;
            this.linkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // lblResources
            // 
            this.lblResources.AccessibleDescription = null;
            this.lblResources.AccessibleName = null;
            resources.ApplyResources(this.lblResources, "lblResources");
            this.lblResources.BackColor = System.Drawing.Color.Transparent;
            this.lblResources.ForeColor = System.Drawing.SystemColors.Control;
            this.lblResources.Name = "lblResources";
            // 
            // picBxSel
            // 
            this.picBxSel.AccessibleDescription = null;
            this.picBxSel.AccessibleName = null;
            resources.ApplyResources(this.picBxSel, "picBxSel");
            this.picBxSel.BackgroundImage = null;
            this.picBxSel.Font = null;
            this.picBxSel.ImageLocation = null;
            this.picBxSel.Name = "picBxSel";
            this.picBxSel.TabStop = false;
            // 
            // fclsConfigDefaultForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.picBxSel);
            this.Controls.Add(this.lblRecentFiles);
            this.Controls.Add(this.picObmelin);
            this.Controls.Add(this.picAbout);
            this.Controls.Add(this.linkMru1);
            this.Controls.Add(this.linkMru2);
            this.Controls.Add(this.linkMru4);
            this.Controls.Add(this.linkSupport);
            this.Controls.Add(this.picMru2);
            this.Controls.Add(this.picMru1);
            this.Controls.Add(this.linkMru5);
            this.Controls.Add(this.linkObmelin);
            this.Controls.Add(this.lblResources);
            this.Controls.Add(this.linkHelp);
            this.Controls.Add(this.linkAbout);
            this.Controls.Add(this.picMru4);
            this.Controls.Add(this.linkMru3);
            this.Controls.Add(this.picSupport);
            this.Controls.Add(this.picMru3);
            this.Controls.Add(this.picHelp);
            this.Controls.Add(this.picMru5);
            this.DoubleBuffered = true;
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsConfigDefaultForm";
            ((System.ComponentModel.ISupportInitialize)(this.picMru1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObmelin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSupport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMru3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBxSel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
