/*
 * Represents a group of up to 16 named digital points plus a status, as Parameter entries keyed
 * NAME1 to NAME16 and STATUS. The point names come from DigDataList, so that list must be filled
 * before InitializeParameters runs. Neither constructor builds the parameters itself.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class C37118MasterDigital : DigitalClass
    {
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Set only by the ID constructor, and passed on when createDataSetClone copies the
        /// digital.
        /// </summary>
        public int digitalID = 0;

        public C37118MasterDigital(GenericObject parent,int digID)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.Digital;
            Parent = parent;
            Parent.ChildList.Add(this);
            digitalID = digID;
            // Index starts as the ID in text, e.g. ID 2 gives "2".
            Index = Convert.ToString(digID);
            InitRowColIndexTable();
        }

        public C37118MasterDigital(GenericObject parent, string name)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.Digital;
            Parent = parent;
            Parent.ChildList.Add(this);
            Name = name;
            InitRowColIndexTable();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            rowColIndexTable.Add("STATUS", -1);
            // Adds keys NAME1 through NAME16 at -1, matching the 16 names InitializeParameters
            // builds.
            for (int i = 1; i <= 16; i++)
            {
                rowColIndexTable.Add("NAME" + i, -1);
            }
        }
        /// <summary>
        /// Intializes the digital
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter paramElement;
            int j = 0;
            // Point i is written as XML node "P" + i, with its name as the NAME{i} attribute and
            // empty inner text, and XmlIndex runs 0 to 15. DigDataList must hold keys "1" through
            // "16", or the lookups fail.
            for (int i = 1; i <= 16; i++)
            {
                #region "NAME 1-16"
                paramElement = new Parameter();
                paramElement.Key = "NAME" + i;
                paramElement.CellValue = DigDataList[i.ToString()];
                paramElement.XmlInnerText = "";
                paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
                paramElement.XmlAttributes.Add(paramElement.Key, DigDataList[i.ToString()]);
                paramElement.XmlIndex = j++;
                paramElement.XmlNodeName = "P" + i;
                this.Parameters.Add(paramElement.Key, paramElement);
                #endregion
            }
            #region "STATUS"
            paramElement = new Parameter();
            paramElement.Key = "STATUS";
            paramElement.CellValue = Status;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion
        }

        internal void modifyStatus(string status)
        {
            this.Status = status;
        }

        internal void ModifyScale(string scaleVal)
        {
            Parameter param = (Parameter)Parameters["SCALE"];
        }
    }
}
