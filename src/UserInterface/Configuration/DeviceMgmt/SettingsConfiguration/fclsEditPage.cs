/*
 * Renames one HMI page of a device and keeps the device's HMI files in step with the new name. The
 * constructor looks up the configuration object for the element key and derives its device ID. It
 * loads the current name and notes whether the page is a popup, which is decided by finding that
 * name in popupconfig.xml in the device's HMI folder. On OK, the typed name is trimmed,
 * upper-cased and validated. The page's entry is then rewritten in webconfig.xml for main pages or
 * in popupconfig.xml for popups, its .mimic, .map and .kbd files are renamed, and the object's
 * Name and displayName are set. The old name captured at load and the new name set by validation
 * are shared state that every later step reads, so validation must run before the rewrite and
 * rename steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.Configuration;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration
{
    public class fclsEditPage : Form
    {
        private GroupBox grpHMI;
        private Label lblPagename;
        private TextBox txtPagename;
        private GroupBox grpBtns;
        private Button btnCancel;
        private Button btnOk;

        /// <summary>
        /// Key of the configuration object being renamed; it is used both to fetch that object and
        /// to derive devID.
        /// </summary>
        string elementKey = string.Empty;
        ConfigurationController configCtlr = null;
        ProjectFileController projectCtlr = null;
        /// <summary>
        /// Device ID derived from elementKey; every file path in this form is built from that
        /// device's HMI folder.
        /// </summary>
        string devID = string.Empty;
        /// <summary>
        /// New name; stays empty until validateHMIParams runs, and then holds the trimmed,
        /// upper-cased text from the box.
        /// </summary>
        string pagename = string.Empty;
        /// <summary>
        /// Name captured at load; used to find the old config entry and the old page files to
        /// rename.
        /// </summary>
        string oldPagename = string.Empty;

        string tabName = string.Empty;
        /// <summary>
        /// Either "Main" or "PopUp", set once at load; btnOk_Click uses it to choose which config
        /// file to rewrite.
        /// </summary>
        string oldPageType = string.Empty;

        /// <summary>
        /// Constructor, to perform edit page operation
        /// </summary>
        /// <param name="elemntKey">unique identifier</param>
        public fclsEditPage(string elemntKey)
        {
            InitializeComponent();
            elementKey = elemntKey;
            projectCtlr = ProjectFileController.Instance();
            configCtlr = ConfigurationController.Instance();
            // Must run before initControls, because the popup lookup builds its path from devID.
            devID = KeyGenerator.GetDeviceID(elementKey);
            initControls();
        }

        /// <summary>
        /// Initialize controls
        /// </summary>
        private void initControls()
        {
            GenericObject genObj = configCtlr.GetObject(elementKey);

            // Both branches show the same name; they differ only in the page type they record.
            if (isPopUpExists(genObj.Name))
            {
                txtPagename.Text = genObj.Name;
                oldPageType = "PopUp";
            }
            else
            {
                txtPagename.Text = genObj.Name;
                oldPageType = "Main";
            }

            // Captured from the text box right after it is filled, so it equals the object's name
            // at the moment the form opens.
            oldPagename = txtPagename.Text;
        }
        
        /// <summary>
        /// Whether a PopUp exists
        /// </summary>
        private bool isPopUpExists(string name)
        {
            // The popup file sits in the device's HMI folder; when it is absent, or when no
            // matching element is found, the page counts as a main page.
            string hmiFolder = projectCtlr.GetHMIFolder(devID);
            string popUpCfgFile = hmiFolder + "\\" + "popupconfig.xml";
            if (File.Exists(popUpCfgFile))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(popUpCfgFile);
                XmlNode mainNode = xmlDoc.SelectSingleNode("//POPUPCONFIG");
                if (mainNode != null)
                {
                    // A path starting with "//" searches the whole document, so an element with
                    // this name anywhere in the file counts, not just one directly under
                    // POPUPCONFIG.
                    XmlNode node = mainNode.SelectSingleNode("//" + name);
                    if (node != null && node.NodeType == XmlNodeType.Element)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Get tabname
        /// </summary>
        /// <param name="pagename">pagename</param>
        /// <returns>tabname</returns>
        private string getTabname(string pagename)
        {
            string hmiFolder = projectCtlr.GetHMIFolder(devID);
            string webconfigPath = hmiFolder + "\\webconfig.xml";
            if (File.Exists(webconfigPath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(webconfigPath);
                XmlNode mainNode = xmlDoc.SelectSingleNode(".//pageconfig");
                if (mainNode != null)
                {
                    XmlNode childNode = mainNode.SelectSingleNode("//" + pagename);
                    if (childNode != null && childNode.NodeType == XmlNodeType.Element)
                    {
                        string[] contents = childNode.InnerText.Split(':');
                        return contents[0];
                    }
                }
            }

            return pagename;
        }

        /// <summary>
        /// Perform button's cancel click
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Perform button's ok click
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation also sets pagename; on failure it has already shown a message, and
                // returning leaves the dialog open so the name can be edited.
                if (!validateHMIParams())
                    return;

                // Any page type other than "Main" is treated as a popup, and its entry goes to
                // popupconfig.xml.
                if (oldPageType == "Main")
                {
                    modifyWebconfigFile();
                }
                else
                {
                    modifyPopUpConfigFile();
                }

                // Config entries are rewritten before the files are renamed; an exception in
                // either step is reported, and the dialog stays open with the OK result unset and
                // any earlier step left in place.
                renameFiles();

                // The in-memory object is renamed only after both file steps succeed, so a failure
                // leaves it under its old name.
                GenericObject genObj = configCtlr.GetObject(elementKey);
                // Name and displayName both receive the upper-cased name; for example, typing "
                // page2 " makes both "PAGE2".
                genObj.Name = genObj.displayName = pagename;

                // Setting DialogResult on a form shown modally closes it and returns OK to the
                // caller, which can then read getPageDetails.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Errors from reading or writing the XML files or from moving files are reported
                // here.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validate HMI parameters like pagename
        /// </summary>
        /// <returns>true, if success else false</returns>
        private bool validateHMIParams()
        {
            // Normalised before any check, so " main_2 " becomes "MAIN_2"; all later comparisons
            // and file names use this form.
            pagename  = txtPagename.Text.Trim().ToUpper();

            if (String.IsNullOrEmpty(pagename))
            {
                MessageBox.Show(Resource.pleaseenterapagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Only letters, digits and underscores may appear; for example, "PAGE-2" or "PAGE 2"
            // is rejected. The empty match this pattern allows has already been ruled out.
            string expString = "^[a-zA-Z0-9_]*$";
            Regex rgx = new Regex(expString);

            bool isValid = rgx.IsMatch(pagename);
            if (!isValid)
            {
                MessageBox.Show(Resource.thefilenameisinvalidpleaseenteravalidpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The first character must be a letter, so "2PAGE" and "_PAGE" are rejected even
            // though they pass the pattern.
            if (!Char.IsLetter(pagename[0]))
            {
                MessageBox.Show(
                    Resource.thefirstcharacteroffilenamemustbeanalphabet + "\n" +
                    Resource.pleaseenteravalidpagename,
                    Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Names that GenericFunctions.isHMIKeyword flags are refused.
            if (GenericFunctions.isHMIKeyword(pagename))
            {
                MessageBox.Show(Resource.thegivenpagenameisnotvalidpleaseenteravalidpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Stays false unless the HMI folder exists and contains webconfig.xml. Without it the
            // rename is blocked for both main and popup pages.
            bool isExists = false;
            if (Directory.Exists(ProjectFileController.Instance().GetHMIFolder(devID)))
            {
                // Each file in the folder is checked both as a possible name clash and for the
                // presence of webconfig.xml.
                string[] hmiFile = Directory.GetFiles(ProjectFileController.Instance().GetHMIFolder(devID));

                foreach (string eachFile in hmiFile)
                {
                    // The clash check is skipped when the name is unchanged, because the page's
                    // own files would otherwise match. For example, keeping "PAGE1" with
                    // PAGE1.mimic present still passes.
                    if (oldPagename != pagename)
                    {
                        // Any file whose base name equals the new name counts as a clash, whatever
                        // its extension. The comparison is ordinal and case-sensitive against the
                        // upper-cased name.
                        if (Path.GetFileNameWithoutExtension(eachFile) == pagename)
                        {
                            MessageBox.Show(Resource.apagewithgivenpagenamealreadyexists + "\n" + Resource.pleaseenteranewpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                    
                    if (Path.GetFileName(eachFile) == "webconfig.xml")
                    {
                        isExists = true;
                    }
                }
            }

            // Reached when the folder is missing or no webconfig.xml was found.
            if (!isExists)
            {
                MessageBox.Show(Resource.configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Remove pageconfig node
        /// </summary>
        private void removePageConfigNode()
        {
            string hmiFolder = projectCtlr.GetHMIFolder(devID);
            string configFilePath = hmiFolder + "\\webconfig.xml"; ;

            if (File.Exists(configFilePath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(configFilePath);

                XmlNode mainNode = xmlDoc.SelectSingleNode(".//pageconfig");
                if (mainNode != null)
                {
                    XmlNode childNode = mainNode.SelectSingleNode(".//" + oldPagename);
                    if (childNode != null)
                    {
                        mainNode.RemoveChild(childNode);
                    }
                }

                xmlDoc.Save(configFilePath);
            }
        }

        /// <summary>
        /// Remove popupconfig node
        /// </summary>
        private void removePopUpConfigNode()
        {
            string hmiFolder = projectCtlr.GetHMIFolder(devID);
            string configFilePath = hmiFolder + "\\popupconfig.xml"; ;

            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(configFilePath))
            {
                xmlDoc.Load(configFilePath);

                XmlNode mainNode = xmlDoc.SelectSingleNode(".//POPUPCONFIG");
                if (mainNode != null)
                {
                    XmlNode childNode = mainNode.SelectSingleNode(".//" + oldPagename);
                    if (childNode != null)
                    {
                        mainNode.RemoveChild(childNode);
                    }
                }

                xmlDoc.Save(configFilePath);
            }
        }

        /// <summary>
        /// modify webconfig file
        /// </summary>
        private void modifyWebconfigFile()
        {
            // Entries under pageconfig are elements named after the page, with text in the form
            // "tab:number". The old entry is removed and a new one is appended at the end of
            // pageconfig with the same text. For example, <PAGE1>Overview:3</PAGE1> becomes
            // <PAGE2>Overview:3</PAGE2>.
            string hmiFolder = projectCtlr.GetHMIFolder(devID);
            string configFilePath = hmiFolder + "\\webconfig.xml"; ;

            // Validation has already required this file, so the branch is taken in the OK path.
            if (File.Exists(configFilePath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Keeps the file's existing indentation and line breaks when it is saved back.
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(configFilePath);

                XmlNode mainNode = xmlDoc.SelectSingleNode(".//pageconfig");
                if (mainNode != null)
                {
                    // Defaults used when no old entry exists, which produce the text ":1": an
                    // empty tab name and tab number 1.
                    string tabNo = "1";
                    string tabName = string.Empty;
                    XmlNode oldChildNode = mainNode.SelectSingleNode(".//" + oldPagename);

                    if (oldChildNode != null)
                    {
                        // The tab name is trimmed but the number is kept as written. Text without
                        // a colon makes contents[1] throw, which btnOk_Click reports before any
                        // file is renamed.
                        string[] contents = oldChildNode.InnerText.Split(':');
                        tabName = contents[0].Trim();
                        tabNo   = contents[1];
                        mainNode.RemoveChild(oldChildNode);
                    }

                    // CreateElement uses the page name as an XML element name; validation
                    // guarantees it starts with a letter and holds only letters, digits and
                    // underscores.
                    XmlElement newChildNode = xmlDoc.CreateElement(pagename);
                    newChildNode.InnerText = tabName+":"+tabNo;                        
                    mainNode.AppendChild(newChildNode);
                }

                xmlDoc.Save(configFilePath);
            }
        }
        
        /// <summary>
        /// modify pupupconfig file
        /// </summary>
        private void modifyPopUpConfigFile()
        {
            // Popup entries are elements named after the page whose text is also the page name,
            // such as <PAGE2>PAGE2</PAGE2>.
            string hmiFolder = projectCtlr.GetHMIFolder(devID);
            string configFilePath = hmiFolder + "\\popupconfig.xml";

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode mainNode;
            // A missing file is first created with an empty POPUPCONFIG root, so the rename still
            // records the popup; the document is saved again once the entry has been added.
            if (!File.Exists(configFilePath))
            {
                mainNode = xmlDoc.CreateElement("POPUPCONFIG");
                xmlDoc.AppendChild(mainNode);
                xmlDoc.Save(configFilePath);
            }
            else
            {
                xmlDoc.Load(configFilePath); 
            }

            XmlNode mainParentNode = xmlDoc.SelectSingleNode(".//POPUPCONFIG");
            if (mainParentNode != null)
            {
                XmlNode oldChildNode = mainParentNode.SelectSingleNode(".//" + oldPagename);
                if (oldChildNode != null)
                {
                    mainParentNode.RemoveChild(oldChildNode);
                }

                // The new entry is appended last under POPUPCONFIG, so its position in the file
                // changes when an old entry is removed.
                XmlElement newChildNode = xmlDoc.CreateElement(pagename);
                newChildNode.InnerText = pagename;
                mainParentNode.AppendChild(newChildNode);
            }

            xmlDoc.Save(configFilePath);
        }

        /// <summary>
        /// Get page details
        /// </summary>
        /// <returns>an array containing oldpagename and newpagename</returns>
        public object[] getPageDetails()
        {
            // Index 0 is the old name and index 1 is the new name. The new name is empty if OK was
            // never clicked, and it equals the old name when the name was not changed.
            return new object[] { oldPagename, pagename };
        }
        
        /// <summary>
        /// Rename mimic, map and kbd files
        /// </summary>
        private void renameFiles()
        {
            // The three extensions are moved in a fixed order: .mimic, .map, then .kbd. A missing
            // file is skipped, and a move that throws leaves the earlier moves already done.
            string hmiFolder = projectCtlr.GetHMIFolder(devID);
            string mimicFileName = hmiFolder + "\\" + oldPagename + ".mimic";
            if (File.Exists(mimicFileName))
            {
                // File.Move throws if the target file already exists; validation rejects any other
                // file whose base name equals the new name.
                File.Move(mimicFileName, hmiFolder + "\\" + pagename + ".mimic");
            }

            string mapFileName = hmiFolder + "\\" + oldPagename + ".map";
            if (File.Exists(mapFileName))
            {
                File.Move(mapFileName, hmiFolder + "\\" + pagename + ".map");
            }

            string kbdFileName = hmiFolder + "\\" + oldPagename + ".kbd";
            if (File.Exists(kbdFileName))
            {
                File.Move(kbdFileName, hmiFolder + "\\" + pagename + ".kbd");
            }
        }

        /// <summary>
        /// modify HMI Related Files for edit page operation
        /// </summary>
        private void modifyHMIRelatedFiles(string destDevID)
        {
            try
            {
                string homeFolder = ProjectFileController.Instance().GetHMIFolder(destDevID);
                string filetoprocess = homeFolder + "\\" + pagename + ".kbd";

                if (File.Exists(filetoprocess))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.PreserveWhitespace = true;
                    xmlDoc.Load(filetoprocess);
                    XmlNodeList connectoins = xmlDoc.SelectNodes(".//Resource");

                    foreach (XmlNode eachconnection in connectoins)
                    {
                        XmlNode classExtractNode = eachconnection.FirstChild;
                        if (classExtractNode.Name == "CLASS" && classExtractNode.InnerText == "HMIContainer")
                        {
                            XmlNode idNode = eachconnection.SelectSingleNode(".//ID");
                            if (idNode != null)
                            {
                                idNode.InnerText = string.Empty;
                                idNode.InnerText = pagename;
                            }

                            XmlNode nameNode = eachconnection.SelectSingleNode(".//name");
                            if (nameNode != null)
                            {
                                nameNode.InnerText = string.Empty;
                                nameNode.InnerText = pagename;
                            }

                            break;
                        }
                    }

                    xmlDoc.Save(filetoprocess);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Remove popup links
        /// </summary>
        public void removePopupLinks()
        {
            // Looks at every .kbd and .mimic file in the device's HMI folder and removes each link
            // element whose inner XML equals the object's current Name. It should therefore be
            // called while that object still has the name to unlink.
            try
            {
                GenericObject genObj = configCtlr.GetObject(elementKey);
                string hmiFolder = ProjectFileController.Instance().GetHMIFolder(devID);

                foreach (string fileName in Directory.GetFiles(hmiFolder))
                {
                    XmlNodeList linkNodes = null;
                    if (Path.GetExtension(fileName).ToLower() == ".kbd" || Path.GetExtension(fileName).ToLower() == ".mimic")
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.PreserveWhitespace = true;
                        xmlDoc.Load(fileName);
                        // Elements named "Link" are used when any exist; "link" is searched only
                        // when a file has none, so a file never has both spellings processed.
                        linkNodes = xmlDoc.SelectNodes(".//Link");
                        if (linkNodes != null && linkNodes.Count == 0)
                        {
                            linkNodes = xmlDoc.SelectNodes(".//link");
                        }
                        // A file is rewritten whenever it contains link elements, even if none of
                        // them matched the name.
                        if (linkNodes != null && linkNodes.Count > 0)
                        {
                            foreach (XmlNode linkNode in linkNodes)
                            {
                                if (linkNode.InnerXml == genObj.Name)
                                {
                                    linkNode.ParentNode.RemoveChild(linkNode);
                                }
                            }
                            xmlDoc.Save(fileName);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer component container when it was created, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsEditPage));
            this.grpHMI = new System.Windows.Forms.GroupBox();
            this.grpBtns = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblPagename = new System.Windows.Forms.Label();
            this.txtPagename = new System.Windows.Forms.TextBox();
            this.grpHMI.SuspendLayout();
            this.grpBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpHMI
            // 
            this.grpHMI.Controls.Add(this.grpBtns);
            this.grpHMI.Controls.Add(this.lblPagename);
            this.grpHMI.Controls.Add(this.txtPagename);
            resources.ApplyResources(this.grpHMI, "grpHMI");
            this.grpHMI.Name = "grpHMI";
            this.grpHMI.TabStop = false;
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblPagename
            // 
            resources.ApplyResources(this.lblPagename, "lblPagename");
            this.lblPagename.Name = "lblPagename";
            // 
            // txtPagename
            // 
            resources.ApplyResources(this.txtPagename, "txtPagename");
            this.txtPagename.Name = "txtPagename";
            // 
            // fclsEditPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpHMI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsEditPage";
            this.grpHMI.ResumeLayout(false);
            this.grpHMI.PerformLayout();
            this.grpBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
