using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// This class contains all the parameter values of GenericObject and its derivative.
    /// This class encapsulates parameter values of 'FileTransfer Folder' and its supporting methods, Validations.
    /// All the methods and members of GenericObject class are overridden in this class to perform FileTransfer Folder functions.
    /// </summary>
    public class FileTransferServerFolder : GenericObject
    {
        Dictionary<string, int> rowColIndexTable;
        public int FolderNo;

        #region Constructor
        /// <summary>
        /// This constructor used for creating new objects. 
        /// While creating the object, all the paramaters of FileTransfer Folder is also initialized.
        /// </summary>
        /// <param name="folderNo">Index of the folder</param>
        public FileTransferServerFolder(int folderNo)
        {
            ProtocolType = ProtocolList.getProtocol("FileTransfer_Slave");
            ProtocolName = ProtocolList.getProtocolName("FileTransfer_Slave");
            ElementType = ElementType.Folder;

            // FolderNo must be set before InitializeParameters, which copies it into the FDNO XML
            // text.
            FolderNo = folderNo;
            Name = "Folder" + FolderNo;

            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int colIndexNumber = 0;
            rowColIndexTable.Add("FLDNAME", colIndexNumber++);
            rowColIndexTable.Add("ROLIM", colIndexNumber++);
            // FDNO gets -1 instead of a column number, so it is kept out of the two visible
            // columns.
            rowColIndexTable.Add("FDNO", -1);
        }
        #endregion

        #region Initialize FileTransfer Folder Parameters
        /// <summary>
        /// This method is used to initialize the parameters of the FileTransfer Folder.
        /// It consists of the folder number, folder name and rollover limit.
        /// </summary>
        public override void InitializeParameters()
        {
            #region Folder No
            Parameter param = new Parameter();
            param.Key = "FDNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = this.FolderNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            // XmlIndex and node name are fixed per parameter, with the node number always one
            // above the index: 0/P1, 1/P2 and 2/P3.
            param.XmlIndex = 0;
            param.XmlNodeName = "P" + 1;
            this.Parameters.Add(param.Key, param);
            #endregion

            #region Folder Name
            param = new Parameter();
            param.Key = "FLDNAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Folder Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P" + 2;
            this.Parameters.Add(param.Key, param);
            #endregion

            #region DataLogger File Size limit
            param = new Parameter();
            param.Key = "ROLIM";
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range is 100 to 1000000. Unlike the task's rollover limit, this cell is
            // always enabled.
            param.DisplayList.Add(new TextBoxRange(100, 1000000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Rollover Limit";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P" + 3;
            this.Parameters.Add(param.Key, param);

            #endregion
        }
        #endregion

        #region Save 
        /// <summary>
        /// This method Creates the unique key and fill the parent.
        /// While Modifying the object (isModify = 'true') save the modified parameter as new one.
        /// </summary>
        /// <param name="parent"> GenericObject object.</param>
        /// <param name="isModify"> Flag to indicate the mode of operation. If 'true' then its Modify. If 'false' then its New.</param>
        public void Save(GenericObject parent, bool isModify)
        {
            // Only a new folder gets a key and is attached to the parent, so a repeated call with
            // false would attach it again.
            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }
        #endregion

        #region Modify Parameter
        /// <summary>
        ///This method is used to modify the values in Grid cell' or 'config file'.
        ///When user modify the cell value the corresponding parameter is updated.
        ///Then user modify 'Config file' then it callback to modify the corresponding parameter value.
        /// </summary>
        /// <param name="param">Parameter object</param>
        /// <param name="newXmlValue">New value of the Grid cell</param>
        /// <param name="changedParamList">List to store the parameters whose values are modified.</param>
        /// <param name="mode">To decide the UI operation.</param>
        /// <returns>Validation result.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {

            changedParamList = new List<Parameter>();
            #region Validate Folder Name
            // Only the folder name is validated, and only outside LOAD. Other values are stored as
            // given.
            if (mode != UpdateType.LOAD && param.Key == "FLDNAME")
                if (!validateFolderName(newXmlValue))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + ". " + Resource.valid + " " + param.HeaderText + " " + Resource.contains + " '/' , '.' , '_' " + Resource.and + " " + Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                    return false;
                }
            #endregion
            // Unlike the task, this does not trim the value, so spaces are kept in both the cell
            // and the XML.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
        #endregion

        #region Validation
        /// <summary>
        /// This method is used to validate the Folder name.
        /// </summary>
        /// <param name="folderName">Folder name to be validated.</param>
        /// <returns> Validation Result.
        /// true- valid
        /// false-invalid</returns>
        private bool validateFolderName(string folderName)
        {
            // The name is rejected if it contains an empty segment between slashes, or if any
            // segment makes IsAlphaNumeric return true.
            if (folderName.Contains("//"))
                return false;
            string[] folders = folderName.Split('/');
            foreach (string folder in folders)
            {
                if (GeneralValidation.IsAlphaNumeric(folder))
                    return false;
            }
            return true;
        }
        #endregion
    }
}
