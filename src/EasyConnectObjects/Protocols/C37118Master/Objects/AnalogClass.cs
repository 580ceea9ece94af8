/*
 * Holds one analog channel's settings as plain string properties on a GenericObject: name, index,
 * scaling and conversion factors, data format, unit and status. No member validates or converts
 * the text, so callers parse the values themselves. Every field starts as an empty string except
 * status, which starts as "1", and the index, which starts null.
 */
using System;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class AnalogClass : GenericObject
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

        string scalingFactor = string.Empty;
        public string ScalingFactor
        {
            get { return scalingFactor; }
            set { scalingFactor = value; }
        }

        private string _index;
        /// <summary>
        /// Status starts as the text "1" and stays a free string, so the setter keeps any value it
        /// receives, unchecked.
        /// </summary>
        private string status = "1";
        private string conFactor = string.Empty;
        public string Index { get => _index; set => _index = value; }
        public string ConFactor
        {
            get { return conFactor; }
            set { conFactor = value; }
        }

        private string dataFormat=string.Empty;
        private string anUnit=string.Empty;

        public string GeneralDataFormat
        {
            get { return dataFormat; }
            set { dataFormat = value; }
        }

        public string AnUnit
        {
            get { return anUnit; }
            set { anUnit = value; }
        }

        public AnalogClass()
        {
          
        }
    }
}
