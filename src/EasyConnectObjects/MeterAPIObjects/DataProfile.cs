/*
 * Groups meter objects into named nodes for a DLMS API channel, keeping them in nodeList keyed by
 * node text such as Instant. The parent must be a DLMSApi: both constructors share its association
 * list, and lookups by OBIS code scan its htObjects of full meter objects. New objects go through
 * addToNodeList, which registers them with the device controller and inserts them into the device
 * XML, while loadToNodeList inserts into the XML without that registration. deleteObjectFromList
 * removes objects from a node, from every association and from the XML, refusing the default
 * objects and objects that another present object depends on.
 */
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.MeterAPIObjects
{
   public class DataProfile : GenericObject
    {
       public Configuration.ConfigurationController configCtlr;
        public DeviceController devCtlr;
        /// <summary>
        /// Node text to the meter objects under it; the same object may also be a child of each
        /// association.
        /// </summary>
        public Dictionary<string, List<MeterObject>> nodeList;
        public List<MC_Association> associationList;
        public DataProfile(GenericObject parent)
        {
            ElementType = GlobalData.ElementType.DataProfile;
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            nodeList = new Dictionary<string, List<MeterObject>>();
            // The cast throws InvalidCastException unless the parent is a DLMSApi. This
            // constructor leaves devCtlr null, so it must be assigned before any method that calls
            // into the controller.
            associationList = ((DLMSApi)parent).associationList;
            this.Name = this.displayName = "Data Profile";
            this.Parent = parent;
            parent.ChildList.Add(this);
        }

        public DataProfile(GenericObject parent, DeviceController deviceCtlr, Boolean isLoading)
        {
            ElementType = GlobalData.ElementType.DataProfile;
            this.devCtlr = deviceCtlr;
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            this.Name = this.displayName = "Data Profile";
            nodeList = new Dictionary<string, List<MeterObject>>();
            
            Parent = parent;
            associationList = ((DLMSApi)(this.Parent)).associationList;
           // XML will not be updated for the following default nodes as it will be LOAD. 
            parent.ChildList.Add(this);
            if(!isLoading)
            addDefaultNodes();
        }

        public void addDefaultNodes()
        {
            List<String> objectList = new List<string>();
            // Both defaults are placed under Instant, where deleteObjectFromList refuses to remove
            // either of them.
            objectList.Add("0.0.1.0.0.255");
            objectList.Add("0.0.96.1.0.255");
          
            
            GenericObject refMtrObj;
            MeterObject tempMtrObj; 
            foreach(String OBIS in objectList)
            {
                // An OBIS code absent from the parent's htObjects is skipped, so fewer than two
                // defaults may be added.
                refMtrObj = getObjectFromFullObjects(OBIS);
                if (refMtrObj != null)
                {
                    // The new object copies its parameters from the reference object and is added
                    // to every association as well as to the node.
                    tempMtrObj = new MeterObject(this, refMtrObj.Parameters, associationList);
                    foreach (MC_Association assoc in associationList)
                    {
                        assoc.ChildList.Add(tempMtrObj);
                  }
                    tempMtrObj.parentText = "Instant";
                    addToNodeList("Instant", tempMtrObj);
                }  
            }

             
        }
        
        public void addToNodeList(String text, MeterObject mtrObj)
        {
            // The first object added under a node text creates that node's list.
            if (nodeList.ContainsKey(text))
            {
                nodeList[text].Add(mtrObj);
            }
            else
            {
                List<MeterObject> mtrObjList = new List<MeterObject>();
                mtrObjList.Add(mtrObj);
                nodeList.Add(text, mtrObjList);
            }
            // Registration and XML insertion happen on every call, also for an object already in
            // the list; children are inserted after their parent, and each child must be a
            // MeterObject or the cast throws.
            devCtlr.insertToHTObjects(mtrObj.Elementkey, mtrObj);
            devCtlr.getDeviceXMLCtrlr().InsertToXML(Parent, mtrObj);
            if (mtrObj.ChildList.Count > 0)
            {
                foreach (GenericObject g in mtrObj.ChildList)
                {
                    devCtlr.insertToHTObjects(g.Elementkey, g);
                    devCtlr.getDeviceXMLCtrlr().InsertToXML(Parent, (MeterObject)g);
                }
            }
        }

        public void loadToNodeList(String text, MeterObject mtrObj)
        {
            if (nodeList.ContainsKey(text))
            {
                nodeList[text].Add(mtrObj);
            }
            else
            {
                List<MeterObject> mtrObjList = new List<MeterObject> ();
                mtrObjList.Add(mtrObj);
                nodeList.Add(text, mtrObjList);
            }
            // Unlike addToNodeList, neither the object nor its children are passed to
            // insertToHTObjects.
            devCtlr.getDeviceXMLCtrlr().InsertToXML(Parent, mtrObj);
            if (mtrObj.ChildList.Count > 0)
            {
                foreach (GenericObject g in mtrObj.ChildList)
                {
                    devCtlr.getDeviceXMLCtrlr().InsertToXML(Parent, (MeterObject)g);
                }
            }
        }

        public void addToXML(MeterObject mtrObj)
        {
            // Registers and inserts one object without touching nodeList or the object's children.
            devCtlr.insertToHTObjects(mtrObj.Elementkey, mtrObj);
            devCtlr.getDeviceXMLCtrlr().InsertToXML(Parent, mtrObj);
        }
        public GenericObject getObjectFromFullObjects(String OBIS)
        {
            GenericObject genObj = null;
            // There is no early exit, so if several entries share the OBIS code the last one
            // enumerated is returned; null when none matches.
            foreach (KeyValuePair<String, GenericObject> item in ((DLMSApi)this.Parent).htObjects)
            {
                if (((MeterObject)item.Value).OBIS == OBIS)
                {
                    genObj = item.Value;
                }
            }
                    return genObj;
        }

        public Boolean deleteObjectFromList(string parentNode, GenericObject genObj, string selectedNode)
        {
            Boolean isSuccess = false;
            int index = -1;

            // When the selected node differs from the parent node, the target is treated as a
            // child of the object named selectedNode and removed from that object's ChildList by
            // display name.
            if (parentNode != selectedNode)
            {
                foreach (GenericObject nodeObj in nodeList[parentNode])
                {
                    // This check does not depend on nodeObj, so deleting the timestamp OBIS this
                    // way throws on the first pass whenever the parent node's list is non-empty.
                    if (((MeterObject)genObj).OBIS == "0.0.1.0.0.255")
                    {
                        throw new Exception("Default TimeStamp of " + nodeObj.displayName + " cannot be deleted.");
                        }
                    if (nodeObj.displayName == selectedNode)
                    {
                        // Reverse iteration keeps RemoveAt from shifting indices still to be
                        // visited; every child with a matching display name is removed.
                        for (int i = nodeObj.ChildList.Count - 1; i >= 0; i--)
                        {
                            if (nodeObj.ChildList[i].displayName == genObj.displayName)
                            {
                                nodeObj.ChildList.RemoveAt(i);
                                GlobalData.ApplicationData.IsConfigSaved = false;
                                isSuccess = true;
                            }
                        }
                    }
                }
            }
            // Runs when no child was removed and tries to remove the object itself from the parent
            // node; nodeList[parentNode] throws KeyNotFoundException if that node does not exist.
            if (!isSuccess)
            {
                if (parentNode == "Instant")
                {
                    if (((MeterObject)genObj).OBIS == "0.0.1.0.0.255" ||
                        ((MeterObject)genObj).OBIS == "0.0.96.1.0.255") 
                        {
                        throw new Exception("Default Object '" + genObj.displayName + "' of 'Instant' cannot be deleted.");
                        }
                }
                // Matching is by display name, not by reference, and only the first match is
                // taken.
                for (int i = 0; i < nodeList[parentNode].Count; i++)
                {
                    if (genObj.displayName == nodeList[parentNode][i].displayName)
                    {
                        index = i;
                        break;
                    }
                }
                // If no entry matches, isSuccess stays false and the method returns false without
                // touching the XML.
                if (index != -1)
                {
                    // A present object that depends on this one blocks the delete; for example
                    // deleting 1.0.12.7.0.255 while 0.0.17.0.3.255 sits in any node throws an
                    // exception naming that object and its node.
                    if (!checkParentDependency(((MeterObject)genObj).OBIS))
                    {
                        nodeList[parentNode].RemoveAt(index);
                        foreach (MC_Association assoc in associationList)
                        {
                            for (int i = assoc.ChildList.Count - 1; i >= 0; i--)
                            {
                                if (assoc.ChildList[i].displayName == genObj.displayName)
                                {
                                    assoc.ChildList.RemoveAt(i);
                                }
                            }
                        }
                        GlobalData.ApplicationData.IsConfigSaved = false;
                        isSuccess = true;
                    }
                    else
                    {
                        MeterObject gC = (MeterObject)(getParentDependency(((MeterObject)genObj).OBIS));
                        throw new Exception("'" + genObj.displayName + "' cannot be deleted as there is a dependency issue with '" + gC.displayName + "' located in '" + gC.parentText + "'.\nPlease Delete '" + gC.displayName + "' to delete '" + genObj.displayName + "'");
                    }
                }
            }
            if (isSuccess)
            {
                // The XML and this object's ChildList are updated only after a successful removal
                // from the node structure.
                devCtlr.getDeviceXMLCtrlr().Remove(genObj);
                ChildList.Remove(genObj);
            }
            return isSuccess;
        }
        /// <summary>
        /// Returns true when an object that depends on the given OBIS code is present in any node;
        /// codes outside the three listed cases never report a dependency. The mapping has to match
        /// getParentDependency, whose result is dereferenced when this returns true.
        /// </summary>
        public Boolean checkParentDependency(string OBIS)
        {
            Boolean isParentAvailable = false;
            GenericObject genObj = null;
            switch (OBIS)
            {
                case "1.0.1.7.0.255":
                    genObj = getMeterObject("0.0.17.0.2.255");
                    break;
                case "1.0.11.7.0.255":
                    genObj = getMeterObject("0.0.17.0.1.255");
                    break;
                case "1.0.12.7.0.255":
                    genObj = getMeterObject("0.0.17.0.0.255");
                    if (genObj == null)
                        genObj = getMeterObject("0.0.17.0.3.255");
                    break;
                default:
                    break;
            }
            if (genObj != null)
                isParentAvailable = true;
            return isParentAvailable;
        }

        /// <summary>
        /// Returns the blocking object itself, or null; for 1.0.12.7.0.255 it tries 0.0.17.0.0.255
        /// first and 0.0.17.0.3.255 only if the first is absent.
        /// </summary>
        public GenericObject getParentDependency(string OBIS)
        {
            GenericObject genObj = null;
            switch (OBIS)
            {
                case "1.0.1.7.0.255":
                    genObj = getMeterObject("0.0.17.0.2.255");
                    break;
                case "1.0.11.7.0.255":
                    genObj = getMeterObject("0.0.17.0.1.255");
                    break;
                case "1.0.12.7.0.255":
                    genObj = getMeterObject("0.0.17.0.0.255");
                    if (genObj == null)
                        genObj = getMeterObject("0.0.17.0.3.255");
                    break;
                default:
                    break;
            }
                    return genObj;
        }
        public MeterObject getMeterObject(String OBIS)
        {
            MeterObject mtrObj = null;
            foreach(KeyValuePair<string, List<MeterObject>> kp in nodeList)
            {
                // The break only ends the inner loop, so a match in a later node list replaces one
                // found in an earlier list; null when nothing matches.
                foreach (MeterObject givenMtrObj in nodeList[kp.Key])
                {
                    if (givenMtrObj.OBIS == OBIS)
                    {
                        mtrObj = givenMtrObj;
                        break;
                    }
                }
            }
            return mtrObj;
        }
        public MeterObject getMeterObjectFromName(String dispName)
        {
            MeterObject mtrObj = null;
            // Same scan as getMeterObject but by display name, with the same rule that a match in
            // a later list replaces an earlier one.
            foreach (KeyValuePair<string, List<MeterObject>> kp in nodeList)
            {
                foreach (MeterObject givenMtrObj in nodeList[kp.Key])
                {
                    if (givenMtrObj.displayName == dispName)
                    {
                        mtrObj = givenMtrObj;
                        break;
                    }
                }
            }
            return mtrObj;
        }
        public string getDispName(string OBIS)
        {
            string displayName = string.Empty;
            foreach (KeyValuePair<string, GenericObject> kp in ((DLMSApi)this.Parent).htObjects) {
                 if (((MeterObject)kp.Value).OBIS == OBIS)
                {
                    // Returns the htObjects key of the last matching entry, not the object's
                    // displayName field; empty string when none matches.
                    displayName = kp.Key;
                    
                }
            }
            return displayName;
        }
      public string getCodeName(string OBIS)
        {
            string codeName = string.Empty;
            foreach (KeyValuePair<string, GenericObject> kp in ((DLMSApi)this.Parent).htObjects)
            {
                if (((MeterObject)kp.Value).OBIS == OBIS)
                {
                    // The last match wins as in getDispName; empty string when no object has the
                    // OBIS code.
                    codeName = ((MeterObject)kp.Value).codeName;

                }
            }
            return codeName;
        }
    }
}
