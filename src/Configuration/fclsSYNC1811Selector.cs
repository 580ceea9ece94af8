/*
 * First step of a SYNC1811 set-up, built around the converter's DEVTYPE parameter. The constructor
 * labels the two radio buttons from the first two entries of its display list and checks one from
 * the stored value. Next writes "2" or "1" through the controller before opening the parameter
 * form with this dialog as owner. Only that form's OK or Cancel closes this one. Cancel deletes
 * the converter element, and there is no other way out, because the control box is hidden and no
 * CancelButton is set for Escape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// First page of the SYNC1811 set-up: the dial-up type of the new device (its DEVTYPE). Next
    /// sets it and runs the parameter pages; their OK ends the set-up with OK, their Back returns
    /// here. Cancel removes the device that was added for the set-up.
    /// </summary>
    public class fclsSYNC1811Selector : Form
    {
        private GenericObject converter;
        private string devID;
        private ConfigurationController configCtrl;
        private RadioButton rbExternal;
        private RadioButton rbSelf;
        private Button btnNext;
        private Button btnCancel;

        public fclsSYNC1811Selector(GenericObject converter, string devID)
        {
            this.converter = converter;
            this.devID = devID;
            configCtrl = ConfigurationController.Instance();
            InitializeComponent();
            // The cast requires the DEVTYPE entry to be a Parameter, and its DisplayList must hold
            // at least two ComboBoxRange entries.
            Parameter devType = (Parameter)converter.Parameters["DEVTYPE"];
            rbExternal.Text = ((ComboBoxRange)devType.DisplayList[0]).displayText;
            rbSelf.Text = ((ComboBoxRange)devType.DisplayList[1]).displayText;
            // Only "2" selects the second option; any other stored value, such as "1" or empty,
            // selects the first.
            rbSelf.Checked = devType.XmlInnerText == "2";
            rbExternal.Checked = !rbSelf.Checked;
        }

        private void InitializeComponent()
        {
            this.rbExternal = new RadioButton();
            this.rbSelf = new RadioButton();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.rbExternal.Location = new Point(20, 20);
            this.rbExternal.Size = new Size(250, 24);
            this.rbSelf.Location = new Point(20, 50);
            this.rbSelf.Size = new Size(250, 24);
            this.btnNext.Text = "Next";
            this.btnNext.Location = new Point(114, 90);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(195, 90);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.rbExternal);
            this.Controls.Add(this.rbSelf);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnNext;
            this.Text = "SYNC1811 Device Type";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(284, 125);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                Parameter devType = (Parameter)converter.Parameters["DEVTYPE"];
                // Uses the same mapping the constructor reads: second option gives "2", first
                // gives "1".
                string value = rbSelf.Checked ? "2" : "1";
                List<Parameter> changedParams;
                // Written before the parameter form opens, so that form works on the device with
                // the new type already applied.
                configCtrl.ModifyParameter(converter.Elementkey, devType, value, out changedParams, UpdateType.MODIFY);

                fclsSYNC1811Params paramsForm = new fclsSYNC1811Params(converter, devID, this);
                DialogResult result = paramsForm.ShowDialog(this);
                // Any other result from the parameter form leaves this dialog open, so the type
                // can be chosen again.
                if (result == DialogResult.OK)
                    this.DialogResult = DialogResult.OK;
                else if (result == DialogResult.Cancel)
                    this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                // A failure in the modify step or in the parameter form keeps this dialog open.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Removes the device added for the set-up, so cancelling leaves no half-configured
            // converter behind.
            configCtrl.DeleteElement(converter.Elementkey);
        }
    }
}
