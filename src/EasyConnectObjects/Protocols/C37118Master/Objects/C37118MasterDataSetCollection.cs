/*
 * Holds the datasets of one station and builds the station's master dataset from a configuration
 * XML file. createDataSetSuper reads the configuration root and creates a PMU for each PMU
 * element, with its phasor, analog and digital children. It decodes their conversion factors
 * through their Set methods, stores the result in DataSetSuper, then writes the PMU count into the
 * parent station's MAXPMU parameter. createDataSetClone copies DataSetSuper's PMUs into a new
 * dataset, so createDataSetSuper must have run first. The add, modify and delete methods edit
 * DatasetCollection in place. getNextDatasetID picks the lowest dataset ID not yet used there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.GlobalData;
using System.IO;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class C37118MasterDataSetCollection : DataSetCollection
    {
        /// <summary>
        /// Datasets known to this collection. createDataSetClone requires the requested name to be
        /// here, and getNextDatasetID scans it for used IDs.
        /// </summary>
        public List<C37118MasterDataSet> DatasetCollection;
        /// <summary>
        /// Master dataset built by createDataSetSuper. It stays null until a configuration file has
        /// loaded, and createDataSetClone and updatePMUCount read it.
        /// </summary>
        public C37118MasterDataSet DataSetSuper = null;
        Dictionary<string, int> rowColIndexTable;
        

        /// <summary>
        /// The key is built from the device ID taken from the parent's key, so the parent's
        /// Elementkey must already be set.
        /// </summary>
        public C37118MasterDataSetCollection(GenericObject parent)
        {
            ElementType = ElementType.MasterDataSet;
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            string DeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, DeviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            DatasetCollection = new List<C37118MasterDataSet>();
            InitRowColIndexTable();
        }

        private void InitRowColIndexTable()
        {
        }
        /// <summary>
        /// Intializes the Datasetcollection
        /// </summary>
        public override void InitializeParameters()
        {
        }

        /// <summary>
        /// C_37118 Specific method. To be called during deserialization of the configuration file
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="fileName"></param>
        public void createDataSetSuper(GenericObject parent, string fileName)
        {
            C37118MasterDataSet dataSetSuper = null;
            XmlTextReader xmlFileReader = new XmlTextReader(fileName);

            // When the file is missing, a message box appears and nothing else changes:
            // DataSetSuper and the station's MAXPMU keep their values.
            if (!File.Exists(fileName))
            {
                MessageBox.Show("Unable to load Configuration file", "File missing ", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
            else
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external resources referenced from the file are not fetched
                // during loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);

                //This is PDC_CONFIG_FILE (actually C_37118 Master Configuration File)
                XmlNode node = xmlDoc.SelectSingleNode("//" + C37118MasterTags.PDC_CONFIG_Tag);

                // The master dataset is created under the same parent as every object built below,
                // and its parameters exist before any PMU is attached.
                dataSetSuper = new C37118MasterDataSet(parent);
                dataSetSuper.InitializeParameters();

                // Each of these holds the most recently created object of its kind. Parameter
                // elements inside a PMU element read c37PMUObj, which that PMU element sets before
                // its children are visited.
                C37118MasterPMU c37PMUObj = null;
                C37118MasterPhasor c37PhasorObj = null;
                C37118MasterAnalog c37AnalogObj = null;
                C37118MasterDigital c37DigitalObj = null;

                // node is null when the configuration tag is absent, and this loop then throws a
                // NullReferenceException.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // Text, comment and whitespace nodes are skipped. Element names are matched by
                    // prefix, not exact name.
                    if (childNode.NodeType == XmlNodeType.Element)
                    {
                        if (childNode.Name.StartsWith(C37118MasterTags.PMU_Tag))
                        {
                            // A PMU element must carry the station, ID code and data format
                            // attributes. When one is missing, the indexer returns null and the
                            // .Value access throws.
                            string StationName = childNode.Attributes["STN"].InnerText;
                            c37PMUObj = new C37118MasterPMU(parent, StationName);

                            c37PMUObj.Station = childNode.Attributes[C37118MasterTags.Station_Attr].Value;
                            c37PMUObj.IDCode = childNode.Attributes[C37118MasterTags.IDCode_Attr].Value;
                            c37PMUObj.DataFormat = childNode.Attributes[C37118MasterTags.DataFormat_Attr].Value;

                            c37PMUObj.InitializeParameters();
                            dataSetSuper.pmuList.Add(c37PMUObj);


                            foreach (XmlNode objectNode in childNode.ChildNodes)
                            {
                                //PHASOR
                                if (objectNode.Name.StartsWith(C37118MasterTags.Phasor_Tag))
                                {
                                    foreach (XmlNode subNodePh in objectNode.ChildNodes)
                                    {
                                        // Phasor Channel
                                        if (subNodePh.Name.StartsWith(C37118MasterTags.Channel_Tag))
                                        {
                                            // Each channel element becomes a phasor whose
                                            // constructor builds its parameters with the channel
                                            // name. Index is the key a later parameter element
                                            // uses to find this phasor.
                                            c37PhasorObj = new C37118MasterPhasor(parent, subNodePh.Attributes[C37118MasterTags.Name_Attr].Value);

                                            string nameVal = subNodePh.Attributes[C37118MasterTags.Name_Attr].Value;
                                            string indexVal = subNodePh.Attributes[C37118MasterTags.Index_Att].Value;

                                            if (nameVal != null)
                                            {
                                                c37PhasorObj.Name = nameVal;
                                            }
                                            c37PhasorObj.Index = indexVal;
                                            
                                            c37PMUObj.c37PhasorObjList.Add(c37PhasorObj);
                                        }

                                        // Phasor Parameters
                                        if (subNodePh.Name.StartsWith(C37118MasterTags.Param_tag))
                                        {
                                            // Parameter elements find their phasor by index
                                            // through the PMU, so the channel with that index must
                                            // appear earlier in the document. ConFactor and the
                                            // PMU's data format are assigned first because all
                                            // four Set calls decode them.
                                            string ConFactorVal = subNodePh.Attributes[C37118MasterTags.Con_Factor].Value;
                                            string indexVal = subNodePh.Attributes[C37118MasterTags.Index_Att].Value;
                                            if (indexVal != null)
                                            {
                                                C37118MasterPhasor phasorObj = c37PMUObj.getPhasorObjFromIndex(indexVal);
                                                phasorObj.ConFactor = ConFactorVal;
                                                phasorObj.GeneralDataFormat = c37PMUObj.DataFormat;

                                                //Unit
                                                phasorObj.SetUnit();
                                                //Scale
                                                phasorObj.SetScale();
                                                //Data Type
                                                phasorObj.SetDataType();
                                                //Data Format
                                                phasorObj.SetDataformat();

                                            }
                                        }
                                    }


                                }

                                       //ANALOG
                                if (objectNode.Name.StartsWith(C37118MasterTags.Analog_Tag))
                                {
                                    foreach (XmlNode subNodePh in objectNode.ChildNodes)
                                    {
                                        // Analog Channel
                                        if (subNodePh.Name.StartsWith(C37118MasterTags.Channel_Tag))
                                        {
                                            // Analog channels follow the phasor pattern: each is
                                            // created and added on its channel element, then
                                            // decoded when a later parameter element with the same
                                            // index arrives.
                                            c37AnalogObj = new C37118MasterAnalog(parent, subNodePh.Attributes[C37118MasterTags.Name_Attr].Value);

                                            string nameVal = subNodePh.Attributes[C37118MasterTags.Name_Attr].Value;
                                            string indexVal = subNodePh.Attributes[C37118MasterTags.Index_Att].Value;

                                            if (nameVal != null)
                                            {
                                                c37AnalogObj.Name = nameVal;
                                            }
                                            c37AnalogObj.Index = indexVal;

                                            c37PMUObj.c37AnalogObjList.Add(c37AnalogObj);
                                        }

                                        // Analog Parameters
                                        if (subNodePh.Name.StartsWith(C37118MasterTags.Param_tag))
                                        {
                                            string ConFactorVal = subNodePh.Attributes[C37118MasterTags.Con_Factor].Value;
                                            string indexVal = subNodePh.Attributes[C37118MasterTags.Index_Att].Value;
                                            if (indexVal != null)
                                            {
                                                // Analog channels get scale, data type and unit
                                                // decoded, but no data format step.
                                                C37118MasterAnalog analogObj = c37PMUObj.getAnalogObjFromIndex(indexVal);
                                                analogObj.ConFactor = ConFactorVal;
                                                analogObj.GeneralDataFormat = c37PMUObj.DataFormat;
                                                //Scale
                                                analogObj.SetScale();
                                                //Data Type
                                                analogObj.SetDataType();
                                                //UNit
                                                analogObj.SetUnit();

                                            }
                                        }
                                    }
                                }

                                //Digital
                                if (objectNode.Name.StartsWith(C37118MasterTags.Digital_Tag))
                                {
                                    // The first pass only counts channel elements, to decide how
                                    // many digital objects to create.
                                    bool addDigital = false;
                                    int numberOfDigitalValues = 0;

                                    foreach (XmlNode subNodePh in objectNode.ChildNodes)
                                    {
                                        if (subNodePh.Name.StartsWith(C37118MasterTags.Channel_Tag))
                                        {
                                            addDigital = true;
                                            numberOfDigitalValues++;
                                        }
                                    }

                                    // Integer division by 16 gives one digital object per full
                                    // group of 16 channels. For example, 35 channels give 2
                                    // objects, and 15 give none even though addDigital is true.
                                    if (addDigital)
                                    {
                                        //calculate the number of digital values
                                        int noOfDigitals = numberOfDigitalValues/16;

                                        //initialize the counter - this could be the ID of the digital
                                        int digitalCounter = 0;

                                        // For group k, starting at 0, the object gets ID k+1. Only
                                        // element children whose index attribute equals k as text
                                        // are read into it.
                                        for (int k = 0; k < noOfDigitals; k++)
                                        {
                                            digitalCounter++;

                                            c37DigitalObj = new C37118MasterDigital(parent,digitalCounter);

                                            //Add the digital values on the C37118PMU Object
                                            c37PMUObj.c37DigObjList.Add(c37DigitalObj);

                                            // Names are keyed "1", "2", ... in document order
                                            // within the group, matching the keys that the
                                            // digital's InitializeParameters later reads.
                                            int digitalValueCounter = 1;

                                            //Digital
                                            foreach (XmlNode subNodePh in objectNode.ChildNodes)
                                            {
                                                if (subNodePh.NodeType != XmlNodeType.Element)
                                                    continue;
                                                // Every element child must carry the index attribute,
                                                // or this line throws.
                                                string indexVal = subNodePh.Attributes[C37118MasterTags.Index_Att].Value;

                                                if ((k.ToString()) == indexVal)
                                                {
                                                    // Digital Channel
                                                    if (subNodePh.Name.StartsWith(C37118MasterTags.Channel_Tag))
                                                    {
                                                        string nameVal = subNodePh.Attributes[C37118MasterTags.Name_Attr].Value;
                                                        if (nameVal != null)
                                                        {
                                                            c37DigitalObj.DigDataList.Add(digitalValueCounter.ToString(), nameVal);
                                                            digitalValueCounter++;
                                                        }

                                                        // Replaces the Index set from the ID in the
                                                        // constructor with the XML index text, which is k.
                                                        c37DigitalObj.Index = indexVal;
                                                    }


                                                    // Digital Parameters
                                                    if (subNodePh.Name.StartsWith(C37118MasterTags.Param_tag))
                                                    {
                                                        string ConFactorVal = subNodePh.Attributes[C37118MasterTags.Con_Factor].Value;

                                                        if (indexVal != null)
                                                        {
                                                            // Every digital object the PMU has for this index
                                                            // receives the factor and derives its mask. This
                                                            // happens before the current object's
                                                            // InitializeParameters call.
                                                            List<C37118MasterDigital> digitalObjList = c37PMUObj.getDigialListFromIndex(indexVal);
                                                            foreach (C37118MasterDigital digitalObj in digitalObjList)
                                                            {
                                                                digitalObj.ConFactor = ConFactorVal;
                                                                digitalObj.SetMask();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Runs after the whole group was read, because the
                                            // digital's parameters are built from DigDataList,
                                            // which needs entries for keys "1" through "16".
                                            c37DigitalObj.InitializeParameters();
                                        }
                                    }

                                }
                            }
                        }
                        else if (childNode.Name.StartsWith(C37118MasterTags.General_Tag))
                        {
                            // The general block supplies only the master dataset's ID code and
                            // data rate, each from its value attribute. Other children are
                            // ignored.
                            foreach (XmlNode subNodePh in childNode.ChildNodes)
                            {
                                //case1 : IDCODE
                                if (subNodePh.Name.StartsWith(C37118MasterTags.IDCode_Tag))
                                {
                                    string IDCodeVal = subNodePh.Attributes[C37118MasterTags.Value_Attr].Value;
                                    dataSetSuper.IDCode = IDCodeVal;
                                }
                                //case2 : DataRate
                                else if (subNodePh.Name.StartsWith(C37118MasterTags.Datarate_Tag))
                                {
                                    string DataRateVal = subNodePh.Attributes[C37118MasterTags.Value_Attr].Value;
                                    dataSetSuper.DataRate = DataRateVal;
                                }
                            }
                        }
                    }
                }
                // DataSetSuper is assigned only after the whole file is read, and updatePMUCount
                // depends on it being set.
                this.DataSetSuper = dataSetSuper;

                updatePMUCount();
            }
        }

        public void addToCollection(GenericObject dataset)
        {
            // The cast throws InvalidCastException for any object that is not a
            // C37118MasterDataSet.
            C37118MasterDataSet ds = (C37118MasterDataSet)dataset;
            DatasetCollection.Add(ds);
        }

        /// <summary>
        /// Replaces the entry at the position where the same object already sits, so list order is
        /// kept. An object not in the list is ignored.
        /// </summary>
        public void modifyCollection(GenericObject modifiedDataSet)
        {
            C37118MasterDataSet ds = (C37118MasterDataSet)modifiedDataSet;
            if (DatasetCollection.Contains(ds))
            {
                int localPosition = DatasetCollection.IndexOf(ds);
                DatasetCollection.RemoveAt(localPosition);
                DatasetCollection.Insert(localPosition, ds);
            }
        }

        /// <summary>
        /// Does nothing when the dataset is absent. When it is present, only the first matching
        /// entry is removed.
        /// </summary>
        public void deleteFromCollection(C37118MasterDataSet datasetToDelete)
        {
            if (DatasetCollection.Contains(datasetToDelete))
            {
                DatasetCollection.Remove(datasetToDelete);
            }
        }

        /// <summary>
        /// Requires Parent to be a C37118MasterStation and DataSetSuper to be set. It writes the
        /// PMU count as text, e.g. "3" for three PMUs, into the station's MAXPMU parameter through
        /// the station's device controller in MODIFY mode.
        /// </summary>
        private void updatePMUCount()
        {
            List<Parameter> changedParamList = new List<Parameter>();
            C37118MasterStation st = (C37118MasterStation)this.Parent;
            Parameter param = (Parameter)st.Parameters["MAXPMU"];
            int maxPmu = DataSetSuper.pmuList.Count;

            st.devCtlr.ModifyParameter(st.Elementkey, param, maxPmu.ToString(), out changedParamList, UpdateType.MODIFY);
            changedParamList.Add(param);
        }

        /// <summary>
        /// Returns null for an empty name, or for a name that matches no dataset by exact,
        /// case-sensitive comparison. The name only gates the copy: the PMUs and their children
        /// come from DataSetSuper, which must not be null here.
        /// </summary>
        public C37118MasterDataSet createDataSetClone(string datasetName)
        {
            C37118MasterDataSet NewDataSet = null;

            if (datasetName != string.Empty)
            {
                foreach (C37118MasterDataSet dataSet in DatasetCollection)
                {
                    if (dataSet.Name.Equals(datasetName))
                    {
                        NewDataSet = new C37118MasterDataSet(this.Parent);
                        break;
                    }
                }

                if (NewDataSet != null)
                {
                    C37118MasterStation pdcObj = (C37118MasterStation)this.Parent;
                                
                    // Every copied object is created with the station as parent, so each one is
                    // also added to the station's ChildList.
                    foreach (C37118MasterPMU PMU in DataSetSuper.pmuList)
                    {
                        //1. PMU
                        C37118MasterPMU newPMUObj = new C37118MasterPMU((GenericObject)pdcObj, PMU.pmuName);
                        newPMUObj.pmuName = PMU.pmuName;
                        newPMUObj.IDCode = PMU.IDCode;
                        newPMUObj.DataFormat = PMU.DataFormat;
                        newPMUObj.InitializeParameters();

                        // Values are copied by matching keys between the old and new parameter
                        // sets. A key present on only one side is left as it is, and cell value
                        // and XML text are always copied together.
                        foreach (Parameter paramVal in PMU.Parameters.Values)
                        {
                            foreach (Parameter newParamVal in newPMUObj.Parameters.Values)
                            {
                                if (newParamVal.Key == paramVal.Key)
                                {
                                    newParamVal.CellValue = paramVal.CellValue;
                                    newParamVal.XmlInnerText = paramVal.XmlInnerText;
                                    break; // found the type
                                }
                            }
                        }

                        DataSetSuper.modifyParamValues(newPMUObj);

                        //2. Phasor
                        foreach (C37118MasterPhasor phasor in PMU.c37PhasorObjList)
                        {
                            // The name constructor already builds the phasor's parameters, so the
                            // loop below only overwrites their values.
                            C37118MasterPhasor newPhasor = new C37118MasterPhasor((GenericObject)pdcObj, phasor.Name);
                            newPhasor.Status = phasor.Status;

                            foreach (Parameter paramVal in phasor.Parameters.Values)
                            {
                                foreach (Parameter newParamVal in newPhasor.Parameters.Values)
                                {
                                    if (newParamVal.Key == paramVal.Key)
                                    {
                                        newParamVal.CellValue = paramVal.CellValue;
                                        newParamVal.XmlInnerText = paramVal.XmlInnerText;
                                        break; // found the type
                                    }
                                }
                            }

                            PMU.modifyParamValues(newPhasor);
                            newPMUObj.c37PhasorObjList.Add(newPhasor);
                        }

                        //3. Analog
                        foreach (C37118MasterAnalog analog in PMU.c37AnalogObjList)
                        {
                            // Like the phasor copy, the name constructor builds the parameters,
                            // and the loop overwrites their values.
                            C37118MasterAnalog newAnalog = new C37118MasterAnalog((GenericObject)pdcObj, analog.Name);
                            newAnalog.Status = analog.Status;

                            foreach (Parameter paramVal in analog.Parameters.Values)
                            {
                                foreach (Parameter newParamVal in newAnalog.Parameters.Values)
                                {
                                    if (newParamVal.Key == paramVal.Key)
                                    {
                                        newParamVal.CellValue = paramVal.CellValue;
                                        newParamVal.XmlInnerText = paramVal.XmlInnerText;
                                        break; // found the type
                                    }
                                }
                            }

                            PMU.modifyParamValues(newAnalog);
                            newPMUObj.c37AnalogObjList.Add(newAnalog);
                        }

                        //4. Digital
                        foreach (C37118MasterDigital digital in PMU.c37DigObjList)
                        {
                            // The ID constructor builds no parameters, so DigDataList is assigned
                            // first and InitializeParameters runs explicitly before values are
                            // copied.
                            C37118MasterDigital newDigital = new C37118MasterDigital((GenericObject)pdcObj, digital.digitalID);
                            newDigital.Status = digital.Status;
                            newDigital.DigDataList = digital.DigDataList;
                            newDigital.InitializeParameters();

                            foreach (Parameter paramVal in digital.Parameters.Values)
                            {
                                foreach (Parameter newParamVal in newDigital.Parameters.Values)
                                {
                                    if (newParamVal.Key == paramVal.Key)
                                    {
                                        newParamVal.CellValue = paramVal.CellValue;
                                        newParamVal.XmlInnerText = paramVal.XmlInnerText;
                                        break; // found the type
                                    }
                                }
                            }

                            PMU.modifyParamValues(newDigital);
                            newPMUObj.c37DigObjList.Add(newDigital);
                        }

                        NewDataSet.pmuList.Add(newPMUObj);
                    }
                }
            }

            return NewDataSet;
        }

        /// <summary>
        /// Returns the smallest positive ID no dataset uses. With IDs 1, 2 and 4 in use it returns
        /// 3, and with an empty collection it returns 1. Each candidate ID rescans the whole list.
        /// </summary>
        public int getNextDatasetID()
        {
            int localIndex = 0;
            bool nextID = true;
            if (DatasetCollection.Count > 0)
            {
            while (nextID)
            {
                localIndex++;
                nextID = false;
                foreach (C37118MasterDataSet localDS  in DatasetCollection)
                {
                    if (localDS.DataSetID == localIndex)
                    { 
                        nextID = true;
                        break;
                    }
                }
            }
            }
            else 
            {
                localIndex++;
            }
            return localIndex;
        }
    }
}
