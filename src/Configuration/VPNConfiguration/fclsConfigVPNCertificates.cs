/*
 * Collects the certificate subject fields and passes them, trimmed, to
 * VPNSettingsDBMgmt.CreateCommonCertFiles. The dialog closes with OK only when that call returns.
 * Any exception it throws is shown, and the form stays open with its fields kept, so the user can
 * try again.
 */
using System;
using System.Windows.Forms;
using EasyConnect.DBManagement.SettingsDBMgmt;

namespace EasyConnect.Configuration.VPNConfiguration
{
    /// <summary>
    /// Creates the common VPN certificate files (CA certificate and key, DH parameters) from the
    /// subject fields entered here.
    /// </summary>
    public class fclsConfigVPNCertificates : Form
    {
        /// <summary>
        /// MaxLength 2 limits the country entry to two characters.
        /// </summary>
        private readonly TextBox txtCountry = new TextBox { Width = 250, MaxLength = 2 };
        private readonly TextBox txtState = new TextBox { Width = 250 };
        private readonly TextBox txtLocality = new TextBox { Width = 250 };
        private readonly TextBox txtOrganization = new TextBox { Width = 250 };
        private readonly TextBox txtEmail = new TextBox { Width = 250 };

        public fclsConfigVPNCertificates()
        {
            Text = "VPN Certificates";
            StartPosition = FormStartPosition.CenterParent;
            // Two columns: the labels go in column 0 and the boxes in column 1, one field per row.
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            AddField(layout, "Country", txtCountry, 0);
            AddField(layout, "State or province", txtState, 1);
            AddField(layout, "Locality", txtLocality, 2);
            AddField(layout, "Organization", txtOrganization, 3);
            AddField(layout, "E-mail", txtEmail, 4);
            Button btnCreate = new Button { Text = "Create", Dock = DockStyle.Bottom };
            btnCreate.Click += btnCreate_Click;
            Controls.Add(layout);
            Controls.Add(btnCreate);
        }

        /// <summary>
        /// Puts the label and its box on the same row index, so each field needs its own row
        /// number.
        /// </summary>
        private static void AddField(TableLayoutPanel layout, string label, TextBox box, int row)
        {
            layout.Controls.Add(new Label { Text = label, AutoSize = true }, 0, row);
            layout.Controls.Add(box, 1, row);
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                // The values are trimmed but not otherwise checked; empty fields reach
                // CreateCommonCertFiles as empty strings.
                VPNSettingsDBMgmt.CreateCommonCertFiles(txtCountry.Text.Trim(), txtState.Text.Trim(), txtLocality.Text.Trim(),
                    txtOrganization.Text.Trim(), txtEmail.Text.Trim());
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The message of any failure is shown, and the dialog stays open.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
