/*
 * Holds one digital channel's settings as strings, plus a DigDataList dictionary that the
 * constructor creates empty. SetMask derives Mask from ConFactor and has to be called after
 * ConFactor is set, since nothing else in the class updates Mask.
 */
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class DigitalClass : GenericObject
    {
        private Dictionary<string, string> _digDataList;

        public Dictionary<string, string> DigDataList { get => _digDataList; set => _digDataList = value; }

        private string _index;

        private string status = "1";
        private string conFactor = string.Empty;
        public string Index { get => _index; set => _index = value; }

        private  string mask=string.Empty;
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public string ConFactor
        {
            get { return conFactor; }
            set { conFactor = value; }
        }
        public string Mask
        {
            get { return mask; }
            set { mask = value; }
        }

        public DigitalClass()
        {
            DigDataList = new Dictionary<string, string>();
        }

        /// <summary>
        /// Keeps the low 24 bits of ConFactor: 16777215 is 0xFFFFFF, and the int and uint are both
        /// widened to long before the AND. Example: "16777217" gives "1". An empty ConFactor leaves
        /// Mask unchanged; negative or non-numeric text makes Convert.ToUInt32 throw.
        /// </summary>
        public void SetMask()
        {
          if(ConFactor!=string.Empty)
          {
                int mask1 =16777215;
                uint conf = Convert.ToUInt32(ConFactor);
                long resMask = mask1 & conf;
                Mask = resMask.ToString();
          }
        }
    }
}
