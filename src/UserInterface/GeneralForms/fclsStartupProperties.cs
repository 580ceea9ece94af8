/*
 * Lets the user choose the interface language and the startup mode, either Default or Advanced,
 * with a Direct or Cloud device connection in Advanced mode, and writes the choice to appInit.bin
 * under the DB path. The constructor presets the radio buttons from GlobalData's current mode,
 * connect mode and language. The connection group is enabled only in Advanced mode, and the
 * designer leaves the Advanced button disabled. Apply asks for confirmation, rewrites the file as
 * Key-Value lines, sets the matching ApplicationData flags and then ends the process.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing;
using System.IO;

namespace EasyConnect.UserInterface.GeneralForms
{
    public class fclsStartupProperties : KryptonForm
    {

        #region  --Define Variable--
        private SplitContainer mainSplit;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private RadioButton rBtnDefault;
        private RadioButton rBtnAdvanced;
        private RadioButton rBtnEng;
        private RadioButton rBtnSpanish;
        private Button btnApply;
        /// <summary>
        /// Holds three lines such as "Language-English", "Mode-Default" and "ConnectDevice-Direct";
        /// Apply replaces the whole file each time.
        /// </summary>
        private string filePath = global::EasyConnect.GlobalData.ApplicationData.DB_PATH() + "\\appInit.bin";
        private GroupBox grpBoxConnect;
        private RadioButton rBtnCloudDev;
        private RadioButton rBtnDevDirect;
        private Button btnCancel;
        #endregion

        #region --Constructor--
        public fclsStartupProperties()
        {
            this.InitializeComponent();

            String selectedMode = GlobalData.EasyMode.getSelectedMode();

            if (selectedMode == "Advanced")
            {
                // Checking Advanced fires rBtnADVDEF_CheckedChanged, which selects Direct, so the
                // Cloud choice must be set after it.
                this.rBtnAdvanced.Checked = true;
                grpBoxConnect.Enabled = true;
                
                if (GlobalData.DevConnect.getDevConnectMode() == "Cloud")
                    this.rBtnCloudDev.Checked = true;
                else
                    this.rBtnDevDirect.Checked = true;
            }
            else
            {
                this.rBtnDefault.Checked = true;
                grpBoxConnect.Enabled = false;
            }

            // Any language other than exactly "Spanish" presets English.
            if (GlobalData.languageSupport.getSelectedLanguage() == "Spanish")
                rBtnSpanish.Checked = true;
            else
                this.rBtnEng.Checked = true;
        }
        #endregion

        #region --Events/Handlers--
        private void btnApply_Click(object sender, EventArgs e)
        {

            try
            {
                DialogResult dialogRslt = MessageBox.Show("EasyConnect needs to close for Applying the changes.Application will exit now.Do you want to continue?",
                                                          this.Text,
                                                          MessageBoxButtons.OKCancel);

                // Choosing Cancel in the confirmation box leaves the file and the flags untouched.
                if (dialogRslt == DialogResult.OK)
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    if (!File.Exists(filePath))
                    {
                        StreamWriter sw = File.CreateText(filePath);

                        if (rBtnEng.Checked)
                        {
                            sw.WriteLine("Language-English");
                        }
                        else
                        {
                            sw.WriteLine("Language-Spanish");
                        }

                        // Default mode always writes ConnectDevice-Direct, whatever the connection
                        // radio buttons show.
                        if (rBtnDefault.Checked)
                        {
                            sw.WriteLine("Mode-Default");
                            // The in-memory ApplicationData flags are updated to match what is
                            // written to the file.
                            GlobalData.ApplicationData.isAdvancedMode = false;
                            sw.WriteLine("ConnectDevice-Direct");
                        }
                        else
                        {
                            sw.WriteLine("Mode-Advanced");
                            GlobalData.ApplicationData.isAdvancedMode = true;

                            if (rBtnDevDirect.Checked)
                            {
                                sw.WriteLine("ConnectDevice-Direct");
                                GlobalData.ApplicationData.devCloudConnect = false;
                            }
                            else
                            {
                                sw.WriteLine("ConnectDevice-Cloud");
                                GlobalData.ApplicationData.devCloudConnect = true;
                            }
                        }

                        sw.Close();

                        // Environment.Exit(0) ends the process at once with exit code 0, right
                        // after Application.Exit asks the message loops to close.
                        Application.Exit();
                        System.Environment.Exit(0);

                        this.DialogResult = DialogResult.OK;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, such as an I/O error on the file, is shown as its message and the
                // dialog stays open.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This handler is wired only to rBtnAdvanced, so it runs both when Advanced becomes
        /// checked and when Default takes over. Either way the connection choice resets to Direct,
        /// and the group is usable only in Advanced mode.
        /// </summary>
        private void rBtnADVDEF_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rBtnAdvanced.Checked == true)
            {
                grpBoxConnect.Enabled = true;
                this.rBtnDevDirect.Checked = true;
            }
            else
            {
                grpBoxConnect.Enabled = false;
                this.rBtnDevDirect.Checked = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion


        #region  --Windows Form Designer generated code--

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grpBoxConnect = new System.Windows.Forms.GroupBox();
            this.rBtnCloudDev = new System.Windows.Forms.RadioButton();
            this.rBtnDevDirect = new System.Windows.Forms.RadioButton();
            this.rBtnDefault = new System.Windows.Forms.RadioButton();
            this.rBtnAdvanced = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rBtnEng = new System.Windows.Forms.RadioButton();
            this.rBtnSpanish = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplit)).BeginInit();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpBoxConnect.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainSplit
            // 
            this.mainSplit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplit.Location = new System.Drawing.Point(0, 0);
            this.mainSplit.Name = "mainSplit";
            this.mainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplit.Panel1
            // 
            this.mainSplit.Panel1.Controls.Add(this.groupBox1);
            // 
            // mainSplit.Panel2
            // 
            this.mainSplit.Panel2.Controls.Add(this.btnCancel);
            this.mainSplit.Panel2.Controls.Add(this.btnApply);
            this.mainSplit.Size = new System.Drawing.Size(335, 225);
            this.mainSplit.SplitterDistance = 188;
            this.mainSplit.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(333, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grpBoxConnect);
            this.groupBox3.Controls.Add(this.rBtnDefault);
            this.groupBox3.Controls.Add(this.rBtnAdvanced);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(3, 66);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(327, 158);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "EasyConnect Mode";
            // 
            // grpBoxConnect
            // 
            this.grpBoxConnect.Controls.Add(this.rBtnCloudDev);
            this.grpBoxConnect.Controls.Add(this.rBtnDevDirect);
            this.grpBoxConnect.Location = new System.Drawing.Point(54, 70);
            this.grpBoxConnect.Name = "grpBoxConnect";
            this.grpBoxConnect.Size = new System.Drawing.Size(267, 43);
            this.grpBoxConnect.TabIndex = 4;
            this.grpBoxConnect.TabStop = false;
            this.grpBoxConnect.Text = "Configuration and Settings";
            // 
            // rBtnCloudDev
            // 
            this.rBtnCloudDev.AutoSize = true;
            this.rBtnCloudDev.Location = new System.Drawing.Point(152, 19);
            this.rBtnCloudDev.Name = "rBtnCloudDev";
            this.rBtnCloudDev.Size = new System.Drawing.Size(52, 17);
            this.rBtnCloudDev.TabIndex = 1;
            this.rBtnCloudDev.TabStop = true;
            this.rBtnCloudDev.Text = "Cloud";
            this.rBtnCloudDev.UseVisualStyleBackColor = true;
            // 
            // rBtnDevDirect
            // 
            this.rBtnDevDirect.AutoSize = true;
            this.rBtnDevDirect.Checked = true;
            this.rBtnDevDirect.Location = new System.Drawing.Point(6, 19);
            this.rBtnDevDirect.Name = "rBtnDevDirect";
            this.rBtnDevDirect.Size = new System.Drawing.Size(60, 17);
            this.rBtnDevDirect.TabIndex = 0;
            this.rBtnDevDirect.TabStop = true;
            this.rBtnDevDirect.Text = "Directly";
            this.rBtnDevDirect.UseVisualStyleBackColor = true;
            // 
            // rBtnDefault
            // 
            this.rBtnDefault.AutoSize = true;
            this.rBtnDefault.BackColor = System.Drawing.Color.Transparent;
            this.rBtnDefault.Checked = true;
            this.rBtnDefault.Location = new System.Drawing.Point(30, 24);
            this.rBtnDefault.Name = "rBtnDefault";
            this.rBtnDefault.Size = new System.Drawing.Size(103, 17);
            this.rBtnDefault.TabIndex = 3;
            this.rBtnDefault.TabStop = true;
            this.rBtnDefault.Text = "Default / Normal";
            this.rBtnDefault.UseVisualStyleBackColor = false;
            // 
            // rBtnAdvanced
            // 
            this.rBtnAdvanced.AutoSize = true;
            this.rBtnAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.rBtnAdvanced.Enabled = false;
            this.rBtnAdvanced.Location = new System.Drawing.Point(30, 47);
            this.rBtnAdvanced.Name = "rBtnAdvanced";
            this.rBtnAdvanced.Size = new System.Drawing.Size(112, 17);
            this.rBtnAdvanced.TabIndex = 2;
            this.rBtnAdvanced.TabStop = true;
            this.rBtnAdvanced.Text = "Advanced / Cloud";
            this.rBtnAdvanced.UseVisualStyleBackColor = false;
            this.rBtnAdvanced.CheckedChanged += new System.EventHandler(this.rBtnADVDEF_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rBtnEng);
            this.groupBox2.Controls.Add(this.rBtnSpanish);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(3, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(327, 50);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Language";
            // 
            // rBtnEng
            // 
            this.rBtnEng.AutoSize = true;
            this.rBtnEng.BackColor = System.Drawing.Color.Transparent;
            this.rBtnEng.Checked = true;
            this.rBtnEng.Location = new System.Drawing.Point(30, 20);
            this.rBtnEng.Name = "rBtnEng";
            this.rBtnEng.Size = new System.Drawing.Size(59, 17);
            this.rBtnEng.TabIndex = 1;
            this.rBtnEng.TabStop = true;
            this.rBtnEng.Text = "English";
            this.rBtnEng.UseVisualStyleBackColor = false;
            // 
            // rBtnSpanish
            // 
            this.rBtnSpanish.AutoSize = true;
            this.rBtnSpanish.BackColor = System.Drawing.Color.Transparent;
            this.rBtnSpanish.Location = new System.Drawing.Point(118, 20);
            this.rBtnSpanish.Name = "rBtnSpanish";
            this.rBtnSpanish.Size = new System.Drawing.Size(63, 17);
            this.rBtnSpanish.TabIndex = 0;
            this.rBtnSpanish.Text = "Spanish";
            this.rBtnSpanish.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(127, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 31);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Location = new System.Drawing.Point(223, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(110, 31);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // fclsStartupProperties
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 225);
            this.Controls.Add(this.mainSplit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fclsStartupProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EasyConnect Preferences";
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplit)).EndInit();
            this.mainSplit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpBoxConnect.ResumeLayout(false);
            this.grpBoxConnect.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
