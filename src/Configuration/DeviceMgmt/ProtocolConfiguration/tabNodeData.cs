/*
 * Shows, as a tree, which source stations feed a station's node-data entries, and lets the user
 * edit them in a dialog. DisplayNodeData rebuilds the whole tree from station.ChildList: a root
 * for the station's converter, a group node for each source station's parent, a node for the
 * source station and a leaf naming the identity code or data set. The edit handler opens the
 * dialog and, on OK, calls its updateNodeDataTree and then rebuilds the tree. When configuration
 * editing is off, the edit button is hidden and the tree is display-only.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using EasyConnect;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class tabNodeData : Form
    {
        /// <summary>
        /// Controller handed to the edit dialog.
        /// </summary>
        ProtocolConfigCtrlr protocolConfigCtrlr = null;
        Station station = null;
        /// <summary>
        /// Last edit dialog opened; it is kept after the dialog closes and replaced on each click.
        /// </summary>
        fclsNodeData frmStreamSelect = null;

        public tabNodeData(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitializeComponent();

            // Hiding the edit button leaves the tree read-only; the tree is still filled below.
            if (!ApplicationData.isConfEditable)
            {
                btnEditData.Visible = false;
            }

            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;

            // Needs station to be set first, since the converter and the children are read from
            // it.
            DisplayNodeData();
        }

        private void DisplayNodeData()
        {
            // The Converter returned by station.GetParent becomes the single root node and is also
            // used to look up the source stations.
            Converter converter = (Converter)station.GetParent(ElementType.Converter);
            // Cleared first so a rebuild after editing does not duplicate nodes.
            treeVwNodeData.Nodes.Clear();
            TreeNode converterRoot = treeVwNodeData.Nodes.Add(converter.Elementkey, converter.Name);

            foreach (GenericObject child in station.ChildList)
            {
                if (child.ElementType == ElementType.NodeData)
                {
                    // SNODENO holds the source station number; Convert.ToUInt32 throws on text
                    // that is not a number in UInt32 range.
                    String sourceNodeNo = ((Parameter)(child.Parameters["SNODENO"])).XmlInnerText;
                    UInt32 sourceNodeNoInt = Convert.ToUInt32(sourceNodeNo);

                    Station parStation = converter.GetStation(sourceNodeNoInt);
                    // Entries whose source is missing or is not a C37118MasterStation add nothing
                    // to the tree.
                    if (parStation != null && parStation is C37118MasterStation)
                    {
                        C37118MasterStation c37Station = (C37118MasterStation)parStation;
                        // A master with data sets may show a data-set leaf; a master without them
                        // always shows a PDC- or PMU- label.
                        if (c37Station.DataSetCollection.DatasetCollection.Count > 0)//below for phasor
                        {
                            String pruneStreamFromPaa = ((Parameter)(child.Parameters["COPYFLAG"])).XmlInnerText;
                            GenericObject phaComObj = parStation.Parent;
                            // Searches only the root's direct children by element key
                            // (searchAllChildren false), so entries whose source stations share a
                            // parent reuse one group node; otherwise a new group node is added.
                            TreeNode[] nodeCol = converterRoot.Nodes.Find(phaComObj.Elementkey, false);
                            TreeNode phaComNode = null;
                            if (nodeCol.Length == 1)
                            {
                                phaComNode = nodeCol[0];
                            }
                            else
                            {
                                phaComNode = converterRoot.Nodes.Add(phaComObj.Elementkey, phaComObj.displayName);
                            }
                            // The source station node is added for every entry without a lookup,
                            // so two entries from the same source give two sibling nodes.
                            TreeNode parStnNode = phaComNode.Nodes.Add(parStation.Elementkey, parStation.displayName);

                            String sourceIdCode = ((Parameter)(child.Parameters["SOURCESTNIDCODE"])).XmlInnerText;
                            // With COPYFLAG equal to "7", the leaf is the identity-code label, as
                            // for masters without data sets; any other value shows the DATASET
                            // text instead.
                            if (pruneStreamFromPaa == "7")
                            {
                                // Any PDCORPMU value other than "PDC" gives the PMU- prefix; for
                                // example, SOURCESTNIDCODE "12" on a PDC source yields "PDC-12".
                                if (((Parameter)parStation.Parameters["PDCORPMU"]).XmlInnerText == "PDC")
                                {
                                    TreeNode idCodeNode = parStnNode.Nodes.Add("PDC-" + sourceIdCode);
                                }
                                else
                                {
                                    TreeNode idCodeNode = parStnNode.Nodes.Add("PMU-" + sourceIdCode);
                                }
                            }
                            else
                            {
                                String dataSet = ((Parameter)(child.Parameters["DATASET"])).XmlInnerText;
                                TreeNode idCodeNode = parStnNode.Nodes.Add(dataSet);
                            }
                        }
                        else//for non phasors
                        {
                            GenericObject phaComObj = parStation.Parent;
                            TreeNode[] nodeCol = converterRoot.Nodes.Find(phaComObj.Elementkey, false);
                            TreeNode phaComNode = null;
                            if (nodeCol.Length == 1)
                            {
                                phaComNode = nodeCol[0];
                            }
                            else
                            {
                                phaComNode = converterRoot.Nodes.Add(phaComObj.Elementkey, phaComObj.displayName);
                            }
                            TreeNode parStnNode = phaComNode.Nodes.Add(parStation.Elementkey, parStation.displayName);

                            String sourceIdCode = ((Parameter)(child.Parameters["SOURCESTNIDCODE"])).XmlInnerText;
                            if (((Parameter)parStation.Parameters["PDCORPMU"]).XmlInnerText == "PDC")
                            {
                                TreeNode idCodeNode = parStnNode.Nodes.Add("PDC-" + sourceIdCode);
                            }
                            else
                            {
                                TreeNode idCodeNode = parStnNode.Nodes.Add("PMU-" + sourceIdCode);
                            }
                        }
                    }
                }
            }
            // Expanded after the whole build so every level is visible.
            treeVwNodeData.ExpandAll();
        }

        private void btnEditData_Click(object sender, EventArgs e)
        {
            try
            {
                frmStreamSelect = new fclsNodeData(protocolConfigCtrlr, station, this);
                // Only OK leads to updateNodeDataTree and a redraw; on any other result the tree
                // is left as it was.
                if (frmStreamSelect.ShowDialog() == DialogResult.OK)
                {
                    // Called on the dialog first; DisplayNodeData then rebuilds the tree from
                    // station.ChildList as it stands afterwards.
                    frmStreamSelect.updateNodeDataTree();
                    DisplayNodeData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
