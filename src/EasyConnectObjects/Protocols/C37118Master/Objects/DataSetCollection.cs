/*
 * Two element types for the C37118 master protocol tree, both set to ElementType.Dataset in their
 * constructors. DataSetCollection holds no data of its own. DataSetClass holds a PMU list, an ID
 * code and a data rate as plain properties, and its constructor creates the PMU list empty so
 * callers can add to it right away. Both Save methods are virtual with empty bodies.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class DataSetCollection : GenericObject
    {    
        public DataSetCollection() : base()
        {         
            ElementType = EasyConnect.GlobalData.ElementType.Dataset;
        }

        public virtual void Save(GenericObject parent, bool isModify)
        {
         
        }
      
    }

    public class DataSetClass : GenericObject
    {
        private List<PMUClass> pmuList;
        private string idCode;
        /// <summary>
        /// The data rate is kept as a string; nothing in this class parses or checks it.
        /// </summary>
        private string dataRate;

        public DataSetClass(): base()
        {         
            ElementType = EasyConnect.GlobalData.ElementType.Dataset;
            PMUList = new List<PMUClass>();
        }

        public List<PMUClass> PMUList
        {
            get { return pmuList; }
            set { pmuList = value; }
        }

        public string IDCode
        {
            get { return idCode; }
            set { idCode = value; }
        }

        public string DataRate
        {
            get { return dataRate; }
            set { dataRate = value; }
        }

        public virtual void Save(GenericObject parent, bool isModify)
        {

        }
    
    }
}
