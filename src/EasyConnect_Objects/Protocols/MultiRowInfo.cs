/*
 * Works out which parameters may be edited at once when several rows, or several schedule tasks,
 * are selected together. Each constructor takes the protocol type, and for rows the basic type,
 * from the first selected item. It then fills ModAllowedParamKeyList by protocol and basic type;
 * row type 1 uses the shorter logic list instead. Some keys depend on the first row's parameter
 * values as read through getParamValue, and DNP slave keys also depend on all selected rows
 * sharing one OBJTYPE. isMultiModOperationSupported separately tells whether the protocol allows
 * editing several items together at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConnect.EasyConnect_Objects.Protocols
{
    class MultiRowInfo
    {
        /// <summary>
        /// Protocol type of the first selected item, or the one passed in; it selects the case in
        /// createModAllowedKeyList.
        /// </summary>
        public String ProtocolType;
        /// <summary>
        /// Basic type of the first selected row; the schedule constructor leaves it at its default
        /// value.
        /// </summary>
        public GlobalData.BasicTypes basicType;
        /// <summary>
        /// Only one of the two selection lists is set, depending on the constructor used.
        /// </summary>
        public List<EasyConnectObjects.Protocols.Row> selRowList;
        /// <summary>
        /// Keys of the parameters that may be changed on all selected items at once; empty when no
        /// rule matches.
        /// </summary>
        public List<String> ModAllowedParamKeyList;
        public List<EasyConnectObjects.Protocols.Task> selScheduleList;

        /// <summary>
        /// Every constructor reads element 0, so an empty selection throws
        /// ArgumentOutOfRangeException. selRowType 1 picks the logic key list; any other value
        /// picks the protocol key list.
        /// </summary>
        public MultiRowInfo(List<EasyConnectObjects.Protocols.Row> selectedRowList, int selRowType)
        {
            selRowList = selectedRowList;
            ProtocolType = selectedRowList[0].ProtocolType;
            basicType = selectedRowList[0].BasicType;
            ModAllowedParamKeyList = new List<string>();
            if (selRowType == 1)
                createModAllowedLogicKeyList();
            else
                createModAllowedKeyList();
        }

        /// <summary>
        /// Like the constructor above, but the protocol type comes from the caller instead of the
        /// first row, and the protocol key list is always used.
        /// </summary>
        public MultiRowInfo(List<EasyConnectObjects.Protocols.Row> selectedRowList, String protocolType)
        {
            selRowList = selectedRowList;
            ProtocolType = protocolType;
            basicType = selectedRowList[0].BasicType;
            ModAllowedParamKeyList = new List<string>();
            createModAllowedKeyList();
        }

        /// <summary>
        /// Used for schedule tasks; selRowList and basicType are not set here, and the
        /// FileTransfer_Master case reads the first task's TTYPE.
        /// </summary>
        public MultiRowInfo(List<EasyConnectObjects.Protocols.Task> scheduleList)
        {
            selScheduleList = scheduleList;
            ProtocolType = scheduleList[0].ProtocolType;
            ModAllowedParamKeyList = new List<string>();
            createModAllowedKeyList();
        }

        /// <summary>
        /// Adds keys by protocol name and basic type; protocols without a case, such as SPA_Master,
        /// leave the list empty. Many cases name the excluded basic types, so any type not named,
        /// e.g. STRING for Courier_Master, also gets the keys.
        /// </summary>
        private void createModAllowedKeyList()
        {
            switch (ProtocolType)
            {
                case "MRTU_IO": 
                    // MRTU_IO: the extra keys depend on the first row's OT code, 1 for "Double
                    // Indication" and 2 for "Double Command" or "Binary Output Status".
                    if (basicType == GlobalData.BasicTypes.DIGITAL_INPUT)
                    {
                        ModAllowedParamKeyList.Add("DBTIME");
                        ModAllowedParamKeyList.Add("EVENT");
                        ModAllowedParamKeyList.Add("ENCS");
                        ModAllowedParamKeyList.Add("NUMCHTR");
                        ModAllowedParamKeyList.Add("CHINTVL");
                        // E.g. a first row with OT "Double Indication" adds ENIPSUPN and
                        // IPSUPNINTVL; the OT values of the other selected rows are not checked.
                        if (getParamValue("OT") == 1)
                        {
                            ModAllowedParamKeyList.Add("ENIPSUPN");
                            ModAllowedParamKeyList.Add("IPSUPNINTVL");
                        }
                    }
                    else if (basicType == GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        ModAllowedParamKeyList.Add("EVENT");
                        ModAllowedParamKeyList.Add("POLINT");
                    }
                    else if (basicType == GlobalData.BasicTypes.DIGITAL_OUTPUT)
                    {
                        ModAllowedParamKeyList.Add("ENEP");
                        ModAllowedParamKeyList.Add("LRCHKENABLE");
                        if (getParamValue("OT") == 2)
                        {
                            ModAllowedParamKeyList.Add("COMMTYPE");
                            ModAllowedParamKeyList.Add("ONTIME");
                        }
                    }
                    break;
                case "FRTU_IO":
                    // FRTU_IO follows the MRTU_IO pattern with fewer keys; its output case reads
                    // TYPE instead of OT.
                    if (basicType == GlobalData.BasicTypes.DIGITAL_INPUT)
                    {
                        ModAllowedParamKeyList.Add("DBTIME");
                        ModAllowedParamKeyList.Add("EVENT");
                    }
                    else if (basicType == GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        ModAllowedParamKeyList.Add("EVENT");
                    }
                    else if (basicType == GlobalData.BasicTypes.DIGITAL_OUTPUT)
                    {
                        ModAllowedParamKeyList.Add("EVEP");
                        if (getParamValue("TYPE") == 2)
                        {
                            ModAllowedParamKeyList.Add("COMMTYPE");
                            ModAllowedParamKeyList.Add("ONTIME");
                        }
                    }
                    break;
                case "Courier_Master":
                    // Adds UM for every basic type except the two input types.
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                      && basicType != GlobalData.BasicTypes.ANALOG_INPUT)
                        ModAllowedParamKeyList.Add("UM");
                    break;
                case "DLMSMaster":
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT
                    && basicType != GlobalData.BasicTypes.STRING)
                        ModAllowedParamKeyList.Add("EVENTS");
                    break;
                case "LogicInterface_Master":
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                        && basicType != GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        ModAllowedParamKeyList.Add("QUALITY");
                        ModAllowedParamKeyList.Add("EVNTMODE");
                        ModAllowedParamKeyList.Add("EXEDELAY");
                    }
                    break;
                case "LogicEngineMaster":
                    // Only types other than the four plain input and output types get QUALITYEN
                    // and TIMEEN.
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT
                    && basicType != GlobalData.BasicTypes.DIGITAL_OUTPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_OUTPUT)
                    {
                        ModAllowedParamKeyList.Add("QUALITYEN");
                        ModAllowedParamKeyList.Add("TIMEEN");
                    }
                    break;
                case "SEL_Master":
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                     && basicType != GlobalData.BasicTypes.ANALOG_INPUT
                     && basicType != GlobalData.BasicTypes.STRING)
                        ModAllowedParamKeyList.Add("EVENT");
                    break;
                case "FileTransfer_Master":
                    ModAllowedParamKeyList.Add("TTOUT");
                    ModAllowedParamKeyList.Add("TRETRY");
                    ModAllowedParamKeyList.Add("RINT");
                    // Reads TTYPE from the first scheduled task only; TOIM is offered only when
                    // TTYPE is exactly "Upload".
                    if (((EasyConnect.EasyConnectObjects.Parameter)selScheduleList[0].Parameters["TTYPE"]).XmlInnerText.Equals("Upload"))
                    {
                        ModAllowedParamKeyList.Add("TOIM");
                    }
                    break;
                // Both Modbus masters share one rule.
                case "Modbus_TCP_Master":
                case "Modbus_RTU_Master":
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT
                    && basicType != GlobalData.BasicTypes.STRING)
                    {
                        ModAllowedParamKeyList.Add("PC");
                        ModAllowedParamKeyList.Add("EVENT");
                    }
                    break;
                case "Zigbee_SEP_Master":
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT
                    && basicType != GlobalData.BasicTypes.DIGITAL_OUTPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_OUTPUT
                    && basicType != GlobalData.BasicTypes.STRING
                    && basicType != GlobalData.BasicTypes.COMPOSITE_INPUT)
                        ModAllowedParamKeyList.Add("INTR");
                    break;
                case "DNP_Serial_Slave":
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        ModAllowedParamKeyList.Add("SDVAR");
                        // getParamValue returns 0 both for a missing OBJTYPE and for any text
                        // outside its known strings. CMASK and EDVAR appear only in that case, and
                        // only if all selected rows share one OBJTYPE.
                        if (getParamValue("OBJTYPE") == 0 && isDNPRowObjectTypeSame()) 
                        {
                            ModAllowedParamKeyList.Add("CMASK");
                            ModAllowedParamKeyList.Add("EDVAR");
                        }
                    }
                    break;
                case "DNP_TCP_Slave":
                    // Same rule as DNP_Serial_Slave.
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        ModAllowedParamKeyList.Add("SDVAR");
                        if (getParamValue("OBJTYPE") == 0 && isDNPRowObjectTypeSame())
                        {
                            ModAllowedParamKeyList.Add("CMASK");
                            ModAllowedParamKeyList.Add("EDVAR");
                        }
                    }
                    break;
                case "IEC_101_Slave":
                    // Both IEC slaves add CMASK and GMASK for every basic type except the input
                    // types.
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        ModAllowedParamKeyList.Add("CMASK");
                        ModAllowedParamKeyList.Add("GMASK");
                    }
                    break;
                case "IEC_104_Slave":
                    if (basicType != GlobalData.BasicTypes.DIGITAL_INPUT
                    && basicType != GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        ModAllowedParamKeyList.Add("CMASK");
                        ModAllowedParamKeyList.Add("GMASK");
                    }
                    break;
            }
        }

        /// <summary>
        /// Used for row type 1: a LogicEngineMaster selection gets QUALITYEN and TIMEEN whatever
        /// its basic type; other protocols get four keys for input types and none otherwise.
        /// </summary>
        private void createModAllowedLogicKeyList()
        {
            if (ProtocolType == GlobalData.ProtocolList.getProtocol("LogicEngineMaster"))
            {
                ModAllowedParamKeyList.Add("QUALITYEN");
                ModAllowedParamKeyList.Add("TIMEEN");
            }
            else if (basicType == GlobalData.BasicTypes.DIGITAL_INPUT
                  || basicType == GlobalData.BasicTypes.ANALOG_INPUT)
            {
                ModAllowedParamKeyList.Add("UPDRATE");
                ModAllowedParamKeyList.Add("UPDMETH");
                ModAllowedParamKeyList.Add("QUALITYEN");
                ModAllowedParamKeyList.Add("TIMEEN");
            }
        }

        /*Following function returns a particular parameter value from the first selected row.
         */
        private int getParamValue(String typeKey)
        {
            // Codes: 1 for "Double Indication", "Upload" or "Analog Output Status"; 2 for "Double
            // Command" or "Binary Output Status"; 0 for a missing parameter or any other text.
            int type = 0;
            EasyConnectObjects.Parameter selParam = (EasyConnectObjects.Parameter)selRowList[0].Parameters[typeKey];
            if (selParam != null)
            {
                switch (selParam.XmlInnerText)
                {
                    case "Double Indication":
                    case "Upload":
                    case "Analog Output Status":
                        type = 1;
                        break;
                    case "Double Command":
                    case "Binary Output Status":
                        type = 2;
                        break;
                }
            }
            return type;
        }

        /// <summary>
        /// Lists the protocols whose selected items may be edited together; each name is resolved
        /// through ProtocolList.getProtocol before it is compared with ProtocolType.
        /// </summary>
        public bool isMultiModOperationSupported()
        {
            bool isSupported = false;
            if (ProtocolType == GlobalData.ProtocolList.getProtocol("MRTU_IO")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("FRTU_IO")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("Courier_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("SPA_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("DLMSMaster")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("LogicEngineMaster")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("SEL_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("FileTransfer_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("Modbus_RTU_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("Zigbee_SEP_Master")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("DNP_TCP_Slave")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("DNP_Serial_Slave")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("IEC_101_Slave")
                || ProtocolType == GlobalData.ProtocolList.getProtocol("IEC_104_Slave"))
            {
                isSupported = true;
            }
            return isSupported;
        }

        /* Used to check whether selected rows are of the same object type or not
         * in DNP slave protocols */
        private bool isDNPRowObjectTypeSame()
        {
            // The first non-empty OBJTYPE becomes the reference, and the loop stops at the first
            // row that differs. A single row, or rows whose OBJTYPE texts are all empty, count as
            // the same.
            bool isSame = true;
            EasyConnectObjects.Parameter param;
            String prevObjTypeVal = String.Empty;
            foreach (EasyConnectObjects.Protocols.Row row in selRowList)
            {
                param = (EasyConnectObjects.Parameter)row.Parameters["OBJTYPE"];
                if (prevObjTypeVal == String.Empty)
                {
                    prevObjTypeVal = param.XmlInnerText;
                }
                else
                {
                    if (param.XmlInnerText != prevObjTypeVal)
                    {
                        isSame = false;
                        break;
                    }
                }
            }
            return isSame;
        }
    }
}
