/*
 * Holds the editable parameters of one file-transfer task under a schedule and keeps the grid's
 * dependent cells in step when one of them is edited. The constructor sets the protocol and
 * element type, fills rowColIndexTable, and then builds the parameters in a fixed order that
 * decides both their grid column and their XML node position. ModifyParameter validates an edited
 * value and stores it. For TMODE, TTYPE and ENBSZLIM edits it also enables, disables or resets
 * related parameters and returns them in changedParamList so the caller can redraw those cells.
 * Save attaches a new task to its parent under a generated key, and getFileType reads the protocol
 * of the schedule's grandparent to choose the file type options.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// This class contains all the parameter values of GenericObject and its derivative.
    /// This class encapsulates parameter values of FileTransfer and its supporting methods, Validations.
    /// All the methods and members of GenericObject class are overridden in this class to perform FileTransfer functions.
    /// </summary>
    public class FileTransferClientTask : Task    
    {
        /// <summary>
        /// Maps each parameter key to its grid column. It is filled once in the constructor, and
        /// InitializeParameters reads from it, so it must be built first.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The owning schedule. getFileType walks Schedule.Parent.Parent, so the schedule needs two
        /// ancestors by the time parameters are initialized, or that lookup fails with a null
        /// reference.
        /// </summary>
        public GenericObject Schedule;

        #region Constructor
        /// <summary>
        /// This constructor used for creating new objects. 
        /// While creating the object, all the paramaters of FileTransfer is also initialized.
        /// </summary>
        /// <param name="schedule"> Schedule object.</param>
        /// <param name="taskNo"> Task index number.</param>
        public FileTransferClientTask(GenericObject schedule, int taskNo)
        {
            // These are fixed to the "FileTransfer_Master" entry of ProtocolList.
            // KeyGenerator.CreateKey uses ProtocolType and ElementType in Save when it builds the
            // element key.
            ProtocolType = ProtocolList.getProtocol("FileTransfer_Master");
            ProtocolName = ProtocolList.getProtocolName("FileTransfer_Master");
            ElementType = ElementType.Transfer;

            // TaskNumber feeds both the display name (task 3 becomes "Transfer3") and the XML text
            // of the hidden TNO parameter.
            TaskNumber = taskNo;
            Name = "Transfer" + TaskNumber;            

            // The schedule must be stored before InitializeParameters runs, because the FTYPE
            // options are taken from getFileType, which reads Schedule.
            this.Schedule = schedule;
            
            // This order matters: InitializeParameters looks up every key in rowColIndexTable, so
            // building the table later would hit a null dictionary.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // A fresh dictionary is made on each call. Every key used in InitializeParameters must
            // appear here, or the indexer throws KeyNotFoundException.
            rowColIndexTable = new Dictionary<string, int>();

            // Columns are numbered by insertion order, so TTYPE is column 0 and ROLIM is column
            // 15. Reordering these lines moves grid columns without touching the XML order.
            int colIndexNumber = 0;
            rowColIndexTable.Add("TTYPE", colIndexNumber++);
            rowColIndexTable.Add("TMODE", colIndexNumber++);
            rowColIndexTable.Add("SFOLDER", colIndexNumber++);
            rowColIndexTable.Add("SFILE", colIndexNumber++);
            rowColIndexTable.Add("DFOLDER", colIndexNumber++);
            rowColIndexTable.Add("DFILE", colIndexNumber++);
            rowColIndexTable.Add("FEXT", colIndexNumber++);
            rowColIndexTable.Add("FEXCLUSION", colIndexNumber++);
            rowColIndexTable.Add("FTYPE", colIndexNumber++);
            rowColIndexTable.Add("TTOUT", colIndexNumber++);
            rowColIndexTable.Add("TRETRY", colIndexNumber++);
            rowColIndexTable.Add("RINT", colIndexNumber++);
            rowColIndexTable.Add("TOIM", colIndexNumber++);
            rowColIndexTable.Add("KPTMP", colIndexNumber++);
            rowColIndexTable.Add("ENBSZLIM", colIndexNumber++);
            rowColIndexTable.Add("ROLIM", colIndexNumber++);
            // TNO gets -1 instead of a real column position, and its parameter is also created
            // with IsCellEnabled false and an empty header.
            rowColIndexTable.Add("TNO", -1);
        }
        #endregion

        #region Initialize FileTransfer Parameters

        /// <summary>
        /// This method is used to initialize the parameters of the FileTransfer task.
        /// It consists of parameters of the FileTransfer task.
        /// </summary>
        public override void InitializeParameters()
        {
            // One Parameter variable is reused for each of the 17 entries, and each one is added
            // to Parameters under its Key. Adding a key twice would throw in the dictionary Add.
            Parameter param;
            // nodeIndex is read for XmlIndex and then incremented before XmlNodeName is built. As
            // a result TNO gets index 0 with node "P1", TTYPE gets 1 with "P2", and the last
            // entry, FEXCLUSION, gets 16 with "P17".
            int nodeIndex = 0;

            // Task No
            param = new Parameter();
            param.Key = "TNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // Only the task number's XML text is set here; its cell value stays empty because the
            // parameter is not an editable grid cell.
            param.XmlInnerText = this.TaskNumber.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Transfer Type
            param = new Parameter();
            param.Key = "TTYPE";
            param.CellValue = "Upload";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The combo options listed here are the initial set. ModifyParameter clears and
            // rebuilds the TMODE options, not these, whenever TTYPE changes.
            param.DisplayList.Add(new ComboBoxRange("Upload"));
            param.DisplayList.Add(new ComboBoxRange("Download"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Transfer Mode
            param = new Parameter();
            param.Key = "TMODE";
            param.CellValue = "Folder";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Folder"));
            param.DisplayList.Add(new ComboBoxRange("File"));
            param.DisplayList.Add(new ComboBoxRange("Extension"));
            param.DisplayList.Add(new ComboBoxRange("DataPush"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Source Folder Path
            param = new Parameter();
            param.Key = "SFOLDER";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Source subfolder";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Source File Name
            param = new Parameter();
            param.Key = "SFILE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Source file";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Destination Folder Path
            param = new Parameter();
            param.Key = "DFOLDER";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Destination subfolder";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Destination File Path
            param = new Parameter();
            param.Key = "DFILE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Destination file";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // File Extensions
            param = new Parameter();
            param.Key = "FEXT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "File Extensions";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // File Type
            param = new Parameter();
            param.Key = "FTYPE";
            param.CellValue = "Binary";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The file type choices depend on the parent protocol. When that protocol is "FTP" the
            // list is "ASCII" followed by "Binary"; otherwise it is "Binary" alone. The default
            // cell value "Binary" appears in both lists.
            ArrayList displayList=getFileType();
            foreach(string s in displayList)
            {
                param.DisplayList.Add(new ComboBoxRange(s));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "File type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Transfer Timeout
            param = new Parameter();
            param.Key = "TTOUT";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // TextBoxRange carries the numeric bounds for this cell. They match the range quoted
            // in the header text, 1 to 65535 seconds.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Transfer Timeout (1 - 65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Retry
            param = new Parameter();
            param.Key = "TRETRY";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Maximum Retries";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Retry Intervel
            param = new Parameter();
            param.Key = "RINT";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound is computed as a double, 2^32 - 1 = 4294967295, which is the largest
            // unsigned 32-bit value and matches the header text.
            param.DisplayList.Add(new TextBoxRange(0, Math.Pow(2, 32) - 1));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retry Interval (0 - 4294967295 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Transfer based on modification time
            param = new Parameter();
            param.Key = "TOIM";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs display text with an XML value, so "Disable" is shown in
            // the cell while "0" is written to XML. That is why XmlInnerText is set to "0" below
            // instead of copying CellValue.
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Transfer Based on File Modification Time";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Keep Temporary
            param = new Parameter();
            param.Key = "KPTMP";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Keep Temporary File";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Datalogger File Size Limit
            param = new Parameter();
            param.Key = "ENBSZLIM";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            // Folder size limiting starts disabled in the grid. ModifyParameter enables it only
            // when TTYPE is set to "Download".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Folder Size Limiting";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // Datalogger File size
            param = new Parameter();
            param.Key = "ROLIM";
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(100, 1000000));
            // The rollover limit starts disabled. It is enabled only for Download when ENBSZLIM
            // holds "1", as handled in the TTYPE and ENBSZLIM branches of ModifyParameter.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Rollover Limit (100 - 1000000 KB)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);

            // File Exclusion
            param = new Parameter();
            // FEXCLUSION sits in column 7 of the grid but is the last XML node. Its grid position
            // and its XML position are set independently.
            param.Key = "FEXCLUSION";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Files to be Excluded";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = nodeIndex++;
            param.XmlNodeName = "P" + nodeIndex;
            this.Parameters.Add(param.Key, param);
        }
        #endregion

        #region Save Method

        /// <summary>
        /// This method Creates the unique key and fill the parent.
        /// While Modifying the object (isModify = 'true') save the modified parameter as new one.
        /// </summary>
        /// <param name="parent"> GenericObject object.</param>
        /// <param name="isModify"> Flag to indicate the mode of operation. If 'true' then its Modify. If 'false' then its New.</param>
        public override void Save(GenericObject parent, bool isModify)
        {
            if (!isModify)
            {
                // A device ID is derived from the parent's element key, and the new task's key is
                // built from it, so the parent must already have a key.
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                this.Parent = parent;
                // This runs only for new objects. Calling Save twice with isModify false would add
                // the same task to ChildList twice, and a modify call changes nothing here.
                parent.ChildList.Add(this);
            }
        }

        #endregion

        #region Modify Parameter

        /// <summary>
        /// This method is used to modify the values in Grid cell.
        /// When user modify the cell value the corresponding parameter is updated.
        /// </summary>
        /// <param name="param"> Parameter object</param>
        /// <param name="newXmlValue"> New value of the Grid cell</param>
        /// <param name="changedParamList"> List to store the parameters whose values are modified.</param>
        /// <param name="mode">To decide the UI operation.</param>
        /// <returns> Validation result.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue,out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is created empty on every call, so callers get a non-null list even when
            // validation fails or no dependent cells change.
            changedParamList = new List<Parameter>();
            #region Validate Folder Name
            // Folder path keys are checked with validateFolderName. On failure a message box
            // describes the allowed characters and the method returns false before anything is
            // stored, leaving the parameter unchanged.
            if (mode != UpdateType.LOAD && param.Key == "SFOLDER" || param.Key == "DFOLDER")
            {
                if (!validateFolderName(newXmlValue))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + ". " + Resource.valid + " " + param.HeaderText + " " + Resource.contains + " '/' , '.' , '_'" + Resource.and + " " + Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                    return false;
                }
            }
            #endregion
            #region Validate File Name
            // File name keys go through validateFileName in the same way. A rejected value shows a
            // message box and leaves CellValue and XmlInnerText as they were.
            if (mode != UpdateType.LOAD && param.Key == "SFILE" || param.Key == "DFILE")
            {
                if (!validateFileName(newXmlValue))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + ". " + Resource.valid + " " + param.HeaderText + " " + Resource.contains + "'.' , '_' " + Resource.and + " " + Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                    return false;
                }
            }
            #endregion
            #region Validate File Extension
            // The extension list is checked only when its cell is enabled, which happens only in
            // Extension mode. validateFileExtension can throw instead of returning false, and
            // those exceptions propagate to the caller.
            if (mode != UpdateType.LOAD)
                if (param.Key == "FEXT" && param.IsCellEnabled )
            {
                if (!validateFileExtension(newXmlValue.Trim()))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + "\n" + Resource.valid + " " + param.HeaderText + " " + Resource.shouldstartwith + " '.' " + Resource.followedbyacombinationof + " '_' , '.' " + Resource.and + " " + Resource.alphanumericcharacters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                    return false;
                }
            }
            #endregion
            #region Validate File Exclusion
            // The exclusion list reuses validateFileExtension. In Folder mode that method enforces
            // file-name rules by throwing, so a false return here produces no message box.
            if (mode != UpdateType.LOAD)
                if (param.Key == "FEXCLUSION" && param.IsCellEnabled)
                {
                    if (!validateFileExtension(newXmlValue.Trim()))
                    {                        
                        return false;
                    }
                }
            #endregion
            // The trimmed value is stored in both forms. GetDisplayValue turns an XML value such
            // as "1" into its display text such as "Enable" for combo parameters.
            param.CellValue = param.GetDisplayValue(newXmlValue.Trim());
            param.XmlInnerText = newXmlValue.Trim();
            // Changing the transfer mode resets which related cells are editable. All of them are
            // then returned in changedParamList so the grid can refresh them.
            if (param.Key == "TMODE")
            {
                Parameter source = (Parameter)this.Parameters["SFILE"];
                Parameter dest = (Parameter)this.Parameters["DFILE"];
                Parameter ext = (Parameter)this.Parameters["FEXT"];
                Parameter sourceFolder = (Parameter)this.Parameters["SFOLDER"];
                Parameter keepTemperoray = (Parameter)this.Parameters["KPTMP"];
                Parameter sizelimit = (Parameter)this.Parameters["ENBSZLIM"];
                Parameter transferbasedonTime = (Parameter)this.Parameters["TOIM"];
                Parameter transferType = (Parameter)this.Parameters["TTYPE"];
                Parameter fileExclusion = (Parameter)this.Parameters["FEXCLUSION"];

                // When a user edits the mode, values left over from the previous mode are cleared.
                // During LOAD the stored values are kept, and only the enabled flags are
                // recomputed.
                if (mode != UpdateType.LOAD)
                {
                    source.IsCellEnabled = dest.IsCellEnabled = false;
                    source.XmlInnerText = dest.XmlInnerText = ext.XmlInnerText = fileExclusion.XmlInnerText = string.Empty;
                    source.CellValue = dest.CellValue = ext.CellValue = fileExclusion.CellValue = string.Empty;
                }
                // This sets a baseline state first, and the mode branches below enable only what
                // their mode needs. Extension and exclusion are off, and the source folder is
                // editable.
                ext.IsCellEnabled = fileExclusion.IsCellEnabled = false;
                sourceFolder.IsCellEnabled = true;
                // Keep-temporary and modification-time cells are enabled only for Upload. For
                // example, Upload with mode "File" ends with SFILE, DFILE, SFOLDER, KPTMP and TOIM
                // enabled, and FEXT and FEXCLUSION disabled.
                if (transferType.XmlInnerText == "Upload")
                    keepTemperoray.IsCellEnabled = transferbasedonTime.IsCellEnabled = true;
                if (newXmlValue == "Folder")
                {
                    fileExclusion.IsCellEnabled = true;
                }
                else if (newXmlValue == "File")
                {
                    source.IsCellEnabled = dest.IsCellEnabled = true;
                }
                else if (newXmlValue == "Extension")
                {
                    ext.IsCellEnabled = true;
                }
                else if (newXmlValue == "DataPush")
                {
                    // DataPush locks the source folder to "/tmp/dataPush" and disables
                    // keep-temporary, size limiting and the modification-time option, overriding
                    // the Upload enables set above.
                    keepTemperoray.IsCellEnabled = sizelimit.IsCellEnabled= transferbasedonTime.IsCellEnabled = false;
                    sourceFolder.XmlInnerText = sourceFolder.CellValue = "/tmp/dataPush";
                    sourceFolder.IsCellEnabled = false;
                }
                // These eight parameters are returned whichever mode was chosen, including any
                // that did not change.
                changedParamList.Add(source);
                changedParamList.Add(dest);  
                changedParamList.Add(ext);
                changedParamList.Add(sourceFolder);
                changedParamList.Add(keepTemperoray);
                changedParamList.Add(sizelimit);
                changedParamList.Add(transferbasedonTime);
                changedParamList.Add(fileExclusion);
            }
            // Changing the transfer type disables the dependent cells and rebuilds the list of
            // allowed modes before turning on what the new type needs.
            if (param.Key == "TTYPE")
            {
                Parameter transferMode = (Parameter)this.Parameters["TMODE"];
                Parameter source = (Parameter)this.Parameters["SFILE"];
                Parameter dest = (Parameter)this.Parameters["DFILE"];
                Parameter transferbasedonTime = (Parameter)this.Parameters["TOIM"];
                Parameter keepTemperoray = (Parameter)this.Parameters["KPTMP"];
                Parameter sizelimit = (Parameter)this.Parameters["ENBSZLIM"];
                Parameter limit = (Parameter)this.Parameters["ROLIM"];
                Parameter ext = (Parameter)this.Parameters["FEXT"];
                Parameter fileExclusion = (Parameter)this.Parameters["FEXCLUSION"];
                transferbasedonTime.IsCellEnabled = false;
                limit.IsCellEnabled = sizelimit.IsCellEnabled = false;
                ext.IsCellEnabled = fileExclusion.IsCellEnabled = false;
                // The mode options are cleared here and then refilled only in the Upload or
                // Download branch. Any other value leaves TMODE with no options.
                transferMode.DisplayList.Clear();
                // Upload restores all four modes but leaves TMODE's current value as it is. After
                // a Download, that value is still "File".
                if (newXmlValue == "Upload")
                {
                    transferbasedonTime.IsCellEnabled = true;
                    transferMode.DisplayList.Add(new ComboBoxRange("Folder"));
                    transferMode.DisplayList.Add(new ComboBoxRange("File"));
                    transferMode.DisplayList.Add(new ComboBoxRange("Extension"));
                    transferMode.DisplayList.Add(new ComboBoxRange("DataPush"));
                }
                else if (newXmlValue == "Download")
                {
                    // For Download, the file name cells and the keep-temporary and size-limit
                    // options become editable.
                    keepTemperoray.IsCellEnabled = sizelimit.IsCellEnabled = true;
                    source.IsCellEnabled = dest.IsCellEnabled = true;
                    // The rollover limit follows the stored size-limit flag. ENBSZLIM holding "1"
                    // enables ROLIM, and "0" leaves it disabled.
                    limit.IsCellEnabled = (sizelimit.XmlInnerText == "1");
                    transferMode.DisplayList.Add(new ComboBoxRange("File"));
                    // Download offers only "File", so TMODE's value and text are forced to the
                    // first and only option, "File".
                    transferMode.XmlInnerText=transferMode.CellValue=((ComboBoxRange)transferMode.DisplayList[0]).displayText;
                }
                // These nine parameters are returned so the grid can redraw the cells whose state
                // or options may have changed.
                changedParamList.Add(transferbasedonTime);
                changedParamList.Add(source);
                changedParamList.Add(dest);
                changedParamList.Add(keepTemperoray);
                changedParamList.Add(sizelimit);
                changedParamList.Add(limit);
                changedParamList.Add(transferMode);
                changedParamList.Add(ext);
                changedParamList.Add(fileExclusion);
            }
            // ROLIM's enabled state is updated only while TTYPE is "Download". Under Upload its
            // state is left as is, but it is still returned.
            if (param.Key == "ENBSZLIM")
            {
                Parameter limit = (Parameter)this.Parameters["ROLIM"];
                Parameter transferType = (Parameter)this.Parameters["TTYPE"];
                if (transferType.XmlInnerText == "Download")
                {
                    // The new flag value decides this directly: "1" enables the rollover limit and
                    // any other value disables it.
                    limit.IsCellEnabled = newXmlValue == "1";
                }
                changedParamList.Add(limit);
            }
            return true;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Validate the Folder Name 
        /// </summary>
        /// <param name="folderName">Folder Name to be validated</param>
        /// <returns>Validation result
        /// true-valid
        /// false-invalid
        /// </returns>
        private bool validateFolderName(string folderName)
        {
            // Any empty path segment written as "//" fails at once, before the segments are
            // examined.
            if (folderName.Contains("//"))
                return false;
            // The path is split on '/', so "a/b" gives segments "a" and "b", while "/a" gives an
            // empty first segment followed by "a".
            string[] folders = folderName.Split('/');
            foreach (string folder in folders)
            {
                if (GeneralValidation.IsAlphaNumeric(folder))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Validate FileName
        /// </summary>
        /// <param name="fileName">FileName to be Validated</param>
        /// <returns>Validation result true-valid
        /// false-invalid
        /// </returns>
        private bool validateFileName(string fileName)
        {
            // The whole name goes to GeneralValidation.IsAlphaNumeric, and the method returns
            // false whenever that call returns true.
            if (GeneralValidation.IsAlphaNumeric(fileName))
                return false;
            return true;
        }
        /// <summary>
        /// Validate FileExtension
        /// </summary>
        /// <param name="xmlValue">Extensions to be Validated</param>
        /// <returns>Validation result true-valid
        /// false-invalid</returns>
        private bool validateFileExtension(string xmlValue)
        {
            // The rules depend on the current TMODE value. Modes other than "Extension" and
            // "Folder" skip every check and return true.
            Parameter param = (Parameter)this.Parameters["TMODE"];
            if (param.XmlInnerText == "Extension" || param.XmlInnerText=="Folder")
            {
                // The value is split on commas. More than 10 entries throws in either mode, with a
                // message that speaks of extensions in Extension mode and of files in Folder mode.
                string[] extensions = xmlValue.Split(',');
                if (extensions.Length > 10 && param.XmlInnerText=="Extension")
                    throw (new Exception("You cannot add more than 10 file extensions."));
                if (extensions.Length > 10 && param.XmlInnerText == "Folder")
                    throw (new Exception("You cannot add more than 10 files."));
                // Entry length is capped at 10 characters in Extension mode and 25 in Folder mode,
                // and an entry over the cap throws an exception naming it.
                foreach (string extension in extensions)
                {
                    if (extension.Length > 10 && param.XmlInnerText == "Extension")
                        throw (new Exception("Invalid File Extension- " + extension + " The maximum no. of characters in a file extension should be 10."));
                    if (extension.Length > 25 && param.XmlInnerText == "Folder")
                        throw (new Exception("Invalid File Name- " + extension + " The maximum no. of characters in a file should be 25."));

                    // In Extension mode an entry returns false when it does not start with '.', is
                    // only ".", contains a space, or when IsAlphaNumeric returns true for the text
                    // after the dot. For ".txt", that text is "txt".
                    if (param.XmlInnerText == "Extension" && (extension.IndexOf(".") != 0 || extension.Length == 1 || extension.Contains(" ")  || GeneralValidation.IsAlphaNumeric(extension.Substring(1))))
                        return false;
                    // In Folder mode a space in a file name throws rather than returning false, so
                    // this mode never returns false.
                    if (param.XmlInnerText == "Folder" && extension.Contains(" "))
                        throw (new Exception("Invalid File Name- " + extension + " The filename should not contain space."));
                }
            }
            return true;
        }
        #endregion

        public ArrayList getFileType()
        {
            // The options are built fresh on each call from the "PROT" parameter of the schedule's
            // grandparent. When that value is "FTP", "ASCII" is listed before "Binary".
            ArrayList fileTypes = new ArrayList();
            if (((Parameter)Schedule.Parent.Parent.Parameters["PROT"]).XmlInnerText == "FTP")
                fileTypes.Add("ASCII");
            fileTypes.Add("Binary");

            return fileTypes;
        }
  }
}
