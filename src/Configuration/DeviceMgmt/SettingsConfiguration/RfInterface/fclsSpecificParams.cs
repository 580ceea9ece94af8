using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface
{
    /// <summary>
    /// The RF interface's parameter list, embedded in fclsRFInterface: column 0 selects a row for
    /// Get and Set, column 1 names the parameter and column 2 holds its value. Each row's Tag is
    /// its Parameter.
    /// </summary>
    public class fclsSpecificParams : Form
    {
        public DataGridView dgvParameters;
        public fclsSpecificParams(string elementKey, Hashtable parameters)
        {
            FormBorderStyle = FormBorderStyle.None;
            dgvParameters = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvParameters.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Select", HeaderText = "Select", FillWeight = 20 });
            dgvParameters.Columns.Add(new DataGridViewTextBoxColumn { Name = "Parameter", HeaderText = "Parameter", ReadOnly = true });
            dgvParameters.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Value" });
            Controls.Add(dgvParameters);
            // A value typed in column 2 is the parameter's value, which Set sends to the device.
            dgvParameters.CellValueChanged += (sender, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 2)
                    ((Parameter)dgvParameters.Rows[e.RowIndex].Tag).CellValue = Convert.ToString(dgvParameters[2, e.RowIndex].Value);
            };

            List<Parameter> ordered = new List<Parameter>();
            foreach (Parameter param in parameters.Values)
                if (param.RowColIndex >= 0 && !param.IsHeading)
                    ordered.Add(param);
            ordered.Sort((a, b) => a.RowColIndex.CompareTo(b.RowColIndex));
            foreach (Parameter param in ordered)
            {
                int index = dgvParameters.Rows.Add();
                DataGridViewRow row = dgvParameters.Rows[index];
                row.Tag = param;
                row.Cells[1].Value = param.HeaderText;
                if (param.DisplayControl == GridViewControlType.COMBOBOX)
                {
                    DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                    foreach (ComboBoxRange range in param.DisplayList)
                        comboCell.Items.Add(range.displayText);
                    row.Cells[2] = comboCell;
                }
                row.Cells[2].Value = param.CellValue;
                row.Cells[2].ReadOnly = !param.IsCellEnabled;
            }
        }

        /// <summary>Shows a value read from the device in the row of its parameter.</summary>
        public void updateDGV(Parameter param, string payload)
        {
            foreach (DataGridViewRow row in dgvParameters.Rows)
            {
                if (row.Tag == param)
                    row.Cells[2].Value = payload;
            }
        }

        /// <summary>Empties one column of every row.</summary>
        public void resetColumn(int column)
        {
            foreach (DataGridViewRow row in dgvParameters.Rows)
                row.Cells[column].Value = null;
        }
    }
}
