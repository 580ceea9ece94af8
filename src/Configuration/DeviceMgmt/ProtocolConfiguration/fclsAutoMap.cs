/*
 * Maps the still-unmapped points of a source station's profile rows onto a chosen destination
 * station, proposing a destination type and address for each source type and creating the mapped
 * rows when OK is pressed. Choosing a destination in the station drop-down resets the grid, lists
 * the source station's types (one grid row each, with the AutoMapItem in the row Tag), then asks
 * the destination for types and fills proposed addresses. Proposals live in three dictionaries
 * keyed "destination type$grid row": numeric start addresses per source row for most slave
 * protocols, MMS tag lists for IEC61850 servers and ICCP tag lists for ICCP peers. Grid edits
 * rebuild the entry for their row, and entries of other rows with the same destination type count
 * as used so they are not proposed twice. btnOK_Click walks the grid, creates and saves mapped
 * rows through ProtocolConfigCtrlr, and gathers per-row errors into one message.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.Protocols.TCP;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    internal partial class fclsAutoMap : Form
    {
        /// <summary>
        /// Joins the destination type and grid row index into dictionary keys such as "T$2", and
        /// joins or splits the parts of MMS tags. Keys are cut back to their type by taking the
        /// text before the first occurrence of this separator.
        /// </summary>
        string separator = "$";
        /// <summary>
        /// Tracks whether the grid's editing control changed: EditingControlShowing hands it each
        /// new editing control, CellLeave asks IsDirty before acting and calls Applied once it has
        /// used the edit.
        /// </summary>
        GridCellEdit cellEdit = new GridCellEdit();

        // Create dictionary with automap item(source type) as key and list of objects of that type as value.
        Dictionary<AutoMapItem, List<GenericObject>> protocolTypeAndObjectCollection;

        /// <summary>
        /// Gives access to all stations and creates, checks for overlap, saves and refreshes the
        /// mapped rows built by this dialog.
        /// </summary>
        ProtocolConfigCtrlr protocolConfigCtrlr;

        /// <summary>
        /// Maps each listed station to its display text "parent_station". The destination drop-down
        /// holds only the text, so the selected station is found again by searching this table for
        /// the text; if two stations produced the same text the first match wins.
        /// </summary>
        Dictionary<Station, string> stationKeyAndDisplayNameTable;

        // Create dictionary with key = display string for types in the drop down consisting of type and index. And value as a type and range of destination type, map It to list of GenericObject objects.
        Dictionary<string, Dictionary<GenericObject, long>> mappedCollection;

        // Create dictionary for type, map to a list of profile rows, map to dictionary for GenericObject to Ldevice, LN and DOI objects.
        Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>> mappedTagCollection;
        // For ICCP
        Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>> mappedICCPTagCollection;

        /// <summary>
        /// srcStation is fixed for the dialog's lifetime; destStation is replaced whenever the user
        /// picks another entry in the destination drop-down.
        /// </summary>
        Station srcStation, destStation;

        /// <summary>
        /// Set only by the selected-rows constructor and passed to the source station so that it
        /// offers only these objects for mapping.
        /// </summary>
        List<GenericObject> selectedRows;

        /// <summary>
        /// Chooses which constructor filled the form: when true, GetSourceTypes restricts the
        /// source types to selectedRows instead of the whole source station.
        /// </summary>
        bool isSelectedRowsMapping;

        /// <summary>
        /// Per source type, whether IEC 103 mapping may step over the group numbers 128, 144, 160,
        /// 176 and 192. Each type starts as true when the grid is filled; an edited start address
        /// whose group is one of those values sets it to false, and btnOK_Click reads it before
        /// building each line.
        /// </summary>
        Dictionary<AutoMapItem, bool> autoMapModeCollection;

        #region **** Constructors ****
        //Constructor to initialize the all controls.
        public fclsAutoMap(ProtocolConfigCtrlr protocolConfigCtrlr, Station srcStation, Station destStation)
        {
            // The controls must exist before FillMasterAndSlaveList writes into the text boxes and
            // drop-down below.
            InitializeComponent();

            // Whole-station mapping: GetSourceTypes will pass null instead of a row list to the
            // source station.
            isSelectedRowsMapping = false;

            this.srcStation = srcStation;
            this.destStation = destStation;
            this.protocolConfigCtrlr = protocolConfigCtrlr;

            // All collections are created before FillMasterAndSlaveList, because selecting the
            // passed destination there can raise the drop-down's SelectedIndexChanged handler,
            // which fills these collections immediately.
            stationKeyAndDisplayNameTable = new Dictionary<Station, string>();
            protocolTypeAndObjectCollection = new Dictionary<AutoMapItem, List<GenericObject>>();
            mappedCollection = new Dictionary<string, Dictionary<GenericObject, long>>();
            mappedTagCollection = new Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>>();
            mappedICCPTagCollection = new Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>>();
            autoMapModeCollection = new Dictionary<AutoMapItem, bool>();

            // Fills the station texts and destination list and, when destStation matches a listed
            // entry, selects it, which loads the grid.
            FillMasterAndSlaveList(destStation);
        }

        //Constructor to initialize the controls for selected rows Automap
        public fclsAutoMap(ProtocolConfigCtrlr protocolConfigCtrlr, List<GenericObject> objList, Station destStation)
        {
            InitializeComponent();

            // Selected-rows mapping: only the objects in objList are considered as sources.
            isSelectedRowsMapping = true;

            // The source station is taken from the first object's Parent, so objList must be
            // non-empty and all its objects are treated as belonging to that station.
            srcStation = (Station)objList[0].Parent;
            selectedRows = objList;
            this.destStation = destStation;
            this.protocolConfigCtrlr = protocolConfigCtrlr;

            // Created before FillMasterAndSlaveList for the same reason as in the other
            // constructor: selecting the destination can load the grid at once.
            stationKeyAndDisplayNameTable = new Dictionary<Station, string>();
            protocolTypeAndObjectCollection = new Dictionary<AutoMapItem, List<GenericObject>>();
            mappedCollection = new Dictionary<string, Dictionary<GenericObject, long>>();
            mappedTagCollection = new Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>>();
            mappedICCPTagCollection = new Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>>();
            autoMapModeCollection = new Dictionary<AutoMapItem, bool>();

            // Loads the station texts and destination list and preselects destStation when it is
            // offered.
            FillMasterAndSlaveList(destStation);
        }

        #endregion **** Constructors ****
        /// <summary>
        /// Row number to error text for profile rows that could not be fully mapped; sorted so
        /// getErrorMessage lists them in row order, and only the first text per row is kept.
        /// </summary>
        private SortedList<int, string> errorCollection = new SortedList<int, string>();
        /// <summary>
        /// Set when loading the grid for a destination fails; public so the code that opened the
        /// dialog can check it after construction and stop further work.
        /// </summary>
        public bool exceptionFlag = false; //to check the exception caught the user not to perform activities further 

        #region **** Private Methods to Form Controls ****

        //This method is used to fill the master and slave text-boxes and list
        public void FillMasterAndSlaveList(Station destStation)
        {
            // Rebuilds the station table and drop-down from scratch on each call, so stale
            // stations from an earlier call do not remain.
            string stn_Display_Name;
            stationKeyAndDisplayNameTable.Clear();
            // Every station known to the controller is considered, both as the possible source
            // entry and as a possible destination.
            foreach (Station stn in protocolConfigCtrlr.GetAllStations())
            {
                // SNTP and transparent peer stations are left out entirely: they get no display
                // name and can be neither source text nor destination.
                if ((stn.ProtocolType == ProtocolList.getProtocol("SNTP_Peer")) || (stn.ProtocolType == ProtocolList.getProtocol("Transparent_Peer")))
                    continue;

                // Display text combines the parent's and the station's display names, for example
                // parent "P1" and station "S" give "P1_S".
                stn_Display_Name = stn.Parent.displayName + "_" + stn.displayName;
                // Dictionary.Add would throw if the same station were returned twice by the
                // controller.
                stationKeyAndDisplayNameTable.Add(stn, stn_Display_Name);

                //filling up to Source Station to give the access to user
                if (stn.Elementkey == srcStation.Elementkey)
                {
                    // The source station is matched by Elementkey rather than by reference; its
                    // display text and parent name fill the read-only source fields.
                    txtMasterNode.Text = stn_Display_Name;
                    txtMasterChannel.Text = stn.Parent.displayName;
                }

            }

            string destination = string.Empty;
            // Cleared before refilling so repeated calls do not duplicate entries.
            cmbSlaveList.Items.Clear();
            foreach (KeyValuePair<Station, string> pair in stationKeyAndDisplayNameTable)
            {
                // Only stations that whetherSupportingAutoMap accepts are offered as destinations,
                // but every station in the table is still compared with destStation below.
                if (whetherSupportingAutoMap(pair.Key))
                    cmbSlaveList.Items.Add(pair.Value);

                //Selecting destination station in the dropdown, passed as parameter.
                if (destStation != null && destStation == pair.Key)
                {
                    // Remembers the text of the station passed in so it can be selected after the
                    // list is complete.
                    destination = pair.Value;
                }
            }

            // On a drop-down list, setting Text to a listed entry selects it and raises
            // SelectedIndexChanged, which loads the grid; an empty or unlisted text leaves nothing
            // selected and nothing loaded.
            cmbSlaveList.Text = destination;
        }

        //To fill the types to be mapped into the combobox.
        private void fillSelectedSourceTypes(Station masterStation, Station destStation)
        {
            // The progress form opened here stays open through fillSelectedDestinationParameters,
            // which closes it at its end; if anything throws, the drop-down handler's catch closes
            // it instead.
            fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
            List<AutoMapItem> sourceTypes = new List<AutoMapItem>();

            // Lets pending window messages run so the progress form can paint before the longer
            // work starts.
            Application.DoEvents();

            //Get Source Types from master station
            sourceTypes = GetSourceTypes(masterStation, destStation);

            // No source types means nothing is left to map; the exception is shown by the
            // drop-down handler, which then closes this form if it is visible.
            if (sourceTypes.Count == 0)
            {
                throw new Exception(Resource.thereisnounmappedpointsin + " " + masterStation.ProtocolName);
            }

            //Fill DataGridView for showing Source Types.
            foreach (AutoMapItem mpItem in sourceTypes)
            {
                // One grid row per source type; the row Tag keeps the AutoMapItem, which later
                // code uses as the key into protocolTypeAndObjectCollection and
                // autoMapModeCollection.
                int rowIndex = dgvMapType.Rows.Add();
                dgvMapType.Rows[rowIndex].Tag = mpItem;
                // Column 0 shows the source type's protocol type; the designer makes this column
                // read-only.
                dgvMapType.Rows[rowIndex].Cells[0].Value = mpItem.ProtocolType;
            }
        }

        //To fetch the source types to be mapped.
        private List<AutoMapItem> GetSourceTypes(Station masterStation, Station destStation)
        {
            // Replaces protocolTypeAndObjectCollection with the source station's current grouping
            // of unmapped objects by type and returns its keys in the dictionary's enumeration
            // order.
            List<AutoMapItem> sourceTypes = new List<AutoMapItem>();

            // In selected-rows mode the chosen objects are handed over so only their types appear;
            // otherwise null asks for the whole station.
            if (isSelectedRowsMapping)
            {
                protocolTypeAndObjectCollection = masterStation.GetSourceProtocolTypes(destStation, selectedRows);
            }
            else
            {
                protocolTypeAndObjectCollection = masterStation.GetSourceProtocolTypes(destStation, null);
            }

            // The key order here becomes the grid row order, and grid row indexes are part of
            // every mapping key built later.
            foreach (KeyValuePair<AutoMapItem, List<GenericObject>> pair in protocolTypeAndObjectCollection)
            {
                sourceTypes.Add(pair.Key);
            }
            return sourceTypes;
        }

        /// <summary>
        /// Accepts a destination by protocol type. Because &amp;&amp; binds tighter than ||, the
        /// slave element-type test applies only to the ICCP peer case; the IEC 101/103/104, Modbus
        /// RTU/TCP and DNP serial/TCP slaves are accepted on protocol alone, and an IEC61850 server
        /// only when its Name does not contain "Subscriber".
        /// </summary>
        private bool whetherSupportingAutoMap(Station station)
        {
            if (station.ElementType == GlobalData.ElementType.SlaveStation && station.ProtocolType == ProtocolList.getProtocol("ICCP_Peer") ||
                station.ProtocolType == ProtocolList.getProtocol("IEC_101_Slave") || station.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave") ||
                station.ProtocolType == ProtocolList.getProtocol("IEC_104_Slave") || station.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Slave")
                || station.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Slave") || station.ProtocolType == ProtocolList.getProtocol("DNP_Serial_Slave")
                || station.ProtocolType == ProtocolList.getProtocol("DNP_TCP_Slave") ||
                (station.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && !station.Name.Contains("Subscriber")))
            {
                return true;
            }
            return false;
        }

        //To Set the datagridview column width as per the number of columns
        private void setDataGridViewColumnWidth()
        {
            // Integer share of the grid width per column, for example width 600 over 3 columns
            // gives 200. fillDestinationHeaders always keeps the first two columns before this
            // runs, so the count is never zero here.
            int columnWidthPart = dgvMapType.Width / dgvMapType.Columns.Count;
            // Modbus grids have three columns: 1, 1.5 and 0.5 shares, so with a 200 share the
            // widths are 200, 300 and 100, together still the full width.
            if (destStation.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Slave") || destStation.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Slave"))
            {
                for (int x = 0; x < dgvMapType.Columns.Count; x++)
                {
                    if (x == 0)
                    {
                        dgvMapType.Columns[x].Width = columnWidthPart;
                    }
                    else if (x == 1)
                    {
                        dgvMapType.Columns[x].Width = columnWidthPart + columnWidthPart / 2;
                    }
                    else if (x == 2)
                    {
                        dgvMapType.Columns[x].Width = columnWidthPart - columnWidthPart / 2;
                    }
                }
            }
            else if (destStation.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave"))
            {
                // IEC 103 grids have four columns. With a share of 150 the widths are 200, 225, 75
                // and 100, again summing to the full 600.
                for (int x = 0; x < dgvMapType.Columns.Count; x++)
                {
                    if (x == 0)
                    {
                        dgvMapType.Columns[x].Width = columnWidthPart + columnWidthPart / 3;
                    }
                    else if (x == 1)
                    {
                        dgvMapType.Columns[x].Width = columnWidthPart + columnWidthPart / 2;
                    }
                    else if (x == 2)
                    {
                        dgvMapType.Columns[x].Width = columnWidthPart - columnWidthPart / 2;
                    }
                    else if (x == 3)
                    {
                        dgvMapType.Columns[x].Width = columnWidthPart - (columnWidthPart / 3);
                    }
                }

            }
            else if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
            {
                // IEC61850 grids use fixed widths independent of the grid width, because their
                // five columns hold tag parts of different length.
                for (int x = 0; x < dgvMapType.Columns.Count; x++)
                {
                    if (x == 0)
                    {
                        dgvMapType.Columns[x].Width = 200;
                    }
                    else if (x == 1)
                    {
                        dgvMapType.Columns[x].Width = 200;
                    }
                    else if (x == 2)
                    {
                        dgvMapType.Columns[x].Width = 100;
                    }
                    else if (x == 3)
                    {
                        dgvMapType.Columns[x].Width = 100;
                    }
                    else if (x == 4)
                    {
                        dgvMapType.Columns[x].Width = 200;
                    }
                }
            }
            else
            {
                // Any other destination splits the width evenly among however many columns it has.
                foreach (DataGridViewColumn col in dgvMapType.Columns)
                    col.Width = columnWidthPart;
            }

        }

        //To Fill Destiantion Address Columns
        private void fillDestinationHeaders(Station station)
        {
            // The destination station decides which address columns exist and in what order; later
            // code addresses them by position starting at column 2.
            ArrayList headerTypes = station.GetDestinationAddressHeader();

            // All added columns take their name from this prefix and headerIndex; nothing below
            // looks columns up by name, only by index.
            string colHeader = "colAddressParam";

            int headerIndex = 0;

            //To remove the existing headers
            for (int index = dgvMapType.ColumnCount - 1; index > 1; index--)
            {
                dgvMapType.Columns.RemoveAt(index);
            }

            //To fill the headers.
            foreach (string headerText in headerTypes)
            {
                // Each header becomes the next column; its position decides which address part
                // fill code writes there, for example cells 2 to 4 for IEC61850 tag parts.
                int addedColumnIndex = dgvMapType.Columns.Add(colHeader + headerIndex, headerText);
                dgvMapType.Columns[addedColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // Call setDataGridViewColumnWidth to Set the existing headers as per the number of columns
            setDataGridViewColumnWidth();


        }

        //To Fill Destination Types into the DataGridViewCell
        private void fillSelectedDestinationParameters(Station station)
        {

            //To Create Column Headers for Destination Types
            fillDestinationHeaders(station);


            // Despite its name this is the progress percentage: it grows by 100 divided by the row
            // count per row, so 3 rows give 33, 66 and 99, and more than 100 rows give a step of
            // zero.
            int rowIndex = 0;





            // Each grid row is one source type; for every row the destination types are fetched, a
            // type drop-down is built and addresses are proposed.
            foreach (DataGridViewRow currentRow in dgvMapType.Rows)
            {
                AutoMap61850DestItem mapDestItem;
                AutoMapDestItem mapType;

                // Both result holders are created so that whichever one the protocol branch does
                // not assign still refers to an object when passed on.
                mapType = new AutoMapDestItem();
                mapDestItem = new AutoMap61850DestItem();        //To use this for Destination Types

                ArrayList _61850DestTypes = new ArrayList();

                int defTypeIndex = 0;

                // The auto-map flag is added only the first time a type is seen; a value from an
                // earlier destination load is kept, because reset does not clear this collection.
                AutoMapItem mpItem = (AutoMapItem)currentRow.Tag;
                if (!autoMapModeCollection.ContainsKey(mpItem))
                    autoMapModeCollection.Add(mpItem, true);

                rowIndex += (100 / dgvMapType.Rows.Count);

                // Updates the progress form opened in fillSelectedSourceTypes with the running
                // percentage.
                fclsPrgBar.UpdateProgress(Resource.creatingmappingdetails, rowIndex);

                // IEC61850 servers and ICCP peers return tag-based destination items, while all
                // other destinations return items with a numeric address range; the empty type
                // argument is used on first fill, whereas a type change passes the chosen type
                // text.
                if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
                {
                    mapDestItem = ((IEC61850ServerStation)station).GetDestinationProtocolTypes(mpItem.BasicType, string.Empty);

                    _61850DestTypes = mapDestItem.DestnTypes;
                    defTypeIndex = mapDestItem.DefTypeIndex;
                }
                else if (destStation.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                {
                    mapDestItem = ((ICCPPeerServerStation)station).GetDestinationProtocolTypes(mpItem.BasicType, string.Empty);

                    _61850DestTypes = mapDestItem.DestnTypes;
                    defTypeIndex = mapDestItem.DefTypeIndex;
                }
                else
                {
                    // Numeric-address destinations supply a type list, the default type index and
                    // a range used by fillDestinationAddress.
                    mapType = station.GetDestinationProtocolTypes(mpItem.BasicType, string.Empty);

                    _61850DestTypes = mapType.DestnTypes;
                    defTypeIndex = mapType.DefTypeIndex;
                }

                // A source type with no destination types cannot be mapped, so its editable
                // columns are disabled and cleared instead.
                if (_61850DestTypes != null && _61850DestTypes.Count > 0)
                {
                    // Columns are enabled before the cells are replaced, so the new cells start
                    // editable with white background.
                    setColumnStatus(currentRow.Index, true);

                    // The destination type cell is replaced by a combobox listing each type's
                    // display text.
                    DataGridViewComboBoxCell comboboxdestnType = new DataGridViewComboBoxCell();

                    foreach (ComboBoxRange test_Type in _61850DestTypes)
                    {
                        comboboxdestnType.Items.Add(test_Type.displayText);
                    }

                    // Preselects the type at the destination's default index. The address fill
                    // methods read this value back from column 1 to build the mapping key, so the
                    // cell must be set before they run.
                    comboboxdestnType.Value = ((ComboBoxRange)_61850DestTypes[defTypeIndex]).displayText;
                    dgvMapType.Rows[currentRow.Index].Cells[1] = comboboxdestnType;

                    if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
                    {
                        // IEC61850 destinations receive LD, LN and DOI proposals in columns 2 to
                        // 4.
                        fillDestinationAddress(mapDestItem, mpItem, currentRow.Index);
                    }
                    else if (destStation.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                    {
                        // ICCP destinations receive a tag proposal in column 2.
                        fillICCPDestinationAddress(mapDestItem, mpItem, currentRow.Index);
                    }
                    else
                    {
                        // Numeric destinations receive a start address in column 2, or function
                        // and information numbers in columns 2 and 3 for IEC 103.
                        fillDestinationAddress(mapType, mpItem, currentRow.Index);
                    }
                }
                else
                {
                    setColumnStatus(currentRow.Index, false);
                }
            }
            // Closes the progress form that fillSelectedSourceTypes opened.
            fclsPrgBar.CloseProgressBarForm();
        }

        /// <summary>
        /// Column 0 is never touched, so the source type always stays visible. Disabling makes the
        /// cells read-only, gray and empty; enabling only restores editability and color, not
        /// earlier values.
        /// </summary>
        private void setColumnStatus(int rowIndex, bool isEnable)
        {
            if (isEnable)
            {
                for (int x = 1; x < dgvMapType.ColumnCount; x++)
                {
                    dgvMapType.Rows[rowIndex].Cells[x].ReadOnly = false;
                    dgvMapType.Rows[rowIndex].Cells[x].Style.BackColor = SystemColors.Window;
                    dgvMapType.Rows[rowIndex].Cells[x].Style.SelectionBackColor = SystemColors.Window;
                }
            }
            else
            {
                for (int x = 1; x < dgvMapType.ColumnCount; x++)
                {
                    dgvMapType.Rows[rowIndex].Cells[x].ReadOnly = true;
                    dgvMapType.Rows[rowIndex].Cells[x].Style.BackColor = Color.LightGray;
                    dgvMapType.Rows[rowIndex].Cells[x].Style.SelectionBackColor = Color.LightGray;
                    dgvMapType.Rows[rowIndex].Cells[x].Value = null;
                }
            }

        }

        //To fill the Destination Addresses into the DataGridView Cells
        private void fillDestinationAddress(AutoMap61850DestItem destItem, AutoMapItem srcItem, int rowIndex)
        {
            // Key for this grid row's proposal, built from the type currently shown in column 1
            // and the row index, for example type "T" on row 2 gives "T$2".
            string configuredDestType = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[1].EditedFormattedValue);
            string pType = configuredDestType + separator + rowIndex;

            // The source rows of this type, in the order the source station returned them; each
            // needs as many destination tags as it has unmapped points.
            List<GenericObject> sourceProtocolRowsCollection = protocolTypeAndObjectCollection[srcItem];

            // Result shape: the whole source row list maps to a list of per-row dictionaries, and
            // each dictionary maps a source row to the tags allocated for it.
            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>> srcAndDeviceNode = new Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>();
            List<Dictionary<GenericObject, List<RowStruct>>> srcAndMMSTag = new List<Dictionary<GenericObject, List<RowStruct>>>();
            // One dictionary is shared by all source rows of this type; every fully served row
            // adds its entry to it and adds the same dictionary to the list again.
            Dictionary<GenericObject, List<RowStruct>> srcAndMMSTag1 = new Dictionary<GenericObject, List<RowStruct>>();

            long unmappedTagCount = 0;
            string lDevice = string.Empty, newLDevice = string.Empty, selectedLN = string.Empty, selectedDOI = string.Empty;
            ArrayList lnTags = new ArrayList(), lnMMSTags = new ArrayList(), doiMMSTags = new ArrayList(), attrMMSTags = new ArrayList();
            bool storedFlag = false, isLogicalDevicePresent = false, isDoiPresent = false;
            string defaultAttribute = string.Empty, selectedAttribute = string.Empty;
            // Tags are handed out row by row in list order, so earlier source rows get the first
            // free tags.
            foreach (Row profileRow in sourceProtocolRowsCollection)
            {
                int storedIndex = 0;
                List<RowStruct> dID_MMSTags = new List<RowStruct>();
                storedFlag = false;

                // Rows whose points are already mapped to this destination need nothing and are
                // passed over.
                unmappedTagCount = getUnmappedSourcePoints(profileRow);
                if (unmappedTagCount > 0)
                {
                    // Address1 holds the logical device names to search; without any the row's
                    // address columns are disabled.
                    if (destItem.Address1 != null && destItem.Address1.Count > 0)
                    {
                        setColumnStatus(rowIndex, true);
                        foreach (object obj in destItem.Address1)
                        {
                            // Each logical device is searched in turn until the current source row
                            // has all its tags.
                            string ldName = (string)obj;
                            lDevice = ldName;
                            // Adds the tags already proposed for other grid rows of the same
                            // destination type into destItem.UsedAddress, so they are excluded
                            // from the LN and DOI lists fetched next.
                            SortedList unMappedLNTags = fillUsedAddressList(pType, destItem.UsedAddress, srcItem.BasicType);
                            // lnTags lists the LN instances of this device that still have free
                            // tags; lnMMSTags lists every LN instance and later fills the LN
                            // drop-down.
                            lnTags = ((IEC61850ServerStation)destStation).GetUnMappedLNInstances(ldName, unMappedLNTags, srcItem.BasicType, configuredDestType);
                            lnMMSTags = ((IEC61850ServerStation)destStation).GetLNInstances(ldName);
                            foreach (string lnTag in lnTags)
                            {
                                Thread.Sleep(1);
                                // Free DOI tags of this LN for the source's basic type. On the
                                // first call defaultAttribute is still empty, so no attribute
                                // preference applies yet.
                                doiMMSTags = ((IEC61850ServerStation)destStation).GetUnMappedDOIList(ldName, lnTag, srcItem.BasicType, destItem.UsedAddress, configuredDestType, defaultAttribute); //to get both default and other available attributes DOI list
                                // Runs for the first LN only in the whole call, because
                                // isDoiPresent is never reset: the DOI list for the drop-down and
                                // the preferred attribute are chosen once and then reused for
                                // every source row.
                                if (!isDoiPresent)  //To get the default DOI Value of the LNTypes according to this Attribute
                                {
                                    lDevice = lnTag;
                                    attrMMSTags = ((IEC61850ServerStation)destStation).GetDOIList(ldName, lnTag, srcItem.BasicType, configuredDestType); //to get the DOI Values and add to the selectedDOI combobox coding
                                    // Picks the attribute that later tags must contain, preferring
                                    // instMag$f for analogue inputs; when none is found the
                                    // attribute stays empty, and since every string contains the
                                    // empty string, every tag then qualifies.
                                    getDefaultAttribute(doiMMSTags, out defaultAttribute); //to get the default attribute value (e.g. stVal, mag$f, etc.)
                                    isDoiPresent = true;
                                }
                                // Takes qualifying tags until the row's unmapped count is reached.
                                // For example with 3 unmapped points and 5 tags of which 4 contain
                                // the attribute, the first three qualifying tags are taken and
                                // storedFlag becomes true.
                                for (int index = 0; index < doiMMSTags.Count; index++)
                                {
                                    if (unmappedTagCount > storedIndex)
                                    {
                                        if (((RowStruct)doiMMSTags[index]).mmsTag.Contains(defaultAttribute))
                                        {
                                            storedIndex++;
                                            // Marks the tag as used in the destination item, so
                                            // later source rows of this type skip it;
                                            // SortedList.Add throws if the same tag were added
                                            // twice.
                                            destItem.UsedAddress.Add(((RowStruct)doiMMSTags[index]).mmsTag, ldName);
                                            RowStruct dID_mmsTag = new RowStruct();
                                            // Stored tags carry their logical device in front, as
                                            // "device$tag"; the display code below splits them
                                            // back on "$".
                                            dID_mmsTag.mmsTag = ldName + separator + ((RowStruct)doiMMSTags[index]).mmsTag;
                                            dID_mmsTag.gpcNo = ((RowStruct)doiMMSTags[index]).gpcNo;
                                            dID_MMSTags.Add(dID_mmsTag);
                                            if (storedIndex == unmappedTagCount)
                                                storedFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                // Once the row is served, the LN loop stops; without this break
                                // the next LN would be searched with the quota already full.
                                if (storedFlag)
                                {
                                    break;
                                }
                            }

                            // Likewise stops the device loop, so the next source row starts again
                            // from the first device.
                            if (storedFlag)
                            {
                                break;
                            }
                        }

                        // Only rows that received their full count are recorded; rows that ran out
                        // of tags get no entry.
                        if (storedFlag)
                        {
                            srcAndMMSTag1.Add(profileRow, dID_MMSTags);
                            srcAndMMSTag.Add(srcAndMMSTag1);
                        }
                    }
                    else
                    {
                        setColumnStatus(rowIndex, false);
                    }
                }
                // Pauses one millisecond between source rows.
                Thread.Sleep(1);
            }


            // storedFlag is reset for each source row, so this test reflects the last source row
            // that was processed.
            if (storedFlag)
            {
                srcAndDeviceNode.Add(sourceProtocolRowsCollection, srcAndMMSTag);
                // Publishes the proposal under this row's key; Dictionary.Add throws if the key
                // exists, which is why a type change removes the old key first and reset starts
                // from empty collections.
                mappedTagCollection.Add(pType, srcAndDeviceNode);

                // Three combobox cells are built for logical device, LN and DOI, columns 2, 3 and
                // 4.
                DataGridViewComboBoxCell combobox_LDevice = new DataGridViewComboBoxCell();
                DataGridViewComboBoxCell combobox_LnId = new DataGridViewComboBoxCell();
                DataGridViewComboBoxCell combobox_LnDOIs = new DataGridViewComboBoxCell();

                // Only the first dictionary is read (see the break below); since every list entry
                // is the same shared dictionary, this covers all recorded rows.
                foreach (Dictionary<GenericObject, List<RowStruct>> dIDVal in srcAndMMSTag)
                {
                    foreach (List<RowStruct> dIVals in dIDVal.Values)
                    {
                        foreach (RowStruct dIVal in dIVals)
                        {
                            string deviceI = dIVal.mmsTag;
                            char[] separators = { '$' };
                            string[] values = deviceI.Split(separators);



                            // The first tag decides the shown values. For "L$N$A$B" the device is
                            // "L", the LN is "N" and the DOI becomes "N$A$B", the LN followed by
                            // the remaining parts.
                            if (!isLogicalDevicePresent)
                            {
                                for (int i = 0; i < values.Length; i++)
                                {
                                    if (i == 0)
                                        newLDevice = values[i];
                                    else if (i == 1)
                                        selectedLN = values[i];
                                    else
                                    {
                                        selectedDOI = selectedDOI + separator + values[i];
                                    }

                                }
                                selectedDOI = selectedLN + selectedDOI;
                                isLogicalDevicePresent = true;
                                if (!combobox_LDevice.Items.Contains(newLDevice))
                                    combobox_LDevice.Items.Add(newLDevice);
                                if (!combobox_LnId.Items.Contains(selectedLN))
                                    combobox_LnId.Items.Add(selectedLN);
                                if (!combobox_LnDOIs.Items.Contains(selectedDOI))
                                    combobox_LnDOIs.Items.Add(selectedDOI);
                            }
                            else
                            {
                                // Later tags add their text after the device, for example "N$C$D",
                                // but only when they belong to the same LN as the first tag.
                                string doi = dIVal.mmsTag.Substring((dIVal.mmsTag.IndexOf(separator) + 1));

                                if (selectedLN == values[1])
                                    if (!combobox_LnDOIs.Items.Contains(doi))
                                        combobox_LnDOIs.Items.Add(doi);
                            }
                        }
                    }
                    break;
                }

                // Every searched logical device is offered, not just the one holding the proposed
                // tags.
                foreach (object lDevice1 in destItem.Address1)
                {
                    lDevice = (string)lDevice1;
                    if (!combobox_LDevice.Items.Contains(lDevice))
                        combobox_LDevice.Items.Add(lDevice);
                }

                // LN instances have the form "device$LN"; the part after the separator is offered.
                // This list comes from the last device searched above.
                foreach (object lnInstance in lnMMSTags)
                {
                    lDevice = (string)lnInstance;
                    string lnInstance1 = lDevice;

                    char[] separators = { '$' };
                    string[] values = lnInstance1.Split(separators);
                    if (!combobox_LnId.Items.Contains(values[1]))
                        combobox_LnId.Items.Add(values[1]);
                }




                // DOI entries whose first part equals the proposed LN are offered as further
                // choices in the DOI drop-down.
                foreach (RowStruct doiRow in attrMMSTags)
                {
                    string deviceI = doiRow.mmsTag;
                    char[] separators = { '$' };
                    string[] values = deviceI.Split(separators);
                    if (selectedLN == values[0])
                        if (!combobox_LnDOIs.Items.Contains(doiRow.mmsTag))
                            combobox_LnDOIs.Items.Add(doiRow.mmsTag);
                }

                // The drop-downs show the parts of the first allocated tag.
                combobox_LDevice.Value = newLDevice;
                combobox_LnId.Value = selectedLN;
                combobox_LnDOIs.Value = selectedDOI;

                // Replacing the cells puts the drop-downs in place of the plain text columns
                // created by fillDestinationHeaders.
                dgvMapType.Rows[rowIndex].Cells[2] = combobox_LDevice;
                dgvMapType.Rows[rowIndex].Cells[3] = combobox_LnId;
                dgvMapType.Rows[rowIndex].Cells[4] = combobox_LnDOIs;

                // Replaced cells are explicitly made editable and white, since these style
                // settings are made per cell.
                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = SystemColors.Window;

            }
            else
            {
                // No tags were published for this row, so the three tag columns are emptied,
                // locked and grayed.
                dgvMapType.Rows[rowIndex].Cells[2].Value = string.Empty;
                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[3].Value = string.Empty;
                dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Value = string.Empty;
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Chooses the attribute that allocated tags must contain. Each tag must split on "$" into
        /// at least three parts, since the third part is checked for the "AnIn" prefix.
        /// </summary>
        private bool getDefaultAttribute(ArrayList mmsTagList, out string attribute)
        {
            attribute = string.Empty;
            string[] attributeValue = null;
            // First pass: any analogue input tag containing "instMag$f" wins, so that attribute is
            // preferred even when it is not the first tag.
            foreach (RowStruct dID_mmsTag in mmsTagList)
            {
                string deviceI = dID_mmsTag.mmsTag;
                char[] separators = { '$' };
                attributeValue = deviceI.Split(separators);
                if (attributeValue[2].StartsWith("AnIn"))
                {
                    if (dID_mmsTag.mmsTag.Contains("instMag$f"))
                    {
                        attribute = "instMag$f";
                        return true;
                    }
                }
            }
            // Fallback uses only the first tag. For an analogue tag "a$b$AnIn1$x$y" with five
            // parts the attribute is "x$y"; with another part count it is the last part.
            if (mmsTagList.Count > 0)
            {
                string deviceI = ((RowStruct)mmsTagList[0]).mmsTag;
                char[] separators = { '$' };
                attributeValue = deviceI.Split(separators);
                if (attributeValue[2].StartsWith("AnIn"))
                {
                    if (attributeValue.Length == 5)
                        attribute = attributeValue[3] + separator + attributeValue[4]; //for MX with 5 divisions e.g. instMag$f
                    else
                        attribute = attributeValue[attributeValue.Length - 1];
                    return true;
                }
            }
            // Non-analogue first tags give false with an empty attribute, which every tag
            // contains, so no filtering follows.
            return false;
        }

        //To fetch the used address till the current src type and maintain the list
        private SortedList fillUsedAddressList(string pType, SortedList usedList, BasicTypes srcBasicType)
        {
            // The type part of the key; only other grid rows mapped to the same destination type
            // can take tags this row would otherwise be offered.
            string configuredDestType = pType.Substring(0, Convert.ToString(pType).IndexOf(separator));

            foreach (KeyValuePair<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>> pair in this.mappedTagCollection)
            {
                // Each existing key is cut at its first separator in the same way, for example
                // "T$0" and "T$3" both give "T".
                string pairDestType = Convert.ToString(pair.Key).Substring(0, Convert.ToString(pair.Key).IndexOf(separator));

                if (pairDestType == configuredDestType)
                {
                    // The row's own earlier proposal is skipped, so re-running for a row does not
                    // treat its own tags as taken.
                    if (pType != Convert.ToString(pair.Key))
                    {
                        foreach (KeyValuePair<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>> srcAndResAddress in pair.Value)
                        {
                            foreach (Dictionary<GenericObject, List<RowStruct>> resAndMMSTag in srcAndResAddress.Value)
                            {
                                foreach (List<RowStruct> mmsTags in resAndMMSTag.Values)
                                {
                                    foreach (RowStruct mmsTag in mmsTags)
                                    {
                                        string[] tag = mmsTag.mmsTag.Split('$');
                                        string mmsTagVal = mmsTag.mmsTag;
                                        // The stored tags start with the logical device; the key
                                        // added is the text after it, matching the form used when
                                        // tags are first recorded, and the device name is the
                                        // value. Tags already present are not added again, since
                                        // SortedList.Add would throw.
                                        if (!usedList.Contains(mmsTagVal.Substring(mmsTagVal.IndexOf(separator) + 1)))
                                            usedList.Add(mmsTagVal.Substring(mmsTagVal.IndexOf(separator) + 1), tag[0]);
                                    }
                                }
                            }
                        }
                        // Pauses one millisecond for every other key of the same type.
                        Thread.Sleep(1);
                    }
                }
            }

            // Returns the list it was given, now extended, so the caller's UsedAddress object
            // itself grows.
            return usedList;
        }

        //To change the Device Node
        private void changeLDevice(string oldLDevice, string newLDevice, int rowIndex)
        {
            // Rebuilds this row's IEC61850 proposal after the user picks another logical device,
            // allocating from that device onward.
            string configuredDestType = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[1].EditedFormattedValue);
            string pType = configuredDestType + separator + rowIndex;
            AutoMapItem srcItem = getSelectedAutoMapItem(rowIndex);
            // A fresh destination item is fetched, so its UsedAddress starts from what the
            // destination reports rather than from tags taken during the first fill.
            AutoMap61850DestItem destItem = ((IEC61850ServerStation)destStation).GetDestinationProtocolTypes(srcItem.BasicType, string.Empty);
            List<GenericObject> srcProtocolRows = protocolTypeAndObjectCollection[srcItem];

            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>> srcAndDeviceNode = new Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>();
            List<Dictionary<GenericObject, List<RowStruct>>> srcAndMMSTag = new List<Dictionary<GenericObject, List<RowStruct>>>();
            Dictionary<GenericObject, List<RowStruct>> srcAndMMSTag1 = new Dictionary<GenericObject, List<RowStruct>>();

            long unmappedTagCount = 0;
            string lDevice = string.Empty, newLN = string.Empty, selectedLN = string.Empty, selectedDOI = string.Empty;
            ArrayList lnTags = new ArrayList(), doiMMSTags = new ArrayList(), attrMMSTags = new ArrayList();
            bool storedFlag = false, isLogicalDevicePresent = false, isDoiPresent = false, isLDeviceFound = false;
            string selectedAttribute = string.Empty;

            // Collects tags taken or passed during this call and is handed to the DOI lookup, so
            // later source rows in the same call skip them.
            SortedList unMappedLNTags = new SortedList();
            foreach (Row profileRow in srcProtocolRows)
            {
                int storedIndex = 0;
                List<RowStruct> dID_MMSTags = null;

                storedFlag = false;
                unmappedTagCount = getUnmappedSourcePoints(profileRow);
                isLDeviceFound = false;
                if (unmappedTagCount > 0)
                {
                    if (destItem.Address1 != null && destItem.Address1.Count > 0)
                    {
                        setColumnStatus(rowIndex, true);
                        foreach (object obj in destItem.Address1)
                        {
                            string ldName = (string)obj;
                            // Devices listed before the chosen one are skipped; from the chosen
                            // device on, the search continues through all following devices.
                            if ((isLDeviceFound) || (ldName == newLDevice))
                            {
                                isLDeviceFound = true;

                                // Tags of other grid rows with the same destination type are
                                // excluded from the LN search.
                                SortedList usedLNTags = fillUsedAddressList(pType, destItem.UsedAddress, srcItem.BasicType);
                                lnTags = ((IEC61850ServerStation)destStation).GetUnMappedLNInstances(ldName, usedLNTags, srcItem.BasicType, configuredDestType);

                                // The tag list for the row restarts for each device searched.
                                dID_MMSTags = new List<RowStruct>();
                                foreach (string lnTag in lnTags)
                                {
                                    doiMMSTags = ((IEC61850ServerStation)destStation).GetUnMappedDOIList(ldName, lnTag, srcItem.BasicType, unMappedLNTags, configuredDestType, selectedAttribute);

                                    // The attribute is chosen from the first DOI list fetched in
                                    // this call and reused for all later rows.
                                    if (!isDoiPresent)
                                    {
                                        getDefaultAttribute(doiMMSTags, out selectedAttribute);
                                        isDoiPresent = true;
                                    }
                                    for (int index = 0; index < doiMMSTags.Count; index++)
                                    {
                                        if (unmappedTagCount > storedIndex)
                                        {
                                            if (((RowStruct)doiMMSTags[index]).mmsTag.Contains(selectedAttribute))
                                            {
                                                storedIndex++;
                                                RowStruct dID_mmsTag = new RowStruct();
                                                dID_mmsTag.mmsTag = ldName + separator + ((RowStruct)doiMMSTags[index]).mmsTag;
                                                dID_mmsTag.gpcNo = ((RowStruct)doiMMSTags[index]).gpcNo;
                                                dID_MMSTags.Add(dID_mmsTag);
                                                // Recorded in the local list rather than
                                                // destItem.UsedAddress; SortedList.Add throws if the
                                                // same tag were taken twice.
                                                unMappedLNTags.Add(((RowStruct)doiMMSTags[index]).mmsTag, ldName);
                                                if (storedIndex == unmappedTagCount)
                                                    storedFlag = true;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    if (storedFlag)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (storedFlag)
                            {
                                break;
                            }
                        }

                        if (storedFlag)
                        {
                            srcAndMMSTag1.Add(profileRow, dID_MMSTags);
                            srcAndMMSTag.Add(srcAndMMSTag1);
                        }
                    }
                    else
                    {
                        setColumnStatus(rowIndex, false);
                    }
                }
            }

            // As in the first fill, the result depends on whether the last processed source row
            // got its full count.
            if (storedFlag)
            {
                srcAndDeviceNode.Add(srcProtocolRows, srcAndMMSTag);
                // The indexer replaces any earlier proposal for this key or adds a new one.
                mappedTagCollection[pType] = srcAndDeviceNode;


                // Only LN and DOI drop-downs are rebuilt; the device cell keeps the user's new
                // choice.
                DataGridViewComboBoxCell combobox_LnId = new DataGridViewComboBoxCell();
                DataGridViewComboBoxCell combobox_LnDOIs = new DataGridViewComboBoxCell();

                foreach (Dictionary<GenericObject, List<RowStruct>> dIDVal in srcAndMMSTag)
                {
                    foreach (List<RowStruct> dIVals in dIDVal.Values)
                    {
                        foreach (RowStruct dIVal in dIVals)
                        {
                            string deviceI = dIVal.mmsTag;
                            char[] separators = { '$' };
                            string[] values = deviceI.Split(separators);

                            if (!isLogicalDevicePresent)
                            {
                                for (int i = 0; i < values.Length; i++)
                                {
                                    if (i == 0)
                                        lDevice = values[i];
                                    else if (i == 1)
                                        selectedLN = values[i];
                                    else
                                    {
                                        selectedDOI = selectedDOI + separator + values[i];
                                    }
                                }
                                selectedDOI = selectedLN + selectedDOI;
                                isLogicalDevicePresent = true;
                                if (!combobox_LnId.Items.Contains(selectedLN))
                                    combobox_LnId.Items.Add(selectedLN);
                                if (!combobox_LnDOIs.Items.Contains(selectedDOI))
                                    combobox_LnDOIs.Items.Add(selectedDOI);
                            }
                            else
                            {
                                string doi = dIVal.mmsTag.Substring((dIVal.mmsTag.IndexOf(separator) + 1));

                                if (selectedLN == values[1])
                                    if (!combobox_LnDOIs.Items.Contains(doi))
                                        combobox_LnDOIs.Items.Add(doi);
                            }
                        }
                    }
                    break;
                }

                // LN choices come from the newly chosen device.
                lnTags = ((IEC61850ServerStation)destStation).GetLNInstances(newLDevice);
                foreach (object lnInstance in lnTags)
                {
                    newLN = (string)lnInstance;
                    string lnInstance1 = newLN;
                    char[] separators = { '$' };
                    string[] values = lnInstance1.Split(separators);
                    if (!combobox_LnId.Items.Contains(values[1]))
                        combobox_LnId.Items.Add(values[1]);
                }

                // DOI choices come from the DOI list of the last LN searched, limited to entries
                // of the proposed LN.
                foreach (object doiInstance in doiMMSTags)
                {
                    RowStruct doiRow = (RowStruct)doiInstance;
                    string deviceI = doiRow.mmsTag;
                    char[] separators = { '$' };
                    string[] values = deviceI.Split(separators);
                    if (selectedLN == values[0])
                        if (!combobox_LnDOIs.Items.Contains(doiRow.mmsTag))
                            combobox_LnDOIs.Items.Add(doiRow.mmsTag);
                }

                //To change other combobox values as well
                attrMMSTags = ((IEC61850ServerStation)destStation).GetDOIList(lDevice, lDevice + separator + selectedLN, srcItem.BasicType, configuredDestType);
                // Adds the DOIs of the proposed LN fetched above, skipping any already listed.
                foreach (object doiInstance in attrMMSTags)
                {
                    RowStruct doiRow = (RowStruct)doiInstance;
                    string deviceI = doiRow.mmsTag;
                    char[] separators = { '$' };
                    string[] values = deviceI.Split(separators);
                    if (selectedLN == values[0] && !combobox_LnDOIs.Items.Contains(doiRow.mmsTag))
                        combobox_LnDOIs.Items.Add(doiRow.mmsTag);
                }

                // Shows the first tag allocated under the new device.
                combobox_LnId.Value = selectedLN;
                combobox_LnDOIs.Value = selectedDOI;
                dgvMapType.Rows[rowIndex].Cells[3] = combobox_LnId;
                dgvMapType.Rows[rowIndex].Cells[4] = combobox_LnDOIs;


                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                // The chosen device cannot serve all source rows, so all three tag columns are
                // locked, grayed and emptied before the exception is shown by the selection
                // handler.
                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[2].Value = string.Empty;
                dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[3].Value = string.Empty;
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Value = string.Empty;

                // Caught in dgvComboBox_SelectionChangeCommitted, which shows the message and
                // cancels the edit.
                throw new Exception(Resource.sufficientnumberofpointsarenotpresentintheselectedrange);
            }
        }
        //To change the LN Node
        private void changeLN(string oldLN, string newLN, int rowIndex)
        {
            // Rebuilds this row's proposal after the user picks another LN, keeping the device
            // already shown in column 2.
            string configuredDestType = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[1].EditedFormattedValue);
            string pType = configuredDestType + separator + rowIndex;
            AutoMapItem srcItem = getSelectedAutoMapItem(rowIndex);
            AutoMap61850DestItem destItem = ((IEC61850ServerStation)destStation).GetDestinationProtocolTypes(srcItem.BasicType, string.Empty);
            List<GenericObject> srcProtocolRows = protocolTypeAndObjectCollection[srcItem];

            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>> srcAndDeviceNode = new Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>();
            List<Dictionary<GenericObject, List<RowStruct>>> srcAndMMSTag = new List<Dictionary<GenericObject, List<RowStruct>>>();
            Dictionary<GenericObject, List<RowStruct>> srcAndMMSTag1 = new Dictionary<GenericObject, List<RowStruct>>();
            // The device currently in column 2 is the starting point; devices before it are
            // skipped.
            string lDevice = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[2].Value);
            long unmappedTagCount = 0;
            string selectedLN = string.Empty, selectedDOI = string.Empty;
            ArrayList lnMMSTags = new ArrayList(), doiMMSTags = new ArrayList(), attrMMSTags = new ArrayList();
            bool storedFlag = false, isLogicalDevicePresent = false, isDoiPresent = false, isLnFound = false, isLDeviceFound = false;
            string selectedAttribute = string.Empty;

            // Tags taken in this call, passed to the DOI lookup so later source rows skip them.
            SortedList unMappedLNTags = new SortedList();
            foreach (Row profileRow in srcProtocolRows)
            {
                int storedIndex = 0;
                List<RowStruct> dID_MMSTags = null;
                storedFlag = false;

                unmappedTagCount = getUnmappedSourcePoints(profileRow);
                isLDeviceFound = false;
                isLnFound = false;
                if (unmappedTagCount > 0)
                {
                    if (destItem.Address1 != null && destItem.Address1.Count > 0)
                    {
                        setColumnStatus(rowIndex, true);
                        foreach (string ldevice in destItem.Address1)
                        {
                            if ((isLDeviceFound) || (ldevice == lDevice))
                            {
                                isLDeviceFound = true;

                                SortedList usedLNTags = fillUsedAddressList(pType, destItem.UsedAddress, srcItem.BasicType);
                                lnMMSTags = ((IEC61850ServerStation)destStation).GetUnMappedLNInstances(ldevice, usedLNTags, srcItem.BasicType, configuredDestType);
                                dID_MMSTags = new List<RowStruct>();

                                foreach (string lnMMSTag in lnMMSTags)
                                {
                                    // LN instances have the form "device$LN", so the text after
                                    // the first separator is compared with the chosen LN; from the
                                    // match on, every following LN is searched too.
                                    if ((isLnFound) || (lnMMSTag.Substring(lnMMSTag.IndexOf(separator) + 1) == newLN))
                                    {
                                        isLnFound = true;
                                        // DOI candidates for this LN, filtered by the attribute
                                        // chosen from the first list fetched in this call.
                                        doiMMSTags = ((IEC61850ServerStation)destStation).GetUnMappedDOIList(ldevice, lnMMSTag, srcItem.BasicType, unMappedLNTags, configuredDestType, selectedAttribute);
                                        if (!isDoiPresent)
                                        {
                                            getDefaultAttribute(doiMMSTags, out selectedAttribute);
                                            isDoiPresent = true;
                                        }
                                        for (int index = 0; index < doiMMSTags.Count; index++)
                                        {
                                            if (unmappedTagCount > storedIndex)
                                            {
                                                if (((RowStruct)doiMMSTags[index]).mmsTag.Contains(selectedAttribute))
                                                {
                                                    storedIndex++;
                                                    RowStruct dID_mmsTag = new RowStruct();
                                                    dID_mmsTag.mmsTag = ldevice + separator + ((RowStruct)doiMMSTags[index]).mmsTag;
                                                    dID_mmsTag.gpcNo = ((RowStruct)doiMMSTags[index]).gpcNo;
                                                    dID_MMSTags.Add(dID_mmsTag);
                                                    // SortedList.Add throws if a tag were recorded
                                                    // twice.
                                                    unMappedLNTags.Add(((RowStruct)doiMMSTags[index]).mmsTag, ldevice);
                                                    if (storedIndex == unmappedTagCount)
                                                        storedFlag = true;
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        if (storedFlag)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            if (storedFlag)
                            {
                                break;
                            }
                        }
                        if (storedFlag)
                        {
                            srcAndMMSTag1.Add(profileRow, dID_MMSTags);
                            srcAndMMSTag.Add(srcAndMMSTag1);
                        }
                    }
                    else
                    {
                        setColumnStatus(rowIndex, false);
                    }
                }
            }

            // Success depends on the last processed source row receiving its full count.
            if (storedFlag)
            {
                srcAndDeviceNode.Add(srcProtocolRows, srcAndMMSTag);
                // Replaces the row's earlier proposal with the one starting at the new LN.
                mappedTagCollection[pType] = srcAndDeviceNode;

                // Only the DOI drop-down is rebuilt; the device and LN cells keep their values.
                DataGridViewComboBoxCell combobox_LnDOIs = new DataGridViewComboBoxCell();

                foreach (Dictionary<GenericObject, List<RowStruct>> dIDVal in srcAndMMSTag)
                {
                    foreach (List<RowStruct> dIVals in dIDVal.Values)
                    {
                        foreach (RowStruct dIVal in dIVals)
                        {
                            string deviceI = dIVal.mmsTag;
                            char[] separators = { '$' };
                            string[] values = deviceI.Split(separators);

                            if (!isLogicalDevicePresent)
                            {
                                for (int i = 0; i < values.Length; i++)
                                {
                                    if (i == 0)
                                        lDevice = values[i];
                                    else if (i == 1)
                                        selectedLN = values[i];
                                    else
                                    {
                                        selectedDOI = selectedDOI + separator + values[i];
                                    }
                                }
                                selectedDOI = selectedLN + selectedDOI;
                                isLogicalDevicePresent = true;
                                if (!combobox_LnDOIs.Items.Contains(selectedDOI))
                                    combobox_LnDOIs.Items.Add(selectedDOI);
                            }
                            else
                            {
                                string doi = dIVal.mmsTag.Substring((dIVal.mmsTag.IndexOf(separator) + 1));

                                if (selectedLN == values[1])
                                    if (!combobox_LnDOIs.Items.Contains(doi))
                                        combobox_LnDOIs.Items.Add(doi);
                            }
                        }
                    }
                    break;
                }

                // DOI choices from the last LN searched that belong to the proposed LN.
                foreach (object doiInstance in doiMMSTags)
                {
                    RowStruct doiRow = (RowStruct)doiInstance;
                    string deviceI = doiRow.mmsTag;
                    char[] separators = { '$' };
                    string[] values = deviceI.Split(separators);
                    if (selectedLN == values[0])
                        if (!combobox_LnDOIs.Items.Contains(doiRow.mmsTag))
                            combobox_LnDOIs.Items.Add(doiRow.mmsTag);
                }

                // Also offers the DOI entries returned for the proposed device and LN.
                attrMMSTags = ((IEC61850ServerStation)destStation).GetDOIList(lDevice, lDevice + separator + selectedLN, srcItem.BasicType, configuredDestType);
                foreach (object doiInstance in attrMMSTags)
                {
                    RowStruct doiRow = (RowStruct)doiInstance;
                    string deviceI = doiRow.mmsTag;
                    char[] separators = { '$' };
                    string[] values = deviceI.Split(separators);
                    if (selectedLN == values[0] && !combobox_LnDOIs.Items.Contains(doiRow.mmsTag))
                        combobox_LnDOIs.Items.Add(doiRow.mmsTag);
                }

                combobox_LnDOIs.Value = selectedDOI;
                dgvMapType.Rows[rowIndex].Cells[4] = combobox_LnDOIs;

                dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                // The chosen LN cannot serve all source rows, so the LN and DOI cells are locked,
                // grayed and emptied.
                dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[3].Value = string.Empty;
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Value = string.Empty;



                throw new Exception(Resource.sufficientnumberofpointsarenotpresentintheselectedrange);
            }
        }

        //To change the DOI Node
        private void changeDOI(string oldDOI, string newDOI, int rowIndex)
        {
            // Rebuilds this row's proposal after the user picks a specific DOI, keeping the device
            // and LN shown in columns 2 and 3.
            string configuredDestType = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[1].EditedFormattedValue);
            string pType = configuredDestType + separator + rowIndex;
            AutoMapItem srcItem = getSelectedAutoMapItem(rowIndex);
            AutoMap61850DestItem destItem = ((IEC61850ServerStation)destStation).GetDestinationProtocolTypes(srcItem.BasicType, string.Empty);
            List<GenericObject> srcProtocolRows = protocolTypeAndObjectCollection[srcItem];

            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>> srcAndDeviceNode = new Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>();
            List<Dictionary<GenericObject, List<RowStruct>>> srcAndMMSTag = new List<Dictionary<GenericObject, List<RowStruct>>>();
            Dictionary<GenericObject, List<RowStruct>> srcAndMMSTag1 = new Dictionary<GenericObject, List<RowStruct>>();
            string lDevice = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[2].Value);
            string oldLN = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[3].Value);
            long unmappedTagCount = 0;
            ArrayList lnMMSTags = new ArrayList(), doiMMSTags = new ArrayList();
            bool storedFlag = false, isLDeviceFound = false, isLnFound = false, isDoiFound = false;

            SortedList unMappedLNTags = new SortedList();
            // The chosen DOI must split into at least three parts. For an analogue input (third
            // part starting with "AnIn") with five parts, the attribute is the last two parts
            // joined, for example "x$y"; otherwise it is the last part.
            string[] newValues = newDOI.Split('$');
            string selectedAttribute = string.Empty;
            if (newValues[2].StartsWith("AnIn"))
            {
                if (newValues.Length == 5)
                    selectedAttribute = newValues[3] + separator + newValues[4];
                else
                    selectedAttribute = newValues[newValues.Length - 1];
            }
            else
                selectedAttribute = newValues[newValues.Length - 1];
            // Each source row is served from the chosen device, LN and DOI onward.
            foreach (Row profileRow in srcProtocolRows)
            {
                int storedIndex = 0;
                List<RowStruct> dID_MMSTags = null;
                storedFlag = false;

                unmappedTagCount = getUnmappedSourcePoints(profileRow);
                isLDeviceFound = isLnFound = false;
                if (unmappedTagCount > 0)
                {
                    if (destItem.Address1 != null && destItem.Address1.Count > 0)
                    {
                        setColumnStatus(rowIndex, true);
                        foreach (string ldName in destItem.Address1)
                        {
                            if ((isLDeviceFound) || (ldName == lDevice))
                            {
                                isLDeviceFound = true;

                                // All LN instances of the device are scanned here, not only those
                                // with free tags; LNs before the one in column 3 are skipped.
                                lnMMSTags = ((IEC61850ServerStation)destStation).GetLNInstances(ldName);
                                dID_MMSTags = new List<RowStruct>();

                                foreach (string lnMMSTag in lnMMSTags)
                                {
                                    if ((isLnFound) || (lnMMSTag.Substring(lnMMSTag.IndexOf(separator) + 1) == oldLN))
                                    {
                                        isLnFound = true;
                                        // No attribute filter is passed; the attribute derived
                                        // from the chosen DOI is applied in the loop below
                                        // instead.
                                        doiMMSTags = ((IEC61850ServerStation)destStation).GetUnMappedDOIList(ldName, lnMMSTag, srcItem.BasicType, unMappedLNTags, configuredDestType, string.Empty);
                                        for (int index = 0; index < doiMMSTags.Count; index++)
                                        {
                                            if (unmappedTagCount > storedIndex)
                                            {
                                                // Tags before the chosen DOI are not allocated but
                                                // recorded in unMappedLNTags, so the DOI lookup for
                                                // later source rows no longer returns them; from the
                                                // chosen DOI on, tags containing the attribute are
                                                // allocated.
                                                if ((isDoiFound) || (newDOI == ((RowStruct)doiMMSTags[index]).mmsTag))
                                                {
                                                    if (((RowStruct)doiMMSTags[index]).mmsTag.Contains(selectedAttribute))
                                                    {
                                                        isDoiFound = true;
                                                        storedIndex++;
                                                        RowStruct dID_mmsTag = new RowStruct();
                                                        dID_mmsTag.mmsTag = ldName + separator + ((RowStruct)doiMMSTags[index]).mmsTag;
                                                        dID_mmsTag.gpcNo = ((RowStruct)doiMMSTags[index]).gpcNo;
                                                        dID_MMSTags.Add(dID_mmsTag);
                                                        unMappedLNTags.Add(((RowStruct)doiMMSTags[index]).mmsTag, ldName);
                                                        if (storedIndex == unmappedTagCount)
                                                            storedFlag = true;
                                                    }
                                                }
                                                else
                                                {
                                                    unMappedLNTags.Add(((RowStruct)doiMMSTags[index]).mmsTag, ldName);
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        if (storedFlag)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            if (storedFlag)
                            {
                                break;
                            }
                        }

                        if (storedFlag)
                        {
                            srcAndMMSTag1.Add(profileRow, dID_MMSTags);
                            srcAndMMSTag.Add(srcAndMMSTag1);
                        }
                    }
                    else
                    {
                        setColumnStatus(rowIndex, false);
                    }
                }
            }

            // On success only the stored proposal changes; the drop-down contents stay as they
            // were and the user's choice remains shown.
            if (storedFlag)
            {
                srcAndDeviceNode.Add(srcProtocolRows, srcAndMMSTag);
                mappedTagCollection[pType] = srcAndDeviceNode;
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                // Not enough tags from the chosen DOI on, so the DOI cell is locked, grayed and
                // emptied.
                dgvMapType.Rows[rowIndex].Cells[4].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[4].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[4].Value = string.Empty;

                throw new Exception(Resource.sufficientnumberofpointsarenotpresentintheselectedrange);
            }
        }

        //To check whether the tags are existing
        private bool checkExistingMMSTags(string pType, List<RowStruct> mmsTags)
        {
            // Tells whether any of the given tags is already proposed for another grid row with
            // the same destination type; comparison uses the RowStruct values' equality.
            string configuredDestType = pType.Substring(0, Convert.ToString(pType).IndexOf(separator));

            foreach (KeyValuePair<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>> pair in this.mappedTagCollection)
            {
                string pairDestType = Convert.ToString(pair.Key).Substring(0, Convert.ToString(pair.Key).IndexOf(separator));

                if (pairDestType == configuredDestType)
                {
                    if (pType != Convert.ToString(pair.Key))
                    {
                        foreach (KeyValuePair<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>> srcAndResAddress in pair.Value)
                        {
                            foreach (Dictionary<GenericObject, List<RowStruct>> resAndMMSTag in srcAndResAddress.Value)
                            {
                                foreach (List<RowStruct> mTags in resAndMMSTag.Values)
                                {
                                    foreach (RowStruct mmsTag in mTags)
                                    {
                                        if (mmsTags.Contains(mmsTag))
                                            return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        //To fill the Destination Addresses into the DataGridView Cells FOR ICCP
        private void fillICCPDestinationAddress(AutoMap61850DestItem destItem, AutoMapItem srcItem, int rowIndex)
        {
            // ICCP variant: tags are flat, with no device or LN levels, and go into column 2 only.
            string configuredDestType = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[1].EditedFormattedValue);
            string pType = configuredDestType + separator + rowIndex;

            // Source rows of this type; each needs one ICCP tag per unmapped point.
            List<GenericObject> srcProtocolRows = protocolTypeAndObjectCollection[srcItem];

            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>> srcAndDeviceNode = new Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>();
            List<Dictionary<GenericObject, List<ICCPTagStruct>>> srcAndMMSTag = new List<Dictionary<GenericObject, List<ICCPTagStruct>>>();
            Dictionary<GenericObject, List<ICCPTagStruct>> srcAndMMSTag1 = new Dictionary<GenericObject, List<ICCPTagStruct>>();

            long unmappedTagCount = 0;
            string selectedTag = string.Empty;
            ArrayList dataTypes = new ArrayList();
            bool storedFlag = false, tagSelected = false;

            foreach (Row profileRow in srcProtocolRows)
            {
                int storedIndex = 0;
                List<ICCPTagStruct> ICCPTagList = new List<ICCPTagStruct>();
                storedFlag = false;

                unmappedTagCount = getUnmappedSourcePoints(profileRow);
                if (unmappedTagCount > 0)
                {
                    // Tags proposed for other grid rows of the same destination type are added to
                    // destItem.UsedAddress, so the lookup below excludes them.
                    SortedList usedTags = fillUsedICCPAddressList(pType, destItem.UsedAddress, srcItem.BasicType);
                    // Free tags for the source's basic type and the chosen destination type.
                    dataTypes = ((ICCPPeerServerStation)destStation).GetUnMappedICCPTAG(srcItem.BasicType, usedTags, configuredDestType);
                    Thread.Sleep(1);
                    for (int index = 0; index < dataTypes.Count; index++)
                    {
                        if (unmappedTagCount > storedIndex)
                        {
                            storedIndex++;
                            // Recording the tag in UsedAddress keeps the next source row from
                            // receiving it; SortedList.Add throws on a duplicate tag.
                            destItem.UsedAddress.Add(((ICCPTagStruct)dataTypes[index]).ICCPTAG, ((ICCPTagStruct)dataTypes[index]).ICCPTYPE);
                            ICCPTagList.Add((ICCPTagStruct)dataTypes[index]);
                            if (storedIndex == unmappedTagCount)
                                storedFlag = true;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (storedFlag)
                    {
                        srcAndMMSTag1.Add(profileRow, ICCPTagList);
                        srcAndMMSTag.Add(srcAndMMSTag1);
                    }
                }
            }

            // Published only when the last processed source row received its full count.
            if (storedFlag)
            {
                srcAndDeviceNode.Add(srcProtocolRows, srcAndMMSTag);
                // Dictionary.Add throws if the key exists; a type change removes the old key
                // before calling this method again.
                mappedICCPTagCollection.Add(pType, srcAndDeviceNode);

                // The drop-down offers the allocated tags, preselects the first one, and then adds
                // every tag of the type from GetICCPTags.
                DataGridViewComboBoxCell combobox = new DataGridViewComboBoxCell();
                foreach (Dictionary<GenericObject, List<ICCPTagStruct>> dIDVal in srcAndMMSTag)
                {
                    foreach (List<ICCPTagStruct> dIVals in dIDVal.Values)
                    {
                        foreach (ICCPTagStruct dIVal in dIVals)
                        {
                            string type = dIVal.ICCPTAG;
                            if (!tagSelected)
                            {
                                selectedTag = type;
                                tagSelected = true;
                            }
                            if (!combobox.Items.Contains(type))
                                combobox.Items.Add(type);
                        }
                    }
                    break;
                }

                combobox.Value = selectedTag;

                dataTypes = ((ICCPPeerServerStation)destStation).GetICCPTags(srcItem.BasicType, configuredDestType);
                foreach (ICCPTagStruct varInfo in dataTypes)
                {
                    if (!combobox.Items.Contains(varInfo.ICCPTAG))
                        combobox.Items.Add(varInfo.ICCPTAG);
                }
                // Column 2 becomes the tag drop-down and is made editable.
                dgvMapType.Rows[rowIndex].Cells[2] = combobox;
                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = SystemColors.Window;

            }
            else
            {
                // No proposal: the tag column is locked, grayed and emptied.
                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[2].Value = string.Empty;
            }
        }

        //To fetch the used address till the current src type and maintain the list for ICCP
        private SortedList fillUsedICCPAddressList(string pType, SortedList usedList, BasicTypes srcBasicType)
        {
            // Same idea as the IEC61850 version: collect tags proposed for other grid rows of the
            // same destination type, with the ICCP type as value and duplicates skipped.
            string configuredDestType = pType.Substring(0, Convert.ToString(pType).IndexOf(separator));

            foreach (KeyValuePair<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>> pair in this.mappedICCPTagCollection)
            {
                string pairDestType = Convert.ToString(pair.Key).Substring(0, Convert.ToString(pair.Key).IndexOf(separator));

                if (pairDestType == configuredDestType)
                {
                    // The row's own key is skipped so its earlier proposal does not block itself.
                    if (pType != Convert.ToString(pair.Key))
                    {
                        foreach (KeyValuePair<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>> srcAndResAddress in pair.Value)
                        {
                            foreach (Dictionary<GenericObject, List<ICCPTagStruct>> resAndMMSTag in srcAndResAddress.Value)
                            {
                                foreach (List<ICCPTagStruct> mmsTags in resAndMMSTag.Values)
                                {
                                    foreach (ICCPTagStruct mmsTag in mmsTags)
                                    {
                                        if (!usedList.Contains(mmsTag.ICCPTAG))
                                            usedList.Add(mmsTag.ICCPTAG, mmsTag.ICCPTYPE);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Returns the caller's list, now extended.
            return usedList;
        }

        //To change the Tag
        private void changeICCPTAG(string oldTAG, string newTAG, int rowIndex)
        {
            // Rebuilds this row's ICCP proposal starting at the tag the user picked.
            string configuredDestType = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[1].EditedFormattedValue);
            string pType = configuredDestType + separator + rowIndex;
            AutoMapItem srcItem = getSelectedAutoMapItem(rowIndex);
            AutoMap61850DestItem destItem = ((ICCPPeerServerStation)destStation).GetDestinationProtocolTypes(srcItem.BasicType, newTAG);
            List<GenericObject> srcProtocolRows = protocolTypeAndObjectCollection[srcItem];

            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>> srcAndDeviceNode = new Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>();
            List<Dictionary<GenericObject, List<ICCPTagStruct>>> srcAndMMSTag = new List<Dictionary<GenericObject, List<ICCPTagStruct>>>();
            Dictionary<GenericObject, List<ICCPTagStruct>> srcAndMMSTag1 = new Dictionary<GenericObject, List<ICCPTagStruct>>();

            long unmappedTagCount = 0;
            ArrayList dataTypes = new ArrayList();
            bool storedFlag = false, tagSelected = false;
            // Collects tags seen during this call; it is passed to each lookup so later source
            // rows do not get them again.
            SortedList usedTags = new System.Collections.SortedList();
            foreach (Row profileRow in srcProtocolRows)
            {
                int storedIndex = 0;
                List<ICCPTagStruct> ICCPTagList = new List<ICCPTagStruct>();
                unmappedTagCount = getUnmappedSourcePoints(profileRow);

                storedFlag = false;
                if (unmappedTagCount > 0)
                {
                    dataTypes = ((ICCPPeerServerStation)destStation).GetUnMappedICCPTAG(srcItem.BasicType, usedTags, configuredDestType);
                    for (int index = 0; index < dataTypes.Count; index++)
                    {
                        // Tags before the chosen one are recorded as used without being allocated;
                        // once the chosen tag is reached, tagSelected stays true, so later source
                        // rows continue with the following free tags.
                        if ((tagSelected) || (newTAG == ((ICCPTagStruct)dataTypes[index]).ICCPTAG))
                        {
                            if (unmappedTagCount > storedIndex)
                            {
                                tagSelected = true;
                                storedIndex++;
                                ICCPTagList.Add((ICCPTagStruct)dataTypes[index]);
                                // SortedList.Add throws if the same tag were recorded twice.
                                usedTags.Add(((ICCPTagStruct)dataTypes[index]).ICCPTAG, ((ICCPTagStruct)dataTypes[index]).ICCPTYPE);
                                if (storedIndex == unmappedTagCount)
                                    storedFlag = true;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            usedTags.Add(((ICCPTagStruct)dataTypes[index]).ICCPTAG, ((ICCPTagStruct)dataTypes[index]).ICCPTYPE);
                        }
                    }

                    if (storedFlag)
                    {
                        srcAndMMSTag1.Add(profileRow, ICCPTagList);
                        srcAndMMSTag.Add(srcAndMMSTag1);
                    }
                }
            }

            // The result again depends on the last processed source row.
            if (storedFlag)
            {
                srcAndDeviceNode.Add(srcProtocolRows, srcAndMMSTag);
                // The indexer replaces the earlier proposal for this key.
                mappedICCPTagCollection[pType] = srcAndDeviceNode;

                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = false;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Window;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                // Not enough tags from the chosen one on, so the tag cell is locked, grayed and
                // emptied before the exception is shown by the selection handler.
                dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = true;
                dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = Color.LightGray;
                dgvMapType.Rows[rowIndex].Cells[2].Value = string.Empty;
                throw new Exception(Resource.sufficientnumberofpointsarenotpresentintheselectedrange);
            }
        }

        //To fill the Destination Addresses into the DataGridView Cells
        private void fillDestinationAddress(AutoMapDestItem destItem, AutoMapItem srcItem, int rowIndex)
        {
            // Start value before any gap is found; it is replaced by the start of the first gap
            // that fits, or by -1 when none fits.
            long defaultStartAddr = Convert.ToInt64(destItem.Range.minRange);
            string configuredDestType = Convert.ToString(dgvMapType.Rows[rowIndex].Cells[1].EditedFormattedValue);
            string pType = configuredDestType + separator + rowIndex;

            Dictionary<GenericObject, long> sourceAndResAddress = new Dictionary<GenericObject, long>();
            List<GenericObject> sourceProtocolRowsCollection = protocolTypeAndObjectCollection[srcItem];

            // Free address gaps of the destination type, as start address to length, after
            // excluding addresses proposed for other grid rows.
            SortedList<long, long> addressRangeAndIndex = freeAddressRangeAndIndex(destItem, pType);
            bool isMapped = false;

            //added for IEC-103 Slave

            if (destStation.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave"))
            {
                // Source rows are served in list order with first fit: each takes the start of the
                // first gap long enough for it.
                foreach (GenericObject profileRow in sourceProtocolRowsCollection)
                {
                    GenericObject row = profileRow;
                    long unmappedSrcNPoints = getUnmappedSourcePoints((Row)profileRow);
                    if (unmappedSrcNPoints > 0)
                    {
                        // The sorted gaps are scanned in ascending address order; after the break
                        // the enumerator still stands on the chosen gap.
                        System.Collections.IDictionaryEnumerator SD = (System.Collections.IDictionaryEnumerator)addressRangeAndIndex.GetEnumerator();
                        isMapped = false;
                        // Converts the source point count into destination points; only Modbus
                        // destinations scale it.
                        unmappedSrcNPoints = getDestinationPoints(unmappedSrcNPoints, configuredDestType);
                        Thread.Sleep(10);
                        while (SD.MoveNext())
                        {
                            // First fit: with gaps {0:10, 20:100} and 15 points needed, the gap at
                            // 0 is too short and the row starts at 20.
                            if (Convert.ToInt64(SD.Value) >= unmappedSrcNPoints)
                            {
                                isMapped = true;
                                defaultStartAddr = Convert.ToInt64(SD.Key);
                                break;
                            }
                        }
                        if (isMapped)
                        {
                            // The used part is cut off the front of the gap: {20:100} becomes
                            // {35:85}, and a gap used completely is removed.
                            if (addressRangeAndIndex.ContainsKey(Convert.ToInt64(SD.Key)))
                            {
                                long key = Convert.ToInt64(SD.Key) + unmappedSrcNPoints;
                                long value = Convert.ToInt64(SD.Value) - unmappedSrcNPoints;
                                addressRangeAndIndex.Remove(Convert.ToInt64(SD.Key));
                                if (value > 0)
                                    addressRangeAndIndex.Add(key, value);
                            }
                            sourceAndResAddress.Add(row, defaultStartAddr);
                        }
                        else
                        {
                            // No gap is long enough; -1 marks the row as unplaced, and btnOK_Click
                            // reports it as an address already in use.
                            defaultStartAddr = -1;
                            sourceAndResAddress.Add(row, defaultStartAddr);
                        }
                    }
                }
                // Dictionary.Add throws if the key exists; callers that change a row remove the
                // old key first.
                mappedCollection.Add(pType, sourceAndResAddress);
                // Shows the lowest placed start address. Sorting puts -1 entries first and they
                // are skipped, so {-1, 40, 20} shows 20.
                List<long> lstDestAdd = new List<long>(sourceAndResAddress.Values);
                string addVal = string.Empty;
                if (lstDestAdd.Count > 0)
                {
                    lstDestAdd.Sort();
                    foreach (long adds in lstDestAdd)
                    {
                        long addr = adds;
                        if (addr != -1)
                        {
                            addVal = Convert.ToString(addr);
                            break;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(addVal))
                {
                    int FindexVal = 0;
                    int RindexVal = 0;
                    // IEC 103 splits the address into the quotient and remainder of division by
                    // 256; for example 300 shows 1 in column 2 and 44 in column 3.
                    FindexVal = Convert.ToInt32(addVal) / 256;
                    RindexVal = Convert.ToInt32(addVal) % 256;
                    dgvMapType.Rows[rowIndex].Cells[2].Value = Convert.ToString(FindexVal);
                    dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = false;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Window;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = SystemColors.Window;
                    dgvMapType.Rows[rowIndex].Cells[3].Value = Convert.ToString(RindexVal);
                    dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = false;
                    dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = SystemColors.Window;
                    dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = SystemColors.Window;
                }
                else
                {
                    // No source row was placed, so both address columns are locked, grayed and
                    // emptied.
                    dgvMapType.Rows[rowIndex].Cells[2].Value = string.Empty;
                    dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = true;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = Color.LightGray;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = Color.LightGray;
                    dgvMapType.Rows[rowIndex].Cells[3].Value = string.Empty;
                    dgvMapType.Rows[rowIndex].Cells[3].ReadOnly = true;
                    dgvMapType.Rows[rowIndex].Cells[3].Style.BackColor = Color.LightGray;
                    dgvMapType.Rows[rowIndex].Cells[3].Style.SelectionBackColor = Color.LightGray;
                }

            }
            else
            {
                // Other destinations use the same first-fit placement; only the display differs.
                foreach (GenericObject profileRow in sourceProtocolRowsCollection)
                {
                    GenericObject row = profileRow;
                    long unmappedSrcNPoints = getUnmappedSourcePoints((Row)profileRow);
                    if (unmappedSrcNPoints > 0)
                    {
                        System.Collections.IDictionaryEnumerator SD = (System.Collections.IDictionaryEnumerator)addressRangeAndIndex.GetEnumerator();
                        isMapped = false;
                        unmappedSrcNPoints = getDestinationPoints(unmappedSrcNPoints, configuredDestType);
                        Thread.Sleep(10);
                        while (SD.MoveNext())
                        {
                            if (Convert.ToInt64(SD.Value) >= unmappedSrcNPoints)
                            {
                                isMapped = true;
                                defaultStartAddr = Convert.ToInt64(SD.Key);
                                break;
                            }
                        }
                        if (isMapped)
                        {
                            if (addressRangeAndIndex.ContainsKey(Convert.ToInt64(SD.Key)))
                            {
                                long key = Convert.ToInt64(SD.Key) + unmappedSrcNPoints;
                                long value = Convert.ToInt64(SD.Value) - unmappedSrcNPoints;
                                addressRangeAndIndex.Remove(Convert.ToInt64(SD.Key));
                                if (value > 0)
                                    addressRangeAndIndex.Add(key, value);
                            }
                            sourceAndResAddress.Add(row, defaultStartAddr);
                        }
                        else
                        {
                            defaultStartAddr = -1;
                            sourceAndResAddress.Add(row, defaultStartAddr);
                        }
                    }
                }
                mappedCollection.Add(pType, sourceAndResAddress);
                List<long> lstDestAdd = new List<long>(sourceAndResAddress.Values);
                string addVal = string.Empty;
                if (lstDestAdd.Count > 0)
                {
                    lstDestAdd.Sort();
                    foreach (long adds in lstDestAdd)
                    {
                        long addr = adds;
                        if (addr != -1)
                        {
                            addVal = Convert.ToString(addr);
                            break;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(addVal))
                {
                    // The start address is shown unchanged in column 2.
                    dgvMapType.Rows[rowIndex].Cells[2].Value = addVal;
                    dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = false;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Window;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = SystemColors.Window;
                }
                else
                {
                    // No row placed: the address column is locked, grayed and emptied.
                    dgvMapType.Rows[rowIndex].Cells[2].Value = string.Empty;
                    dgvMapType.Rows[rowIndex].Cells[2].ReadOnly = true;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.BackColor = Color.LightGray;
                    dgvMapType.Rows[rowIndex].Cells[2].Style.SelectionBackColor = Color.LightGray;
                }
            }



        }
        //To find the range and index to fill the address into the dst types
        private SortedList<long, long> freeAddressRangeAndIndex(AutoMapDestItem destItem, string pType)
        {
            // Builds free gaps from the used ranges. UsedAddress maps each used start to its
            // inclusive end, and the gaps are what lies between them within the destination range.
            SortedList<long, long> freeAddresses = new SortedList<long, long>();

            // Merges the ranges proposed for other grid rows into the destination item's used list
            // before the gaps are computed.
            destItem.UsedAddress = fillUsedAddressList(destItem.UsedAddress, pType);
            System.Collections.IDictionaryEnumerator usedEnumerator = destItem.UsedAddress.GetEnumerator();
            // tempMin is the first address not yet known to be used; it starts at the range
            // minimum.
            long tempMin = Convert.ToInt64(destItem.Range.minRange);
            long addValue;

            if (destStation.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave"))
            {
                // Walks used ranges in ascending start order. With range 0 to 99 and used {10:19,
                // 30:39}, the gaps are {0:10, 20:10, 40:60}.
                while (usedEnumerator.MoveNext())
                {
                    addValue = Convert.ToInt64(usedEnumerator.Key) - tempMin;
                    // A used range starting at or before tempMin leaves no gap in front of it.
                    if (addValue > 0)
                        freeAddresses.Add(tempMin, addValue);
                    tempMin = Convert.ToInt64(usedEnumerator.Value) + 1;
                }
                // The remainder up to the inclusive range maximum is always added as the last gap,
                // for example 99 - 40 + 1 = 60.
                freeAddresses.Add(tempMin, Convert.ToInt64(destItem.Range.maxRange) - tempMin + 1);
            }
            else
            {
                // Same gap computation for all other destinations.
                while (usedEnumerator.MoveNext())
                {
                    addValue = Convert.ToInt64(usedEnumerator.Key) - tempMin;
                    if (addValue > 0)
                        freeAddresses.Add(tempMin, addValue);
                    tempMin = Convert.ToInt64(usedEnumerator.Value) + 1;
                }
                // Last gap runs to the range maximum, counted inclusively.
                freeAddresses.Add(tempMin, Convert.ToInt64(destItem.Range.maxRange) - tempMin + 1);
            }


            return freeAddresses;
        }

        //To fetch the used address till the current src type and maintain the list
        private SortedList fillUsedAddressList(SortedList usedList, string pType)
        {
            // Collects address ranges already proposed for other grid rows that can clash with
            // this row's type and adds them to usedList.
            string configuredDestType = string.Empty;
            // Type of the row being filled, taken from its key before the first separator.
            string nextPairDestType = pType.Substring(0, Convert.ToString(pType).IndexOf(separator));
            SortedList protocolStationList = new SortedList();

            Dictionary<GenericObject, long> rowList = new Dictionary<GenericObject, long>();
            Dictionary<GenericObject, string> srcPointAndDestType = new Dictionary<GenericObject, string>();

            foreach (KeyValuePair<string, Dictionary<GenericObject, long>> pair in this.mappedCollection)
            {
                configuredDestType = Convert.ToString(pair.Key).Substring(0, Convert.ToString(pair.Key).IndexOf(separator));
                // For Modbus, types that share address space are considered together, as decided
                // by ModbusRTUSlaveRowDataType; for other protocols only rows of exactly the same
                // type are.
                if (destStation.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Slave") || destStation.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Slave"))
                {
                    if (ModbusRTUSlaveRowDataType.whetherTocheckAddressOverLap(configuredDestType, nextPairDestType))
                    {
                        // The row's own earlier proposal is excluded so it does not block itself.
                        if (pType != Convert.ToString(pair.Key))
                        {
                            foreach (KeyValuePair<GenericObject, long> src_res in pair.Value)
                            {
                                KeyValuePair<GenericObject, long> keyAndValue;

                                keyAndValue = src_res;
                                rowList.Add(keyAndValue.Key, keyAndValue.Value);
                                // Remembers each source row's type, since the point scaling below
                                // must use the type the row was proposed under.
                                srcPointAndDestType.Add(keyAndValue.Key, configuredDestType);
                            }
                        }
                    }
                }
                else
                {
                    // Non-Modbus destinations only clash within one destination type.
                    if (configuredDestType == nextPairDestType)
                    {
                        if (pType != Convert.ToString(pair.Key))
                        {
                            foreach (KeyValuePair<GenericObject, long> src_res in pair.Value)
                            {
                                KeyValuePair<GenericObject, long> keyAndValue;

                                keyAndValue = src_res;
                                rowList.Add(keyAndValue.Key, keyAndValue.Value);
                            }
                        }
                    }
                }
            }


            // Turns each proposed start into an inclusive used range.
            foreach (KeyValuePair<GenericObject, long> key_Value in rowList)
            {
                if (destStation.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Slave") || destStation.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Slave"))
                {
                    // Modbus rows use their own type so the scaling factor matches the proposal.
                    configuredDestType = srcPointAndDestType[key_Value.Key];
                }

                // End = start + destination points - 1; for example start 100 with 8 unmapped
                // points and a factor of 2 uses 100 to 115. getDestinationPoints uses the type
                // only for Modbus, so for other protocols the type passed here does not change the
                // result.
                long addValue = key_Value.Value + getDestinationPoints(getUnmappedSourcePoints((Row)key_Value.Key), configuredDestType) - 1;

                // Unplaced rows (-1) occupy nothing, and a start already in the list keeps its
                // first end.
                if (key_Value.Value != -1)
                {
                    if (!usedList.ContainsKey(key_Value.Value))
                        usedList.Add(key_Value.Value, addValue);
                }

            }
            // Returns the caller's list, now extended.
            return usedList;
        }

        //To check whether the destination types is configured or not
        private bool whetherToMap(int rowNumber, int colNumber)
        {
            // A row is mapped only when the given column holds text; null and empty both mean the
            // row is skipped with an error.
            if (Convert.ToString(dgvMapType.Rows[rowNumber].Cells[colNumber].Value) == string.Empty ||
                string.IsNullOrEmpty(Convert.ToString(dgvMapType.Rows[rowNumber].Cells[colNumber].Value)))
                return false;
            return true;
        }

        //To get the unmapped points
        private long getUnmappedSourcePoints(Row row)
        {
            // Unmapped points = the row's NPOINTS (1 when absent) minus what is already mapped to
            // this destination. For NPOINTS 10 with mapped rows of 4 and 3 points the result is 3.
            long mappedSrcPoints = 0;
            long unmappedSrcNPoints = 0; //Get the Maximum accepted NPoints for this row

            if (row.Parameters.ContainsKey("NPOINTS"))
            {
                // The NPOINTS text must be a number, or Convert.ToInt64 throws.
                unmappedSrcNPoints = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);
            }
            else
            {
                unmappedSrcNPoints = 1;
            }

            foreach (Row mappedSrcRow in row.MappedRows)
            {
                // Only mappings to the current destination count; mappings to other stations do
                // not reduce the count.
                if (mappedSrcRow.Parent != destStation)
                {
                    continue;
                }
                // A mapped row with NPOINTS subtracts its point count; IEC61850 and ICCP mapped
                // rows subtract one each, since each of them carries a single tag; any other
                // mapped row without NPOINTS subtracts nothing.
                if (mappedSrcRow.Parameters.ContainsKey("NPOINTS"))
                {
                    mappedSrcPoints = mappedSrcPoints + Convert.ToInt64(((Parameter)mappedSrcRow.Parameters["NPOINTS"]).XmlInnerText);
                }
                else if (mappedSrcRow.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") || mappedSrcRow.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                {
                    mappedSrcPoints++;
                }
            }

            // The result can be zero or negative; callers treat anything not above zero as nothing
            // to map.
            return unmappedSrcNPoints - mappedSrcPoints;
        }

        //To get the NPRIM/NPOINTs of the destination type from the source type
        private long getDestinationPoints(long srcNPoints, string type)
        {
            // Non-Modbus destinations use one destination point per source point.
            long dstNPoints = srcNPoints;
            string maxNpoints = string.Empty;

            if (destStation.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Slave") || destStation.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Slave"))
            {
                // The type's list must hold at least one entry; the optional third entry is passed
                // on as a maximum when present.
                ArrayList typeList = ModbusRTUSlaveRowDataType.GetAutoMapTypesList(type);

                if (typeList.Count > 2)
                {
                    maxNpoints = Convert.ToString(typeList[2]);
                }
                int multiplicationFactor = ModbusRTUSlaveRowDataType.GetMultiplyFactor(Convert.ToString(typeList[0]), maxNpoints);

                // For example 5 source points with a factor of 2 need 10 destination points.
                dstNPoints = srcNPoints * multiplicationFactor;
            }

            return dstNPoints;
        }

        //Method to delete mapped rows
        private void deleteMappedRows(Row row)
        {
            // Deletes, through the controller, every entry of the row's mapped list whose element
            // type is MappedRow.
            for (int index = 0; index < row.MappedRows.Count; index++)
            {
                if (row.MappedRows[index].ElementType == ElementType.MappedRow)
                {
                    protocolConfigCtrlr.DeleteElement(row.MappedRows[index].Elementkey);
                }
            }
        }

        //To update the dictionary when the user modifies the destination type combobox
        private void changeDestnTypeInMapCollection(string oldType, string newType, int rowIndex)
        {
            // Called after the user picks another destination type; the old proposal for this row
            // is dropped and a new one is computed for the new type.
            AutoMapItem srcItem = getSelectedAutoMapItem(rowIndex);
            // The new type is passed to the destination so it returns addresses for that type.
            if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
            {
                AutoMap61850DestItem destItem;
                destItem = ((IEC61850ServerStation)destStation).GetDestinationProtocolTypes(srcItem.BasicType, newType);

                foreach (KeyValuePair<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>> pair in this.mappedTagCollection)
                {
                    string odlKey = oldType + separator + rowIndex;
                    if (pair.Key == odlKey)
                    {
                        // The loop stops right after Remove, so the changed dictionary is not
                        // enumerated further. When no proposal existed under the old key, nothing
                        // is removed.
                        this.mappedTagCollection.Remove(pair.Key);
                        break;
                    }
                }
                // The refill reads column 1, which the selection handler has already set to the
                // new type, so the new proposal is stored under the new key.
                fillDestinationAddress(destItem, srcItem, rowIndex);
            }
            else if (destStation.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
            {
                AutoMap61850DestItem destItem;
                destItem = ((ICCPPeerServerStation)destStation).GetDestinationProtocolTypes(srcItem.BasicType, newType);

                foreach (KeyValuePair<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>> pair in this.mappedICCPTagCollection)
                {
                    string odlKey = oldType + separator + rowIndex;
                    if (pair.Key == odlKey)
                    {
                        this.mappedICCPTagCollection.Remove(pair.Key);
                        break;
                    }
                }
                // ICCP rows are refilled with tags for the new type.
                fillICCPDestinationAddress(destItem, srcItem, rowIndex);
            }
            else
            {
                AutoMapDestItem destItem;
                destItem = destStation.GetDestinationProtocolTypes(srcItem.BasicType, newType);

                foreach (KeyValuePair<string, Dictionary<GenericObject, long>> pair in this.mappedCollection)
                {
                    string odlKey = oldType + separator + rowIndex;
                    if (pair.Key == odlKey)
                    {
                        this.mappedCollection.Remove(pair.Key);
                        break;
                    }
                }

                // Numeric rows are refilled with a first-fit address for the new type.
                fillDestinationAddress(destItem, srcItem, rowIndex);
            }
        }

        //To update the dictionary when the user modifies the destination start address
        private void changeStartAddressOfSelectedSourceType(string selectedType, string newStartAddress, int rowNo, bool automapMode)
        {
            // Rebuilds a numeric proposal from a start address typed by the user: source rows get
            // consecutive addresses, for example start 100 with rows needing 4 and 6 points gives
            // 100 and 104. No range check is made here; btnOK_Click checks the range.
            long startAdd = Convert.ToInt64(newStartAddress);
            AutoMapItem srcItem = getSelectedAutoMapItem(rowNo);
            AutoMapDestItem destItem = destStation.GetDestinationProtocolTypes(srcItem.BasicType, selectedType);
            // Stores whether IEC 103 mapping may step over reserved groups for this source type.
            autoMapModeCollection[srcItem] = automapMode;
            List<GenericObject> sourceProtocolRowsCollection = protocolTypeAndObjectCollection[srcItem];

            Dictionary<GenericObject, long> sourceAndResAddress = new Dictionary<GenericObject, long>();

            foreach (GenericObject profileRow in sourceProtocolRowsCollection)
            {
                long unmappedSrcNPoints = getUnmappedSourcePoints((Row)profileRow);
                if (unmappedSrcNPoints > 0)
                {
                    // The next row starts after this row's destination points, scaled for Modbus
                    // types.
                    unmappedSrcNPoints = getDestinationPoints(unmappedSrcNPoints, selectedType);
                    sourceAndResAddress.Add(profileRow, startAdd);
                    startAdd = startAdd + unmappedSrcNPoints;
                }
            }

            string pType = selectedType + separator + rowNo;
            // Any earlier proposal for this key is replaced; proposals stored under another type
            // for this row are left as they are.
            if (mappedCollection.ContainsKey(pType))
                mappedCollection.Remove(pType);
            mappedCollection.Add(pType, sourceAndResAddress);
        }

        //To get the type selected from the Source Datagridview
        private AutoMapItem getSelectedAutoMapItem(int rowNo)
        {
            // Returns a new, empty AutoMapItem when no grid row has the given index.
            AutoMapItem srcItem = new AutoMapItem();

            foreach (DataGridViewRow row in dgvMapType.Rows)
            {
                if (row.Index == rowNo)
                {
                    srcItem = (AutoMapItem)row.Tag;
                    break;
                }
            }
            return srcItem;
        }

        //To reset the form controls
        private void reset()
        {
            // Clears the grid rows and all three proposal collections before a new destination is
            // loaded; the source grouping is replaced in GetSourceTypes, and the auto-map flags
            // are kept.
            dgvMapType.Rows.Clear();
            mappedCollection = new Dictionary<string, Dictionary<GenericObject, long>>();
            mappedTagCollection = new Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>>>();
            mappedICCPTagCollection = new Dictionary<string, Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>>>();
        }

        //To validate the form controls
        private void validateFormDetails()
        {
            // Each check throws with a message that btnOK_Click shows; the first failing check
            // wins.
            if (txtMasterNode.Text == string.Empty)
            {
                throw new Exception(Resource.pleaseselectamasternode);
            }
            if (cmbSlaveList.Text == string.Empty)
            {
                throw new Exception(Resource.pleaseselectadestinationnode);
            }
            // An empty grid is reported with the same message as a missing destination.
            if (dgvMapType.Rows.Count == 0)
            {
                throw new Exception(Resource.pleaseselectadestinationnode);
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the two type texts; these IEC 103 types get one mapped
        /// row per point.
        /// </summary>
        private bool isTypeMeasurands(string type)
        {
            if ((type == "Measurands I") || (type == "Measurands II"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Keeps the first description recorded for a row; later errors for the same row are
        /// dropped.
        /// </summary>
        private void createErrorMessage(int rowNo, string description)
        {
            if (!errorCollection.ContainsKey(rowNo))
                errorCollection.Add(rowNo, description);
        }

        /// <summary>
        /// Builds the header line followed by one line per row, for example " - Row5 (text)"; the
        /// header is present even when no row failed.
        /// </summary>
        private string getErrorMessage()
        {
            string errorMessage = Resource.followingprofilerowsarenotcompletelymapped + "\n";
            foreach (KeyValuePair<int, string> pair in errorCollection)
            {
                errorMessage = errorMessage + " - Row" + pair.Key + " (" + pair.Value + ")\n";
            }
            return errorMessage;
        }

        #endregion **** Private Methods ****

        #region **** Events ****
        //Event handler when the user changes the destination station(selecting node combo box)
        private void cmbSlaveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds the newly selected station by its display text, then rebuilds the grid for it.
            try
            {
                //For selecting the user selected value to form.
                foreach (KeyValuePair<Station, string> key_value in stationKeyAndDisplayNameTable)
                {
                    // First entry whose text equals the drop-down text; its parent's name fills
                    // the destination channel field.
                    if (key_value.Value == cmbSlaveList.Text)
                    {
                        destStation = key_value.Key;
                        txtSlaveChannel.Text = key_value.Key.Parent.displayName;
                        break;
                    }
                }

                // destStation stays at its earlier value when no entry matches; it is null only
                // when none has been set yet.
                if (destStation != null)
                {
                    // Grid and proposals are cleared, source types are listed, then destination
                    // types and addresses are proposed; the source rows must be in the grid before
                    // the destination step reads their Tags.
                    reset();
                    fillSelectedSourceTypes(srcStation, destStation);
                    fillSelectedDestinationParameters(destStation);
                }
            }
            catch (Exception p)
            {
                // Marks the failure for the caller, closes any open progress form and shows the
                // message; while the form is not yet shown, as during construction, it is not
                // closed here.
                exceptionFlag = true;
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(p.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (this.Visible) this.Close();
            }
        }

        //Event handler when the user clicks Cancel
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without creating any mapped rows.
            this.Close();
        }

        //Event handler when the user clicks OK Button
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws before the progress form opens when source, destination or rows are
                // missing.
                validateFormDetails();
                string errFormat = string.Empty;
                bool isError = false;
                int percent = 0;
                Row selectedRow;
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                // Each grid row maps all source rows of its type using the stored proposal.
                foreach (DataGridViewRow rowItem in dgvMapType.Rows)
                {
                    AutoMapItem mpItem = (AutoMapItem)rowItem.Tag;
                    List<GenericObject> msourceProtocolRowsCollection = protocolTypeAndObjectCollection[mpItem];
                    // The key is rebuilt from column 1's value and the row index and must equal
                    // the key used when the proposal was stored; the selection handler writes the
                    // chosen type into the cell value for this reason.
                    String pType = Convert.ToString(dgvMapType.Rows[rowItem.Index].Cells[1].Value) + separator + rowItem.Index;

                    percent += (100 / dgvMapType.Rows.Count);
                    fclsPrgBar.UpdateProgress(Resource.mapping + " " + Convert.ToString(dgvMapType.Rows[rowItem.Index].Cells[0].Value), percent);
                    // The progress percentage grows per grid row as in
                    // fillSelectedDestinationParameters.
                    if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
                    {
                        // IEC61850 rows need a DOI in column 4; otherwise the row is reported.
                        if (whetherToMap(rowItem.Index, 4))
                        {

                            // Throws KeyNotFoundException when no proposal exists for this key;
                            // the catch below then shows the error text.
                            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<RowStruct>>>> srcAndRowStruct = mappedTagCollection[pType];
                            long unmappedTagCount = 0;
                            // The inner dictionary is keyed by the same list object taken from
                            // protocolTypeAndObjectCollection, so the lookup works only while that
                            // collection has not been replaced since the proposal was made.
                            List<Dictionary<GenericObject, List<RowStruct>>> addressCollection = srcAndRowStruct[msourceProtocolRowsCollection];
                            System.Collections.IEnumerator ienum = addressCollection.GetEnumerator();

                            List<RowStruct> ieddevice = null;
                            foreach (GenericObject profileRow in msourceProtocolRowsCollection)
                            {
                                GenericObject row = profileRow;
                                // The count is computed again, so points mapped since the proposal
                                // are not mapped twice.
                                unmappedTagCount = getUnmappedSourcePoints((Row)profileRow);
                                // The list of per-row dictionaries is walked one step per source
                                // row. Every entry is the same shared dictionary, so when the list
                                // runs short the walk starts again at its first entry.
                                if (!ienum.MoveNext())
                                {
                                    ienum.Reset();
                                    ienum.MoveNext();
                                }
                                Thread.Sleep(15);
                                Dictionary<GenericObject, List<RowStruct>> addressCollection1 = (Dictionary<GenericObject, List<RowStruct>>)ienum.Current;
                                // Source rows without an allocated tag list are passed over.
                                if (addressCollection1.ContainsKey(profileRow))
                                {
                                    if (addressCollection1.TryGetValue(profileRow, out ieddevice))
                                    {
                                        // One mapped row per unmapped point, each with the next
                                        // allocated tag.
                                        for (int index = 0; index < unmappedTagCount; index++)
                                        {
                                            // The new row is created through the controller and
                                            // then filled with the tag's parameters.
                                            Row newRow1 = protocolConfigCtrlr.CreateNewMappedRow(profileRow.Elementkey, destStation.Elementkey);

                                            ((IEC61850ServerStation)destStation).ModifyAllParameters(newRow1, ieddevice[index]);

                                            try
                                            {
                                                // Overlapping rows are not saved and are not
                                                // reported; save failures are recorded against the
                                                // source row.
                                                if (!protocolConfigCtrlr.IsRowOverlapped(destStation.Elementkey, newRow1, out selectedRow))
                                                {
                                                    protocolConfigCtrlr.SaveMappedRow(destStation.Elementkey, newRow1, profileRow.Elementkey, false);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                createErrorMessage(((Row)profileRow).RowNumber, "MMS Tag(s) already used.");
                                                isError = true;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            // No DOI chosen: the whole source type is listed in the final message.
                            isError = true;
                            errFormat = errFormat + "\n'" + Resource.profilerowswithsourcetype + Convert.ToString(dgvMapType.Rows[rowItem.Index].Cells[0].Value) + "'.";
                        }
                    }
                    else if (destStation.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                    {
                        // ICCP rows need a tag in column 2.
                        if (whetherToMap(rowItem.Index, 2))
                        {

                            // Throws when no ICCP proposal exists for this key; the catch shows
                            // the error.
                            Dictionary<List<GenericObject>, List<Dictionary<GenericObject, List<ICCPTagStruct>>>> srcAndICCPStruct = mappedICCPTagCollection[pType];
                            long unmappedTagCount = 0;
                            // Keyed by the same list object from protocolTypeAndObjectCollection,
                            // as in the IEC61850 branch.
                            List<Dictionary<GenericObject, List<ICCPTagStruct>>> ICCPTagCollection = srcAndICCPStruct[msourceProtocolRowsCollection];
                            System.Collections.IEnumerator ienum = ICCPTagCollection.GetEnumerator();
                            List<ICCPTagStruct> ICCPTAGs = null;

                            foreach (GenericObject profileRow in msourceProtocolRowsCollection)
                            {
                                GenericObject row = profileRow;
                                unmappedTagCount = getUnmappedSourcePoints((Row)profileRow);
                                // Walks the per-row dictionaries one step per source row and
                                // starts over at the first entry when the list runs out, as in the
                                // IEC61850 branch.
                                if (!ienum.MoveNext())
                                {
                                    ienum.Reset();
                                    ienum.MoveNext();
                                }
                                Thread.Sleep(15);
                                Dictionary<GenericObject, List<ICCPTagStruct>> ICCPTagCollection1 = (Dictionary<GenericObject, List<ICCPTagStruct>>)ienum.Current;
                                if (ICCPTagCollection1.ContainsKey(profileRow))
                                {
                                    if (ICCPTagCollection1.TryGetValue(profileRow, out ICCPTAGs))
                                    {
                                        // One mapped row per unmapped point, each carrying the
                                        // next allocated ICCP tag.
                                        for (int index = 0; index < unmappedTagCount; index++)
                                        {
                                            Row newRow1 = protocolConfigCtrlr.CreateNewMappedRow(profileRow.Elementkey, destStation.Elementkey);

                                            ((ICCPPeerServerStation)destStation).ModifyAllParameters(newRow1, ICCPTAGs[index]);

                                            try
                                            {
                                                // Overlapping rows are skipped silently; save
                                                // failures are recorded as used tags.
                                                if (!protocolConfigCtrlr.IsRowOverlapped(destStation.Elementkey, newRow1, out selectedRow))
                                                {
                                                    protocolConfigCtrlr.SaveMappedRow(destStation.Elementkey, newRow1, profileRow.Elementkey, false);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                createErrorMessage(((Row)profileRow).RowNumber, Resource.iccptagsalreadyused);
                                                isError = true;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            // No tag chosen: the source type is listed in the final message.
                            isError = true;
                            errFormat = errFormat + "\n- '" + Resource.profilerowswithsourcetype + "' " + Convert.ToString(dgvMapType.Rows[rowItem.Index].Cells[0].Value) + "'.";
                        }
                    }
                    else
                    {
                        // Numeric destinations need a start value in column 2.
                        if (whetherToMap(rowItem.Index, 2))
                        {
                            // Start address per source row for this key.
                            Dictionary<GenericObject, long> srcAndAddressMap = mappedCollection[pType];
                            // Holds the destination type text from column 1, passed to
                            // FillAutoMapObject and checked for the measurand types.
                            String resAddrss = Convert.ToString(dgvMapType[1, rowItem.Index].Value);

                            // State shared by all source rows of this grid row, used only by the
                            // IEC 103 branch: startAddCheck counts groups stepped over,
                            // selectedRes says whether any were.
                            int lineNo = 0;   //destination line Number
                            int startAddCheck = 0;
                            bool isStartAddSel = false, isCheckReqMeasurands = true;
                            int droppedValue = 0, rowCnt = 0, initRes = 0;
                            bool selectedRes = false;

                            foreach (GenericObject profileRow in msourceProtocolRowsCollection)
                            {
                                GenericObject row = profileRow;
                                long unmappedSrcNPoints = getUnmappedSourcePoints((Row)profileRow);
                                Thread.Sleep(15);
                                if (unmappedSrcNPoints > 0)
                                {
                                    // Every source row that had unmapped points when the proposal
                                    // was built has an entry here.
                                    long addr = srcAndAddressMap[profileRow];
                                    if (addr != -1)
                                    {
                                        AutoMapDestItem destItem = destStation.GetDestinationProtocolTypes(mpItem.BasicType, pType.Substring(0, pType.IndexOf('$')));

                                        // Range check on the whole block. With range 0 to 999, a
                                        // start of 995 and 10 points, the end 1004 is outside, so
                                        // the row is reported and skipped.
                                        if (addr < destItem.Range.minRange || addr + unmappedSrcNPoints - 1 > destItem.Range.maxRange)
                                        {
                                            createErrorMessage(((Row)profileRow).RowNumber, Resource.addressexceedstherange);
                                            isError = true;
                                            continue;
                                        }
                                        else
                                        {
                                            Row newRow = null;
                                            if (destStation.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave"))
                                            {
                                                #region  IEC 103 Common Settings

                                                // Once groups have been stepped over, later source
                                                // rows are shifted by 256 per stepped group so they
                                                // stay behind the shifted earlier rows.
                                                if (selectedRes)
                                                {
                                                    addr = addr + (startAddCheck * 256);
                                                }
                                                if (isStartAddSel && isCheckReqMeasurands)
                                                    addr = addr + droppedValue;

                                                int divisionRes = 256;      // For IEC 103 function/ information numbers

                                                //Calculating the function and informattion numbers

                                                int mDStartAdr = Convert.ToInt32(addr) % divisionRes;

                                                // Number of mapped rows to create: one per point for
                                                // measurands, otherwise one per 256-address group
                                                // the block touches. From address 250 with 10
                                                // points, (10 + 250) / 256 = 1 with a remainder, so
                                                // 2 rows.
                                                if (isTypeMeasurands(resAddrss)) //For Measurands-1 and Measurands-2 there is no need to check this addition
                                                {
                                                    lineNo = Convert.ToInt32(unmappedSrcNPoints);
                                                }
                                                else
                                                {
                                                    lineNo = Convert.ToInt32((unmappedSrcNPoints + mDStartAdr) / divisionRes);
                                                    if (((unmappedSrcNPoints + mDStartAdr) % divisionRes) != 0)
                                                        lineNo = lineNo + 1;
                                                }

                                                // Each pass emits one mapped row for the part of the
                                                // block inside the current group.
                                                for (int index = 0; index < lineNo; index++)
                                                {
                                                    bool isGroupIncremented = false;
                                                    // Points still to place before this pass; the amount
                                                    // placed is subtracted at the end of the pass.
                                                    initRes = Convert.ToInt32(unmappedSrcNPoints);
                                                    // Group number (address / 256) and position inside
                                                    // it (address % 256) become the row's two IEC 103
                                                    // numbers.
                                                    rowCnt = Convert.ToInt32(addr) / divisionRes;
                                                    mDStartAdr = Convert.ToInt32(addr) % divisionRes;


                                                    if (isTypeMeasurands(resAddrss))
                                                    {
                                                        unmappedSrcNPoints = 1;
                                                    }
                                                    else
                                                    {
                                                        // A pass never crosses into the next group: from
                                                        // position 250 at most 6 points fit, and the
                                                        // remaining 4 go into the next pass.
                                                        if (unmappedSrcNPoints > (256 - mDStartAdr))
                                                        {
                                                            unmappedSrcNPoints = 256 - mDStartAdr;
                                                        }
                                                    }

                                                    // With auto mapping on, the group numbers 128, 144,
                                                    // 160, 176 and 192 are stepped over: the row goes to
                                                    // the next group and the address advances an extra
                                                    // 256 below.
                                                    if (autoMapModeCollection[mpItem])
                                                    {
                                                        switch (rowCnt)
                                                        {
                                                            case 128:
                                                            case 144:
                                                            case 160:
                                                            case 176:
                                                            case 192:
                                                                rowCnt = rowCnt + 1;
                                                                isGroupIncremented = true;
                                                                selectedRes = true;
                                                                startAddCheck = startAddCheck + 1;
                                                                break;
                                                        }
                                                    }

                                                    // Group numbers above 255 are out of range; the row
                                                    // is reported and its remaining passes are not
                                                    // created.
                                                    if (rowCnt > 255)
                                                    {
                                                        isError = true;
                                                        createErrorMessage(((Row)profileRow).RowNumber, Resource.addressexceedstherange);
                                                        break;
                                                    }

                                                    newRow = protocolConfigCtrlr.CreateNewMappedRow(profileRow.Elementkey, destStation.Elementkey);

                                                    // The mapped row gets the type, this pass's point
                                                    // count, the group number and the position in the
                                                    // group.
                                                    newRow.FillAutoMapObject(resAddrss, Convert.ToString(unmappedSrcNPoints), Convert.ToString(rowCnt), Convert.ToString(mDStartAdr));

                                                    if (isTypeMeasurands(resAddrss))//added for Measurands-1 and Measurands-2
                                                    {
                                                        // Measurands advance one address per pass.
                                                        addr = addr + 1;
                                                        droppedValue = 1;
                                                    }
                                                    else
                                                    {
                                                        // Other types advance by the points just placed,
                                                        // landing at the start of the next group when the
                                                        // group was filled.
                                                        addr = addr + unmappedSrcNPoints;
                                                        if (unmappedSrcNPoints < 256)
                                                        {
                                                            droppedValue = Convert.ToInt32(unmappedSrcNPoints);
                                                        }
                                                    }

                                                    if (isGroupIncremented)
                                                        addr = addr + 256;

                                                    // Continuing the example: 10 points with 6 placed
                                                    // leaves 4 for the next pass.
                                                    unmappedSrcNPoints = initRes - unmappedSrcNPoints;
                                                    isStartAddSel = true;
                                                    isCheckReqMeasurands = false;

                                                    try
                                                    {
                                                        // Overlapping rows are not saved; save failures are
                                                        // reported as addresses already in use.
                                                        if (!protocolConfigCtrlr.IsRowOverlapped(destStation.Elementkey, newRow, out selectedRow))
                                                        {
                                                            protocolConfigCtrlr.SaveMappedRow(destStation.Elementkey, newRow, profileRow.Elementkey, false);
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                        isError = true;
                                                        createErrorMessage(((Row)profileRow).RowNumber, Resource.addressisalreadyused);
                                                    }
                                                }
                                                #endregion  IEC 103 Common Settings
                                            }
                                            else
                                            {
                                                // Other numeric destinations get a single mapped row
                                                // holding all unmapped points from the start
                                                // address.
                                                newRow = protocolConfigCtrlr.CreateNewMappedRow(profileRow.Elementkey, destStation.Elementkey);

                                                newRow.FillAutoMapObject(resAddrss, Convert.ToString(unmappedSrcNPoints), Convert.ToString(addr), string.Empty);

                                                try
                                                {
                                                    // Overlapping rows are skipped; save failures are
                                                    // reported as addresses already in use.
                                                    if (!protocolConfigCtrlr.IsRowOverlapped(destStation.Elementkey, newRow, out selectedRow))
                                                    {
                                                        protocolConfigCtrlr.SaveMappedRow(destStation.Elementkey, newRow, profileRow.Elementkey, false);
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    isError = true;
                                                    createErrorMessage(((Row)profileRow).RowNumber, Resource.addressisalreadyused);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A source row that found no free gap (address -1) is
                                        // reported as using an address already taken.
                                        isError = true;
                                        createErrorMessage(((Row)profileRow).RowNumber, Resource.addressisalreadyused);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No start address: the source type is listed in the final message.
                            isError = true;
                            errFormat = errFormat + "\n- '" + Resource.profilerowswithsourcetype + "' " + Convert.ToString(dgvMapType.Rows[rowItem.Index].Cells[0].Value) + "'.";
                        }
                    }
                }
                // Refreshes the destination's mapped rows whether or not errors occurred, since
                // rows saved before an error remain.
                protocolConfigCtrlr.RefreshMappedRows(destStation);
                // For a form shown with ShowDialog, setting DialogResult closes it after this
                // handler returns, including when the error message below is shown.
                this.DialogResult = DialogResult.OK;
                if (isError)
                {
                    // Sends the collected grid-row errors to the catch, which puts the per-row
                    // errors in front of them.
                    throw new Exception(errFormat);
                }
                fclsPrgBar.CloseProgressBarForm();

            }
            catch (Exception excep)
            {
                // Combines the per-row errors and the exception text into one message and closes
                // the progress form before showing it.
                string Error = getErrorMessage() + excep.Message;
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(Error, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //To set the control as combobox when the combo box is shown
        private void dgvMapType_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Lets cellEdit observe the editing control so CellLeave can tell whether the
                // value changed.
                cellEdit.Watch(e.Control);
                // The grid reuses its editing control, so the handler is removed before it is
                // added to keep exactly one subscription.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= dgvComboBox_SelectionChangeCommitted;
                    ((ComboBox)e.Control).SelectionChangeCommitted += dgvComboBox_SelectionChangeCommitted;
                }
            }
            catch (Exception exp)
            {
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        //To change the value of the combobox control and to update it in the collection
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The current cell is the combobox cell just committed; its column decides what
                // gets rebuilt.
                int rowNumber = dgvMapType.CurrentCell.RowIndex;
                int colNumber = dgvMapType.CurrentCell.ColumnIndex;
                // Old text from the cell's value, new text from the editing control.
                string oldType = Convert.ToString(dgvMapType.CurrentCell.Value);
                string newType = Convert.ToString(dgvMapType.CurrentCell.EditedFormattedValue);
                // The new text is written into the cell first, because the rebuild methods read
                // the chosen type from column 1 and btnOK_Click builds keys from cell values.
                dgvMapType.CurrentCell.Value = newType;

                if (colNumber == 1)
                {
                    // A new destination type drops the old proposal and refills the row's address
                    // cells.
                    changeDestnTypeInMapCollection(oldType, newType, rowNumber);
                }
                // IEC61850 columns 2, 3 and 4 are device, LN and DOI drop-downs, each with its own
                // rebuild.
                if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
                {
                    if (colNumber == 2)
                        changeLDevice(oldType, newType, rowNumber);
                    else if (colNumber == 3)
                        changeLN(oldType, newType, rowNumber);
                    else if (colNumber == 4)
                        changeDOI(oldType, newType, rowNumber);
                }
                else if (destStation.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                {
                    // ICCP column 2 is the tag drop-down.
                    if (colNumber == 2)
                        changeICCPTAG(oldType, newType, rowNumber);
                }
            }
            catch (Exception exp)
            {
                // Shows the failure and cancels the edit in progress.
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvMapType.CancelEdit();
            }
        }

        //To update the start address value in the collection when the user modifies it in the dataGridview control
        private void dgvMapType_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Validates a typed address when focus leaves column 2 or 3 and stores it as the row's
            // new start address.
            string startAddr = string.Empty;
            string selectedType = string.Empty;
            long currentStartAddr = -1;
            bool isInstrVal = true;
            try
            {
                // Tag-based destinations have no typed addresses, so nothing is done for them.
                if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") || destStation.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                    return;

                //changed to get the value only when the relevant column edited

                if (cellEdit.IsDirty(dgvMapType) && (e.ColumnIndex == 2 || e.ColumnIndex == 3))
                {
                    // Marks the change as handled so the same edit is not applied again when the
                    // cell is left later.
                    cellEdit.Applied();
                    if (destStation.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave"))
                    {
                        // The type is read from column 1 for IEC 103, whose address is spread over
                        // columns 2 and 3.
                        selectedType = Convert.ToString(dgvMapType.Rows[e.RowIndex].Cells[1].Value);

                        // The typed text must be a non-negative whole number; otherwise a message
                        // is shown and the edit is cancelled.
                        if (GeneralValidation.IsInt64(Convert.ToString(dgvMapType.CurrentCell.EditedFormattedValue)))
                        {
                            if (Convert.ToInt64(dgvMapType.CurrentCell.EditedFormattedValue) >= 0)
                                currentStartAddr = Convert.ToInt64(dgvMapType.CurrentCell.EditedFormattedValue);
                            else
                                throw new Exception(Resource.pleaseenterapositiveintegervalue);
                        }
                        else
                        {
                            throw new Exception(Resource.pleaseenteranintegervalue);
                        }
                        int srcType = -1;
                        if (e.ColumnIndex == 2)
                        {
                            // A group number of 128, 144, 160, 176 or 192 typed by the user turns
                            // off auto-stepping over those groups for this type.
                            switch (currentStartAddr)
                            {
                                case 128:
                                case 144:
                                case 160:
                                case 176:
                                case 192:
                                    isInstrVal = false;
                                    break;
                                default:
                                    isInstrVal = true;
                                    break;
                            }

                            // The address is rebuilt as group times 256 plus the position from
                            // column 3; group 2 with position 10 gives 522.
                            srcType = Convert.ToInt32(dgvMapType.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value);
                            if (isTypeMeasurands(selectedType))
                                startAddr = Convert.ToString((currentStartAddr * 256) + srcType);
                            else
                                startAddr = Convert.ToString((currentStartAddr * 256) + srcType);
                        }
                        else if (e.ColumnIndex == 3)
                        {
                            // Editing column 3 uses the group from column 2: group 1 with position
                            // 44 gives 300.
                            srcType = Convert.ToInt32(dgvMapType.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value);
                            switch (srcType)
                            {
                                case 128:
                                case 144:
                                case 160:
                                case 176:
                                case 192:
                                    isInstrVal = false;
                                    break;
                                default:
                                    isInstrVal = true;
                                    break;
                            }

                            if (isTypeMeasurands(selectedType))
                                startAddr = Convert.ToString((srcType * 256) + currentStartAddr);
                            else
                                startAddr = Convert.ToString((srcType * 256) + currentStartAddr);
                        }
                    }
                    else
                    {
                        // Other destinations take the typed number unchanged as the start address.
                        if (GeneralValidation.IsInt64(Convert.ToString(dgvMapType.CurrentCell.EditedFormattedValue)))
                        {
                            if (Convert.ToInt64(dgvMapType.CurrentCell.EditedFormattedValue) >= 0)
                                startAddr = Convert.ToString(dgvMapType.CurrentCell.EditedFormattedValue);
                            else
                                throw new Exception(Resource.pleaseenterapositiveintegervalue);
                        }
                        else
                        {
                            throw new Exception(Resource.pleaseenteranintegervalue);
                        }
                        // The type is in the column just before the edited one.
                        selectedType = Convert.ToString(dgvMapType.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value);
                    }
                    // Replaces the row's stored proposal with consecutive addresses from the typed
                    // start.
                    changeStartAddressOfSelectedSourceType(selectedType, startAddr, e.RowIndex, isInstrVal);
                }
            }
            catch (Exception exp)
            {
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Shows the message and cancels the edit.
                dgvMapType.CancelEdit();
            }
        }

        private void dgvMapType_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the grid's default error reaction and empties the cell that failed, for
            // example a value not in its combobox list.
            e.Cancel = true;
            dgvMapType.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        //To update the start address value in the collection when the user modifies it in the dataGridview control
        private void dgvMapType_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Does the same validation as CellLeave when an edit ends, but for the current cell
            // and without the dirty check; running both gives the same result because the stored
            // proposal for the key is replaced each time.
            string startAddr = string.Empty;
            string selectedType = string.Empty;
            long currentStartAddr = -1;
            bool isInstrVal = true;

            try
            {
                // Tag-based destinations have no typed addresses.
                if (destStation.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") || destStation.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                {
                    return;
                }


                int rowNumber = dgvMapType.CurrentCell.RowIndex;
                int colNumber = dgvMapType.CurrentCell.ColumnIndex;

                // Only the address columns are handled; type and tag columns are handled by the
                // combobox selection handler.
                if (colNumber == 2 || colNumber == 3)
                {
                    if (destStation.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave"))
                    {
                        selectedType = Convert.ToString(dgvMapType.Rows[rowNumber].Cells[1].Value);

                        // The typed text must be a non-negative whole number.
                        if (GeneralValidation.IsInt64(Convert.ToString(dgvMapType.CurrentCell.EditedFormattedValue)))
                        {
                            if (Convert.ToInt64(dgvMapType.CurrentCell.EditedFormattedValue) >= 0)
                                currentStartAddr = Convert.ToInt64(dgvMapType.CurrentCell.EditedFormattedValue);
                            else
                                throw new Exception(Resource.pleaseenterapositiveintegervalue);
                        }
                        else
                        {
                            throw new Exception(Resource.pleaseenteranintegervalue);
                        }
                        int srcType = -1;
                        if (colNumber == 2)
                        {
                            // Typing one of the five group numbers turns auto-stepping off for
                            // this type.
                            switch (currentStartAddr)
                            {
                                case 128:
                                case 144:
                                case 160:
                                case 176:
                                case 192:
                                    isInstrVal = false;
                                    break;
                                default:
                                    isInstrVal = true;
                                    break;
                            }

                            // Group from the edited cell, position from column 3, combined as
                            // group times 256 plus position.
                            srcType = Convert.ToInt32(dgvMapType.Rows[rowNumber].Cells[colNumber + 1].Value);
                            if (isTypeMeasurands(selectedType))
                                startAddr = Convert.ToString((currentStartAddr * 256) + srcType);
                            else
                                startAddr = Convert.ToString((currentStartAddr * 256) + srcType);
                        }
                        else if (colNumber == 3)
                        {
                            // Position from the edited cell, group from column 2.
                            srcType = Convert.ToInt32(dgvMapType.Rows[rowNumber].Cells[colNumber - 1].Value);
                            switch (srcType)
                            {
                                case 128:
                                case 144:
                                case 160:
                                case 176:
                                case 192:
                                    isInstrVal = false;
                                    break;
                                default:
                                    isInstrVal = true;
                                    break;
                            }

                            if (isTypeMeasurands(selectedType))
                                startAddr = Convert.ToString((srcType * 256) + currentStartAddr);
                            else
                                startAddr = Convert.ToString((srcType * 256) + currentStartAddr);
                        }
                    }
                    else
                    {
                        // Other destinations take the typed number unchanged.
                        if (GeneralValidation.IsInt64(Convert.ToString(dgvMapType.CurrentCell.EditedFormattedValue)))
                        {
                            if (Convert.ToInt64(dgvMapType.CurrentCell.EditedFormattedValue) >= 0)
                                startAddr = Convert.ToString(dgvMapType.CurrentCell.EditedFormattedValue);
                            else
                                throw new Exception(Resource.pleaseenterapositiveintegervalue);
                        }
                        else
                        {
                            throw new Exception(Resource.pleaseenteranintegervalue);
                        }
                        selectedType = Convert.ToString(dgvMapType.Rows[rowNumber].Cells[colNumber - 1].Value);
                    }

                    // Stores consecutive addresses from the typed start for all source rows of
                    // this type.
                    changeStartAddressOfSelectedSourceType(selectedType, startAddr, rowNumber, isInstrVal);
                }
            }
            catch (Exception exp)
            {
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Shows the message and cancels the edit.
                dgvMapType.CancelEdit();
            }
        }



        #endregion **** Events ****
    }
}
