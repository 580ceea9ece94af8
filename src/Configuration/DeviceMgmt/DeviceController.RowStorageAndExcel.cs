using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.DBManagement.ExcelManagement;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Row storage, element creation, Excel export and import, and the data-concentrator wizard
    /// calls of the device controller.
    /// </summary>
    public partial class DeviceController
    {
        #region ROW STORAGE
        /// <summary>
        /// A new profile row takes the converter's first free range of its number of points, is
        /// put under the station, recorded and inserted into the device XML. An edited row takes
        /// the first free range of its points with its own range counted as free; its XML entry
        /// and its map entries move with a new number, and it is rewritten in the XML.
        /// </summary>
        public void SaveProfileRow(String stationKey, Row profileRow, bool isModify)
        {
            Station station = (Station)htObjects[stationKey];
            if (!isModify)
            {
                profileRow.Save(station, converterObj.GetNextProfileRowNo(profileRow.GetNumberOfPoints(), false, null), false);
                // As a loaded row, a new one saved with an empty alias gets its generated name.
                profileRow.generateDefLogicName(station);
                htObjects.Add(profileRow.Elementkey, profileRow);
                devXmlCtrlr.InsertToXML(station, profileRow);
                AddProfileandMappedRow(profileRow);
            }
            else
            {
                int oldRowNumber = profileRow.RowNumber;
                profileRow.Save(station, converterObj.GetNextProfileRowNo(profileRow.GetNumberOfPoints(), true, profileRow), true);
                if (profileRow.RowNumber != oldRowNumber)
                    devXmlCtrlr.UpdateRowNumber(profileRow, oldRowNumber);
                devXmlCtrlr.ModifyElement(profileRow);
                WriteRowParameters(profileRow);
            }
        }

        /// <summary>
        /// An edited row's values are written into the device XML one parameter at a time, as a
        /// grid edit writes them.
        /// </summary>
        private void WriteRowParameters(Row row)
        {
            foreach (Parameter param in row.Parameters.Values)
                if (param.XmlNodeName != string.Empty)
                    devXmlCtrlr.ModifyParameter(row, param);
        }

        /// <summary>
        /// Stores an RTU card row under the RTU station with the row number the card gave it. The
        /// row keeps its card as parent; it is recorded and inserted into the device XML once.
        /// </summary>
        public void SaveRTUProfileRow(String stationKey, Row profileRow, bool isModify)
        {
            Station station = (Station)htObjects[stationKey];
            // A row not recorded yet (a loaded one) is saved as new, so that it is put under the station.
            profileRow.Save(station, profileRow.RowNumber, isModify && htObjects.ContainsKey(profileRow.Elementkey));
            if (!htObjects.ContainsKey(profileRow.Elementkey))
            {
                htObjects.Add(profileRow.Elementkey, profileRow);
                devXmlCtrlr.InsertToXML(station, profileRow);
            }
            else
            {
                devXmlCtrlr.ModifyElement(profileRow);
            }
        }

        /// <summary>
        /// A new mapped row takes the station's next free row number and maps from the row under
        /// rowKey; an edited one keeps its number. The station's first mapped row gives it its
        /// Mapping node, as opening a project does.
        /// </summary>
        public void SaveMappedRow(String stationKey, Row newMappedRow, String rowKey, bool isModify)
        {
            Station station = (Station)htObjects[stationKey];
            Row mapFrom = (Row)htObjects[rowKey];
            if (!isModify)
            {
                if (!station.IsChildExists(ElementType.Mapping))
                    LoadElement(station, ElementType.Mapping, null, null, 0);
                newMappedRow.Save(station, mapFrom, station.GetNextRowNo(false), false);
                htObjects.Add(newMappedRow.Elementkey, newMappedRow);
                devXmlCtrlr.InsertToXML(station, newMappedRow);
                isAutomapEnabled(newMappedRow, mapFrom, station);
                AddProfileandMappedRow(newMappedRow);
            }
            else
            {
                newMappedRow.Save(station, mapFrom, newMappedRow.RowNumber, true);
                // Written into the entry under the old offset before ModifyElement moves it.
                WriteRowParameters(newMappedRow);
                devXmlCtrlr.ModifyElement(newMappedRow);
            }
        }

        public void SaveMappedRow_61850DCW(String stationKey, Row newMappedRow, String rowKey, bool isModify)
        {
            SaveMappedRow(stationKey, newMappedRow, rowKey, isModify);
        }

        public void Save61850ProfileRow(String stationKey, Row profileRow, bool isModify)
        {
            SaveProfileRow(stationKey, profileRow, isModify);
        }

        /// <summary>
        /// Mapped 61850 rows are also kept in Mapped61850Rows.
        /// </summary>
        public void Save61850MappedRow(String stationKey, Row newMappedRow, String rowKey, bool isModify)
        {
            SaveMappedRow(stationKey, newMappedRow, rowKey, isModify);
            if (!Mapped61850Rows.Contains(newMappedRow))
            {
                Mapped61850Rows.Add(newMappedRow);
            }
        }
        #endregion

        #region ELEMENT CREATION
        /// <summary>
        /// Builds a new, unsaved child element of the given type under parent.
        /// </summary>
        public GenericObject CreateElement(GenericObject parent, ElementType elementType)
        {
            GenericObject genObj = null;
            switch (elementType)
            {
                case ElementType.RCB:
                    genObj = objCtrlr.CreateRCB(parent.ProtocolType, ((Station)parent).GetNextRCBNumber());
                    break;
                case ElementType.GCB:
                    genObj = objCtrlr.CreateGCB((Station)parent, ((Station)parent).GetNextGCBNumber());
                    break;
                case ElementType.NodeData:
                    genObj = objCtrlr.CreateNodeData(parent);
                    break;
                case ElementType.CaptureObject:
                    genObj = objCtrlr.CreateCaptureObject(parent.ProtocolType, ((DLMSSlaveObjects)parent).GetNextCaptureObjectNo());
                    break;
                case ElementType.MasterDataSet:
                    genObj = new C37118MasterDataSetCollection(parent);
                    break;
            }
            return genObj;
        }
        #endregion

        #region EXCEL
        private bool CreateExcelController()
        {
            if (this.devExcelCtrlr == null)
            {
                try
                {
                    this.devExcelCtrlr = new DeviceExcelController(this);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resource.thisfeaturerequiresmicrosoftexcelinyoursystem, Resource.error,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Exports the rows of the station that holds the profile under profileKey.
        /// </summary>
        public void ExportToExcel(String profileKey, String fileName)
        {
            Station station = (Station)htObjects[profileKey].Parent;
            if (CreateExcelController())
                devExcelCtrlr.ExportToExcel(station, station.GetAllComboBoxValues());
        }

        public void ExportToExcel(Row profileRow)
        {
            Station station = (Station)profileRow.Parent;
            if (CreateExcelController())
                devExcelCtrlr.ExportToExcel(station, station.GetAllComboBoxValues());
        }

        public void ExportToExcel(Row profileRow, ArrayList rowList)
        {
            Station station = (Station)profileRow.Parent;
            if (CreateExcelController())
                devExcelCtrlr.ExportToExcel(station, station.GetAllComboBoxValues(), rowList);
        }

        /// <summary>
        /// The sheet is the station's whole point list: each sheet row is filled and checked by the
        /// row's FillImportingRowValues and the rows against each other by the station. Station
        /// rows involved in mapping stay and are updated from their matching sheet rows; the other
        /// user rows, as the export lists them, are replaced by the rest of the sheet. A refused
        /// sheet leaves the station as it was.
        /// </summary>
        public void ImportExcel(String profileKey, String srcFile)
        {
            GenericObject profileObj = htObjects[profileKey];
            Station station = (Station)profileObj.Parent;
            if (!CreateExcelController())
                return;
            List<Dictionary<string, string>> importedRows = devExcelCtrlr.ImportExcel(profileObj, srcFile);
            RowType[] notExported = { RowType.DBFRPOINT, RowType.DISTRBNCEPOINT, RowType.FAILEDCOUNTER, RowType.FAILEDRESPONSECNTR,
                RowType.FILEINDICATOR, RowType.IOCOUNTER, RowType.SENDREQSTCNTR, RowType.TRANSMITCOUNTER, RowType.DIAGNOSTIC };
            ArrayList mappedRows = new ArrayList();
            List<Row> otherRows = new List<Row>();
            foreach (GenericObject go in station.ChildList)
                if (go.ElementType == ElementType.ProfileRow && !((Row)go).IsDiagPoint && !((Row)go).IsDRtrigger && Array.IndexOf(notExported, ((Row)go).rowType) < 0)
                {
                    if (((Row)go).MappedRows.Count > 0)
                        mappedRows.Add(go);
                    else
                        otherRows.Add((Row)go);
                }
            // The rows to be replaced are out of the station while the sheet's names are checked,
            // so that their names are free again.
            List<GenericObject> children = new List<GenericObject>(station.ChildList);
            station.ChildList.RemoveAll(go => otherRows.Contains(go as Row));
            Dictionary<int, Row> sheetRows = new Dictionary<int, Row>();
            ArrayList updated;
            List<Row> left;
            try
            {
                foreach (Dictionary<string, string> rowData in importedRows)
                {
                    Row row = CreateNewProfileRow(station.Elementkey, false);
                    List<string> rowItem = new List<string>(rowData.Values);
                    if (row.FillImportingRowValues(rowItem, row))
                        sheetRows.Add(Convert.ToInt32(rowItem[0]), row);
                }
                station.IsRowOverlapped(sheetRows);
                updated = station.UpdateParametersOfSameRow(new List<Row>(sheetRows.Values), mappedRows, out left);
                if (updated.Count < mappedRows.Count)
                    throw new Exception(Resource.profilerowsinvolvedinmappingaremissingfromtheworksheet);
            }
            finally
            {
                station.ChildList.Clear();
                station.ChildList.AddRange(children);
            }
            foreach (Row row in updated)
                protocolConfigCtrlr.SaveProfileRow(station.Elementkey, row, true);
            foreach (Row row in otherRows)
                protocolConfigCtrlr.DeleteElement(row.Elementkey);
            foreach (Row row in left)
                protocolConfigCtrlr.SaveProfileRow(station.Elementkey, row, false);
            protocolConfigCtrlr.RefreshProfileRows(station);
        }
        #endregion

        #region DATA CONCENTRATOR WIZARD
        public void ShowAddRowForm(string stationKey)
        {
            protocolConfigCtrlr.ShowAddRowForm((Station)htObjects[stationKey]);
        }

        public void ShowAutoMapForm(string stationKey)
        {
            protocolConfigCtrlr.ShowAutoMapForm((Station)htObjects[stationKey]);
        }

        public void SelectSlaveNode(string stationKey, string stn)
        {
            protocolConfigCtrlr.SelectSlaveNode((Station)htObjects[stationKey], stn);
        }

        public Station check_slaveIsPresent(string stationKey, Row row)
        {
            return protocolConfigCtrlr.check_slaveIsPresent((Station)htObjects[stationKey], row);
        }

        /// <summary>
        /// The new mapped row belongs to the server station and maps from the client row.
        /// </summary>
        public Row createNewMappedRow_DCW(string clntStnkey, string clientRowkey, string serverStationKey)
        {
            return CreateNewMappedRow(clientRowkey, serverStationKey);
        }

        public bool checkrowOverlapped(string stationKey, string slvStnKey, Row row, out Row overlapWith)
        {
            return IsRowOverlapped(slvStnKey, row, out overlapWith);
        }

        public ProtocolConfigCtrlr getProtocolConfigurationCntrlr()
        {
            return protocolConfigCtrlr;
        }
        #endregion

        #region LOGIC CHECK
        /// <summary>
        /// The basic type a row's current data type (its GPC value) stands for, read through the
        /// GetBasicType of the row's data type class (row class name plus "DataType"). NULL when the
        /// row has no GPC or its protocol has no such lookup, so the caller keeps the saved type.
        /// </summary>
        private BasicTypes getRowBasicType(Row rowObj)
        {
            Parameter gpc = rowObj.Parameters["GPC"] as Parameter;
            Type dataType = rowObj.GetType().Assembly.GetType(rowObj.GetType().FullName + "DataType");
            if (gpc == null || dataType == null)
                return BasicTypes.NULL;
            MethodInfo lookup = dataType.GetMethod("GetBasicType", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                null, new Type[] { typeof(string) }, null);
            if (lookup == null || lookup.ReturnType != typeof(BasicTypes))
                return BasicTypes.NULL;
            return (BasicTypes)lookup.Invoke(null, new object[] { gpc.XmlInnerText });
        }
        #endregion
    }
}
