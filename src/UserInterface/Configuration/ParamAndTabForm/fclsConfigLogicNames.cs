/*
 * Splits a colon-separated name list into one grid row per point and lets the user edit the names;
 * on OK the checked, trimmed names are joined back into name, while Cancel leaves name at the
 * value passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.UserInterface.Configuration.ParamAndTabForm
{
    /// <summary>
    /// Edits the logic names of a row: one name for each of its points, kept in the row's NAME
    /// value as a colon-separated list. On OK, name holds the new list.
    /// </summary>
    public class fclsConfigLogicNames : Form
    {
        public string name;
        private GenericObject row;
        private Converter converter;
        private DataGridView dgvNames;
        private Button btnOK;
        private Button btnCancel;

        public fclsConfigLogicNames(GenericObject row, Converter converter, string currentName, int count)
        {
            this.row = row;
            this.converter = converter;
            this.name = currentName;
            InitializeComponent();
            Row profileRow = row as Row;
            // The title shows count when it is positive or when row is not a Row, and otherwise
            // the row's own number: count 0 with RowNumber 7 gives "Row 7".
            this.Text = "Logic Names - Row " + (count > 0 || profileRow == null ? count : profileRow.RowNumber);
            // An empty list still gives one blank row to fill in; "IN1:IN2" gives points 1 and 2.
            string[] names = string.IsNullOrEmpty(currentName) ? new string[] { string.Empty } : currentName.Split(':');
            for (int i = 0; i < names.Length; i++)
                dgvNames.Rows.Add((i + 1).ToString(), names[i]);
        }

        private void InitializeComponent()
        {
            this.dgvNames = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dgvNames.AllowUserToAddRows = false;
            this.dgvNames.AllowUserToDeleteRows = false;
            this.dgvNames.RowHeadersVisible = false;
            this.dgvNames.Columns.Add("POINT", "Point");
            this.dgvNames.Columns.Add("NAME", "Logic Name");
            this.dgvNames.Columns[0].ReadOnly = true;
            this.dgvNames.Columns[0].Width = 60;
            this.dgvNames.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvNames.Location = new Point(12, 12);
            this.dgvNames.Size = new Size(360, 220);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(216, 242);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(297, 242);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.dgvNames);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(384, 277);
        }

        /// <summary>
        /// Every point needs a name of its own, without the ':' that separates them.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so its typed text is in Value before it is read.
            dgvNames.EndEdit();
            List<string> names = new List<string>();
            foreach (DataGridViewRow gridRow in dgvNames.Rows)
            {
                // An empty cell converts to an empty string and so fails the check below.
                string logicName = Convert.ToString(gridRow.Cells[1].Value).Trim();
                if (logicName.Length == 0 || logicName.Contains(":"))
                {
                    MessageBox.Show("Enter a logic name without ':' for point " + gridRow.Cells[0].Value + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Names are compared after trimming and case-sensitively, so " IN1" repeats "IN1"
                // but "in1" does not.
                if (names.Contains(logicName))
                {
                    MessageBox.Show("The logic name '" + logicName + "' is given twice.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                names.Add(logicName);
            }
            name = string.Join(":", names.ToArray());
            this.DialogResult = DialogResult.OK;
        }
    }
}
