/*
 * Lets the user pick a device model in three cascading steps and hand its converter list to the
 * configuration controller. Choosing the SYNC or OTHER radio fills the series box with generated
 * radio buttons from ApplicationData, and checking a series rebuilds the model box from that
 * series' variants. Each level checks its first entry in code, so one selection runs the whole
 * chain down to selectedModel. The boxes are resized to their row counts and stacked by
 * adjustHeights, and OK adds the chosen model only when the controller accepts another device.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace EasyConnect.Configuration
{
    public partial class fclsModels : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Assigned after the initial cascade from fillSyncOtherList has already run; only the OK
        /// handler reads it.
        /// </summary>
        private ConfigurationController configCtrl;
        private List<string> syncSeries;
        private List<string> otherSeries;
        /// <summary>
        /// Rebuilt by fillModelList each time a series radio becomes checked.
        /// </summary>
        private List<string> modelList;
        /// <summary>
        /// Model key without its description; empty until a model radio is checked, and OK does
        /// nothing while it is empty.
        /// </summary>
        private string selectedModel = string.Empty;
        private static fclsModels instance;

        public fclsModels()
        {
            InitializeComponent(); 
            resetControls();
            fillSyncOtherList();
            configCtrl = ConfigurationController.Instance();
        }

        private void resetControls()
        {
            grpBoxSeries.Visible = false;
            grpModels.Visible = false;
            btnOk.Enabled = false;
        }

        /// <summary>
        /// Lists every seriesDict key except Others as "key : value[1]", plus a fixed SYNC and KSGL
        /// list.
        /// </summary>
        private void fillSyncOtherList()
        {
            syncSeries = new List<string>();
            foreach(var item in ApplicationData.seriesDict)
            {
                if(item.Key != "Others")
                    syncSeries.Add(item.Key + " : " + item.Value[1]);
            }
            otherSeries = new List<string>();
            otherSeries.Add("SYNC");
            otherSeries.Add("KSGL");
            // Must come after InitializeComponent: checking rbSYNC fires mainRadio_CheckedChanged,
            // which builds the series and model boxes before the constructor returns.
            rbSYNC.Checked = true;
            
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(selectedModel))
                {
                    string modelName = selectedModel;
                
                    // Nothing is added here when the controller refuses another device.
                    if(configCtrl.CanAddDevice())
                    {
                        ConverterList converter = modelVariantMap.getConverterList(modelName);
                        configCtrl.AddConverter(converter);
                    }
                
                }

            }
            catch (Exception ex)
            {
                // Any failure in the lookup or add is shown as a warning, and the current
                // selection is kept.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs for both the radio being unchecked and the one being checked; the unchecking call
        /// only hides the model box and disables OK, while the checked call refills the series box.
        /// </summary>
        private void mainRadio_CheckedChanged(object sender, EventArgs e)
        {
            resetControls();
            RadioButton chkButton = (RadioButton)sender;
            grpBoxSeries.Visible = true;
            if (chkButton.Tag.ToString() == "SYNC" && chkButton.Checked)
            {
                resetControls();
                fillGroupBoxSeries(ApplicationData.syncSeries);
            }
            else if(chkButton.Tag.ToString() == "OTHER" && chkButton.Checked)
            {
                resetControls();
                fillGroupBoxSeries(ApplicationData.otherSeries);

            }
        }

        /// <summary>
        /// Lays out two columns 300 px apart and 30 px per row; height is 38 per row plus one row
        /// for an odd count, e.g. 5 entries give 2*38+38 = 114, while two or fewer entries use 50.
        /// </summary>
        private void fillGroupBoxSeries(List<string> list)
        {
            grpBoxSeries.Visible = true;
            grpBoxSeries.Controls.Clear();
            if (list.Count > 2)
            {
                if (list.Count % 2 > 0)
                    grpBoxSeries.Height = (list.Count / 2) * 38 + 38;
                else
                    grpBoxSeries.Height = (list.Count / 2) * 38;
            }
            else
                grpBoxSeries.Height = 50;
            grpBoxSeries.Width = 727;
            int Y = 20;
            int X = 10;
            int i = 0;
            for (int seriesCount = 0; seriesCount < list.Count; seriesCount++)
            {
                RadioButton chkb = new RadioButton();
                chkb.Text = list[seriesCount];
                chkb.Font = new Font(chkb.Font.Name, chkb.Font.Size, FontStyle.Bold);
                chkb.ForeColor = System.Drawing.SystemColors.ControlText;
                chkb.AutoSize = true;
                chkb.Location = new Point(X, Y);
                chkb.Tag = list[seriesCount];
                chkb.CheckedChanged += seriesRadio_CheckedChanged;
                X = X + 300;
                i++;
                if (i == 2)
                {
                    i = 0;
                    X = 10;
                    Y = Y + 30;
                }
                grpBoxSeries.Controls.Add(chkb);
            }
            // Checking the first generated radio fires seriesRadio_CheckedChanged, so a model list
            // appears without user input; an empty list adds no radio and the model box stays
            // hidden.
            foreach(Control c in grpBoxSeries.Controls)
            {
                if (c is RadioButton)
                {
                    ((RadioButton)c).Checked = true;
                    break;
                }
            }

        }

        /// <summary>
        /// Only the newly checked series does the work; OK is disabled here and re-enabled when
        /// fillGrpBoxModels checks its first model, so it stays off for a series with no models.
        /// </summary>
        private void seriesRadio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton chkButton = (RadioButton)sender;
            grpModels.Visible = true;
            if (chkButton.Checked)
            {
                btnOk.Enabled = false;
                fillModelList(chkButton.Tag.ToString());
                fillGrpBoxModels(modelList);
                adjustHeights();
            }
        }

        /// <summary>
        /// SYNC and KSGL pick by name prefix among the Others variants; each entry becomes "model :
        /// variantDict[model][1]".
        /// </summary>
        private void fillModelList(string tag)
        {
            modelList = new List<string>();
            if (tag == "SYNC")
            {
                foreach (string model in ApplicationData.variantList["Others"])
                {
                    string strTemp = model;
                    if(strTemp.StartsWith("SYNC"))
                        modelList.Add(strTemp + " : " + ApplicationData.variantDict[strTemp][1]);
                }
            }
            else if(tag == "KSGL")
            {
                foreach (string model in ApplicationData.variantList["Others"])
                {
                    string strTemp = model;
                    if (strTemp.StartsWith("KSGL"))
                        modelList.Add(strTemp + " : " + ApplicationData.variantDict[strTemp][1]);
                }
            }
            else
            {
                // Any other tag is "key : description" text, so it must contain ':'; e.g. "AB : x"
                // has ':' at 3, and Substring(0, 2) yields "AB".
                string strseries = tag.Substring(0, tag.IndexOf(":") - 1);
                foreach (string model in ApplicationData.variantList[strseries])
                {
                    string strTemp = model;
                    modelList.Add(strTemp + " : " + ApplicationData.variantDict[strTemp][1]);
                }
            }
        }

        /// <summary>
        /// Uses one column for up to four models and two above that; e.g. 3 models give 3*38 = 114
        /// px, 7 models give 3*38+38 = 152 px, and one model or none gives 50.
        /// </summary>
        private void fillGrpBoxModels(List<string> list)
        {
            grpModels.Visible = true;
            grpModels.Controls.Clear();
            int divideBymodels = 1;
            if (list.Count > 4)
                divideBymodels = 2;
            if(list.Count > divideBymodels)
            {
                if (list.Count % divideBymodels > 0)
                    grpModels.Height = (list.Count / divideBymodels) * 38 + 38;
                else
                    grpModels.Height = (list.Count / divideBymodels) * 38;
            }
            else
                grpModels.Height = 50;
            grpModels.Width = 727;
            int Y = 20;
            int X = 10;
            int i = 0;
            for (int modelcnt = 0; modelcnt < list.Count; modelcnt++)
            {
                RadioButton chkb = new RadioButton();
                chkb.Text = list[modelcnt];
                chkb.Font = new Font(chkb.Font.Name, chkb.Font.Size, FontStyle.Bold);
                chkb.ForeColor = System.Drawing.SystemColors.ControlText;
                chkb.AutoSize = true;
                
                chkb.Location = new Point(X, Y);
                chkb.Tag = list[modelcnt];
                chkb.CheckedChanged += modelRadio_CheckedChanged;
                // Set after the handler is attached, so modelRadio_CheckedChanged fills
                // selectedModel and enables OK for the first model.
                if (modelcnt == 0)
                    chkb.Checked = true;
                X = X + 300;
                i++;
                
                if (i == divideBymodels)
                {
                    i = 0;
                    X = 10;
                    Y = Y + 30;
                }
                
                grpModels.Controls.Add(chkb);
            }

        }

        /// <summary>
        /// OK is enabled on every change, including the uncheck of the previous model;
        /// selectedModel keeps the text before " : ".
        /// </summary>
        private void modelRadio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton chkButton = (RadioButton)sender;
           
            btnOk.Enabled = true;
            if (chkButton.Checked)
            {
                selectedModel = chkButton.Tag.ToString().Substring(0, chkButton.Tag.ToString().IndexOf(":") - 1);
            }
        }

        /// <summary>
        /// Called after both boxes are resized; stacks the model box and then the OK button 15 px
        /// below the control above each.
        /// </summary>
        private void adjustHeights()
        {
            grpModels.Location = new Point(grpBoxSeries.Location.X, grpBoxSeries.Location.Y + grpBoxSeries.Height + 15);
            btnOk.Location = new Point(btnOk.Location.X, grpModels.Location.Y + grpModels.Height + 15);
        }
    }
}
