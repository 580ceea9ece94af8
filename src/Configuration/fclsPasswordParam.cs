/*
 * Modal dialog that accepts a password change only after checking it. The constructor stores the
 * current password and the length bounds. OK passes the three box texts to Validate, which returns
 * the first rule that fails as a message, or null. Only on null is the new value stored and the
 * dialog closed with OK. Otherwise the message is shown and the dialog stays open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Changes a password parameter: the current password must be given, and the new one twice,
    /// within the length limits. On OK, NewPassword holds the new value.
    /// </summary>
    public class fclsPasswordParam : Form
    {
        private string elementKey;
        private string currentPassword;
        private int minLength;
        private int maxLength;
        /// <summary>
        /// Starts empty, so NewPassword stays empty unless OK got past Validate.
        /// </summary>
        private string newPassword = string.Empty;

        private Label lblOld;
        private Label lblNew;
        private Label lblConfirm;
        private TextBox txtOld;
        private TextBox txtNew;
        private TextBox txtConfirm;
        private Button btnOK;
        private Button btnCancel;

        public fclsPasswordParam(string elementKey, string currentPassword, int minLength, int maxLength)
        {
            this.elementKey = elementKey;
            // A null current password is turned into an empty string, so the comparison in
            // Validate never meets null.
            this.currentPassword = currentPassword ?? string.Empty;
            this.minLength = minLength;
            this.maxLength = maxLength;
            InitializeComponent();
        }

        public string NewPassword
        {
            get { return newPassword; }
        }

        private void InitializeComponent()
        {
            this.lblOld = new Label();
            this.lblNew = new Label();
            this.lblConfirm = new Label();
            this.txtOld = new TextBox();
            this.txtNew = new TextBox();
            this.txtConfirm = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Label[] labels = { lblOld, lblNew, lblConfirm };
            TextBox[] boxes = { txtOld, txtNew, txtConfirm };
            string[] texts = { "Current password", "New password", "Confirm password" };
            for (int i = 0; i < 3; i++)
            {
                labels[i].Text = texts[i];
                labels[i].Location = new Point(12, 18 + 30 * i);
                labels[i].Size = new Size(120, 23);
                boxes[i].Location = new Point(140, 15 + 30 * i);
                boxes[i].Size = new Size(170, 23);
                boxes[i].UseSystemPasswordChar = true;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(154, 110);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(235, 110);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Text = "Change Password";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(324, 145);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string error = Validate(txtOld.Text, txtNew.Text, txtConfirm.Text);
            if (error != null)
            {
                MessageBox.Show(error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            newPassword = txtNew.Text;
            // Setting DialogResult closes the modal dialog; Cancel closes it without ever touching
            // newPassword.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns the reason the change is refused, or null when it may go ahead.
        /// </summary>
        internal string Validate(string oldPassword, string password, string confirm)
        {
            // The checks run in a fixed order, so a wrong current password is reported even when
            // the new ones are also bad.
            if (oldPassword != currentPassword)
                return "The current password is not correct.";
            // Both bounds are inclusive: with min 4 and max 8, passwords of 4 or 8 characters pass
            // and ones of 3 or 9 fail.
            if (password.Length < minLength || password.Length > maxLength)
                return "The new password must have " + minLength + " to " + maxLength + " characters.";
            // Compared only after the length check, so a pair that is too short and also differs
            // reports the length.
            if (password != confirm)
                return "The new password and its confirmation differ.";
            return null;
        }
    }
}
