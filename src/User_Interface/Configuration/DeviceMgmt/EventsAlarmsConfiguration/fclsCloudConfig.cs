/*
 * A dialog for choosing which points are prepared for the cloud and which also raise events,
 * working through a CloudConfigDBHandler passed in by the caller. The constructor has the handler
 * build its point collection, then fills a tree with the root object, its channels and their
 * master-station nodes. Selecting a tree node loads the matching points from the handler into the
 * grid, and each row's ticks are read from the handler's stored settings keyed by gpID. Header
 * checkboxes and cell clicks write changes back through updateCloudSettings, keeping the rule that
 * events imply cloud, and changeCheckBoxStat resyncs the header boxes. Save has the handler
 * persist its settings; Cancel just closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.CloudObjects;
using static EasyConnect.EasyConnectObjects.CloudObjects.CloudConfigConstants;

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.EventsAlarmsConfiguration
{
    public partial class fclsCloudConfig : KryptonForm
    {
        /// <summary>
        /// Root object taken from the handler; when it is null the tree stays empty and no points
        /// are shown.
        /// </summary>
        GenericObject conv;
        private CloudConfigDBHandler cloudDBHandler;

        public fclsCloudConfig(CloudConfigDBHandler cloudDbHandler)
        {
            InitializeComponent();
            cloudDBHandler = cloudDbHandler;
            conv = cloudDbHandler.conv;

            // The collection is built before the tree is filled, because fillMainTreeView selects
            // the root node and selection loads points from the handler.
            cloudDBHandler.createCloudPointCollection();

            fillMainTreeView();
        }

        private void fillMainTreeView()
        {
            if (conv != null)
            {
                this.treeViewMain.Nodes.Clear();
                // Each node is keyed by Elementkey and carries its object in Tag, so AfterSelect
                // can branch on the object's type.
                TreeNode convNode = this.treeViewMain.Nodes.Add(conv.Elementkey, conv.Name);
                convNode.Tag = conv;
                convNode.Expand();
                // Selecting the root node leads to the full point list being shown first.
                treeViewMain.SelectedNode = convNode;

                TreeNode chNode;
                TreeNode nodeNode;

                // Channels are listed from the handler's devCtlr, not from the root object's
                // children.
                List<Channel> channels = this.cloudDBHandler.devCtlr.GetAllChannels();

                foreach (Channel ch in channels)
                {
                    chNode = convNode.Nodes.Add(ch.Elementkey, ch.Name);
                    chNode.Tag = ch;
                    chNode.Expand();

                    foreach (GenericObject elem in ch.ChildList)
                    {
                        // Only MasterStation children become third-level nodes; any other child
                        // type is skipped.
                        if (elem.ElementType == GlobalData.ElementType.MasterStation)
                        {
                            nodeNode = chNode.Nodes.Add(elem.Elementkey, elem.Name);
                            nodeNode.Tag = elem;
                            nodeNode.Expand();
                        }
                    }
                }
            }
        }

        private void fillPointList(List<cloudPointStruct> pointList)
        {
            // The grid is cleared on every fill, so rows from a previous selection never mix with
            // the new list.
            dgvPointList.Rows.Clear();
            int rowIdx;
            foreach (cloudPointStruct cloudP in pointList)
            {
                rowIdx = dgvPointList.Rows.Add();
                dgvPointList.Rows[rowIdx].Cells[colGPId.Index].Value = cloudP.gpID;
                dgvPointList.Rows[rowIdx].Cells[colTagName.Index].Value = cloudP.tagname;
                dgvPointList.Rows[rowIdx].Cells[colChannelName.Index].Value = cloudP.channelName;
                dgvPointList.Rows[rowIdx].Cells[colNodeName.Index].Value = cloudP.nodeName;
                // The ticks come from the handler's settings, which the clicks of this dialog update.
                dgvPointList.Rows[rowIdx].Cells[colEnableCloud.Index].Value = Convert.ToBoolean(cloudDBHandler.storedCloudPointsConfig[cloudP.gpID].prepareForCloud);
                dgvPointList.Rows[rowIdx].Cells[colEnableEvent.Index].Value = Convert.ToBoolean(cloudDBHandler.storedCloudPointsConfig[cloudP.gpID].enableEvent);
            }
            // The header boxes are recomputed from the freshly filled rows.
            changeCheckBoxStat();
        }

        /// <summary>
        /// Appends a row for each profile row of the four input and output basic types, without
        /// clearing the grid first; RowNumber fills the gpID column, and both tick columns are set
        /// to the string form of true.
        /// </summary>
        private void fillPointList(Station stn)
        {
            int i;
            foreach(GenericObject row in stn.ChildList)
            { 
                if(row.ElementType== GlobalData.ElementType.ProfileRow && 
                        ((row as Row).BasicType== GlobalData.BasicTypes.DIGITAL_INPUT ||
                        (row as Row).BasicType== GlobalData.BasicTypes.ANALOG_INPUT ||
                        (row as Row).BasicType== GlobalData.BasicTypes.DIGITAL_OUTPUT ||
                        (row as Row).BasicType== GlobalData.BasicTypes.ANALOG_OUTPUT))
                {
                    i= dgvPointList.Rows.Add();
                    dgvPointList.Rows[i].Cells[colGPId.Index].Value = (row as Row).RowNumber;
                    dgvPointList.Rows[i].Cells[colTagName.Index].Value = row.Name;
                    dgvPointList.Rows[i].Cells[colChannelName.Index].Value = stn.Parent.Name;
                    dgvPointList.Rows[i].Cells[colNodeName.Index].Value = stn.Name;
                    dgvPointList.Rows[i].Cells[colEnableCloud.Index].Value = bool.TrueString;
                    dgvPointList.Rows[i].Cells[colEnableEvent.Index].Value = bool.TrueString;
                }
            }
        }

        /// <summary>
        /// Branches on the selected node's Tag: a Converter loads every point, a Channel loads by
        /// channel name, and a Station loads by its parent channel's name plus its own name. Any
        /// other tag leaves the grid as it was.
        /// </summary>
        private void treeViewMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode selecteNode = treeViewMain.SelectedNode;

                if (selecteNode.Tag is Converter)
                {
                    List<cloudPointStruct> cloudPointList = this.cloudDBHandler.loadAllPoints();
                    fillPointList(cloudPointList);
                }
                else if (selecteNode.Tag is Channel)
                {
                    Channel selectedChannel = (Channel)selecteNode.Tag;
                    List<cloudPointStruct> cloudPointList = this.cloudDBHandler.loadPointsUnderChannel(selectedChannel.Name);
                    fillPointList(cloudPointList);
                }
                else if (selecteNode.Tag is Station)
                {
                    Station selectedNode = (Station)selecteNode.Tag;
                    // Points are looked up by names, so a node needs both its own name and its
                    // parent channel's name.
                    Channel parentChannel = (Channel)selectedNode.Parent;
                    List<cloudPointStruct> cloudPointList = this.cloudDBHandler.loadPointsUnderNode(parentChannel.Name, selectedNode.Name);
                    fillPointList(cloudPointList);
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or filling is reported in a message box rather than
                // escaping the event.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The form is closed once the save succeeds; an exception from the save is shown and the
        /// form stays open. Under Mono a modal dialog disposed outright leaves the events page disabled.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Persists the settings the handler has accumulated from earlier
                // updateCloudSettings calls.
                cloudDBHandler.saveCloudPointsToDB();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Close();
        }

        /// <summary>
        /// Applies the header cloud state to every visible row and writes it to the handler. Each
        /// point keeps the event tick its row shows; unchecking cloud clears it.
        /// </summary>
        private void chkCloud_CheckedChanged(object sender, EventArgs e)
        {
            int gpId = 0;
            bool prepareForCloud = chkCloud.Checked;

            for (int i = 0; i < dgvPointList.Rows.Count; i++)
            {
                gpId = Convert.ToInt32(dgvPointList.Rows[i].Cells[colGPId.Index].Value);
                dgvPointList.Rows[i].Cells[colEnableCloud.Index].Value = prepareForCloud;
                
                if (!prepareForCloud)
                    dgvPointList.Rows[i].Cells[colEnableEvent.Index].Value = false;
                
                // Event state is read from EditedFormattedValue, so a tick still being edited
                // counts. Example: checking cloud with row A's event ticked and row B's not stores
                // A as (true, true) and B as (true, false).
                cloudDBHandler.updateCloudSettings(gpId, prepareForCloud, prepareForCloud && Convert.ToBoolean(dgvPointList.Rows[i].Cells[colEnableEvent.Index].EditedFormattedValue));
            }

            // Clearing chkEvent raises chkEvent_CheckedChanged, which reads the cloud column (now
            // all false) and writes (false, false) for every row again.
            if(!prepareForCloud)
                chkEvent.Checked = false;
        }

        /// <summary>
        /// Checking sets both columns on every row and stores (true, true). Unchecking clears only
        /// the event column and stores each row's own cloud tick with events off, so events never
        /// stay on without cloud.
        /// </summary>
        private void chkEvent_CheckedChanged(object sender, EventArgs e)
        {
            int gpId = 0;
            bool enableEvent = chkEvent.Checked;
            // Used only when events are being turned off, where each row's cloud tick is kept.
            bool prepareForCloud = false;
            for (int i = 0; i < dgvPointList.Rows.Count; i++)
            {
                gpId = Convert.ToInt32(dgvPointList.Rows[i].Cells[colGPId.Index].Value);
                dgvPointList.Rows[i].Cells[colEnableEvent.Index].Value = chkEvent.Checked;
                if (enableEvent)
                {
                    dgvPointList.Rows[i].Cells[colEnableCloud.Index].Value = chkEvent.Checked;
                    cloudDBHandler.updateCloudSettings(gpId, true, enableEvent);
                }
                else
                {
                    prepareForCloud = Convert.ToBoolean(dgvPointList.Rows[i].Cells[colEnableCloud.Index].Value);
                    cloudDBHandler.updateCloudSettings(gpId, prepareForCloud, enableEvent);
                }
            }
        }

        /// <summary>
        /// Both single and double clicks on cell content go to pointCheckEvnet, so each click is
        /// handled.
        /// </summary>
        private void dgvPointList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            pointCheckEvnet(e.ColumnIndex, e.RowIndex);
        }

        private void dgvPointList_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            pointCheckEvnet(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Row index -1 is the header row and is ignored. The checkbox state is read from
        /// EditedFormattedValue because a clicked checkbox cell's Value is not yet committed when
        /// the content-click event fires.
        /// </summary>
        private void pointCheckEvnet(int colIndex, int rowIndex)
        {
            if (rowIndex > -1)
            {
                object cellDataObject;
                if (colIndex == colEnableCloud.Index)
                {
                    cellDataObject = dgvPointList.Rows[rowIndex].Cells[colEnableCloud.Index].EditedFormattedValue;

                    if (cellDataObject != null)
                    {
                        int gpId = Convert.ToInt32(dgvPointList.Rows[rowIndex].Cells[colGPId.Index].Value);                        
                        string chkValue = cellDataObject.ToString();
                        // The edited value's string form is compared, so only "True" and "False"
                        // act; any other text changes nothing.
                        switch (chkValue)
                        {
                            case "True":
                                // A newly ticked cloud box is stored with events off; events need
                                // their own tick.
                                cloudDBHandler.updateCloudSettings(gpId, true, false);
                                break;

                            case "False":
                                // Unticking cloud also clears the row's event tick, because events
                                // require cloud.
                                dgvPointList.Rows[rowIndex].Cells[colEnableEvent.Index].Value = false;                                
                                cloudDBHandler.updateCloudSettings(gpId, false, false);
                                break;
                        }
                    }
                }
                else if (colIndex == colEnableEvent.Index)
                {
                    cellDataObject = dgvPointList.Rows[rowIndex].Cells[colEnableEvent.Index].EditedFormattedValue;

                    if (cellDataObject != null)
                    {
                        int gpId = Convert.ToInt32(dgvPointList.Rows[rowIndex].Cells[colGPId.Index].Value);                        
                        string chkValue = cellDataObject.ToString();
                        switch (chkValue)
                        {
                            case "True":
                                // Ticking an event forces the row's cloud tick on as well, and
                                // both are stored as true.
                                dgvPointList.Rows[rowIndex].Cells[colEnableCloud.Index].Value = true;
                                cloudDBHandler.updateCloudSettings(gpId, true, true);
                                break;

                            case "False":
                                // Unticking an event keeps whatever cloud tick the row already has
                                // committed.
                                bool prepareForCloud = Convert.ToBoolean(dgvPointList.Rows[rowIndex].Cells[colEnableCloud.Index].Value);
                                cloudDBHandler.updateCloudSettings(gpId, prepareForCloud, false);
                                break;
                        }
                    }
                }
                
                // Keeps the header boxes matching the rows after every cell change.
                changeCheckBoxStat();
            }
        }

        /// <summary>
        /// Sets each header box only when every row is ticked in that column. Example: cloud cells
        /// True, True, False give checked, checked, then unchecked and stop. With no rows neither
        /// loop runs, so the boxes keep their previous state. The handlers are detached so that
        /// setting the boxes here does not rewrite every row.
        /// </summary>
        private void changeCheckBoxStat()
        {
            chkEvent.CheckedChanged -= chkEvent_CheckedChanged;
            chkCloud.CheckedChanged -= chkCloud_CheckedChanged;

            int count = 0;
            string cellValue = "";

            for (; count < dgvPointList.Rows.Count; count++)
            {
                cellValue = dgvPointList.Rows[count].Cells[colEnableCloud.Index].EditedFormattedValue.ToString();
                if (cellValue == "False")
                {
                    chkCloud.Checked = false;
                    break;
                }
                chkCloud.Checked = true;
            }

            count = 0;
            for (; count < dgvPointList.Rows.Count; count++)
            {
                cellValue = dgvPointList.Rows[count].Cells[colEnableEvent.Index].EditedFormattedValue.ToString();
                if (cellValue == "False")
                {
                    chkEvent.Checked = false;
                    break;
                }
                chkEvent.Checked = true;
            }

            // Reattached only after both boxes are set, so that later user clicks on the header
            // boxes take effect again.
            chkEvent.CheckedChanged += chkEvent_CheckedChanged;
            chkCloud.CheckedChanged += chkCloud_CheckedChanged;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling the save; settings already passed to the handler by
            // updateCloudSettings are not undone here.
            Close();
        }
    }
}
