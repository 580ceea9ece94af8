/*
 * Asks which boards a new SYNC2100 carries through three check boxes and exposes the answers in
 * three public fields. The fields are written only when OK is pressed, so a caller should read
 * them only after ShowDialog returns OK. After Cancel they keep their earlier values, which are
 * false on a fresh form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Board selection of a new SYNC2100: whether it carries the I/O board and the first and
    /// second IEC 101 boards.
    /// </summary>
    public class SYNC2100 : Form
    {
        /// <summary>
        /// True when the I/O board box was checked when OK was pressed.
        /// </summary>
        public bool isIOboardSelected;
        /// <summary>
        /// True when the first IEC 101 board box was checked when OK was pressed.
        /// </summary>
        public bool is101Board1Selected;
        /// <summary>
        /// True when the second IEC 101 board box was checked when OK was pressed.
        /// </summary>
        public bool is101Board2Selected;

        private CheckBox chkIOBoard;
        private CheckBox chk101Board1;
        private CheckBox chk101Board2;
        private Button btnOK;
        private Button btnCancel;

        public SYNC2100()
        {
            this.chkIOBoard = new CheckBox();
            this.chk101Board1 = new CheckBox();
            this.chk101Board2 = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.chkIOBoard.Text = "I/O board";
            this.chkIOBoard.Location = new Point(20, 15);
            this.chkIOBoard.Size = new Size(250, 24);
            this.chk101Board1.Text = "IEC 101 board 1";
            this.chk101Board1.Location = new Point(20, 45);
            this.chk101Board1.Size = new Size(250, 24);
            this.chk101Board2.Text = "IEC 101 board 2";
            this.chk101Board2.Location = new Point(20, 75);
            this.chk101Board2.Size = new Size(250, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(114, 112);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(195, 112);
            // Cancel closes the dialog with DialogResult.Cancel and leaves the public fields
            // unchanged.
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { chkIOBoard, chk101Board1, chk101Board2, btnOK, btnCancel });
            // Enter presses OK and Esc presses Cancel.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Text = "SYNC2100 Boards";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(284, 147);
        }

        /// <summary>
        /// Copies the check states into the fields before closing, so the caller can read them
        /// after ShowDialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            isIOboardSelected = chkIOBoard.Checked;
            is101Board1Selected = chk101Board1.Checked;
            is101Board2Selected = chk101Board2.Checked;
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }
    }
}
