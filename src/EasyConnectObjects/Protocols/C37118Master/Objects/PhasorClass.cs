/*
 * Holds one phasor channel's settings as string properties: name, index, scaling and conversion
 * factors, unit, data format, phase sequence and angle adjustment. Status starts as "1", the index
 * starts null, and every other string starts empty; no member parses or checks them.
 */
using EasyConnect.GlobalData;
using System;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class PhasorClass : GenericObject
    {
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        string name = string.Empty;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
       /// <summary>
       /// This field backs GeneralDataFormat further down; there is no property with its own name.
       /// </summary>
       string dataFormat=string.Empty;
       
        string scalingFactor=string.Empty;
        public string ScalingFactor
        {
            get { return scalingFactor; }
            set { scalingFactor = value; }
        }

        private string _index;

        private string status = "1";
        private string conFactor = string.Empty;
        public string Index { get => _index; set => _index = value; }
        public string ConFactor
        {
            get { return conFactor; }
            set { conFactor = value; }
        }

        private string phUnit=string.Empty;
        public string PhUnit
        {
            get { return phUnit; }
            set { phUnit = value; }
        }
        public string GeneralDataFormat
        {
            get { return dataFormat; }
            set { dataFormat = value; }
        }
        
        string phSequence = string.Empty;
        public string PhasorSequence
        {
            get { return phSequence; }
            set { phSequence = value; }
        }

        /// <summary>
        /// Stored as entered with no parsing, so any numeric meaning is up to the code that reads
        /// it.
        /// </summary>
        string angleAdjust = string.Empty;
        public string AngleAdjust
        {
            get { return angleAdjust; }
            set { angleAdjust = value; }
        }

        public PhasorClass()
        {
          
        }
       
    }
}
