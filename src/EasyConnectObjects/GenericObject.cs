using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects
{
    /// <summary>
    /// Base node of the configuration tree. Parent and ChildList link the nodes, and the virtual
    /// methods default to doing nothing or succeeding.
    /// </summary>
    public class GenericObject
    {
        public GenericObject Parent = null;
        public string Elementkey = null;
        public ElementType ElementType;
        /// <summary>
        /// Each new object starts with the IEC_101_Master protocol until it is set otherwise.
        /// </summary>
        public string ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_101_Master");
        public string Name = null;
        public string displayName = null;
        public string nodePath = string.Empty;
        public Hashtable Parameters = new Hashtable();
        public List<GenericObject> ChildList = new List<GenericObject>();
        public bool isModified = false;

        public string ProtocolName = null;
        public GenericObject() { }

        public virtual void InitializeParameters() { }

        public virtual bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            return true;
        }
        public virtual bool ModifyInterDependentParameters(GenericObject genObj, Parameter param, out List<ParamDependency> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<ParamDependency>();
            return true;
        }

        public virtual void FillParameterDisplayList(Parameter param) { }

        public virtual void ModifyDependencyParameter(GenericObject dependencyObj) { }

        public bool IsChildExists(ElementType elementType)
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == elementType) return true;
            }
            return false;
        }

        /// <summary>
        /// This method returns the parent of streo type required
        /// </summary>
        /// <param name="parentElmType">The parant elementtype required in return</param>
        /// <returns>Parent of same type required if found else null</returns>
        public GenericObject GetParent(ElementType parentElmType)
        {
            // Walks up from the direct parent and never checks this object itself.
            for (GenericObject parentObj = Parent; parentObj != null; parentObj = parentObj.Parent)
            {
                if (parentObj.ElementType == parentElmType)
                {
                    return parentObj;
                }
            }

            return null;
        }

        /// <summary>
        /// This method returns the first child of stereo type required
        /// </summary>
        /// <param name="childElmType">Type of child required.</param>
        /// <returns>Child of stereo type required if found else null</returns>
        public GenericObject GetChild(ElementType childElmType)
        {
            // Depth-first search. A direct child is checked before its own subtree, and earlier
            // siblings' subtrees are searched before later siblings.
            GenericObject matchingChild = null;

            foreach (GenericObject childGenObj in ChildList)
            {
                if (childGenObj.ElementType == childElmType)
                {
                    matchingChild = childGenObj;
                    return matchingChild;
                }

                //check if any child node has child nodes then recursively search in them
                if(childGenObj.ChildList.Count > 0)
                {
                    matchingChild = childGenObj.GetChild(childElmType);
                    //if we found matching child node then break the loop else
                    //just continue to find else return null if no match found
                    if(matchingChild != null)
                    {
                        break;
                    }
                }
            }

            return matchingChild;
        }

        /// <summary>
        /// This method returns the next xml index of the parameter in parameters collection of object.
        /// </summary>
        /// <returns>integer value of next Xml Index.</returns>
        public int GetNextXmlIndex()
        {
            // Finds the smallest free index from 1 upward. With indexes {1, 2, 4} it returns 3,
            // and with none it returns 1. Each step rescans all parameters.
            int index = 0;	// Xml Index starts from 1
            bool indexExists = true;
            while (indexExists)
            {
                index++;
                indexExists = false;
                foreach (Parameter parameter in Parameters.Values)
                {
                    if (index == parameter.XmlIndex)
                    {
                        indexExists = true;
                        break;
                    }
                }
            }
            return index;
        }
    }
}
