/*
 * Dialog that collects a name, template and page type for a new HMI page of one device. The
 * constructor fills the read-only project, model and device-type fields and a one-entry template
 * list from the device's model. On OK, btnOk_Click normalises the name into the shared pagename
 * field and validates it against naming rules and the files already in the device's HMI folder.
 * For a pop-up page it also records the name in popupconfig.xml, creating that file first if
 * needed. After the dialog closes, getPageDetails returns the chosen values.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.DBManagement;
using EasyConnect.GlobalData;
using EasyConnect.Configuration;
using System.Text.RegularExpressions;
using System.Xml;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration;
using System.IO;


namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration
{
    /// <summary>
    /// Represents the window that is used to create a new HMI page
    /// </summary>
    public class fclsCreatePage : Form
    {
        #region controls

        private Panel pnlTop;
        private Panel pnlLeft;
        private Panel pnlRight;
        private Panel pnlBottom;
        private Panel pnlMain;
        private Label lblProjectName;
        private ComboBox cmbPageType;
        private Label lblPageType;
        private ComboBox cmbTemplate;
        private Label label4;
        private TextBox txtPage;
        private Label lblPage;
        private TextBox txtDeviceType;
        private Label lblDeviceType;
        private TextBox txtModel;
        private Label lblModel;
        private TextBox txtProject;
        private GroupBox groupBox1;
        private GroupBox grpBtns;
        private Button btnCancel;
        private Button btnOk;

        #endregion controls

        #region variables

        /// <summary>
        /// Defines the ProjectFileController
        /// </summary>
        ProjectFileController projectCtlr = null;

        /// <summary>
        /// Defines the devID
        /// </summary>
        string devID = string.Empty;

        /// <summary>
        /// Defines the conv
        /// </summary>
        ConverterList conv = ConverterList.NULL;

        /// <summary>
        /// Defines the configCtr
        /// </summary>
        ConfigurationController configCtr = null;

        /// <summary>
        /// Set on every OK click to the trimmed, upper-cased page name and read by validation,
        /// popup insertion and getPageDetails; it stays empty until OK is clicked.
        /// </summary>
        string pagename = string.Empty;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructor

        /// <summary>
        /// Creates the window for the given device.
        /// </summary>
        /// <param name="deviceID">deviceID value is passed as input.</param>
        public fclsCreatePage(string deviceID)
        {
            // InitializeComponent must run first because initForm writes into the controls, and
            // devID must be assigned before initForm because the model lookup uses it.
            InitializeComponent();
            projectCtlr = ProjectFileController.Instance();
            configCtr = ConfigurationController.Instance();
            devID = deviceID;
            initForm();
        }

        #endregion constructor

        #region methods

        /// <summary>
        /// method to initialize the screens control.
        /// </summary>
        private void initForm()
        {
            txtProject.Text = projectCtlr.WorkingFolder;
            conv = configCtr.GetDeviceModel(devID);
            txtModel.Text = conv.ToString();

            // SelectedIndex 0 relies on TemplateList returning at least one entry, which holds
            // only for the models listed in its switch.
            cmbTemplate.DataSource = TemplateList(conv);
            cmbTemplate.SelectedIndex = 0;
            txtDeviceType.Text = getDeviceType(conv);

        }

        /// <summary>
        /// method to get the template list to current screen.
        /// </summary>
        /// <param name="conv">conv info is passed as input.</param>
        /// <returns>return the collection as output</returns>
        private ArrayList TemplateList(ConverterList conv)
        {
            // A known model gives a single entry: "RTU" for the SYNC2101/SYNC2111 models and
            // "Gateway" for the SYNC3000/SYNC4000 models. Any other model gives an empty list.
            ArrayList templates = new ArrayList();
            switch (conv)
            {
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                    
                        templates.Add("RTU");
                        break;
                       
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                case ConverterList.SYNC4000CCG:
                    
                        templates.Add("Gateway");
                        break;
            }
            return templates;
        }
        /// <summary>
        /// method to get the device type to current screen.
        /// </summary>
        /// <param name="conv">conv info is passed as input.</param>
        /// <returns>return the string as output</returns>
        private string getDeviceType(ConverterList conv)
        {
            // Uses the same two model groups as TemplateList, so a "Gateway" template always pairs
            // with "DCU" and an "RTU" template with "RTU"; an unknown model gives an empty string.
            string deviceType = string.Empty;
            switch (conv)
            {
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                case ConverterList.SYNC4000CCG:
                    deviceType = "DCU";
                    break;
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                    deviceType = "RTU";
                    break;

            }
            return deviceType;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult on a modal form closes it. Cancel tells the caller that no
            // page was defined.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// method to create the web page in hmi.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Normalisation example: "  main_1 " becomes "MAIN_1". Every later check and the XML
            // element name use this form, not the raw text.
            pagename = txtPage.Text.Trim().ToUpper();

            // Validation runs before the folder or any XML file is touched, so a rejected name
            // leaves the disk unchanged.
            if (!ValidateForm()) return;

            // The HMI folder is created if missing so that popupconfig.xml can be written into it.
            if (!Directory.Exists(projectCtlr.GetHMIFolder(devID)))
            {
                Directory.CreateDirectory(projectCtlr.GetHMIFolder(devID));
            }
            string filepath = projectCtlr.GetHMIFolder(devID);

            // Compared against the literal "PopUp", while the combo entries come from the form
            // resources. The pop-up branch runs only when that resource text matches exactly.
            if (cmbPageType.SelectedItem.ToString() == "PopUp")
            {
                // A missing config file is first created with an empty root so that
                // insertPopupName can load it.
                if (!File.Exists(filepath + "\\popupconfig.xml"))
                {
                    createPopupConfigFile(filepath + "\\popupconfig.xml");
                }
                insertPopupName(filepath + "\\popupconfig.xml");
            }

            // OK is set only after the folder and XML work finishes, so an exception there leaves
            // the dialog without an OK result.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// method to get the details of the new page.
        /// </summary>
        /// <returns>return the page name, template and page type as output</returns>
        public object[] getPageDetails()
        {
           // Fixed layout: [0] page name, [1] template text, [2] page type text. An unselected
           // combo yields "" instead of null.
           object[] PageDetails=new object[3];
           PageDetails[0] = pagename;
           if (cmbTemplate.SelectedItem != null)
              PageDetails[1] = cmbTemplate.SelectedItem.ToString();
           else
               PageDetails[1] = "";
           if (cmbPageType.SelectedItem != null)
               PageDetails[2] = cmbPageType.SelectedItem.ToString();
           else
               PageDetails[2] = "";

            return PageDetails;

        }

        /// <summary>
        /// Checks run in a fixed order. The first failing check shows its message and returns
        /// false, so the user sees only one error per click.
        /// </summary>
        private bool ValidateForm()
        {
            if (string.IsNullOrEmpty(pagename))
            {
                MessageBox.Show(Resource.pleaseenterapagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // Allows only ASCII letters, digits and underscore. The * would accept an empty
            // string, but the empty case was already rejected above.
            Regex regAlphaNumPat = new Regex("^[a-zA-Z0-9_]*$");
            bool isPathValid = regAlphaNumPat.IsMatch(pagename);
            if (!isPathValid)
            {
                MessageBox.Show(Resource.thefilenameisinvalidpleaseenteravalidpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // Example: "1PAGE" and "_PAGE" pass the pattern but fail here; "PAGE_1" passes.
            if (!char.IsLetter(pagename[0]))
            {
                MessageBox.Show(Resource.thefirstcharacteroffilenamemustbeanalphabet+"\n"+Resource.pleaseenteravalidpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            if (GenericFunctions.isHMIKeyword(pagename))
            {
                MessageBox.Show(Resource.thegivenpagenameisnotvalidpleaseenteravalidpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }


          // Any file in the HMI folder whose name without extension equals the page name blocks
          // it, whatever the extension, for example MAIN_1.xml or MAIN_1.htm for MAIN_1. If the
          // folder doesn't exist yet, nothing can clash.
          if(Directory.Exists(projectCtlr.GetHMIFolder(devID)))
          {
              string[] fileList = Directory.GetFiles(projectCtlr.GetHMIFolder(devID));
              foreach (string s1 in fileList)
              {
                  if (Path.GetFileNameWithoutExtension(s1) == pagename)
                  {
                      MessageBox.Show(Resource.apagewithgivenpagenamealreadyexists + "\n" + Resource.pleaseenteranewpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                      return false;
                  }
              }
            }
            // Text is empty when no item is selected in a DropDownList combo, which is how a
            // missing selection is detected.
            if (string.IsNullOrEmpty(cmbTemplate.Text))
            {
                MessageBox.Show(Resource.pleaseselectatemplatefromthelist, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            if (string.IsNullOrEmpty(cmbPageType.Text))
            {
                MessageBox.Show(Resource.pleaseselectapagetypefromthelist, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            

            return true;
        }

        /// <summary>
        /// method to create the popup config file in hmi.
        /// </summary>
        /// <param name="filepath">path of the popup config file is passed as input.</param>
        private void createPopupConfigFile(string filepath)
        {
            // Writes a document containing only an empty POPUPCONFIG root element, replacing
            // anything at the path.
            XmlDocument doc = new XmlDocument();
            XmlNode popupconfignode = doc.CreateElement("POPUPCONFIG");
            doc.AppendChild(popupconfignode);

            doc.Save(filepath);
        }

        /// <summary>
        /// method to insert name for popup in hmi.
        /// </summary>
        /// <param name="filepath">path of the popup config file is passed as input.</param>
        private void insertPopupName(string filepath)
        {
            XmlDocument doc = new XmlDocument();
            // With the resolver cleared, loading does not fetch any external entities or DTDs that
            // the file refers to.
            doc.XmlResolver = null;
            doc.Load(filepath);
            // If no POPUPCONFIG element is found, nothing is added, but the document is still
            // saved back unchanged.
            XmlNode popupconfig = doc.SelectSingleNode("//POPUPCONFIG");
            if (popupconfig != null)
            {
                // The page name becomes both the element name and its text, for example
                // <MAIN_1>MAIN_1</MAIN_1>. The validation rules (letter first, then letters,
                // digits or underscore) keep it a legal XML element name.
                XmlNode popupname = doc.CreateElement(pagename);
                popupname.InnerText = pagename;
                popupconfig.AppendChild(popupname);
            }
            doc.Save(filepath);

        }

        #endregion methods

        #region designer

        /// <summary>
        /// Releases the designer component container when disposing explicitly, then lets the base
        /// Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies their text, size and position from the form's resources.
        /// The two page-type entries come from those resources, and the OK and Cancel click
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsCreatePage));
            this.pnlTop = new Panel();
            this.pnlLeft = new Panel();
            this.pnlRight = new Panel();
            this.pnlBottom = new Panel();
            this.pnlMain = new Panel();
            this.grpBtns = new GroupBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.groupBox1 = new GroupBox();
            this.lblProjectName = new Label();
            this.cmbPageType = new ComboBox();
            this.txtProject = new TextBox();
            this.lblPageType = new Label();
            this.lblModel = new Label();
            this.txtPage = new TextBox();
            this.lblPage = new Label();
            this.cmbTemplate = new ComboBox();
            this.txtModel = new TextBox();
            this.label4 = new Label();
            this.txtDeviceType = new TextBox();
            this.lblDeviceType = new Label();
            this.pnlMain.SuspendLayout();
            this.grpBtns.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlLeft
            // 
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpBtns);
            this.pnlMain.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // grpBtns
            // 
            this.grpBtns.Controls.Add(this.btnCancel);
            this.grpBtns.Controls.Add(this.btnOk);
            resources.ApplyResources(this.grpBtns, "grpBtns");
            this.grpBtns.Name = "grpBtns";
            this.grpBtns.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblProjectName);
            this.groupBox1.Controls.Add(this.cmbPageType);
            this.groupBox1.Controls.Add(this.txtProject);
            this.groupBox1.Controls.Add(this.lblPageType);
            this.groupBox1.Controls.Add(this.lblModel);
            this.groupBox1.Controls.Add(this.txtPage);
            this.groupBox1.Controls.Add(this.lblPage);
            this.groupBox1.Controls.Add(this.cmbTemplate);
            this.groupBox1.Controls.Add(this.txtModel);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtDeviceType);
            this.groupBox1.Controls.Add(this.lblDeviceType);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblProjectName
            // 
            resources.ApplyResources(this.lblProjectName, "lblProjectName");
            this.lblProjectName.Name = "lblProjectName";
            // 
            // cmbPageType
            // 
            this.cmbPageType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPageType.FormattingEnabled = true;
            this.cmbPageType.Items.AddRange(new object[] {
            resources.GetString("cmbPageType.Items"),
            resources.GetString("cmbPageType.Items1")});
            resources.ApplyResources(this.cmbPageType, "cmbPageType");
            this.cmbPageType.Name = "cmbPageType";
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            this.txtProject.ReadOnly = true;
            // 
            // lblPageType
            // 
            resources.ApplyResources(this.lblPageType, "lblPageType");
            this.lblPageType.Name = "lblPageType";
            // 
            // lblModel
            // 
            resources.ApplyResources(this.lblModel, "lblModel");
            this.lblModel.Name = "lblModel";
            // 
            // txtPage
            // 
            resources.ApplyResources(this.txtPage, "txtPage");
            this.txtPage.Name = "txtPage";
            // 
            // lblPage
            // 
            resources.ApplyResources(this.lblPage, "lblPage");
            this.lblPage.Name = "lblPage";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTemplate, "cmbTemplate");
            this.cmbTemplate.Name = "cmbTemplate";
            // 
            // txtModel
            // 
            resources.ApplyResources(this.txtModel, "txtModel");
            this.txtModel.Name = "txtModel";
            this.txtModel.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtDeviceType
            // 
            resources.ApplyResources(this.txtDeviceType, "txtDeviceType");
            this.txtDeviceType.Name = "txtDeviceType";
            this.txtDeviceType.ReadOnly = true;
            // 
            // lblDeviceType
            // 
            resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
            this.lblDeviceType.Name = "lblDeviceType";
            // 
            // fclsCreatePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "fclsCreatePage";
            this.pnlMain.ResumeLayout(false);
            this.grpBtns.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion designer
    }
}
