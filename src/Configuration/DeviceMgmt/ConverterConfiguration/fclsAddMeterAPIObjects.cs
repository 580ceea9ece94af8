/*
 * Lets the user pick meter objects from a catalogue shown as a checkbox tree and adds the checked
 * ones to a data profile, either to a named tab or beneath a given parent object. The constructor
 * decides whether the catalogue holds only profile objects, collects the display names already
 * configured, then builds the tree, so nodes for objects already present start checked. Selecting
 * a node shows its parameters in the right-hand panel, and checking a root checks its children. On
 * Add, the checked objects are gathered, built as new MeterObject instances from their parameters
 * and handed to the DataProfile, after which the dialog result is set to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Serialization;
using ComponentFactory.Krypton.Toolkit;

using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration
{
    public class fclsAddMeterAPIObjects : KryptonForm
    {
        #region __Constructors
        // Variable to hold selected form.
        Form selectedForm = null;

        /// <summary>
        /// Tab that objects go to when there is no parent object, taken from the constructor's text
        /// argument. It is used both as their parentText and as the addToNodeList key.
        /// </summary>
        public string selectedTabName = string.Empty;
        public List<Dictionary<string, string>> listDict = null;

        public Dictionary<string, GenericObject> htObjects = null;
        /// <summary>
        /// Catalogue of candidate objects; each entry's key becomes its node's text and its value
        /// becomes the node's Tag.
        /// </summary>
        public Dictionary<string, MeterObject> fullObjectList = null;
        private DataProfile dataProfile = null;
        /// <summary>
        /// Display names already configured in the target. Nodes whose object has one of these
        /// names start checked, and btnAdd_Click skips such objects so they are not added twice.
        /// </summary>
        private List<string> configuredNames = null;
        /// <summary>
        /// Current objects that isChecked searches by display name.
        /// </summary>
        private List<MeterObject> Objlist = null;
        /// <summary>
        /// Category names in the order their root nodes are built; null switches fillTreeView to a
        /// flat list of display names.
        /// </summary>
        private List<string> categoryList = null;
        /// <summary>
        /// True only when every catalogue entry has Profile 1, as set by setIsProfile.
        /// </summary>
        bool isProfile = false;

        #endregion

        #region __Properties
        /// <summary>
        /// When not null, new objects are created under this object and written with addToXML
        /// instead of going to a tab. It also narrows which configured names and which categories
        /// are shown.
        /// </summary>
        GenericObject parentProf = null;
        #endregion

        #region __Methods

        #region __Constructor
        /// <summary>
        /// The steps run in a fixed order: setIsProfile must precede fillConfiguredNameList, which
        /// reads isProfile, and both must precede fillTreeView, which checks nodes against
        /// configuredNames. datProf.Parent is cast to DLMSApi, so it must be one.
        /// </summary>
        public fclsAddMeterAPIObjects(DataProfile datProf, List<MeterObject> currObjlist, List<string> catList, Dictionary<string, MeterObject> fullObjList, string text, GenericObject profObj)
        {
            InitializeComponent();
            htObjects = ((DLMSApi)datProf.Parent).htObjects;
            configuredNames = new List<string>();
            dataProfile = datProf;
            categoryList = catList;
            parentProf = profObj;
            fullObjectList = fullObjList;
            setIsProfile();
            fillConfiguredNameList();
            selectedTabName = text;
            Objlist = currObjlist;
            fillTreeView();
        }
        #endregion

        #region __New Methods

        /// <summary>
        /// Rebuilds the tree from scratch in one of three shapes: category roots holding
        /// non-profile objects, flat roots of display names when no categories are given, or flat
        /// roots of profile objects when isProfile is set.
        /// </summary>
        public void fillTreeView()
        {
            mainTreeView.Nodes.Clear();
            TreeNode parentNode = null;
            if (!isProfile)
            {
                if (categoryList != null)
                {
                    bool isMaxDemandMeter = false;
                    if (parentProf != null)
                    {
                        // A parent with this exact OBIS string restricts the tree to the Name
                        // Plate category alone.
                        if (((MeterObject)parentProf).OBIS == "0.0.94.91.10.255")
                            isMaxDemandMeter = true;
                    }
                    if (isMaxDemandMeter == false)
                    {
                        foreach (string cat in categoryList)
                        {
                            string key = cat;
                            mainTreeView.Nodes.Add(key, key);
                            foreach (KeyValuePair<string, MeterObject> pair in fullObjectList)
                            {
                                if (pair.Value.Category.ToString() == key && pair.Value.Profile.ToString() != "1")
                                {
                                    parentNode = new TreeNode();
                                    parentNode.Text = pair.Key;
                                    parentNode.Tag = pair.Value;

                                    if (configuredNames.Contains(pair.Value.displayName))
                                    {
                                        parentNode.Checked = true;
                                    }
                                    mainTreeView.Nodes[key].Nodes.Add(parentNode);
                                }
                            }
                            // Categories that received no objects are dropped, so every remaining
                            // root has children; fillSelectedList relies on this to tell category
                            // trees from flat ones.
                            if (mainTreeView.Nodes[key].Nodes.Count == 0)
                            {
                                mainTreeView.Nodes.RemoveByKey(key);
                            }

                        }
                    }
                    else
                    {
                        foreach (string cat in categoryList)
                        {
                            string key = cat;
                            // Only the Name Plate category is built here, and the loop ends once
                            // it is. If the list has no such entry the tree stays empty, and an
                            // empty Name Plate root is kept, unlike in the branch above.
                            if (key == "Name Plate")
                            {
                                mainTreeView.Nodes.Add(key, key);
                                foreach (KeyValuePair<string, MeterObject> pair in fullObjectList)
                                {
                                    if (pair.Value.Category.ToString() == key && pair.Value.Profile.ToString() != "1")
                                    {
                                        parentNode = new TreeNode();
                                        parentNode.Text = pair.Key;
                                        parentNode.Tag = pair.Value;

                                        if (configuredNames.Contains(pair.Value.displayName))
                                        {
                                            parentNode.Checked = true;
                                        }
                                        mainTreeView.Nodes[key].Nodes.Add(parentNode);
                                    }
                                }
                                break;
                            }

                        }
                    }
                }
                else
                {
                    // With no category list the roots hold display names and carry their object
                    // as Tag.
                    foreach (KeyValuePair<string, MeterObject> pair in fullObjectList)
                    {
                        mainTreeView.Nodes.Add(pair.Value.displayName).Tag = pair.Value;
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<string, MeterObject> pair in fullObjectList)
                {
                    if (pair.Value.Profile.ToString() == "1")
                    {
                        parentNode = new TreeNode();
                        parentNode.Text = pair.Key;
                        parentNode.Tag = pair.Value;

                        if (configuredNames.Contains(pair.Value.displayName))
                        {
                            parentNode.Checked = true;
                        }
                        mainTreeView.Nodes.Add(parentNode);
                    }
                }
            }
        }



        /// <summary>
        /// Scans until the first entry whose Profile is not 1, so isProfile ends true only if all
        /// entries have Profile 1, and stays false for an empty catalogue. For Profile values 1, 1,
        /// 0 it is set true twice, then false, and the loop stops.
        /// </summary>
        public void setIsProfile()
        {
            foreach (KeyValuePair<string, MeterObject> pair1 in fullObjectList)
            {
                if (pair1.Value.Profile.ToString() == "1")
                {
                    isProfile = true;
                }
                else
                {
                    isProfile = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true on the first object in Objlist with this display name, false if none
        /// matches.
        /// </summary>
        public bool isChecked(string key)
        {
            bool retVal = false;
            foreach (MeterObject obj in Objlist)
            {
                if (obj.displayName == key) { return true; }
            }
            return retVal;
        }

        /// <summary>
        /// Collects checked MeterObjects into selectedList, starting at root i. If that root has
        /// children, its checked children are added and the method recurses on the next root until
        /// the last; if it has none, the tree is taken as flat and the checked roots themselves are
        /// added. Example: with three category roots, a call with i 0 visits roots 0, 1 and 2 and
        /// stops because 2 equals Count minus 1. Checked category roots are not added, only their
        /// children.
        /// </summary>
        public void fillSelectedList(List<MeterObject> selectedList, int i)
        {
            TreeNode childNode = null;
            if (mainTreeView.Nodes[i].Nodes.Count > 0)
            {
                foreach (object cNode in mainTreeView.Nodes[i].Nodes)
                {
                    childNode = (TreeNode)cNode;
                    if (childNode.Checked) selectedList.Add((MeterObject)childNode.Tag);
                }
                if (i < mainTreeView.Nodes.Count - 1)
                {
                    i++;
                    fillSelectedList(selectedList, i);
                }
            }
            else
            {
                foreach (object cNode in mainTreeView.Nodes)
                {
                    childNode = (TreeNode)cNode;
                    if (childNode.Checked) selectedList.Add((MeterObject)childNode.Tag);
                }
            }
        }

        /// <summary>
        /// Looks for an object with this display name one level into dataProfile. A child that has
        /// children is not compared itself, only its children are, while a childless child is
        /// compared directly. A match among childless children ends the search, but a match among
        /// grandchildren only ends that inner scan, so a later match replaces it. Returns null when
        /// nothing matches.
        /// </summary>
        public GenericObject getDuplicateObj(string dispName)
        {
            GenericObject duplicateObj = null;
            foreach (GenericObject obj in dataProfile.ChildList)
            {
                if (obj.ChildList.Count > 0)
                {
                    foreach (GenericObject cobj in obj.ChildList)
                    {
                        if (cobj.displayName == dispName)
                        {
                            duplicateObj = cobj;
                            break;
                        }
                    }
                }
                else
                {
                    if (obj.displayName == dispName)
                    {
                        duplicateObj = obj;
                        break;
                    }
                }
            }
            return duplicateObj;
        }



        /// <summary>
        /// Scans the whole object table of the DLMSApi parent, casting each entry to MeterObject,
        /// and returns the last entry whose OBIS equals the argument, or null if none does.
        /// </summary>
        public MeterObject getObjectFromFullObjects(string OBIS)
        {
            MeterObject retObj = null;
            foreach (KeyValuePair<string, GenericObject> pair in ((DLMSApi)dataProfile.Parent).htObjects)
            {
                if(((MeterObject)pair.Value).OBIS == OBIS)
                {
                    retObj = (MeterObject)pair.Value;
                }
            }
            return retObj;
        }
        public bool validateChildNode(List<MeterObject> selectedList)
        {
            bool retVal = true;
            List<MeterObject> parentList = new List<MeterObject>();
            foreach (GenericObject obj in selectedList)
            {
                if (((MeterObject)obj).ProfileDependent == 1 || ((Parameter)obj.Parameters["MeterAddr"]).XmlInnerText == "0")
                {
                    parentList.Add((MeterObject)obj);
                }
            }
            return retVal;
        }
        /// <summary>
        /// With a parent object, all of its children count as configured; otherwise the data
        /// profile's children do, limited to profile objects when isProfile is set.
        /// </summary>
        public void fillConfiguredNameList()
        {
            if (parentProf != null)
            {
                configuredNames = getConfiguredNames(parentProf, false);
            }
            else
            {
                configuredNames = getConfiguredNames(dataProfile, isProfile);
            }
        }
        /// <summary>
        /// Returns the display names of parent's direct children. With onlyProfile it keeps only
        /// children whose Profile is 1, which requires every child to be a MeterObject.
        /// </summary>
        public List<string> getConfiguredNames(GenericObject parent, bool onlyProfile)
        {
            List<string> retList = new List<string>();
            GenericObject chObj;
            if (!onlyProfile)
            {
                foreach (object currChild in parent.ChildList)
                {
                    chObj = (GenericObject)currChild;
                    retList.Add(chObj.displayName);
                }
            }
            else
            {
                foreach (object currChild in parent.ChildList)
                {
                    chObj = (GenericObject)currChild;
                    if(((MeterObject)chObj).Profile.ToString() == "1")
                        retList.Add(chObj.displayName);
                }
            }
            
            return retList;
        }
        #endregion

        #region __Obj EventHandlers

        /// <summary>
        /// Shows the parameters of the selected node's object in the right-hand panel, replacing
        /// whatever was there. Category roots have no Tag, so selecting one leaves the panel
        /// unchanged.
        /// </summary>
        private void mainTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (mainTreeView.SelectedNode != null)
            {
                if (mainTreeView.SelectedNode.Tag != null)
                {
                    selectedForm = new fclsParameters(((GenericObject)mainTreeView.SelectedNode.Tag).Parameters, true);
                    // A Form can only be placed inside another control once TopLevel is false.
                    selectedForm.TopLevel = false;
                    selectedForm.Dock = DockStyle.Fill;
                    pnlGrp.Controls.Clear();
                    pnlGrp.Controls.Add(selectedForm);
                    selectedForm.Show();
                }
            }
        }

        /// <summary>
        /// Checking or unchecking a root applies the same state to its children. Each child change
        /// raises AfterCheck again, but children have no nodes of their own, so it goes no deeper.
        /// BeginUpdate and EndUpdate keep the tree from redrawing for each node.
        /// </summary>
        private void mainTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            mainTreeView.BeginUpdate();

            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }

            mainTreeView.EndUpdate();
        }

        #region Clicks

        /// <summary>
        /// Adds every checked object whose display name is not yet configured. Without a parent
        /// object each goes to the selectedTabName tab; with one it goes beneath parentProf. In
        /// both cases an existing same-named object in the data profile supplies the parameters for
        /// the new instance; otherwise the catalogue entry does.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            List<MeterObject> selectedList = new List<MeterObject>();
            fillSelectedList(selectedList, 0);
            GenericObject localProf = null;
            GenericObject duplicateObj = null;
                if (parentProf == null)
                {
                    foreach (object obj in selectedList)
                    {
                        MeterObject objTemp = (MeterObject)obj;
                        if (!configuredNames.Contains(objTemp.displayName))
                        {
                            // An object with Dependency 1 needs the object at its ScalarOBIS in
                            // the profile. If that object is missing the user is asked: No skips
                            // this object entirely, and Yes first adds a new copy of the depended
                            // object to the Instant tab.
                            if (objTemp.Dependency == 1)
                            {
                                if (dataProfile.getMeterObject(objTemp.ScalarOBIS) == null)
                                {
                                    MeterObject dependedOBj = getObjectFromFullObjects(objTemp.ScalarOBIS);
                                    if (MessageBox.Show(objTemp.displayName + " can only be added if " + dependedOBj.displayName + " is present in 'Instant' Tab.\nDo you want to add " + dependedOBj.displayName + " to the 'Instant' Tab?", "Object Dependency  Issue", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        continue;
                                    }
                                    dependedOBj = new MeterObject(dataProfile, dependedOBj.Parameters, ((DLMSApi)dataProfile.Parent).associationList);
                                    dependedOBj.parentText = "Instant";
                                    dataProfile.addToNodeList("Instant", dependedOBj);
                                }
                            }
                            duplicateObj = getDuplicateObj(objTemp.displayName);

                            if (duplicateObj != null)
                            {
                                localProf = new MeterObject(dataProfile, duplicateObj.Parameters, ((DLMSApi)dataProfile.Parent).associationList);
                            }
                            else
                            {
                                localProf = new MeterObject(dataProfile, objTemp.Parameters, ((DLMSApi)dataProfile.Parent).associationList);

                                // Only a brand-new object, with no same-named object already in
                                // the profile, is added to every association's child list.
                                foreach (MC_Association assObj in ((DLMSApi)dataProfile.Parent).associationList)
                                {
                                    assObj.ChildList.Add(localProf);
                                }
                            }
                            if (localProf != null)
                            {
                                // A profile or profile-dependent object that has no children gets
                                // one child built from the table entry with OBIS 0.0.1.0.0.255.
                                // That child also takes its parameters from a same-named object in
                                // the profile if there is one.
                                if (((MeterObject)localProf).Profile == 1 || ((MeterObject)localProf).ProfileDependent == 1)
                                {
                                    if (localProf.ChildList.Count == 0)
                                    {
                                        foreach (KeyValuePair<string, GenericObject> pair in ((DLMSApi)dataProfile.Parent).htObjects)
                                        {
                                            if (((MeterObject)pair.Value).OBIS == "0.0.1.0.0.255")
                                            {
                                                MeterObject ml2 = null;
                                                duplicateObj = getDuplicateObj(pair.Value.displayName);
                                                if (duplicateObj != null)
                                                    ml2 = new MeterObject(localProf, duplicateObj.Parameters, ((DLMSApi)dataProfile.Parent).associationList);
                                                else
                                                    ml2 = new MeterObject(localProf, pair.Value.Parameters, ((DLMSApi)dataProfile.Parent).associationList);
                                                ml2.parentText = ((MeterObject)localProf).displayName;
                                                break;
                                            }
                                        }
                                    }
                                }
                                ((MeterObject)localProf).parentText = selectedTabName;
                                dataProfile.addToNodeList(selectedTabName, (MeterObject)localProf);
                            }
                        }
                    }
                   }
                    else
                    {
                        foreach (object obj in selectedList)
                        {
                            MeterObject objTemp = (MeterObject)obj;
                            if (!configuredNames.Contains(objTemp.displayName))
                            {
                                duplicateObj = getDuplicateObj(objTemp.displayName);

                                if (duplicateObj != null)
                                {
                                    localProf = new MeterObject(parentProf, duplicateObj.Parameters, ((DLMSApi)dataProfile.Parent).associationList);
                                }
                                else
                                {
                                    localProf = new MeterObject(parentProf, objTemp.Parameters, ((DLMSApi)dataProfile.Parent).associationList);
                                }
                                ((MeterObject)localProf).parentText = ((MeterObject)parentProf).displayName;
                                // Objects under a parent object are written with addToXML rather
                                // than added to a tab's node list.
                                dataProfile.addToXML((MeterObject)localProf);
                        }
                    }
                    }
                    // This is set even when every object was skipped. For a form shown with
                    // ShowDialog, setting DialogResult closes it and reports OK to the caller.
                    DialogResult = DialogResult.OK;
            
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the form without setting DialogResult; its caller disposes it.
            Close();
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Disposes the designer components container, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the dialog: a tree of objects on the left and a parameters panel on the right,
        /// above the Add and Cancel buttons, all framed by four 10-pixel spacer panels. The tree
        /// has CheckBoxes on. Its AfterCheck and AfterSelect events and the two buttons' Click
        /// events are wired to this form's handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.topSplit = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mainTreeView = new System.Windows.Forms.TreeView();
            this.propertyGrpBox = new System.Windows.Forms.GroupBox();
            this.pnlGrp = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplit)).BeginInit();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topSplit)).BeginInit();
            this.topSplit.Panel1.SuspendLayout();
            this.topSplit.Panel2.SuspendLayout();
            this.topSplit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.propertyGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(572, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(10, 409);
            this.pnlRight.TabIndex = 18;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 10);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(10, 409);
            this.pnlLeft.TabIndex = 17;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 419);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(582, 10);
            this.pnlBottom.TabIndex = 16;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(582, 10);
            this.pnlTop.TabIndex = 15;
            // 
            // mainSplit
            // 
            this.mainSplit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplit.Location = new System.Drawing.Point(10, 10);
            this.mainSplit.Name = "mainSplit";
            this.mainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplit.Panel1
            // 
            this.mainSplit.Panel1.Controls.Add(this.topSplit);
            // 
            // mainSplit.Panel2
            // 
            this.mainSplit.Panel2.Controls.Add(this.btnCancel);
            this.mainSplit.Panel2.Controls.Add(this.btnAdd);
            this.mainSplit.Size = new System.Drawing.Size(562, 409);
            this.mainSplit.SplitterDistance = 369;
            this.mainSplit.TabIndex = 19;
            // 
            // topSplit
            // 
            this.topSplit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topSplit.Location = new System.Drawing.Point(0, 0);
            this.topSplit.Name = "topSplit";
            // 
            // topSplit.Panel1
            // 
            this.topSplit.Panel1.Controls.Add(this.groupBox1);
            // 
            // topSplit.Panel2
            // 
            this.topSplit.Panel2.Controls.Add(this.propertyGrpBox);
            this.topSplit.Size = new System.Drawing.Size(562, 369);
            this.topSplit.SplitterDistance = 253;
            this.topSplit.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mainTreeView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(251, 367);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Category List";
            // 
            // mainTreeView
            // 
            this.mainTreeView.CheckBoxes = true;
            this.mainTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTreeView.Location = new System.Drawing.Point(3, 16);
            this.mainTreeView.Name = "mainTreeView";
            this.mainTreeView.Size = new System.Drawing.Size(245, 348);
            this.mainTreeView.TabIndex = 0;
            this.mainTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mainTreeView_AfterCheck);
            this.mainTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mainTreeView_AfterSelect);
            // 
            // propertyGrpBox
            // 
            this.propertyGrpBox.Controls.Add(this.pnlGrp);
            this.propertyGrpBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrpBox.Location = new System.Drawing.Point(0, 0);
            this.propertyGrpBox.Name = "propertyGrpBox";
            this.propertyGrpBox.Size = new System.Drawing.Size(303, 367);
            this.propertyGrpBox.TabIndex = 0;
            this.propertyGrpBox.TabStop = false;
            this.propertyGrpBox.Text = "Properties";
            // 
            // pnlGrp
            // 
            this.pnlGrp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrp.Location = new System.Drawing.Point(3, 16);
            this.pnlGrp.Name = "pnlGrp";
            this.pnlGrp.Size = new System.Drawing.Size(297, 348);
            this.pnlGrp.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCancel.Location = new System.Drawing.Point(280, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(280, 34);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAdd.Location = new System.Drawing.Point(0, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(280, 34);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // fclsAddMeterAPIObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 429);
            this.Controls.Add(this.mainSplit);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "fclsAddMeterAPIObjects";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Objects";
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplit)).EndInit();
            this.mainSplit.ResumeLayout(false);
            this.topSplit.Panel1.ResumeLayout(false);
            this.topSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topSplit)).EndInit();
            this.topSplit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.propertyGrpBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container disposed in Dispose; it stays null, since InitializeComponent never creates
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel pnlRight;
        private Panel pnlLeft;
        private Panel pnlBottom;
        private Panel pnlTop;
        private SplitContainer mainSplit;
        private SplitContainer topSplit;
        private TreeView mainTreeView;
        private Button btnCancel;
        private Button btnAdd;
        private GroupBox groupBox1;
        private GroupBox propertyGrpBox;
        private Panel pnlGrp;
    }
}
