/*
 * Lists each IEC103AnalogPoints child of the station with its name and the Unit attribute of its
 * name parameter; only the unit column is editable. An edited unit is written back as that
 * attribute through the point's ModifyParameterAttribte. The displaying flag keeps the change
 * handler quiet while displayPoints fills the grid.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Tab of an IEC 103 master station listing its analog points: the point name and its unit,
    /// which can be changed.
    /// </summary>
    public class fclsAdditionalAnalogPoints : Form
    {
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private Station station;
        private DataGridView dgvPoints;
        /// <summary>
        /// True only while displayPoints fills rows, so the values it sets aren't taken as user
        /// edits.
        /// </summary>
        private bool displaying = false;

        public fclsAdditionalAnalogPoints(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            dgvPoints = new DataGridView();
            dgvPoints.Dock = DockStyle.Fill;
            dgvPoints.AllowUserToAddRows = false;
            dgvPoints.AllowUserToDeleteRows = false;
            dgvPoints.RowHeadersVisible = false;
            dgvPoints.Columns.Add("POINT", "Analog Point");
            dgvPoints.Columns.Add("UNIT", "Unit");
            dgvPoints.Columns[0].ReadOnly = true;
            dgvPoints.CellValueChanged += new DataGridViewCellEventHandler(dgvPoints_CellValueChanged);
            this.Controls.Add(dgvPoints);
            this.Text = "Analog Points";
            displayPoints();
        }

        public void displayPoints()
        {
            displaying = true;
            dgvPoints.Rows.Clear();
            foreach (GenericObject child in station.ChildList)
            {
                IEC103AnalogPoints point = child as IEC103AnalogPoints;
                if (point == null)
                    continue;
                // The name parameter is the one keyed by the point's tagName; its Unit attribute
                // fills the second column.
                Parameter name = (Parameter)point.Parameters[point.tagName];
                int rowIndex = dgvPoints.Rows.Add(name.CellValue, name.XmlAttributes["Unit"]);
                dgvPoints.Rows[rowIndex].Tag = point;
            }
            displaying = false;
        }

        private void dgvPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Handles only a user's edit of a data cell in the unit column, index 1.
            if (displaying || e.RowIndex < 0 || e.ColumnIndex != 1)
                return;
            IEC103AnalogPoints point = (IEC103AnalogPoints)dgvPoints.Rows[e.RowIndex].Tag;
            Parameter name = (Parameter)point.Parameters[point.tagName];
            List<Parameter> changedParams;
            // Convert.ToString turns an empty cell into an empty string. The unit is written on
            // the point object itself with MODIFY.
            point.ModifyParameterAttribte(name, Convert.ToString(dgvPoints.Rows[e.RowIndex].Cells[1].Value), out changedParams, UpdateType.MODIFY);
        }
    }
}
