/*
 * Edits the parameters of one server object in a borderless form whose grid shows one parameter
 * per row, with each row's Tag holding its Parameter. The constructor that takes a GenericObject
 * fills the grid from that object's Parameters table. Typed edits are picked up by
 * CellValueChanged or CellLeave, which act only when the GridCellEdit watcher reports a change.
 * They then call modifyParameter, which validates the value and writes it into the matching
 * Parameters entry. Folder-type cells are filled from a folder dialog on click and saved the same
 * way.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator
{
    public partial class fclsIEC61850ServerConfiguration : Form
    {
         /// <summary>
         /// Source of the grid rows and the place edited values are stored; it stays null under the
         /// parameterless constructor, while DisplayDgvParam and modifyParameter read its
         /// Parameters.
         /// </summary>
         GenericObject ServerData;
        /// <summary>
        /// Gets each editing control through Watch; the value handlers continue only while IsDirty
        /// reports a change for the grid.
        /// </summary>
        private EasyConnect.Configuration.GridCellEdit cellEdit = new EasyConnect.Configuration.GridCellEdit();

        public fclsIEC61850ServerConfiguration()
        {
            InitializeComponent();
            // Stores this form as the one that Instance returns.
            instance = this;
        }

        private static fclsIEC61850ServerConfiguration instance;
        /// <summary>
        /// Returns the stored form, or builds one with the parameterless constructor, which leaves
        /// ServerData unset.
        /// </summary>
        public static fclsIEC61850ServerConfiguration Instance()
        {
            if (instance == null)
            {
                instance = new fclsIEC61850ServerConfiguration();

            }
            return instance;
        }

        public fclsIEC61850ServerConfiguration(GenericObject genobj)
        {
            InitializeComponent();
            ServerData = genobj;
            // The grid is filled only after ServerData is assigned, because DisplayDgvParam reads
            // its Parameters table.
            DisplayDgvParam();
        }

        private void DisplayDgvParam()
        {
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();
            // With no Parameters table the grid is left empty.
            if (ServerData.Parameters != null)
            {
                parameters = ServerData.Parameters;
                EasyConnect.Configuration.dgvParamFns.DisplayParameters(this.dgvparametrs, parameters);
            }
        }

        /// <summary>
        /// Converts the current cell's edited text with GetXmlValue and validates it, cancelling
        /// the edit on failure. With isModify true, a valid non-null value is written into the
        /// entry with the same key in ServerData.Parameters, and keys not in the table are ignored.
        /// </summary>
        private void modifyParameter(bool isModify)
        {
            Parameter param = (Parameter)this.dgvparametrs.Rows[dgvparametrs.CurrentCell.RowIndex].Tag;
            String s = param.GetXmlValue(Convert.ToString(dgvparametrs.CurrentCell.EditedFormattedValue));
            if (!EasyConnect.Configuration.dgvParamFns.ValidateParam(null, param, s))
            {
                dgvparametrs.CancelEdit();

            }
            else if (isModify)
            {
                if (s != null)
                {
                        if (ServerData.Parameters.ContainsKey(param.Key))
                        {
                            ((Parameter)ServerData.Parameters[param.Key]).CellValue = s;
                            // The row's Tag is pointed at the stored entry, so later reads of this
                            // row see the saved object.
                            dgvparametrs.Rows[dgvparametrs.CurrentCell.RowIndex].Tag = ((Parameter)ServerData.Parameters[param.Key]);
                        }
                    
                }
                else
                {
                    dgvparametrs.CancelEdit();
                }
            }

        }
        private void dgvServerConfuguration_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
         
        }

        private void dgvparametrs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Applied is called before the value is handled, marking this change as taken by
                // this handler.
                if (cellEdit.IsDirty(dgvparametrs))
                {
                    cellEdit.Applied();
                   
                    Parameter param = (Parameter)dgvparametrs.Rows[dgvparametrs.CurrentCell.RowIndex].Tag;
                    String previousValue = param.CellValue;
                    // Only these four control types are saved here; cells of other types are left
                    // to the grid.
                    if (param.DisplayControl == GlobalData.GridViewControlType.TEXTBOX || param.DisplayControl == GlobalData.GridViewControlType.FILEOPEN || param.DisplayControl == GlobalData.GridViewControlType.COMBOBOX || param.DisplayControl == GlobalData.GridViewControlType.IPADDRESS)
                    {

                        Parameter p = (Parameter)dgvparametrs.Rows[dgvparametrs.CurrentCell.RowIndex].Tag;
                        String value = p.GetXmlValue(Convert.ToString(dgvparametrs.CurrentCell.EditedFormattedValue));
                        // A null or empty converted value cancels the edit before modifyParameter
                        // runs, so a blank is never stored.
                        if (String.IsNullOrEmpty(value))
                        {
                            this.dgvparametrs.CancelEdit();
                            return;
                        }
                        this.modifyParameter(true);
                        // The cell is rewritten from the Tag's CellValue, so a rejected edit shows
                        // the earlier value again.
                        dgvparametrs.CurrentCell.Value = param.CellValue;

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported and the pending edit is dropped.
                MessageBox.Show(ex.Message, Resource.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.dgvparametrs.CancelEdit();
            }
        }

        private void dgvparametrs_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Hands each editing control to the watcher so that IsDirty can tell whether the user
            // changed the cell.
            cellEdit.Watch(e.Control);
        }

        private void dgvparametrs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks give RowIndex -1 and are skipped, and only cells in column index 1
                // open the dialog.
                if (e.RowIndex > -1 && e.ColumnIndex == 1)
                {
                    Parameter param = (Parameter)dgvparametrs.Rows[e.RowIndex].Tag;
                    if (param.DisplayControl == GlobalData.GridViewControlType.FILEOPEN)
                    {
                        FolderBrowserDialog folderdlg = new FolderBrowserDialog();
                        folderdlg.ShowNewFolderButton = true;
                        DialogResult result = folderdlg.ShowDialog();
                        if (result.Equals(DialogResult.OK))
                        {
                            // The chosen folder is put into the cell and saved here through
                            // modifyParameter, as a value set in code leaves the cell clean.
                            dgvparametrs.CurrentCell.Value = folderdlg.SelectedPath;
                            this.modifyParameter(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void dgvparametrs_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvparametrs))
                {
                    Parameter param = (Parameter)dgvparametrs.Rows[dgvparametrs.CurrentCell.RowIndex].Tag;
                    String previousValue = param.CellValue;
                    if (param.DisplayControl == GlobalData.GridViewControlType.TEXTBOX || param.DisplayControl == GlobalData.GridViewControlType.FILEOPEN || param.DisplayControl == GlobalData.GridViewControlType.COMBOBOX || param.DisplayControl == GlobalData.GridViewControlType.IPADDRESS)
                    {

                        Parameter p = (Parameter)dgvparametrs.Rows[dgvparametrs.CurrentCell.RowIndex].Tag;
                        String value = p.GetXmlValue(Convert.ToString(dgvparametrs.CurrentCell.EditedFormattedValue));
                        // An access point name must be 2 to 20 characters, start with a letter and
                        // contain only letters, digits and '_'. For example, "AP_1" passes, "1AP"
                        // fails the first-letter check and "A" fails the length check. Each
                        // failure shows a message, cancels the edit and returns without storing.
                        if (p.Key == "ACCESSPT")
                        {
                            if (!string.IsNullOrEmpty(value))
                            {

                                if (value.Length >= 2 && value.Length <= 20)
                                {
                                    if (Char.IsLetter(value[0]))
                                    {
                                        // The '+' in the pattern needs at least one character
                                        // after the first letter, which matches the two-character
                                        // minimum.
                                        if (!System.Text.RegularExpressions.Regex.IsMatch(value, "^[a-zA-Z][a-zA-Z0-9_]+$"))
                                        {
                                            MessageBox.Show("Only Alphabets,Numbers and '_' are allowed", "Accesspoint Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            this.dgvparametrs.CancelEdit();
                                            return;
                                        }
                                    }
                                    else { MessageBox.Show("Name should Start With Alphabet only(Alphabets,Numbers and _ are only allowed)", "Accesspoint Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); this.dgvparametrs.CancelEdit(); return; }
                                }
                                else
                                {
                                    MessageBox.Show("Invalid Name - Range(2-20 characters)", "Acesspoint Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.dgvparametrs.CancelEdit();
                                    return;
                                }


                            }
                            else
                            {
                                MessageBox.Show("Invalid Name(Atlest 2 character)", "Acesspoint Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.dgvparametrs.CancelEdit();
                                return;
                            }

                        }

                        // Values for other keys, and access point names that passed, take the
                        // usual validate-and-store path.
                        this.modifyParameter(true);
                        dgvparametrs.CurrentCell.Value = param.CellValue;

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.dgvparametrs.CancelEdit();
            }
        }
    }
}
