/*
 * Describes one NAT rule as six fixed, read-only text parameters created under a parent object.
 * The key constants serve as dictionary keys, row-table keys and XML node names, so renaming one
 * changes all three. ModifyParameter only copies a new XML value into the parameter along with its
 * display form, and SaveParameters replays each given parameter's own XML value through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    /// <summary>
    /// This class holds NAT rules information
    /// </summary>
    public class NATRules:GenericObject
    {
        public const string P_Source = "Src";
        public const string P_SourceIP = "SrcIP";
        public const string P_Destination = "Dst";
        public const string P_DestinationIP = "DstIP";
        public const string P_TransSrc = "TransSRC";
        public const string P_TransDst = "TransDst";

        Dictionary<string, int> RowColIndexTable;

        public NATRules(GenericObject parent)
        {
            this.ElementType = EasyConnect.GlobalData.ElementType.NAT;
            string devId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(this.ElementType, devId);

            this.Parent = parent;
            this.Parent.ChildList.Add(this);

            this.Name = Convert.ToString(this.ElementType);
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Row order differs from the order the constants are declared in: Src 0, SrcIP 1, TransSRC
        /// 2, Dst 3, DstIP 4, TransDst 5, which puts the translated source between the source and
        /// destination groups.
        /// </summary>
        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            RowColIndexTable.Add(P_Source, index++);
            RowColIndexTable.Add(P_SourceIP, index++);
            RowColIndexTable.Add(P_TransSrc, index++);
            RowColIndexTable.Add(P_Destination, index++);
            RowColIndexTable.Add(P_DestinationIP, index++);
            RowColIndexTable.Add(P_TransDst, index++);
        }

        public override void InitializeParameters()
        {
            Parameter param;

            // The counter gives Src 0, SrcIP 1, TransSRC 2 and Dst 3, in creation order.
            int XmlIndex = 0;

            //Parameter 1 
            param = new Parameter();
            param.Key = P_Source;
            // All six parameters are disabled text boxes holding fixed defaults, so the grid shows
            // them without letting the user edit them; only ModifyParameter or SaveParameters
            // changes their values.
            param.CellValue = "Any";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;            
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Source";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;           
           

            this.Parameters.Add(param.Key, param);

            //Parameter 2 
            param = new Parameter();
            param.Key = P_SourceIP;
            param.CellValue = "Original";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Source IP";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
           

            this.Parameters.Add(param.Key, param);


            //Parameter 3 
            param = new Parameter();
            param.Key = P_TransSrc;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Translated Source";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            
           

            this.Parameters.Add(param.Key, param);

            //Parameter 4
            param = new Parameter();
            param.Key = P_Destination;
            param.CellValue = "IP";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;            
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Destination";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            
            

            this.Parameters.Add(param.Key, param);


            //Parameter 5 
            param = new Parameter();
            param.Key = P_DestinationIP;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Destination IP";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;            
            

            this.Parameters.Add(param.Key, param);

            //Parameter 6 
            param = new Parameter();
            param.Key = P_TransDst;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Translated Destination";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            

            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Unlike the other settings objects, this one touches no dependent cells and no enabled
        /// state, so changedParamList always comes back empty, together with true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, EasyConnect.GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            
            return true;
        }

        /// <summary>
        /// Walks the table passed in, not this object's own Parameters member, which the argument
        /// name hides inside the method body. Each entry goes back through ModifyParameter with its
        /// current XmlInnerText and INSERT, which recomputes CellValue from the XML value. The
        /// changed lists are discarded and the method returns true.
        /// </summary>
        public bool SaveParameters(System.Collections.Hashtable Parameters, EasyConnect.GlobalData.UpdateType mode)
        {
            List<Parameter> changedParamList;

            foreach (Parameter param in Parameters.Values)
            {
                // A fresh list is created on each pass, but ModifyParameter replaces it through
                // its out parameter.
                changedParamList = new List<Parameter>();
				this.ModifyParameter (param, param.XmlInnerText, out changedParamList, EasyConnect.GlobalData.UpdateType.INSERT);
            }            

            return true;
        }

    }
}
