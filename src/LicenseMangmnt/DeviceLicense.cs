/*
 * Turns a Hashtable of parsed license values into nine read-only grid parameters on a
 * GenericObject of element type DeviceLicense. The constructor stores the values and builds the
 * key-to-position table, then InitializeParameters creates one Parameter per key. It works in a
 * fixed order that sets RowColIndex and XmlIndex alike from 0 to 8. The keys are the same strings
 * OIDMap.OIDToParam yields and devLicenseController reads from the parsed license, so all three
 * must change together.
 */
using EasyConnect.EasyConnectObjects;
using System.Collections.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using output2 = EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Configuration;

namespace EasyConnect.LicenseMangmnt
{
    class DeviceLicense : GenericObject
    {
        public const String P_SerialNumber = "SerialNumber";
        public const String P_LicensedSPorts = "LicSPorts";
        public const String P_LicensedEPorts = "LicEPorts";
        public const String P_LicensedIRIGB = "ISIRIGBLICNCD";
        public const String P_NUMTAGS = "NUMTAGS";
        public const String P_LicensedMPrtcls = "LICMPRTCLS";
        public const String P_LicensedSPrtcls = "LICSPRTCLS";
        public const String P_LicensedPeers = "LICPEERS";
        public const String P_LicensedAddOn = "LICADDONS";
        /// <summary>
        /// Maps each key to its grid position; it is filled in declaration order, so positions run
        /// 0 to 8.
        /// </summary>
        Dictionary<String, int> RowColIndexTable;
        private string devId;
        /// <summary>
        /// Parsed license values keyed by the P_ constants; a Hashtable returns null for a missing
        /// key, which becomes an empty cell.
        /// </summary>
        private Hashtable valueList;

        /// <summary>
        /// valueSet must not be null, because InitializeParameters indexes it directly and would
        /// throw a NullReferenceException.
        /// </summary>
        public DeviceLicense(String deviceID, Hashtable valueSet)
        {
            devId = deviceID;
            ElementType = EasyConnect.GlobalData.ElementType.DeviceLicense;
            valueList = valueSet;
            // The index table must exist before InitializeParameters runs, since every RowColIndex
            // is looked up in it and a missing entry would throw KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // A new dictionary is made on each call; Add throws on a repeated key, so every P_
            // constant must stay distinct.
            RowColIndexTable = new Dictionary<String, int>();
            int index = 0;
            RowColIndexTable.Add(P_SerialNumber, index++);
            RowColIndexTable.Add(P_LicensedSPorts, index++);
            RowColIndexTable.Add(P_LicensedEPorts, index++);
            RowColIndexTable.Add(P_LicensedIRIGB, index++);
            RowColIndexTable.Add(P_NUMTAGS, index++);
            RowColIndexTable.Add(P_LicensedMPrtcls, index++);
            RowColIndexTable.Add(P_LicensedSPrtcls, index++);
            RowColIndexTable.Add(P_LicensedPeers, index++);
            RowColIndexTable.Add(P_LicensedAddOn, index++);
        }

        /// <summary>
        /// Builds the parameters in the same order as InitRowColIndexTable, so each parameter's
        /// XmlIndex equals its RowColIndex; reordering one list without the other makes them
        /// diverge.
        /// </summary>
        public override void InitializeParameters()
        {
            int xmlIndex = 0;
            //========================SERIAL NUMBER=================================
            output2.Parameter Serial = new output2.Parameter();
            Serial.Key = P_SerialNumber;
            // The null check before ToString turns an absent value into an empty string instead of
            // a NullReferenceException; every block below repeats this pattern.
            Serial.CellValue = valueList[P_SerialNumber] == null ? string.Empty : valueList[P_SerialNumber].ToString(); ;
            Serial.DisplayControl = GridViewControlType.TEXTBOX;
            // Disabled, non-heading text boxes make these cells display-only, because the values
            // come from the license file rather than from user input.
            Serial.IsCellEnabled = false;
            Serial.IsHeading = false;
            Serial.HeaderText = "Serial Number";
            // The XML text mirrors the displayed value, and the node name below reuses the key, so
            // each key string is also an XML element name.
            Serial.XmlInnerText = Serial.CellValue;
            // Position comes from the table rather than from xmlIndex, so the two stay equal only
            // while both orders match.
            Serial.RowColIndex = RowColIndexTable[Serial.Key];
            Serial.XmlIndex = xmlIndex++;
            Serial.XmlNodeName = Serial.Key;

            // The key also serves as the dictionary key, giving exactly one parameter per license
            // value.
            this.Parameters.Add(Serial.Key, Serial);
            //=========================== END ===================================


            //======================LICENSES SERIAL PORT==================================
            output2.Parameter LicenSPorts = new output2.Parameter();
            LicenSPorts.Key = P_LicensedSPorts;
            // Filled from the value that OIDMap.OIDToParam names for identifier 4295.1.1.2.2.1.
            LicenSPorts.CellValue = valueList[P_LicensedSPorts] == null ? string.Empty : valueList[P_LicensedSPorts].ToString();
            LicenSPorts.DisplayControl = GridViewControlType.TEXTBOX;
            LicenSPorts.IsCellEnabled = false;
            LicenSPorts.IsHeading = false;
            LicenSPorts.HeaderText = "Licensed Serial Ports";
            LicenSPorts.XmlInnerText = LicenSPorts.CellValue;
            LicenSPorts.RowColIndex = RowColIndexTable[LicenSPorts.Key];
            LicenSPorts.XmlIndex = xmlIndex++;
            LicenSPorts.XmlNodeName = LicenSPorts.Key;

            this.Parameters.Add(LicenSPorts.Key, LicenSPorts);

            //===========================END=====================================
            //======================LICENSED ETHERNET PORTS=========================
            output2.Parameter LicenEPorts = new output2.Parameter();
            LicenEPorts.Key = P_LicensedEPorts;
            // Comes from identifier 4295.1.1.2.2.2, and fillDevLicenseDetails shows it to the user
            // under the same label.
            LicenEPorts.CellValue = valueList[P_LicensedEPorts] == null ? string.Empty : valueList[P_LicensedEPorts].ToString();
            LicenEPorts.DisplayControl = GridViewControlType.TEXTBOX;
            LicenEPorts.IsCellEnabled = false;
            LicenEPorts.IsHeading = false;
            LicenEPorts.HeaderText = "Licensed Ethernet Ports";
            LicenEPorts.XmlInnerText = LicenEPorts.CellValue;
            LicenEPorts.RowColIndex = RowColIndexTable[LicenEPorts.Key];
            LicenEPorts.XmlIndex = xmlIndex++;
            LicenEPorts.XmlNodeName = LicenEPorts.Key;

            this.Parameters.Add(LicenEPorts.Key, LicenEPorts);
            //===============================END==================================
            //======================LICENCED IRIG B AVAILIBILITY====================
            output2.Parameter Isirig_b = new output2.Parameter();
            Isirig_b.Key = P_LicensedIRIGB;
            // This key is spelled differently from the others but must match OIDToParam's result
            // for 4295.1.1.2.2.3 exactly, or the cell stays empty.
            Isirig_b.CellValue = valueList[P_LicensedIRIGB] == null ? string.Empty : valueList[P_LicensedIRIGB].ToString();
            Isirig_b.DisplayControl = GridViewControlType.TEXTBOX;
            Isirig_b.IsCellEnabled = false;
            Isirig_b.IsHeading = false;
            Isirig_b.HeaderText = "Licensed IRIG B Available";
            Isirig_b.XmlInnerText = Isirig_b.CellValue;
            Isirig_b.RowColIndex = RowColIndexTable[Isirig_b.Key];
            Isirig_b.XmlIndex = xmlIndex++;
            Isirig_b.XmlNodeName = Isirig_b.Key;

            this.Parameters.Add(Isirig_b.Key, Isirig_b);
            //========================END=========================================
            //===================NUMBER OF TAGS===============
            output2.Parameter NUMTAGS = new output2.Parameter();
            NUMTAGS.Key = P_NUMTAGS;
            // The tag count comes from 4295.1.1.2.3.1 and is kept as the raw string, never parsed
            // as a number.
            NUMTAGS.CellValue = valueList[P_NUMTAGS] == null ? string.Empty : valueList[P_NUMTAGS].ToString();
            NUMTAGS.DisplayControl = GridViewControlType.TEXTBOX;
            NUMTAGS.IsCellEnabled = false;
            NUMTAGS.IsHeading = false;
            NUMTAGS.HeaderText = "Number of Tags";
            NUMTAGS.XmlInnerText = NUMTAGS.CellValue;
            NUMTAGS.RowColIndex = RowColIndexTable[NUMTAGS.Key];
            NUMTAGS.XmlIndex = xmlIndex++;
            NUMTAGS.XmlNodeName = NUMTAGS.Key;

            this.Parameters.Add(NUMTAGS.Key, NUMTAGS);

            //==========================END ==================================


            //===================LICENSED MASTER PROTOCOLS===============
            output2.Parameter MPtc = new output2.Parameter();
            MPtc.Key = P_LicensedMPrtcls;
            // Holds the raw comma-separated protocol numbers from the license; unlike
            // fillDevLicenseDetails, this parameter does not convert them to protocol names.
            MPtc.CellValue = valueList[P_LicensedMPrtcls] == null ? string.Empty : valueList[P_LicensedMPrtcls].ToString();
            MPtc.DisplayControl = GridViewControlType.TEXTBOX;
            MPtc.IsCellEnabled = false;
            MPtc.IsHeading = false;
            MPtc.HeaderText = "Licensed Master Protocols";
            MPtc.XmlInnerText = MPtc.CellValue;
            MPtc.RowColIndex = RowColIndexTable[MPtc.Key];
            MPtc.XmlIndex = xmlIndex++;
            MPtc.XmlNodeName = MPtc.Key;

            this.Parameters.Add(MPtc.Key, MPtc);
            //==========================END ==================================

            //===================LICENSED SLAVE PROTOCOLS===============
            output2.Parameter SPtc = new output2.Parameter();
            SPtc.Key = P_LicensedSPrtcls;
            // Slave protocols come from 4295.1.1.2.3.3 and are likewise kept raw.
            SPtc.CellValue = valueList[P_LicensedSPrtcls] == null ? string.Empty : valueList[P_LicensedSPrtcls].ToString();
            SPtc.DisplayControl = GridViewControlType.TEXTBOX;
            SPtc.IsCellEnabled = false;
            SPtc.IsHeading = false;
            SPtc.HeaderText = "Licensed Slave Protocols";
            SPtc.XmlInnerText = SPtc.CellValue;
            SPtc.RowColIndex = RowColIndexTable[SPtc.Key];
            SPtc.XmlIndex = xmlIndex++;
            SPtc.XmlNodeName = SPtc.Key;

            this.Parameters.Add(SPtc.Key, SPtc);
            //==========================END ==================================
            //===================LICENSED PEER PROTOCOLS===============
            output2.Parameter Peers = new output2.Parameter();
            Peers.Key = P_LicensedPeers;
            // Peer protocols come from 4295.1.1.2.3.4 and are kept raw.
            Peers.CellValue = valueList[P_LicensedPeers] == null ? string.Empty : valueList[P_LicensedPeers].ToString();
            Peers.DisplayControl = GridViewControlType.TEXTBOX;
            Peers.IsCellEnabled = false;
            Peers.IsHeading = false;
            Peers.HeaderText = "Licensed Peer Protocols";
            Peers.XmlInnerText = Peers.CellValue;
            Peers.RowColIndex = RowColIndexTable[Peers.Key];
            Peers.XmlIndex = xmlIndex++;
            Peers.XmlNodeName = Peers.Key;

            this.Parameters.Add(Peers.Key, Peers);
            //==========================END ==================================
            //===================LICENSED ADDON MODULES===============
            output2.Parameter LicenAddOn = new output2.Parameter();
            LicenAddOn.Key = P_LicensedAddOn;
            // Add-on modules map from 4295.1.1.3.5 in OIDMap.OIDToParam, the only key outside the
            // 4295.1.1.2 branch.
            LicenAddOn.CellValue = valueList[P_LicensedAddOn] == null ? string.Empty : valueList[P_LicensedAddOn].ToString();
            LicenAddOn.DisplayControl = GridViewControlType.TEXTBOX;
            LicenAddOn.IsCellEnabled = false;
            LicenAddOn.IsHeading = false;
            LicenAddOn.HeaderText = "Licensed Add On Modules";
            LicenAddOn.XmlInnerText = LicenAddOn.CellValue;
            LicenAddOn.RowColIndex = RowColIndexTable[LicenAddOn.Key];
            LicenAddOn.XmlIndex = xmlIndex++;
            LicenAddOn.XmlNodeName = LicenAddOn.Key;

            // This is the ninth parameter, so xmlIndex ends at 9 and the positions used run 0 to
            // 8.
            this.Parameters.Add(LicenAddOn.Key, LicenAddOn);
            //==========================END ==================================

        }



    }
}
