/*
 * Lets the user pick a folder and appends it to the machine-wide PATH value stored under the
 * Session Manager Environment key in HKEY_LOCAL_MACHINE. The button handler reads PATH raw, writes
 * nothing if the folder is already listed, writes the longer value back, and then broadcasts an
 * environment change through SendMessageTimeout. Any failure inside the handler, including
 * registry access errors, ends in an error message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.UserInterface.GeneralForms
{
    public class fclsToolChainPath : KryptonForm
    {
        private Panel panel1;
        private Button btnSelect;
        private TextBox textBox1;
        private IContainer components = null;

        private const string EnvironmentKeyPath = @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment";

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, UIntPtr wParam, string lParam, uint fuFlags, uint uTimeout, out UIntPtr lpdwResult);

        private static void BroadcastEnvironmentChange()
        {
            UIntPtr result;
            // Sends the change notice with "Environment" as lParam and a 1000 ms timeout; neither
            // the return value nor the out result is checked.
            SendMessageTimeout(new IntPtr(0xffff), 0x001A, UIntPtr.Zero, "Environment", 0x0002, 1000, out result);
        }

        public fclsToolChainPath()
        {
            InitializeComponent();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fBrowser = new FolderBrowserDialog();
                DialogResult dResult = fBrowser.ShowDialog();

                if (dResult == DialogResult.OK)
                {
                    if (fBrowser.SelectedPath != null)
                    {
                        string CurrntPath;
                        using (RegistryKey readKey = Registry.LocalMachine.OpenSubKey(EnvironmentKeyPath, false))
                        {
                            // Reading without expansion keeps entries such as
                            // %SystemRoot%\system32 literal, so writing the string back as
                            // ExpandString does not freeze them to current values.
                            CurrntPath = (string)readKey.GetValue("PATH", null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                        }
                        string[] pathArray = CurrntPath.Split(';');
                        // Matching is exact per ';' entry but ignores case: with PATH
                        // "C:\A;C:\Tools", choosing "c:\tools" writes nothing, while "C:\Tools\"
                        // is still appended.
                        if (!pathArray.Contains(fBrowser.SelectedPath, StringComparer.OrdinalIgnoreCase))
                        {
                            CurrntPath = CurrntPath + ";" + fBrowser.SelectedPath;
                            using (RegistryKey writeKey = Registry.LocalMachine.OpenSubKey(EnvironmentKeyPath, true))
                            {
                                writeKey.SetValue("PATH", CurrntPath, RegistryValueKind.ExpandString);
                            }
                            BroadcastEnvironmentChange();
                            // The registry write does not change the environment this process
                            // already holds, hence the restart prompt.
                            MessageBox.Show("Please restart application.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.textBox1 = new TextBox();
            this.btnSelect = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(445, 223);
            this.panel1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new Point(23, 34);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(389, 20);
            this.textBox1.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new Point(326, 93);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(86, 35);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Choose Folder";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // fclsToolChainPath
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(469, 247);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "fclsToolChainPath";
            this.Text = "fclsToolChainPath";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
