/*
 * Lists each IEC103DigitalPoints child of the station with its name and a per-row combo of normal
 * states taken from its NORMSTATE parameter. A pick is committed at once, so the value-changed
 * handler runs as soon as the user chooses. That handler maps the shown text back to the stored
 * value and sends it through the protocol controller. The displaying flag keeps the handler quiet
 * while the grid is filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Tab of an IEC 103 master station listing its digital points: the point name and its
    /// normal state, which can be changed.
    /// </summary>
    public class fclsAdditionalDigiPoints : Form
    {
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private Station station;
        private DataGridView dgvPoints;
        private bool displaying = false;

        public fclsAdditionalDigiPoints(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            dgvPoints = new DataGridView();
            dgvPoints.Dock = DockStyle.Fill;
            dgvPoints.AllowUserToAddRows = false;
            dgvPoints.AllowUserToDeleteRows = false;
            dgvPoints.RowHeadersVisible = false;
            dgvPoints.Columns.Add("POINT", "Digital Point");
            dgvPoints.Columns.Add(new DataGridViewComboBoxColumn() { Name = "NORMSTATE", HeaderText = "Normal State" });
            dgvPoints.Columns[0].ReadOnly = true;
            dgvPoints.CellValueChanged += new DataGridViewCellEventHandler(dgvPoints_CellValueChanged);
            // Combo cells report a new value only after commit, so a dirty cell is committed at
            // once instead of when the user leaves it.
            dgvPoints.CurrentCellDirtyStateChanged += delegate
            {
                if (dgvPoints.IsCurrentCellDirty)
                    dgvPoints.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            this.Controls.Add(dgvPoints);
            this.Text = "Digital Points";
            displayPoints();
        }

        public void displayPoints()
        {
            // Set for the fill, so the values placed in the cells aren't sent back as edits.
            displaying = true;
            dgvPoints.Rows.Clear();
            foreach (GenericObject child in station.ChildList)
            {
                IEC103DigitalPoints point = child as IEC103DigitalPoints;
                if (point == null)
                    continue;
                int rowIndex = dgvPoints.Rows.Add();
                DataGridViewRow row = dgvPoints.Rows[rowIndex];
                row.Tag = point;
                row.Cells[0].Value = ((Parameter)point.Parameters[point.tagName]).CellValue;
                Parameter normState = (Parameter)point.Parameters["NORMSTATE"];
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[1];
                // Each row's items come from its own parameter's DisplayList, and the cell value
                // is expected to be one of those display texts.
                foreach (ComboBoxRange range in normState.DisplayList)
                    cell.Items.Add(range.displayText);
                cell.Value = normState.CellValue;
            }
            displaying = false;
        }

        private void dgvPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only a user's change in the normal-state column, index 1, is sent.
            if (displaying || e.RowIndex < 0 || e.ColumnIndex != 1)
                return;
            IEC103DigitalPoints point = (IEC103DigitalPoints)dgvPoints.Rows[e.RowIndex].Tag;
            Parameter normState = (Parameter)point.Parameters["NORMSTATE"];
            List<Parameter> changedParams;
            string value = Convert.ToString(dgvPoints.Rows[e.RowIndex].Cells[1].Value);
            // GetXmlValue turns the chosen display text into the stored value, which the
            // controller applies to the point by its element key.
            protocolConfigCtrlr.ModifyParameter(point.Elementkey, normState, normState.GetXmlValue(value), out changedParams, UpdateType.MODIFY);
        }
    }
}
