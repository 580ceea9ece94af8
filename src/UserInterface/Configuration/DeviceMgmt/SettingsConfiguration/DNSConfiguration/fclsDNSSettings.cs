using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

using EasyConnect.GlobalData;
using EasyConnect.Communication.DCCP;
using System.IO;
using EasyConnect.SupportControls;
using EasyConnect.GeneralForms;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration
{
    public partial class fclsDNSSettings : KryptonForm
    {
        #region Member Variables
        private const string NAMESERVER = "nameserver";
        /// <summary>
        /// Inserted into the "some entries are invalid" warning in validateCells, so that message
        /// names only IPv4.
        /// </summary>
        public const string SupportedTypes = "IPv4";
        /// <summary>
        /// Initial address lists keyed by address family; initform reads both entries, so the IPv4
        /// and IPv6 keys must be present before it runs.
        /// </summary>
        private Dictionary<UriHostNameType, List<string>> ipList;
        /// <summary>
        /// Connection controller used only by btnOk_Click to connect, authenticate, transfer the
        /// file and disconnect.
        /// </summary>
        private DCCPCommnController dccpCtrlr;
        /// <summary>
        /// Device model and connection value, both passed unchanged into the ConnectionSettings
        /// that btnOk_Click builds.
        /// </summary>
        public ConverterList devModel;
        public string ipConnectVal;
        #endregion


        /// <summary>
        /// ipv4list and ipv6List are the starting entries for the two grids; devmodel and ip
        /// identify the device the result is sent to.
        /// </summary>
        public fclsDNSSettings(List<string> ipv4list, List<string> ipv6List, ConverterList devmodel, string ip)
        {
            // Must run first, because initform and the dictionary setup below use the grids, radio
            // buttons and image list it creates.
            InitializeComponent();

            dccpCtrlr = new DCCPCommnController();
            ipList = new Dictionary<UriHostNameType, List<string>>();
            ipList.Add(UriHostNameType.IPv4, ipv4list);
            ipList.Add(UriHostNameType.IPv6, ipv6List);
            this.devModel = devmodel;
            this.ipConnectVal = ip;
            // Runs after ipList is filled, since initform looks up both keys and throws if either
            // is missing.
            initform();
        }



        #region Initialization
        /// <summary>
        /// Sets the visible rows of the layout and fills both grids from ipList, then sets which
        /// delete images and first address cells are enabled. Both grids end with at least one row,
        /// which the later Rows[0] accesses depend on.
        /// </summary>
        private void initform()
        {
            List<string> lstIPv4 = ipList[UriHostNameType.IPv4];
            List<string> lstIPv6 = ipList[UriHostNameType.IPv6];
            // Setting Checked to true raises rdIPv4_CheckedChanged, because InitializeComponent
            // has already wired it, so table row 1 becomes 75 percent. With row 2 set to 0
            // absolute below, that percent row takes all the height left after the 50 and 52 pixel
            // absolute rows.
            rdIPv4.Checked = true;            
            rdIPv6.Checked = false;
            // With the IPv6 button hidden and unchecked, the IPv6 group collapses to a zero-height
            // row and the IPv6 grid only ever gets the "::" placeholder below.
            rdIPv6.Visible = false;

            // Always true at this point, because rdIPv4 was just checked; the else branch mirrors
            // the collapsed layout used for row 2.
            if (rdIPv4.Checked)
            {
                tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Percent;
            }
            else
            {
                tableLayoutPanel1.RowStyles[1].Height = 0;
                tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Absolute;
            }


            if (rdIPv6.Checked)
            {
                tableLayoutPanel1.RowStyles[2].SizeType = SizeType.Percent;
            }
            else
            {
                tableLayoutPanel1.RowStyles[2].Height = 0;
                tableLayoutPanel1.RowStyles[2].SizeType = SizeType.Absolute;
            }

            string strVal;
            int nRowIndex;
            // Each supplied address gets its own row with an enabled delete image; an empty list
            // yields a single placeholder row whose delete image is greyed.
            if (lstIPv4.Count > 0)
            {
                foreach (string ipv4 in lstIPv4)
                {
                    strVal = ipv4;
                    nRowIndex = dgvIPV4.Rows.Add();
                    dgvIPV4.Rows[nRowIndex].Cells[0].Value = strVal;
                    EnableOrDisableCell(dgvIPV4.Rows[nRowIndex].Cells[2], true);
                }
            }
            else
            {
                nRowIndex = dgvIPV4.Rows.Add();
                dgvIPV4.Rows[nRowIndex].Cells[0].Value = "0.0.0.0";
                EnableOrDisableCell(dgvIPV4.Rows[nRowIndex].Cells[2], false);
            }

            // Only the first row's delete cell is reset here, so a grid with a single row can
            // never delete it. For example, one supplied address leaves Rows.Count at 1 and its
            // delete cell disabled.
            if (dgvIPV4.Rows.Count > 1)
                EnableOrDisableCell(dgvIPV4.Rows[0].Cells[2], true);
            else
                EnableOrDisableCell(dgvIPV4.Rows[0].Cells[2], false);

            // rdIPv6.Visible was set to false above, so this branch is skipped and the grid always
            // receives the placeholder row instead of lstIPv6.
            if (lstIPv6.Count > 0 && rdIPv6.Visible)
            {
                foreach (string ipv6 in lstIPv6)
                {
                    strVal = ipv6;
                    nRowIndex = dgvIPV6.Rows.Add();
                    dgvIPV6.Rows[nRowIndex].Cells[0].Value = strVal;
                    EnableOrDisableCell(dgvIPV6.Rows[nRowIndex].Cells[2], true);
                }
            }
            else
            {
                nRowIndex = dgvIPV6.Rows.Add();
                dgvIPV6.Rows[nRowIndex].Cells[0].Value = "::";
                EnableOrDisableCell(dgvIPV6.Rows[nRowIndex].Cells[2], false);
            }

            if (dgvIPV6.Rows.Count > 1)
                EnableOrDisableCell(dgvIPV6.Rows[0].Cells[2], true);
            else
                EnableOrDisableCell(dgvIPV6.Rows[0].Cells[2], false);


            // When one grid holds six rows, the other grid's first address cell is made read-only
            // and grey, so its placeholder cannot be filled in beyond the six-entry cap.
            if (dgvIPV6.Rows.Count == 6)
            {
                EnableOrDisableCell(dgvIPV4.Rows[0].Cells[0], false);
            }
            else
            {
                EnableOrDisableCell(dgvIPV4.Rows[0].Cells[0], true);
            }

            if (dgvIPV4.Rows.Count == 6)
            {
                EnableOrDisableCell(dgvIPV6.Rows[0].Cells[0], false);
            }
            else
            {
                EnableOrDisableCell(dgvIPV6.Rows[0].Cells[0], true);
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// With allRows true it checks every row of both grids, ignores dgvView, marks bad rows
        /// with a row-header image and returns false if any grid shows headers. Otherwise it checks
        /// only dgvView's current row, optionally showing a message box.
        /// </summary>
        private bool validateCells(DataGridView dgvView, bool allRows, bool showErrorMsg)
        {
            bool flag;
            DataGridViewRow dgvRow;
            string strVal;
            int count;
            //Validations
            if (allRows)
            {

                flag = true;
                if (!(dgvIPV4.Rows.Count == 1 && dgvIPV4.Rows[0].Cells[0].EditedFormattedValue.ToString().Trim() == "0.0.0.0"))
                {
                    //validating IPv4 address
                    foreach (object objRow in dgvIPV4.Rows)
                    {
                        dgvRow = (DataGridViewRow)objRow;
                        strVal = dgvRow.Cells[0].EditedFormattedValue.ToString();
                        // A row fails if the text is not a valid IPv4 address or is the zero
                        // address.
                        if (!GeneralValidation.isValidIPAddress(strVal) || GeneralValidation.isIPAddressZero(strVal))
                        {
                            flag = false;
                        }

                        if (flag)
                        {
                            count = 0;
                            foreach (object innerRow in dgvIPV4.Rows)
                            {
                                DataGridViewRow innedtRow = (DataGridViewRow)innerRow;
                                if (innedtRow.Cells[0].Value.ToString() == strVal)
                                    count++;

                                if (count > 1)
                                {
                                    flag = false;
                                    break;
                                }
                            }

                        }
                        // Showing row headers and putting the image at index 3 of imageList1 in
                        // the header is what marks the row as invalid; the check at the end of the
                        // method relies on RowHeadersVisible.
                        if (!flag)
                        {
                            dgvIPV4.RowHeadersVisible = true;
                            dgvIPV4.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                            dgvRow.HeaderCell.Value = imageList1.Images[3];
                        }
                    }
                }
                // Hides the IPv4 headers again when the pass ends with flag still true, so headers
                // left from an earlier failed OK disappear once the grid is valid.
                if (flag)
                    dgvIPV4.RowHeadersVisible = false;

                flag = true;
                if (!(dgvIPV6.Rows.Count == 1 && dgvIPV6.Rows[0].Cells[0].EditedFormattedValue.ToString().Trim() == "::"))
                {
                    //validating IPv6 address
                    foreach (object objrow in dgvIPV6.Rows)
                    {
                        dgvRow = (DataGridViewRow)objrow;
                        strVal = dgvRow.Cells[0].EditedFormattedValue.ToString();
                        // Uri.CheckHostName is used as the IPv6 syntax check, and the unspecified
                        // address "::" is rejected like the IPv4 zero address.
                        if (Uri.CheckHostName(strVal) != UriHostNameType.IPv6 || strVal.Trim() == "::")
                        {
                            flag = false;
                        }

                        if (flag)
                        {
                            count = 0;
                            foreach (object innererRow in dgvIPV6.Rows)
                            {
                                DataGridViewRow innedtRow = (DataGridViewRow)innererRow;
                                if (innedtRow.Cells[0].Value.ToString() == strVal)
                                    count++;

                                if (count > 1)
                                {
                                    flag = false;
                                    break;
                                }
                            }

                        }
                        if (!flag)
                        {
                            dgvIPV6.RowHeadersVisible = true;
                            dgvIPV6.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                            dgvRow.HeaderCell.Value = imageList1.Images[3];
                        }
                    }
                }

                if (flag)
                    dgvIPV6.RowHeadersVisible = false;


                // Either grid showing headers means at least one marked row, so OK is refused
                // after one warning.
                if (dgvIPV4.RowHeadersVisible || dgvIPV6.RowHeadersVisible)
                {
                    MessageBox.Show(Resource.someentriesin + SupportedTypes + Resource.areinvalid, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }


                // When both grids hold only their placeholder, the user is asked whether to go on;
                // answering Yes returns true, and btnOk_Click then writes a file with no
                // nameserver lines.
                if (dgvIPV4.Rows.Count == 1 && dgvIPV6.Rows.Count == 1 && dgvIPV4.Rows[0].Cells[0].EditedFormattedValue.ToString().Trim() == "0.0.0.0" && dgvIPV6.Rows[0].Cells[0].EditedFormattedValue.ToString().Trim() == "::")
                {
                    if(MessageBox.Show(Resource.thereisnovalidentryin+"IPv4."+Resource.doyouwanttocontinueanyway,Resource.warning,MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.Yes){
                        return true;
                    }
                    else
                        return false;
                }

                

            }
            else //validating single dataGrid cell Row
            {

                // Single-row mode relies on the grid's Name to choose between IPv4 and IPv6 rules
                // and does nothing when there is no current row.
                if (dgvView.Name == "dgvIPV4" && dgvView.CurrentRow != null)
                {
                    flag = true;
                    strVal = dgvView.CurrentRow.Cells[0].EditedFormattedValue.ToString();
                    if (dgvView.RowCount == 1 && strVal == "0.0.0.0")
                    {
                        flag = false;
                    }
                    // An invalid IPv4 entry moves the current cell back to the address column and
                    // ends the edit before returning false.
                    if (flag && (!GeneralValidation.isValidIPAddress(strVal) || GeneralValidation.isIPAddressZero(strVal)))
                    {
                        if (showErrorMsg)
                            MessageBox.Show(Resource.invalidipv4address, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        dgvView.CurrentCell = dgvView.CurrentRow.Cells[0];
                        dgvView.EndEdit();
                        return false;

                    }

                    // Counts rows whose committed Value equals the current edited text, including
                    // the current row, so a count above 1 signals a duplicate.
                    count = 0;
                    foreach (object objRow in dgvView.Rows)
                    {
                        dgvRow = (DataGridViewRow)objRow;
                        if (dgvRow.Cells[0].Value.ToString() == strVal)
                            count++;
                    }

                    // On a duplicate the address cell is put back into edit mode with its text
                    // selected, so the user can correct it at once.
                    if (count > 1)
                    {
                        if(showErrorMsg) MessageBox.Show(Resource.entryalreadyexists,Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgvView.CurrentCell = dgvView.CurrentRow.Cells[0];
                        dgvView.BeginEdit(true);
                        return false;
                    }


                }

                // The IPv6 branch has no placeholder exemption, so a sole "::" row fails the check
                // below.
                if (dgvView.Name == "dgvIPV6" && dgvView.CurrentRow != null)
                {
                    strVal = dgvView.CurrentRow.Cells[0].EditedFormattedValue.ToString();
                    if (Uri.CheckHostName(strVal) != UriHostNameType.IPv6 || strVal.Trim() == "::")
                    {
                        if (showErrorMsg)
                            MessageBox.Show(Resource.invalidipv6address, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    count = 0;
                    foreach (object objRow in dgvView.Rows)
                    {
                        dgvRow = (DataGridViewRow)objRow;
                        if (dgvRow.Cells[0].Value.ToString() == strVal)
                            count++;
                    }

                    // On a duplicate IPv6 entry the current cell is only deselected, not put back
                    // into edit mode as in the IPv4 branch.
                    if (count > 1)
                    {
                        if (showErrorMsg) MessageBox.Show(Resource.entryalreadyexists, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgvView.CurrentCell.Selected = false;
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Returns whether one row of the given grid holds a valid, non-zero, unique address, with
        /// no message boxes and no changes to the grid. The CellPainting handlers call it for each
        /// row header that is painted.
        /// </summary>
        private bool validateIP(DataGridView dgvView, int rowIndex)
        {
            string strVal;
            int count;
            // A negative rowIndex, as for the column header row, skips both branches and returns
            // true.
            if (dgvView.Name == "dgvIPV4" && rowIndex > -1)
            {
                // Reads the cell by column name, colIPv4address, while the duplicate count below
                // uses column index 0; both refer to the first column set in InitializeComponent.
                strVal = dgvView.Rows[rowIndex].Cells[colIPv4address.Name].EditedFormattedValue.ToString();
                if (!GeneralValidation.isValidIPAddress(strVal) || GeneralValidation.isIPAddressZero(strVal))
                {
                    return false;
                }

                count = 0;
                foreach (object objRow in dgvView.Rows)
                {
                    DataGridViewRow dgvRow = (DataGridViewRow)objRow;
                    if (dgvRow.Cells[0].Value.ToString() == strVal)
                        count++;
                }

                if (count > 1)
                {
                    return false;
                }
            }
            // The IPv6 branch applies the same rules as the IPv6 path of validateCells: valid IPv6
            // syntax, not "::", and no second row with the same committed value.
            if (dgvView.Name == "dgvIPV6" && rowIndex > -1)
            {
                strVal = dgvView.Rows[rowIndex].Cells[colIPv6Address.Name].EditedFormattedValue.ToString();
                if (Uri.CheckHostName(strVal) != UriHostNameType.IPv6 || strVal.Trim() == "::")
                {
                    return false;
                }

                count = 0;
                foreach (object objRow in dgvView.Rows)
                {
                    DataGridViewRow dgvRow = (DataGridViewRow)objRow;
                    if (dgvRow.Cells[0].Value.ToString() == strVal)
                        count++;
                }

                if (count > 1)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Events

        #region Size Changed Events


        /// <summary>
        /// Expands table row 1, the IPv4 group, when its button is checked and collapses it to zero
        /// height when unchecked; exceptions are swallowed.
        /// </summary>
        private void rdIPv4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdIPv4.Checked)
                {
                    tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Percent;
                    // Percent rows share the space the absolute rows leave; with row 2 collapsed,
                    // this row gets all of it whatever the number.
                    tableLayoutPanel1.RowStyles[1].Height = 75;
                }
                else
                {
                    tableLayoutPanel1.RowStyles[1].Height = 0;
                    tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Absolute;
                }
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// Same show-or-hide logic for table row 2, the IPv6 group. The button is hidden by
        /// initform, so this runs only if rdIPv6.Checked changes in code.
        /// </summary>
        private void rdIPv6_CheckedChanged(object sender, EventArgs e)
        {
            if (rdIPv6.Checked)
            {
                tableLayoutPanel1.RowStyles[2].SizeType = SizeType.Percent;
                tableLayoutPanel1.RowStyles[2].Height = 75;
            }
            else
            {
                tableLayoutPanel1.RowStyles[2].Height = 0;
                tableLayoutPanel1.RowStyles[2].SizeType = SizeType.Absolute;
            }
        }

        #endregion

        #region DataGridView Events
        /// <summary>
        /// Sets ReadOnly on the cell and restyles it by column: column 2 swaps the delete image
        /// (index 2, "del.png", when enabled and index 1, "delInactive.png", when disabled); column
        /// 0 switches the background between Window and LightGray. Other columns only change
        /// ReadOnly.
        /// </summary>
        private void EnableOrDisableCell(DataGridViewCell dgvParamCell, bool isEnabled)
        {
            if (isEnabled)
            {
                dgvParamCell.ReadOnly = false;
                // Setting a new image Value is what shows the delete icon as active; the click
                // handlers then act on the cell because it is no longer read-only.
                if (dgvParamCell.ColumnIndex == 2)
                {
                    dgvParamCell.Value = imageList1.Images[2];
                }
                else if (dgvParamCell.ColumnIndex == 0)
                {
                    dgvParamCell.Style.BackColor = SystemColors.Window;
                    dgvParamCell.Style.SelectionBackColor = SystemColors.Window;
                }

            }
            else
            {
                // A read-only delete cell is ignored by the click handlers, which is how the last
                // remaining row is kept.
                dgvParamCell.ReadOnly = true;
                if (dgvParamCell.ColumnIndex == 2)
                {
                    dgvParamCell.ReadOnly = true;
                    dgvParamCell.Value = imageList1.Images[1];
                }
                else if (dgvParamCell.ColumnIndex == 0)
                {
                    dgvParamCell.Style.BackColor = Color.LightGray;
                    dgvParamCell.Style.SelectionBackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Handles add (column 1) and delete (column 2) clicks in the IPv4 grid, then refreshes the
        /// first row's delete image and the cross-grid lock. Clicks on headers, where an index is
        /// -1, are ignored, and any exception is swallowed.
        /// </summary>
        private void dgvIPV4_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    //validation done in cell paint
                    if (e.ColumnIndex == 0 && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                    }
                    // Before adding, placeholder-only grids count as zero entries. For example, 4
                    // IPv4 rows plus the "::" placeholder give 4 + 0 = 4, so a row is added; 4 + 2
                    // gives 6 and shows the limit warning instead.
                    if (e.ColumnIndex == 1 && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                        int rowCount1 = dgvIPV4.Rows.Count;
                        int rowCount2 = dgvIPV6.Rows.Count;

                        if (rowCount1 == 1 && dgvIPV4.Rows[0].Cells[0].Value.ToString().Trim() == "0.0.0.0")
                        {
                            rowCount1 = 0;
                        }

                        if (rowCount2 == 1 && dgvIPV6.Rows[0].Cells[0].Value.ToString().Trim() == "::")
                        {
                            rowCount2 = 0;
                        }

                        if ((rowCount1 + rowCount2) >= 6)
                        {
                            MessageBox.Show(Resource.maximumnumbeofnameserversthatcanbeaddedislimitedto6entries, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The new row goes directly below the clicked one with the placeholder
                        // address, and editing starts on it so the user can type over it.
                        DataGridViewRow dgvRow = new DataGridViewRow();
                        dgvIPV4.Rows.Insert(e.RowIndex + 1, dgvRow);
                        dgvIPV4.Rows[e.RowIndex + 1].Cells[0].Value = "0.0.0.0";
                        dgvIPV4.CurrentCell = dgvIPV4.Rows[e.RowIndex + 1].Cells[0];
                        dgvIPV4.BeginEdit(true);
                    }

                    // Deletes the clicked row; the delete cell of a sole row is read-only, so the
                    // grid never becomes empty here.
                    if (e.ColumnIndex == 2 && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                        dgvIPV4.Rows.RemoveAt(e.RowIndex);
                    }
                    // Recomputed after every click, because adds and deletes change whether the
                    // first row may be deleted.
                    if (dgvIPV4.Rows.Count > 1)
                        EnableOrDisableCell(dgvIPV4.Rows[0].Cells[2], true);
                    else
                        EnableOrDisableCell(dgvIPV4.Rows[0].Cells[2], false);

                    // Six IPv4 rows lock the IPv6 grid's first address cell; any other count
                    // unlocks it.
                    if (dgvIPV4.Rows.Count == 6)
                    {
                        EnableOrDisableCell(dgvIPV6.Rows[0].Cells[0], false);
                    }
                    else
                    {
                        EnableOrDisableCell(dgvIPV6.Rows[0].Cells[0], true);
                    }

                }
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// Same add, delete and refresh logic as the IPv4 handler for the IPv6 grid, except that
        /// clicking an editable address cell also validates the current row with messages shown.
        /// </summary>
        private void dgvIPV6_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    // Validates the row that is current when the click is handled, showing the
                    // IPv6 error or duplicate message.
                    if (e.ColumnIndex == 0 && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                        validateCells((DataGridView)sender, false, true);
                    }
                    if (e.ColumnIndex == 1 && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                        int rowCount1 = dgvIPV4.Rows.Count;
                        int rowCount2 = dgvIPV6.Rows.Count;

                        if (rowCount1 == 1 && dgvIPV4.Rows[0].Cells[0].Value.ToString().Trim() == "0.0.0.0")
                        {
                            rowCount1 = 0;
                        }

                        if (rowCount2 == 1 && dgvIPV6.Rows[0].Cells[0].Value.ToString().Trim() == "::")
                        {
                            rowCount2 = 0;
                        }

                        if ((rowCount1 + rowCount2) >= 6)
                        {
                            MessageBox.Show(Resource.maximumnumbeofnameserversthatcanbeaddedislimitedto6entries, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        DataGridViewRow dgvRow = new DataGridViewRow();
                        dgvIPV6.Rows.Insert(e.RowIndex + 1, dgvRow);
                        dgvIPV6.Rows[e.RowIndex + 1].Cells[0].Value = "::";
                        dgvIPV6.CurrentCell = dgvIPV6.Rows[e.RowIndex + 1].Cells[0];
                        dgvIPV6.BeginEdit(true);
                    }

                    if (e.ColumnIndex == 2 && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                        dgvIPV6.Rows.RemoveAt(e.RowIndex);
                    }
                    if (dgvIPV6.Rows.Count > 1)
                        EnableOrDisableCell(dgvIPV6.Rows[0].Cells[2], true);
                    else
                        EnableOrDisableCell(dgvIPV6.Rows[0].Cells[2], false);

                    // Six IPv6 rows lock the IPv4 grid's first address cell, mirroring the IPv4
                    // handler.
                    if (dgvIPV6.Rows.Count == 6)
                    {
                        EnableOrDisableCell(dgvIPV4.Rows[0].Cells[0], false);
                    }
                    else
                    {
                        EnableOrDisableCell(dgvIPV4.Rows[0].Cells[0], true);
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Validates the current IPv4 row, with messages, when focus leaves an edited cell;
        /// exceptions are swallowed.
        /// </summary>
        private void dgvIPV4_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // IsCurrentCellDirty is true only while an edit has not yet been committed, so
                // leaving an unchanged cell triggers no validation.
                if (((DataGridView)sender).IsCurrentCellDirty && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                {
                    validateCells((DataGridView)sender, false, true);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// IPv6 counterpart of dgvIPV4_CellLeave, with the same dirty and read-only conditions.
        /// </summary>
        private void dgvIPV6_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (((DataGridView)sender).IsCurrentCellDirty && !((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                {
                    validateCells((DataGridView)sender, false, true);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Button Events

        /// <summary>
        /// Validates all rows, collects the addresses, writes them to a temp resolv.conf and sends
        /// that file to the device. Any exception disconnects and shows its message.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Created before the try block so the catch block can use it to disconnect.
            ConnectionSettings conn = new ConnectionSettings(ipConnectVal, true, true, true, devModel);
            try
            {
                bool flag = true;
                // A false result means rows were marked invalid or the user declined to continue
                // with no entries; nothing is written or sent.
                if (!validateCells(null, true, true))
                    return;


                ipList.Clear();
                List<string> lst = new List<string>();
                DataGridViewRow dgvRow;
                string strVal;
                foreach (object objRow in dgvIPV4.Rows)
                {
                    dgvRow = (DataGridViewRow)objRow;
                    strVal = dgvRow.Cells[colIPv4address.Name].Value.ToString().Trim();
                    if (strVal != "0.0.0.0")
                        lst.Add(strVal);
                }

                // IPv6 addresses follow the IPv4 ones, leaving out "::" and any value already in
                // lst.
                foreach (object objRow in dgvIPV6.Rows)
                {
                    dgvRow = (DataGridViewRow)objRow;
                    strVal = dgvRow.Cells[colIPv6Address.Name].Value.ToString().Trim();
                    if (!lst.Contains(strVal) && strVal != "::")
                        lst.Add(strVal);
                }




                // Fixed file name in the user's temp folder; any file already there is deleted
                // before writing.
                string tmpfilepath = Path.GetTempPath() + "resolv.conf";

                if (File.Exists(tmpfilepath))
                    File.Delete(tmpfilepath);


                StreamWriter sw = new StreamWriter(tmpfilepath, false);
                // LF-only line endings replace the platform default, matching the Unix-style
                // /etc/resolv.conf target.
                sw.NewLine = "\n";
                sw.AutoFlush = true;

                foreach (string strName in lst)
                {
                    sw.WriteLine(NAMESERVER + " " + strName);
                }
                sw.Close();


                // Authentication is asked for only when the connection is both secure and flagged
                // for it; cancelling the dialog disconnects and leaves the form open without
                // sending.
                dccpCtrlr.Connect(conn);
                if (conn.IsSecureCommn && conn.ChkAuthentication)
                {
                    fclsAuthenticate authfrm = new fclsAuthenticate(conn);
                    if (authfrm.ShowDialog() != DialogResult.OK)
                    {
                        flag = false;
                        dccpCtrlr.DisConnect(conn);
                    }

                }
                if (flag)
                {
                    // Transfers the temp file to /etc/resolv.conf on the device and disconnects
                    // before reporting success.
                    dccpCtrlr.DownloadFile(conn, tmpfilepath, "/etc/resolv.conf", ButtonID.VELDARIO_DOWNLOAD);                    
                    dccpCtrlr.DisConnect(conn);

                    MessageBox.Show(Resource.dnsserverconfigurationissuccessfullychangedinthedevice, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting DialogResult closes the form when it was opened with ShowDialog,
                    // returning OK to the caller.
                    this.DialogResult = DialogResult.OK;
                }
                
            }
            catch (Exception ex)
            {
                // Disconnects even if the failure came before or during Connect, then reports the
                // exception text.
                dccpCtrlr.DisConnect(conn);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               
                       
            }

        }

        #endregion

        /// <summary>
        /// Paints the warning image from imageList1 index 3 over the row header of any IPv4 row
        /// that fails validateIP. Row headers are hidden unless validateCells has shown them, so
        /// this only takes effect after a failed OK.
        /// </summary>
        private void dgvIPV4_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // ColumnIndex -1 is the row header cell; data cells paint normally.
            if (e.ColumnIndex == -1)
            {
                if (!validateIP((DataGridView)sender, e.RowIndex))
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    // Paints the header's usual parts first, then draws the image at the cell's
                    // top-left corner unscaled, and marks the event handled so the default
                    // painting does not overwrite it.
                    e.Graphics.DrawImageUnscaled(imageList1.Images[3], e.CellBounds);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// IPv6 counterpart of dgvIPV4_CellPainting, checking rows with the IPv6 rules of
        /// validateIP.
        /// </summary>
        private void dgvIPV6_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == -1)
            {
                if (!validateIP((DataGridView)sender, e.RowIndex))
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    e.Graphics.DrawImageUnscaled(imageList1.Images[3], e.CellBounds);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Resets both grids to a single placeholder row each, with its delete image greyed;
        /// nothing is sent until OK is clicked.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Empties ipList; none of the form's other methods read it after initform.
                ipList.Clear();
                dgvIPV4.Rows.Clear();
                dgvIPV6.Rows.Clear();

                // Each grid gets one row back at once, because the click and validation handlers
                // index Rows[0].
                int rowIndex = dgvIPV4.Rows.Add();
                dgvIPV4.Rows[rowIndex].Cells[0].Value = "0.0.0.0";
                EnableOrDisableCell(dgvIPV4.Rows[rowIndex].Cells[2], false);

                rowIndex = dgvIPV6.Rows.Add();
                dgvIPV6.Rows[rowIndex].Cells[0].Value = "::";
                EnableOrDisableCell(dgvIPV6.Rows[rowIndex].Cells[2], false);
            }
            catch (Exception)
            { 
            }
        }

        #endregion
    }
}
