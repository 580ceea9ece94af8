/*
 * Keeps a master-side dataset: a public list of PMU objects, each with phasor, analog and digital
 * lists, plus lookups into them. Construction attaches the dataset to its parent's ChildList, so
 * the parent must be non-null. Lookups walk pmuList in order, match the PMU by pmuName, then scan
 * the chosen channel list and return the first hit or null. modifyParamValues copies settings from
 * a stored PMU with the same name into another PMU object, and isPMUNameRepeats reports whether
 * two entries share a pmuName.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class C37118MasterDataSet : DataSetClass,ICloneable
    {
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Every lookup below reads this list directly; the constructor creates it empty, and
        /// setting it to null would make each lookup throw.
        /// </summary>
        public List<C37118MasterPMU> pmuList;
        public string datasetName;

        private int _dataSetID;

        public C37118MasterDataSet(GenericObject parent)
        {
            this.ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("C_37118_Master");
            this.ElementType = ElementType.Dataset;
            this.Parent = parent;
            // If parent is null this line throws before pmuList is created; each construction adds
            // one more child, even for the same parent.
            this.Parent.ChildList.Add(this);
            pmuList = new List<C37118MasterPMU>();
            InitRowColIndexTable();
        }

        private void InitRowColIndexTable()
        {
            
        }
        public override void InitializeParameters()
        {
        }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same pmuList, so adding or removing PMUs
        /// through either object changes both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public string DatasetName
        {
            get { return datasetName; }
            set { datasetName = value; }
        }

        public int DataSetID { get => _dataSetID; set => _dataSetID = value; }

        /// <summary>
        /// type selects the list: 0 searches phasors by Name, 1 searches analogs by Name, and 2
        /// compares each digital's digitalID text with name; any other type returns null. Every PMU
        /// whose pmuName equals pmuname is searched in list order, so with two PMUs named "P1" a
        /// miss in the first falls through to the second. Example: ("VA", 0, "P1") returns the
        /// first phasor named VA under a P1 PMU, else null.
        /// </summary>
        public GenericObject getIndividualData(string name,int type,string pmuname)
        {
            GenericObject ms = null;
            switch(type)
            {
                case 0:
                {
                    foreach (C37118MasterPMU pmu in pmuList)
                    {

                        if (pmu.pmuName == pmuname)
                        {


                            foreach (C37118MasterPhasor pho in pmu.c37PhasorObjList)
                            {
                                if (pho.Name == name)
                                {
                                    return pho;

                                }


                            }
                        }
                    }
                    break;
                }
                 
                        
                       
                case 1:
                {
                    foreach (C37118MasterPMU pmu in pmuList)
                    {
                        if (pmu.pmuName == pmuname)
                        {
                            foreach (C37118MasterAnalog pho in pmu.c37AnalogObjList)
                            {
                                if (pho.Name == name)
                                {
                                    return pho;

                                }


                            }
                        }
                    }
                    break;
                }
                    
                       
                case 2:
                {
                    foreach (C37118MasterPMU pmu in pmuList)
                    {

                        if (pmu.pmuName == pmuname)
                        {


                            foreach (C37118MasterDigital pho in pmu.c37DigObjList)
                            {
                                if (pho.digitalID.ToString() == name)
                                {
                                    return pho;

                                }


                            }
                        }
                    }
                    break;
                }
                       
                      
            }
            return ms;
        }

        /// <summary>
        /// Same walk as the overload above, but phasors and analogs match on Index, so name is
        /// ignored for types 0 and 1; for type 2 digitals still match digitalID text against name
        /// and index is not used. Example: ("2", "", 1, "P1") returns the first analog with Index
        /// "2" under a PMU named P1.
        /// </summary>
        public GenericObject getIndividualData(string index,string name, int type, string pmuname) // same method overloaded to get datasets by filterig index
        {
            GenericObject ms = null;
            switch (type)
            {
                case 0:
                    {
                        foreach (C37118MasterPMU pmu in pmuList)
                        {

                            if (pmu.pmuName == pmuname)
                            {


                                foreach (C37118MasterPhasor pho in pmu.c37PhasorObjList)
                                {
                                    if (pho.Index == index)
                                    {
                                        return pho;

                                    }


                                }
                            }
                        }
                        break;
                    }



                case 1:
                    {
                        foreach (C37118MasterPMU pmu in pmuList)
                        {
                            if (pmu.pmuName == pmuname)
                            {
                                foreach (C37118MasterAnalog pho in pmu.c37AnalogObjList)
                                {
                                    if (pho.Index == index)
                                    {
                                        return pho;

                                    }


                                }
                            }
                        }
                        break;
                    }


                case 2:
                    {
                        foreach (C37118MasterPMU pmu in pmuList)
                        {

                            if (pmu.pmuName == pmuname)
                            {


                                foreach (C37118MasterDigital pho in pmu.c37DigObjList)
                                {
                                    if (pho.digitalID.ToString() == name)
                                    {
                                        return pho;

                                    }


                                }
                            }
                        }
                        break;
                    }


            }
            return ms;
        }

        /// <summary>
        /// A PMU matches when either its pmuName or its Name equals name; the first match in list
        /// order wins, and null means none matched.
        /// </summary>
        public C37118MasterPMU getPMU(string name)
        {
            C37118MasterPMU ms = null;
            foreach (C37118MasterPMU pmu in pmuList)
            {
                if (pmu.pmuName == name||pmu.Name==name)
                {
                    return pmu;

                }


            }
            return ms;
        }

        /// <summary>
        /// Only PMU objects are handled; anything else is left untouched. The PMU is first marked
        /// Status "False", then each stored PMU with the same pmuName copies Station, IDCode,
        /// DataFormat and matching parameter values into it and sets Status to "True". Status
        /// therefore tells the caller whether a stored match was found. A stored PMU with a null
        /// pmuName throws on Equals.
        /// </summary>
        public void modifyParamValues(GenericObject clonedObject)
        {
            if (clonedObject is C37118MasterPMU)
            {
                C37118MasterPMU pmu = (C37118MasterPMU)clonedObject;
                pmu.Status = Convert.ToString(false);
                if (pmuList.Count > 0)
                {

                    foreach (C37118MasterPMU pmuObj in this.pmuList)
                    {
                        if (pmuObj.pmuName.Equals(pmu.pmuName))
                        {
                            pmu.Station = pmuObj.Station;
                            pmu.IDCode = pmuObj.IDCode;
                            pmu.DataFormat = pmuObj.DataFormat;
                            pmu.Status = Convert.ToString(true);
                            // Parameters are paired by Key; the inner break stops at the first key
                            // match, and keys present on only one side are skipped, so the target
                            // keeps its own value for them.
                            foreach (Parameter Param in pmuObj.Parameters.Values)
                            {
                                foreach (Parameter pmuParam in pmu.Parameters.Values)
                                {
                                    if (pmuParam.Key == Param.Key)
                                    {
                                        pmuParam.CellValue = Param.CellValue;
                                        pmuParam.XmlInnerText = Param.XmlInnerText;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares every pair of PMUs, skipping the pair where an entry Equals itself, and stops
        /// at the first repeated pmuName. Example: names A, B, A return true while checking the
        /// first A; an empty or one-item list returns false. Work grows with the square of the list
        /// size.
        /// </summary>
        public bool isPMUNameRepeats()
        {
            bool status = false;

            foreach (C37118MasterPMU pmu in this.pmuList)
            {
                string pmuName = pmu.pmuName;
                foreach (C37118MasterPMU pmu1 in this.pmuList)
                {
                    if (!pmu.Equals(pmu1))
                    {
                        if (pmuName.Equals(pmu1.pmuName))
                        {
                            status = true;
                            break;
                        }
                    }
                }
                if (status == true)
                {
                    break;
                }

            }
            return status;
        }
    }
}
