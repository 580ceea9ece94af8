/*
 * Collects one non-negative integer and appends it, with any operator tokens, to the logic
 * expression of a master row. displayform stores the operator kind, sets the caption and prompt,
 * and opens the form modally. On OK, validateFormDetails checks the entry against that operator's
 * range, and then btnOk_Click passes the tokens to AddToLogicExp. btnVal is read at every step.
 */
using System;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.LogicInterface
{
    public class fclsLogicShiftBitsPopup : Form
    {
        #region private fields
        /// <summary>
        /// Holds "&gt;&gt;", "&lt;&lt;", "[]" or "Number"; any other value keeps the default
        /// caption, passes every range check and appends nothing.
        /// </summary>
        private string btnVal;
        /// <summary>
        /// Receives the tokens on OK, so displayform must set it before the form is shown.
        /// </summary>
        private fclsLogicInterfaceMasterRow LogicMasterRow;
        private DataGridView dgvparameters;
        private Panel panel1;
        private Label lblShiftBits;
        private TextBox txtboxBits;
        private Button btnOk;
        private Label label1;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region public constructors
        public fclsLogicShiftBitsPopup()
        {
            InitializeComponent();
        }
        #endregion

        #region public methods
        public void displayform(fclsLogicInterfaceMasterRow fimr, string btnValue, DataGridView dgvparam, TextBox dgvExpEditingTxtBx)
        {
            // Clearing the box first makes each call start with an empty entry.
            txtboxBits.Text = string.Empty;
            btnVal = btnValue;
            LogicMasterRow = fimr;
            dgvparameters = dgvparam;
            if (btnVal.Equals(">>"))
            {
                this.Text = Resource.shiftoperation;
                lblShiftBits.Text = Resource.enterthebitstobeshiftedright;
            }
            if (btnVal.Equals("<<"))
            {
                this.Text = Resource.shiftoperation;
                lblShiftBits.Text = Resource.enterthebitstobeshiftedleft;
            }
            if (btnVal.Equals("[]"))
            {
                this.Text = Resource.splitoperation;
                lblShiftBits.Text = Resource.enterthebitposition;
            }
            if (btnVal.Equals("Number"))
            {
                this.Text = Resource.constant;
                lblShiftBits.Text = Resource.entertheconstant;
            }
            // Blocks until OK or Cancel; btnOk_Click has already appended the tokens, so the
            // result needs no handling.
            if (this.ShowDialog() == DialogResult.OK)
            {
            }
        }
        #endregion
        
        #region private methods
        /// <summary>
        /// A conversion that throws on non-numeric text lands in the catch, which reports it and
        /// appends nothing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txtTest = new TextBox();
                if (!this.validateFormDetails()) return;
                long longStatusCode = Convert.ToInt64(txtboxBits.Text);
                // For example, position 5 appends "[", "5", "]", and a right shift of 3 appends
                // ">>" then "3".
                if (btnVal == "[]")
                {
                    LogicMasterRow.AddToLogicExp("[");
                    LogicMasterRow.AddToLogicExp(txtboxBits.Text);
                    LogicMasterRow.AddToLogicExp("]");
                }
                else if (btnVal == "<<" || btnVal == ">>")
                {
                    LogicMasterRow.AddToLogicExp(btnVal);
                    LogicMasterRow.AddToLogicExp(txtboxBits.Text);
                }
                else if (btnVal == "Number")
                {
                    LogicMasterRow.AddToLogicExp(txtboxBits.Text);
                }
                // Setting DialogResult closes the modal form and makes ShowDialog return OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exe)
            {
                this.DialogResult = DialogResult.Cancel;
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the entered digits prefixed with "K", for example "K12" for 12, without
        /// validating them.
        /// </summary>
        public string GetXMLValue()
        {
            string strStatus = "K" + txtboxBits.Text;
            return strStatus;
        }
        
        /// <summary>
        /// Closing a modal form without setting DialogResult yields Cancel, so nothing is appended.
        /// </summary>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Lets through numeric characters and control keys such as Backspace, so typed input has
        /// no sign or decimal point.
        /// </summary>
        private void txtboxBits_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsNumber(e.KeyChar))
            {
                e.Handled = false;
            }
            else if (char.IsControl(e.KeyChar))
                e.Handled = false;
            else
                e.Handled = true;
        }
        private bool validateFormDetails()
        {
            try
            {
                // An empty entry is rejected for every operator, with a message only for the four
                // known ones.
                if (String.IsNullOrEmpty(txtboxBits.Text))
                {
                    if (btnVal.Equals(">>") || btnVal.Equals("<<"))
                        MessageBox.Show(Resource.enteravalueforbitshiftoperation, Resource.logicexpression, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (btnVal.Equals("[]"))
                        MessageBox.Show(Resource.enteravalueforbitpositionoperation, Resource.logicexpression, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (btnVal.Equals("Number"))
                        MessageBox.Show(Resource.enteravaluebetween1and4294967295, Resource.logicexpression, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // A single digit skips the conversion because 0 to 9 all fall within 0 to 31; "45"
                // has two digits and exceeds 31, so it is rejected.
                if (btnVal == "[]" && (txtboxBits.Text.Length >= 2 && Convert.ToInt64(txtboxBits.Text) > 31))
                {
                    MessageBox.Show(Resource.enteravaluebetween0and31, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if ((btnVal == "<<" || btnVal == ">>") && ((txtboxBits.Text.Length >= 2 && Convert.ToInt64(txtboxBits.Text) > 32 || Convert.ToInt64(txtboxBits.Text) == 0)))
                {
                    // Shifts allow 1 to 32: zero is refused at any length, while "33" is
                    // converted, exceeds 32 and fails.
                    MessageBox.Show(Resource.enteravaluebetween1and32, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (btnVal == "Number" && (txtboxBits.Text.Length >= 10 && Convert.ToInt64(txtboxBits.Text) > 4294967295 || Convert.ToInt64(txtboxBits.Text) == 0))
                {
                    // Constants allow 1 to 4294967295; fewer than ten digits cannot exceed that,
                    // so only longer entries are compared.
                    MessageBox.Show(Resource.enteravaluebetween1and4294967295, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (OverflowException)
            {
                // Digit strings beyond Int64.MaxValue overflow the conversion; a FormatException
                // is not caught here and reaches btnOk_Click.
                MessageBox.Show(Resource.valueistoolargefortheselectedoperation, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region private and protected methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources; the code adds the controls to
        /// the panel and wires the click and key-press handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsLogicShiftBitsPopup));
            this.panel1 = new Panel();
            this.btnCancel = new Button();
            this.lblShiftBits = new Label();
            this.txtboxBits = new TextBox();
            this.btnOk = new Button();
            this.label1 = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.lblShiftBits);
            this.panel1.Controls.Add(this.txtboxBits);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click_1);
            // 
            // lblShiftBits
            // 
            resources.ApplyResources(this.lblShiftBits, "lblShiftBits");
            this.lblShiftBits.Name = "lblShiftBits";
            // 
            // txtboxBits
            // 
            resources.ApplyResources(this.txtboxBits, "txtboxBits");
            this.txtboxBits.Name = "txtboxBits";
            this.txtboxBits.KeyPress += new KeyPressEventHandler(this.txtboxBits_KeyPress);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // fclsLogicShiftBitsPopup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Name = "fclsLogicShiftBitsPopup";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
