/*
 * Edits the converter's list of PDC event templates in a grid, with one row per template, and
 * saves each template through DeviceXMLController when OK is pressed. The constructor stores the
 * PMU list before InitializeComponent, because the PMU combo column takes its items from
 * pmuNames(). It then creates the default templates if the converter has none. Each row's Tag
 * holds its PDCEvents object, so OK copies the cell values back onto that same object before
 * saving it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The PDC event templates of a device: for each template, whether it is selected and
    /// enabled, the PMU it watches, its description, threshold, delay and severity. OK writes the
    /// changes into the templates and the device XML.
    /// </summary>
    public class fclsEventTemplate : Form
    {
        private List<C37118MasterPMU> pmuList;
        private Converter converter;
        private DeviceXMLController devXmlCtrlr;
        private DataGridView dgvTemplates;
        private Button btnOK;
        private Button btnCancel;

        public fclsEventTemplate(List<C37118MasterPMU> pmuList, Converter converter, DeviceXMLController devXmlCtrlr)
        {
            this.pmuList = pmuList;
            this.converter = converter;
            this.devXmlCtrlr = devXmlCtrlr;
            InitializeComponent();
            if (converter.eventTemplateList == null)
                converter.createDefaultEventTemplateList();
            foreach (PDCEvents template in converter.eventTemplateList)
            {
                // Cell order follows the column order: selected, enabled, tag, PMU, description,
                // threshold, delay, severity. A flag of 1 shows as checked. A PMU name not among
                // the station names is left blank, because the combo column offers only those
                // names.
                int rowIndex = dgvTemplates.Rows.Add(template.IsSelected == 1, template.IsEnabled == 1, template.TagName,
                    pmuNames().Contains(template.PMU) ? template.PMU : null, template.Desc, template.Threshold, template.Delay, template.Severity);
                dgvTemplates.Rows[rowIndex].Tag = template;
            }
        }

        /// <summary>
        /// Returns the distinct station names in list order. Two PMUs with the same StnName give
        /// one entry.
        /// </summary>
        private List<string> pmuNames()
        {
            List<string> names = new List<string>();
            foreach (C37118MasterPMU pmu in pmuList)
                if (!names.Contains(pmu.StnName))
                    names.Add(pmu.StnName);
            return names;
        }

        private void InitializeComponent()
        {
            this.dgvTemplates = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dgvTemplates.AllowUserToAddRows = false;
            this.dgvTemplates.AllowUserToDeleteRows = false;
            this.dgvTemplates.RowHeadersVisible = false;
            this.dgvTemplates.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = "Selected" });
            this.dgvTemplates.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = "Enabled" });
            this.dgvTemplates.Columns.Add("TAG", "Tag");
            DataGridViewComboBoxColumn pmuColumn = new DataGridViewComboBoxColumn() { HeaderText = "PMU" };
            pmuColumn.Items.AddRange(pmuNames().ToArray());
            this.dgvTemplates.Columns.Add(pmuColumn);
            this.dgvTemplates.Columns.Add("DESC", "Description");
            this.dgvTemplates.Columns.Add("THRSHLD", "Threshold");
            this.dgvTemplates.Columns.Add("DELAY", "Delay");
            this.dgvTemplates.Columns.Add("SVRTY", "Severity");
            this.dgvTemplates.Columns[2].ReadOnly = true;
            this.dgvTemplates.Location = new Point(12, 12);
            this.dgvTemplates.Size = new Size(760, 360);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(616, 382);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(697, 382);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { dgvTemplates, btnOK, btnCancel });
            this.CancelButton = this.btnCancel;
            this.Text = "Event Template";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(784, 417);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited so that its typed value is read below.
            dgvTemplates.EndEdit();
            foreach (DataGridViewRow row in dgvTemplates.Rows)
            {
                PDCEvents template = (PDCEvents)row.Tag;
                // A checkbox cell the user never touched can hold null, and
                // Convert.ToBoolean(null) gives false, so it is stored as 0.
                template.IsSelected = Convert.ToBoolean(row.Cells[0].Value) ? 1 : 0;
                template.IsEnabled = Convert.ToBoolean(row.Cells[1].Value) ? 1 : 0;
                string pmuName = Convert.ToString(row.Cells[3].Value);
                template.PMU = pmuName;
                // PMUNodeID takes the IDCode of the first PMU whose station name equals the chosen
                // name.
                foreach (C37118MasterPMU pmu in pmuList)
                {
                    if (pmu.StnName == pmuName)
                    {
                        template.PMUNodeID = pmu.IDCode;
                        break;
                    }
                }
                template.Desc = Convert.ToString(row.Cells[4].Value);
                template.Threshold = Convert.ToString(row.Cells[5].Value);
                template.Delay = Convert.ToString(row.Cells[6].Value);
                template.Severity = Convert.ToString(row.Cells[7].Value);
                devXmlCtrlr.updatePDCEventTemplate(template);
            }
            // Setting DialogResult closes the modal form with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
