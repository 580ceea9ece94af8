/*
 * Describes one PMU as string properties plus three child lists of PhasorClass, DigitalClass and
 * AnalogClass objects, which the constructor creates empty. Location, service class, window length
 * and group delay start from fixed text values in the field initializers, and Status starts as
 * "1". Nothing checks or parses these strings, and the list setters accept any list, null
 * included.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class PMUClass : GenericObject
    {
        private string _name;
        private string _station;
        private string _iDCode;
        private string _dataFormat;
        private List<PhasorClass> _phasorObjects;
        private List<DigitalClass> _digitalObjects;
        private List<AnalogClass> _analogObjects;
        /// <summary>
        /// These defaults are kept as text; a PMU made with the parameterless constructor carries
        /// them until a setter replaces them.
        /// </summary>
        private string status = "1";
        private string latitude = "21.76";
        private string longitude = "78.87";
        private string elevation = "4";
        private string serviceClass = "M";
        private string winLength = "80000";
        private string groupDelay = "40000";
        private string globalPmuID = "";
        private string stnName = "";

        /// <summary>
        /// Creating the three lists here lets callers add channels at once; a later setter that
        /// assigns null would make such adds throw.
        /// </summary>
        public PMUClass()
        {
            PhasorObjects = new List<PhasorClass>();
            DigitalObjects = new List<DigitalClass>();
            AnalogObjects = new List<AnalogClass>();
        }
        public string Latitude
        {
            get { return latitude;}
            set { latitude = value; }
        }
         public string Longitude
        {
            get { return longitude;}
            set { longitude = value; }
        }
         public string GlobalPmuID
        {
            get { return globalPmuID;}
            set { globalPmuID = value; }
        }
        public string StnName
        {
            get { return stnName;}
            set { stnName = value; }
        }
        public string Elevation
        {
            get { return elevation;}
            set { elevation = value; }
        }
        public string ServiceClass
        {
            get { return serviceClass;}
            set { serviceClass = value; }
        }
        public string WinLength
        {
            get { return winLength;}
            set { winLength = value; }
        }
        public string GroupDelay
        {
            get { return groupDelay;}
            set { groupDelay = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public string Name { get => _name; set => _name = value; }
        public string Station { get => _station; set => _station = value; }
        public string IDCode { get => _iDCode; set => _iDCode = value; }
        public string DataFormat { get => _dataFormat; set => _dataFormat = value; }
        public List<PhasorClass> PhasorObjects { get => _phasorObjects; set => _phasorObjects = value; }
        public List<DigitalClass> DigitalObjects { get => _digitalObjects; set => _digitalObjects = value; }
        public List<AnalogClass> AnalogObjects { get => _analogObjects; set => _analogObjects = value; }

        private void InitRowColIndexTable()
        {
          
        }
        /// <summary>
        /// Overrides the GenericObject hook with an empty body, so calling it leaves every value as
        /// it was.
        /// </summary>
        public override void InitializeParameters()
        {
        }
    }
}
