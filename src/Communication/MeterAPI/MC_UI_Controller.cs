using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;

using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;

using EasyConnect.GlobalData;
using EasyConnect.GlobalData.MeterAPI;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.Communication.MeterAPI
{
	// Handling Database IO operations
	public class MC_UI_Controller
	{
		
		public List<string> categoryList;

		private static MC_UI_Controller instance ;

		public MC_UI_Controller() 
		{

			DBCtlr = new MC_DB_Controller();
			nodeObjList = new Dictionary<string,List<GenericObject>>();
			addedProfiles = new List<GenericObject>();

			categoryList = new List<string>();

			fullObjectList = new Dictionary<string,MeterObject>();
			associationList = new List<MC_Association>();

			// fillAssociationList must run before fillParamKeys, because the per-association
			// "PERM" keys are built from whatever associationList holds at that moment.
			fillAssociationList();
			fillParamKeys();
		}

        /// <summary>
        /// The instance is created lazily on the first call. The constructor is public, so other
        /// instances can still be created directly and will not share the non-static lists.
        /// </summary>
        public static MC_UI_Controller Instance()
        {
            if (instance == null)
            {
                instance = new MC_UI_Controller();
            }
            return instance;
        }
        public List<string> paramKeys = new List<string>();
        public List<string> asscParamKeys = new List<string>();
        public List<string> commParamKeys = new List<string>();
        public List<MC_DataType> DTTypes =new List<MC_DataType>();
        MC_DB_Controller DBCtlr;

		/// <summary>
		/// Dictionary for storing all the loaded objects
		/// "Name" as Key and GenericObject as Value
		/// </summary>
		// From Excel File or From DB
		public static Dictionary<string,MeterObject> fullObjectList;

		/// <summary>
		/// Dictionary for storing all the MeterObject in all the Nodes present in "Dat"
		/// "Name" as Key and GenericObject as Value
		/// </summary>
		public Dictionary<string,List<GenericObject>> nodeObjList;

		/// <summary>
		/// List of added Capture Profiles
		/// </summary>
		public List<GenericObject> addedProfiles;

		/// <summary>
		/// List of MC_Association as presnt in the COSEM Client API
		/// </summary>
		public List<MC_Association> associationList;

		public List<MC_Association> tempAssocList;

		/// <summary>
		/// Add keys to all the Params List
		/// </summary>
		private void fillParamKeys()
		{
			paramKeys.Add("DispName");
			paramKeys.Add("CodeName");
			paramKeys.Add("Category");
			paramKeys.Add("OBIS");
			paramKeys.Add("ScalarOBIS");
			paramKeys.Add("BaseAddr");
			paramKeys.Add("PERM1");
			paramKeys.Add("PERM2");
			paramKeys.Add("PERM3");
			paramKeys.Add("MeterAddr");
			paramKeys.Add("IC");
			paramKeys.Add("Version");
			paramKeys.Add("History");
			paramKeys.Add("AttrMethIndex");
			paramKeys.Add("AttrorMeth");
			paramKeys.Add("ScaleEnabled");
			paramKeys.Add("Scale");
			paramKeys.Add("DScale");
			paramKeys.Add("Unit");
			paramKeys.Add("DataType");
			paramKeys.Add("StrLen");
			paramKeys.Add("DLMSDataType");
			paramKeys.Add("DStrLen");
			paramKeys.Add("IsProfile");
			paramKeys.Add("ProfileDependent");
			paramKeys.Add("PushEnable");
			paramKeys.Add("OBJDependency");
			paramKeys.Add("PType");
			paramKeys.Add("EvtBitMap");
			paramKeys.Add("CatType");
			
			asscParamKeys.Add("Number");
			asscParamKeys.Add("DispName");
			asscParamKeys.Add("OBIS");
			asscParamKeys.Add("CLIENTID");
			asscParamKeys.Add("LOGICALDEVID");
			asscParamKeys.Add("APPCONTEXT");
			asscParamKeys.Add("AUTHMECH");
			asscParamKeys.Add("PASSWORD");
			asscParamKeys.Add("DLMSVERSION");
			asscParamKeys.Add("CONF");
			asscParamKeys.Add("SECOBJ");
			// One "PERM<n>" key is added per association, so the number of association keys grows
			// with associationList. For example, with associations 1 and 2 this adds "PERM1" and
			// "PERM2".
			for(int i=0;i<associationList.Count;i++)
			{
				asscParamKeys.Add("PERM"+associationList[i].AssociatnNo);
			}

			commParamKeys.Add("BAUD");
			commParamKeys.Add("DATABIT");
			commParamKeys.Add("STOPBIT");
			commParamKeys.Add("PARITY");
			commParamKeys.Add("USART");
			commParamKeys.Add("USARTFLOW");
			commParamKeys.Add("TIMEOUT");
		}

		/// <summary>
		/// Reads the association details of the default configuration
		/// </summary>
		private void fillAssociationList()
		{
			// CHecks for any existing configuration
			associationList = new List<MC_Association>();
			// Associations of the default configuration are read from "Meter.dll", which is passed
			// to the database controller as the configuration path.
			List<Dictionary<string, string>> assocDetails = DBCtlr.getAssociationDetails("Meter.dll");
			if (assocDetails.Count > 0)
			{
				// Association exist in the configuration, so clearing the assoc list
				associationList.Clear();
				foreach (Dictionary<string,string> obj in assocDetails)
				{
					int num  = Convert.ToInt32(obj["Number"]);
				}
			}
		}


		/// <summary>
		/// Gets all the objects in the node "Data" as list
		/// </summary>
		/// <returns></returns>
		private List<List<string>> getListofObjects()
		{
			List<List<string>> objectList = new List<List<string>>() ;
			foreach (KeyValuePair<string,List<GenericObject>> kvp in nodeObjList)
			{
				foreach (GenericObject obj in kvp.Value)
				{
					// A top-level object is written first and its children follow it directly. The
					// stored rows therefore keep each parent ahead of its children, which
					// insertToNodeObjList relies on when the configuration is opened again.
					objectList.Add(getObjParameters(obj));
					foreach(GenericObject cObj in obj.ChildList)
					{
						objectList.Add(getObjParameters(cObj));
					}
				}
			}
			return objectList;
		}

		/// <summary>
		/// Gets the parametes of the GenericObject and send it as List
		/// </summary>
		/// <param name="genObj"></param>
		/// <returns></returns>
		private List<string> getObjParameters(GenericObject genObj)
		{
			List<string> param = new List<string>();
			foreach (string key in paramKeys)
			{
				// Values are written in paramKeys order, so the row layout depends on that list.
				// The 30 keys are followed by parentText and nodePath, which gives 32 entries per
				// object.
				param.Add(((Parameter)genObj.Parameters[key]).XmlInnerText.ToString());				
			}
			param.Add(((MeterObject)genObj).parentText);
			param.Add(genObj.nodePath);
			return param;
		}
		
		/// <summary>
		/// Gets the GenericObject by parsing NodeObjectList using Object Name and its parent Path
		/// </summary>
		/// <param name="name"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		private GenericObject getGenericObject(string name, string path)
		{
			GenericObject theObject = null ;
			foreach (KeyValuePair<string,List<GenericObject>> kvp in nodeObjList)
			{
				foreach (GenericObject obj in kvp.Value)
				{
					// The break only leaves the inner loop, so the search keeps scanning the
					// remaining nodes. If a later object also matches, it replaces the earlier
					// result.
					if (obj.nodePath.Equals(path) && obj.displayName.Equals(name))
					{
						theObject = obj;
						break;
					}
					else
					{
						foreach(GenericObject cObj in obj.ChildList)
						{
							if (cObj.nodePath.Equals(path) && cObj.displayName.Equals(name))
							{
								theObject = cObj;
								break;
							}
						}
					}
				}
			}
			return theObject;
		}

		/// <summary>
		/// Gets the MC_Associayion object by parsing associationList using Object Name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private GenericObject getAssocObject(string name)
		{
			GenericObject theObject = null ;
			foreach (MC_Association assoc in associationList)
			{
				// There is no break here, so if several associations share a display name the last
				// one wins.
				if (assoc.displayName == name)
				{
					theObject = assoc;
				}
			}
			return theObject;
		}
		/// <summary>
		/// Gets all the Association as List
		/// </summary>
		/// <returns></returns>
		private List<List<string>> getListofAssociation()
		{
			List<List<string>> objectList = new List<List<string>>() ;
			foreach (MC_Association assoc in associationList)
			{
				objectList.Add(getAssociationParams(assoc));
			}
			return objectList;
		}

		/// <summary>
		/// Gets the parametes of the MC_Association and send it as List
		/// </summary>
		/// <param name="assoc"></param>
		/// <returns></returns>
		private List<string> getAssociationParams(MC_Association assoc)
		{
			List<string> param = new List<string>();
			// The association number always comes first. The "Number" key is skipped in the loop
			// so it is not written twice.
			param.Add(assoc.AssociatnNo.ToString());
			foreach (string key in asscParamKeys)
			{
				if (key == "Number")
				{
					// Ignore Num param
				}
				else if (key == "PERM")
					param.Add(((Parameter)assoc.Parameters[key + assoc.AssociatnNo.ToString()]).XmlInnerText.ToString());

				else
					param.Add(((Parameter)assoc.Parameters[key]).XmlInnerText.ToString());				
			}
			return param;
		}

		/// <summary>
		/// Gets all the Comm settings as List
		/// </summary>
		/// <returns></returns>
		private List<string> getCommParams()
		{
			
			List<string> param = new List<string>();
			foreach (string key in commParamKeys)
			{
			}
			return param;
		}
		public static void logToFile(string logEntry)
		{
		}

		/// <summary>
		/// Modifies the given parameter of the object
		/// </summary>
		/// <param name="genObj"></param>
		/// <param name="param"></param>
		/// <param name="newXmlValue"></param>
		/// <param name="changedParamList"></param>
		/// <returns></returns>
		public bool modifyParameter(GenericObject genObj,Parameter param, string newXmlValue, out List<Parameter> changedParamList)
		{
			bool bRet = false;
			bRet = genObj.ModifyParameter(param,newXmlValue, out changedParamList, UpdateType.MODIFY);
			return bRet;
		}

		public void fillDataType(List<MC_DataType> dataTypes)
		{
			DTTypes = new List<MC_DataType>();
			foreach (MC_DataType gd in dataTypes)
			{
				DTTypes.Add(gd);
			}
		}
		public List<MC_DataType> getDTTypes()
		{
			return DTTypes;
		}

		/// <summary>
		/// fills a dictionary with the objects received
		/// </summary>
		/// <param name="htObjects"></param>
		public void fillObjectList(Dictionary<string,GenericObject> htObjects)
		{	
			fullObjectList = new Dictionary<string, MeterObject>();
			categoryList = new List<string>();
			foreach (KeyValuePair<string,GenericObject> kvp in htObjects)
			{
				fullObjectList.Add(kvp.Key, (MeterObject)kvp.Value);
				if (!categoryList.Contains(((MeterObject)kvp.Value).Category.ToString()))
					categoryList.Add(((MeterObject)kvp.Value).Category.ToString());
			}
			
			fillTreeView();
		}

		public void fillTreeView()
		{
		}
		public void fillAssocView()
		{
		}

		public void fillMainTreeView()
		{
		}

		/// <summary>
		/// Gets selected Form from the mainTreeView node
		/// </summary>
		/// <param name="elementType"></param>
		/// <param name="elementKey"></param>
		/// <returns></returns>
		public Form GetSelectedForm(ElementType elementType, string elementKey)
		{
			Form form = null;
			return form;
		}

		public Form GetSelectedForm( string elementKey, string path)
		{
			Form form = null;
			return form;
		}

		public Form GetSelectedAssocForm(string elementKey)
		{
			Form form = null;

			return form;
		}


		public Form GetAccessForm(string elementKey)
		{
			Form form = null;

			return form;
		}
		/// <summary>
		/// Checks if the node can be added. 
		/// it cant be added and show error msg if the IC of the child node
		/// does not follow the IC of the parent node
		/// </summary>
		/// <param name="parentNode"></param>
		/// <param name="genObj"></param>
		/// <param name="selectedNode"></param>
		/// <returns></returns>
		public bool canAddNode(TreeNode parentNode, GenericObject genObj, TreeNode selectedNode)
		{
			bool canAdd = true;
			// Config objects (catType 2) may only go under a node whose text contains "Settings",
			// and Action objects (catType 3) only under "Controls". Any other catType passes. A
			// wrong placement is reported by throwing an exception, not by returning false.
			switch (((MeterObject)genObj).catType)
			{
				case 2 :  // Config
					if (!parentNode.Text.Contains("Settings"))
						throw (new Exception("'"+genObj.displayName + "' can only be added to 'Settings' Node."));
					break;
				case 3 :  // Action
					if (!parentNode.Text.Contains("Controls"))
						throw (new Exception("'"+genObj.displayName + "' can only be added to 'Controls' Node."));
					break;
			}
			if (canAdd)
			{

				// Dependency Check
				if (((MeterObject)genObj).Dependency == 1) // 1 denotes dependency
				{
					if (getMeterObject(((MeterObject)genObj).ScalarOBIS) == null)
					{
						// OBIS for Duration from scalar OBIS
						MeterObject obj ;
						obj = (MeterObject)getObjectFromFullObjects(((MeterObject)genObj).ScalarOBIS);
						if (KryptonMessageBox.Show(genObj.displayName +" can only be added if "+ obj.displayName+ " is present in 'Data' Node." +
							"\nDo you want to add "+ obj.displayName +" to the 'Data' Node?","Object Dependency  Issue",
							MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
						{
							return false;
						}
					}
				}
			}
			return canAdd;
		}

		public bool addObjectToList(TreeNode parentNode, GenericObject genObj, TreeNode selectedNode)
		{
			bool retVal = true; // True when successfully added to the list
			List<GenericObject> tempList;
			GenericObject dummyObj;

			// An empty path makes every existing copy with this name count as a duplicate. Its
			// parameters are reused so that all copies of one object share the same values.
			tempList = getDuplicateObj(genObj.displayName,"");

			// When the selected node is the parent node itself, the object is added at root level;
			// otherwise it is added as a child of the selected object.
			if (selectedNode == parentNode) 
			{
				// An object with the same display name anywhere at top level blocks the add, and
				// the method then returns false.
				foreach (string key in nodeObjList.Keys)
				{
					foreach (GenericObject gO in nodeObjList[key])
					{
						dummyObj = gO;
						if (genObj.displayName == dummyObj.displayName)
						{
							// Skip the current node if already present in the parentNode
							retVal = false;
							break;
						}
					}
				}
				if (retVal)
				{
					GenericObject tempObject = null;
					// Profile-dependent objects, and objects whose MeterAddr is "0", may only live
					// inside a profile, so they are rejected at root level.
					if (((MeterObject)genObj).ProfileDependent == 1 ||
						((Parameter)genObj.Parameters["MeterAddr"]).XmlInnerText == "0")
					{
						throw (new Exception("'"+genObj.displayName + "' can only be added to a Profile type object."));
					}
					else 
					{
						// Non-profile objects are added as a new MeterObject built from shared
						// parameters. Profile objects are added as the passed instance itself.
						if (((MeterObject)genObj).Profile != 1)
						{
							// Single Object will be added.
							if (tempList.Count>0)
								tempObject = new MeterObject(tempList[0].Parameters, associationList);
							else
								tempObject = new MeterObject(genObj.Parameters, associationList);
						}
					}
					
					if (((MeterObject)genObj).Profile == 1 || ((MeterObject)genObj).ProfileDependent == 1)
					{
						// A profile with no children gets the object with OBIS "0.0.1.0.0.255" as
						// its first capture object. If that object is already added elsewhere, its
						// parameters are reused.
						if (genObj.ChildList.Count == 0)
						{
							// For All capture objects default capture obj will be added if not present.
							foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
							{
								if (kvp.Value.OBIS == "0.0.1.0.0.255")
								{
									MeterObject menObj = null;
									tempList = getDuplicateObj(kvp.Value.displayName,"");
									if (tempList.Count>0)
										menObj = new MeterObject(tempList[0].Parameters, associationList);
									else
										menObj = new MeterObject(kvp.Value.Parameters, associationList);

									genObj.ChildList.Add(menObj);
									break;
								}
							}
						}
					}
					
					// Only the assignment depends on the condition. The braced block below always
					// runs.
					if (tempObject!= null)
						genObj = tempObject;
					{
						// Main node will be added
						if (!nodeObjList.ContainsKey(parentNode.Text))
						{
							nodeObjList[parentNode.Text] = new List<GenericObject>() ;
						}
						nodeObjList[parentNode.Text].Add(genObj);

						// Every association lists each root object as a child. Deletion later
						// removes these entries by display name.
						foreach (MC_Association assoc in associationList)
						{
							assoc.ChildList.Add(genObj);
						}


						((MeterObject)genObj).parentText = selectedNode.Text.ToString();
						genObj.nodePath = selectedNode.FullPath;
					}
				}
			}
			else
			{
				GenericObject selectedObj = null;
				foreach (GenericObject gO in nodeObjList[parentNode.Text])
				{
					dummyObj = gO;
					if (selectedNode.Text == dummyObj.displayName)
					{
						selectedObj = dummyObj;
						break;
					}
				}
				if (selectedObj != null)
				{
					if (((MeterObject)selectedObj).Profile == 1 || ((MeterObject)selectedObj).Dependency == 1)
					{
						int count;
						count = 0;
						// Each IC "4" child occupies two capture slots and every other child
						// occupies one. The limit is checked before the add, so, for example, 12
						// IC "4" children (24 slots) still allow one more object.
						foreach (MeterObject obj in selectedObj.ChildList)
						{
							if (obj.IC != "4")
								count += 1;
							else
								count += 2;
						}
						if (count < 25)
						{
							foreach (GenericObject gO in selectedObj.ChildList)
							{
								dummyObj = gO;
								if (genObj.displayName == dummyObj.displayName)
								{
									// Skip the current node if already present in the parentNode
									retVal = false;
									break;
								}
							}
							if (retVal)
							{
								GenericObject tempObject= null ;
								if (((MeterObject)genObj).Profile != 1)
								{
									// Single Object will only be added .
									if (tempList.Count>0)
										tempObject = new MeterObject(tempList[0].Parameters, associationList);
									else
										tempObject = new MeterObject(genObj.Parameters, associationList);
								}
								if (tempObject != null)
									genObj = tempObject;
								selectedObj.ChildList.Add(genObj);
								((MeterObject)genObj).parentText = selectedNode.Text.ToString();
								genObj.nodePath = selectedNode.FullPath;
							} // End of if (retVal)
						} // End of if for count limit
						else
							throw(new Exception("Capture object limit reached."+
								"No more objects can be added to "+ selectedObj.displayName+"."));
					}
				}
			}

			return retVal;
		}

		public void addDefaultNodes(TreeNode selectedNode)
		{
			List<string> strList = new List<string>() ;
			strList.Add("0.0.1.0.0.255");
			strList.Add("0.0.96.1.0.255");

			// All nodes are cleared, so the two default objects become the only content. An OBIS
			// that is missing from fullObjectList is skipped.
			nodeObjList.Clear();
			if (!nodeObjList.ContainsKey(selectedNode.Text))
			{
				nodeObjList[selectedNode.Text] = new List<GenericObject>() ;
			}

			foreach (string strObis in strList)
			{
				GenericObject tempObj = getObjectFromFullObjects(strObis);
				if (tempObj != null)
				{
					
					GenericObject menObj = new MeterObject(tempObj.Parameters, associationList);
					nodeObjList[selectedNode.Text].Add(menObj);
					
					foreach (MC_Association assoc in associationList)
					{
						assoc.ChildList.Add(menObj);
					}

					((MeterObject)menObj).parentText = selectedNode.Text.ToString();
					menObj.nodePath = selectedNode.FullPath;
				}
			}
		}

		public void modifyDependentParams(GenericObject genObj, GenericObject meterObj)
		{
			foreach (Parameter param in genObj.Parameters.Values)
			{
				if (param.Key != "ParentText" &&  param.Key != "NodePath")
				{
					if (param.XmlInnerText != ((Parameter)meterObj.Parameters[param.Key]).XmlInnerText)
					{
						List<Parameter> changedParamList = new List<Parameter>();
						meterObj.ModifyParameter((Parameter)meterObj.Parameters[param.Key], param.XmlInnerText, out changedParamList, UpdateType.MODIFY);
						ApplicationData.IsConfigSaved = false;
					}
				}
			}
		}

		public bool deleteObjectFromList(TreeNode parentNode, GenericObject genObj, TreeNode selectedNode)
		{
			bool retVal = false;
			GenericObject dummyObj ;
			if (selectedNode == parentNode)
			{
				// The request to delete it from nodeObjList

				if (nodeObjList.ContainsKey(parentNode.Text))
				{
					foreach (GenericObject gO in nodeObjList[parentNode.Text])
					{
						if (((MeterObject)genObj).displayName == ((MeterObject)gO).displayName)
						{
							retVal = true; // Object can be deleted
							break;
						}
					}
				}
			}
			else
			{	// The request to delete from its parent node
				dummyObj = null;
				int index = -1;
				
				foreach (GenericObject gO in nodeObjList[parentNode.Text])
				{
					// The parent is matched by a substring of the child's nodePath. A profile
					// whose name is contained in another node's path can therefore match as well.
					if (genObj.nodePath.Contains(gO.displayName))
					{
						// The default timestamp capture object can never be removed from a
						// profile.
						if (((MeterObject)genObj).OBIS == "0.0.1.0.0.255" )
						{
							throw( new Exception("Default TimeStamp of " + gO.displayName + " cannot be deleted."));
						}
						// Looping from backwards to check if there are more than one objects
						// with same name are present in the capturePeriod(very unlikely)
						// The above condition is applied to resolve the issue while adding duplicate objects 
						// to different Profiles
						for (int i = gO.ChildList.Count-1; i>=0;i--)
						{
							if (gO.ChildList[i].displayName == genObj.displayName)
							{
								gO.ChildList.RemoveAt(i);
								ApplicationData.IsConfigSaved = false;
								retVal = true;
							}
						}
					}
				}
				// If nothing was removed as a child, the object is treated as a root-level object
				// of parentNode.
				if(!retVal)
				{
					if (parentNode.Text == "Data")
					{
						// The two default objects of "Data" cannot be deleted.
						if (((MeterObject)genObj).OBIS == "0.0.1.0.0.255" || ((MeterObject)genObj).OBIS == "0.0.96.1.0.255")
						{
							throw( new Exception("Default Object '" + genObj.displayName + "' of 'Data' cannot be deleted."));
						}
					}
					for (int i = 0; i < nodeObjList[parentNode.Text].Count; i++) 
					{
						if (selectedNode.Text == ((MeterObject)nodeObjList[parentNode.Text][i]).displayName)
						{
							index = i;
							break;
						}
					}
					if (index != -1)
					{
						// Deletion is blocked while the dependent object from
						// checkParentDependency is present. The exception names that object and
						// where it is located.
						if (!checkParentDependency(((MeterObject)genObj).OBIS))
						{
							nodeObjList[parentNode.Text].RemoveAt(index) ;

							foreach (MC_Association assoc in associationList)
							{
								// The list is walked backwards so that every association entry
								// with this name is removed safely.
								for (int i = assoc.ChildList.Count-1;i>=0;i-- )
								{
									if (assoc.ChildList[i].displayName == genObj.displayName)
									{
										assoc.ChildList.RemoveAt(i);
									}
								}
							}
							ApplicationData.IsConfigSaved = false;
							retVal = true;

						} // end of OBIS check
						else
						{
							MeterObject dummyObject  = (MeterObject)getParentDependency(((MeterObject)genObj).OBIS); 
							throw(new Exception("'"+ genObj.displayName +"' cannot be deleted as there is a " +
								"dependency issue with '"+ 
								dummyObject.displayName +"' located in '"+
								dummyObject.nodePath +"'.\nPlease Delete '"+
								dummyObject.displayName +"' to delete '"+ genObj.displayName+"'"));
						}
					} // end of dependency check
				}
			}// end of not the same node check
			return retVal;
		}

		public bool checkParentDependency(string OBIS)
		{
			bool tobeChecked = false;
			GenericObject meterObj = null;
			// Only these three OBIS codes have dependents. Any other code returns false, and for
			// the last case the first candidate found is used.
			switch (OBIS)
			{
				case  "1.0.1.7.0.255" : //Q1
					meterObj = getMeterObject("0.0.17.0.2.255"); //Q23
					break;
				case  "1.0.11.7.0.255" : //Q2 
					meterObj = getMeterObject("0.0.17.0.1.255"); //Q1
					break;
				case "1.0.12.7.0.255" : //Q1+Q2-Q3-Q4
					//Q1
					meterObj = getMeterObject("0.0.17.0.0.255");
					if (meterObj == null)
						meterObj = getMeterObject("0.0.17.0.3.255");// Q1+Q2-Q3-Q5
					break;
			}
			if (meterObj != null)
				tobeChecked = true;

			return tobeChecked;
		}

		public GenericObject getParentDependency(string OBIS)
		{
			GenericObject depObj = null ;
			// This mapping must stay identical to the one in checkParentDependency, because delete
			// throws with the object returned here.
			switch (OBIS)
			{
				case  "1.0.1.7.0.255" : //Q1
					depObj = getMeterObject("0.0.17.0.2.255"); //Q23
					break;
				case  "1.0.11.7.0.255" : //Q2 
					depObj = getMeterObject("0.0.17.0.1.255"); //Q1
					break;
				case "1.0.12.7.0.255" : //Q1+Q2-Q3-Q4
					//Q1
					depObj = getMeterObject("0.0.17.0.0.255");
					if (depObj == null)
						depObj = getMeterObject("0.0.17.0.3.255");// Q1+Q2-Q3-Q5
					break;
			}
			return depObj;
		}

		
		/// <summary>
		/// Fills the Database. (All meter objects and Association objects)
		/// </summary>
		/// <param name="filePath"></param>
		public void fillBaseDB(string filePath)
		{
			// Parsing the file to Get all the Object and its default params
			try
			{
				// Any failure while filling the database is ignored, on the assumption that the
				// data is already present.
				DBCtlr.fillDataBase(filePath);
           }
			catch (Exception)
			{
				// No need to add to DB as its already present in DB
			}
		}

		/// <summary>
		/// Writes entire data from arraylists to the DB
		/// </summary>
		/// <param name="filePath"></param>
		public bool saveConfDB(string filePath)
		{
			bool retVal = true;
			try
			{
				DBCtlr.writeToDB(filePath, getListofObjects(), getListofAssociation(), getCommParams());

				// The saved flag is set only after the write succeeds. An exception is rethrown
				// and leaves the flag unchanged.
				ApplicationData.IsConfigSaved = true;
			}
			catch (Exception ex)
			{
				throw (ex);
			}
			return retVal;
		}

		public bool openConfDB(string filePath)
		{
			bool retVal = false;
			MC_Association tempAssoc;
			try
			{
				// This snapshot holds the same association instances, not copies. It is used to
				// restore the list if nothing is loaded or the load fails.
				tempAssocList = new List<MC_Association>();
				foreach (MC_Association assoc in associationList)
				{
					tempAssoc = assoc;
					tempAssocList.Add(tempAssoc);
				}
				Dictionary<string,string> commDetails = DBCtlr.getCommDetails(filePath);

				// CHecks for any existing configuration
				List<Dictionary<string, string>> assocDetails = DBCtlr.getAssociationDetails(filePath);
				if (assocDetails.Count > 0)
				{
					// Association exist in the configuration, so clearing the associationList
					associationList.Clear();
					foreach (Dictionary<string,string> obj in assocDetails)
					{
						int num  = Convert.ToInt32(obj["Number"]);
						// Values are saved by their place in asscParamKeys, and each association is
						// rebuilt under the parent of the associations it replaces.
						Dictionary<string,string> assocDic = new Dictionary<string,string>();
						foreach (KeyValuePair<string,string> kvp in obj)
							assocDic[kvp.Key == "Number" ? kvp.Key : asscParamKeys[Convert.ToInt32(kvp.Key)]] = kvp.Value;
						associationList.Add(new MC_Association(tempAssocList[0].Parent, num, assocDic, assocDetails.Count));
					}
				}

				// CHecks for any existing configuration
				List<Dictionary<string, string>> meterObjDetails = DBCtlr.getMeterObjectDetails(filePath);
				if (meterObjDetails.Count > 0)
				{
					// Data exist in the configuration, so clearing the node list and adding data from config
					nodeObjList.Clear();
					List<string> pathList = new List<string>();
					
					// Rows are rebuilt in stored order, so a parent row must come before its
					// children. A child whose parent has not been inserted yet is silently
					// dropped.
					foreach (Dictionary<string,string> param in meterObjDetails)
					{
						MeterObject mtrObj = new MeterObject(param, associationList);
						pathList.Add(mtrObj.nodePath + "\\" + mtrObj.displayName);
						insertToNodeObjList(mtrObj);
					}
					// True is returned only when the file contained meter objects.
					retVal = true;
				}
				else
				{
					// No Data in the configuration, so restoring the previous associations
					associationList.Clear();
					foreach (MC_Association assoc in tempAssocList)
					{
						tempAssoc = assoc;
						associationList.Add(tempAssoc);
					}
				}
			}
			catch (Exception ex)
			{
				// The previous associations are restored only if the snapshot held more than two
				// entries, and then the original exception is rethrown.
				if (tempAssocList.Count > 2)
				{
					associationList.Clear();
					foreach (MC_Association assoc in tempAssocList)
					{
						tempAssoc = assoc;
						associationList.Add(tempAssoc);
					}
				}
				throw (ex);
			}
			return retVal;
		}
		/// <summary>
		/// Inserts the Messer objet to nedObjLis
		/// </summary>
		/// <param name="mtrObj"></param>
		public void insertToNodeObjList( MeterObject mtrObj)
		{
			string innerNode = string.Empty;
			// Only the first two path segments are used. For example, "Data\Load Profile" adds the
			// object as a child of the object "Load Profile" under "Data".
			string [] parentNode = mtrObj.nodePath.Split('\\');
			if (parentNode.Length == 1)
			{
				// ithe parent node is root, i.e. "Data" Node
				
				if (nodeObjList.ContainsKey(parentNode[0]))
				{
					nodeObjList[parentNode[0]].Add(mtrObj);
				}
				else
				{
					nodeObjList[parentNode[0]] = new List<GenericObject>() ;
					nodeObjList[parentNode[0]].Add(mtrObj);
				}

				//-----Associate list
				foreach (MC_Association assoc in associationList)
				{
					// Only root-level objects are attached to the associations, which matches what
					// addObjectToList does.
					assoc.ChildList.Add(mtrObj);
				}
			}
			else
			{
				// if the parent node is an object
				foreach (GenericObject genObj in nodeObjList[parentNode[0]])
				{
					if (((MeterObject)genObj).displayName == parentNode[1] )
					{
						genObj.ChildList.Add(mtrObj);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Adding profile based on right click on the tree node.
		/// </summary>
		/// <param name="rightClick"></param>
		public void addProfile(bool rightClick)
		{
			
			List<GenericObject> profileList = new List<GenericObject>();
			Dictionary<string, MeterObject> profileDictionary = new Dictionary<string,MeterObject>();

			foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
			{
				// Profiles with MeterAddr "0" are excluded, the same rule that keeps such objects
				// out of root level when adding.
				if ((kvp.Value.Profile == 1) && (((Parameter)kvp.Value.Parameters["MeterAddr"]).XmlInnerText != "0"))
				{
					profileList.Add(kvp.Value);
					profileDictionary.Add(kvp.Key, kvp.Value);
				}
			}
			if (rightClick)
			{
			}
			else
			{
				if (profileDictionary.Count > 0)
				{
				}
			}
		}

		/// <summary>
		/// Adds items based on the Category Checkbox values
		/// </summary>
		/// <param name="catType"></param>
		public void addSpecificItems(int catType)
		{
			List<GenericObject> objectList = new List<GenericObject>();
			Dictionary<string, MeterObject> objectDictionary = new Dictionary<string,MeterObject>();

			// catType 1 also includes objects of catType 0. Every other value selects only its own
			// category.
			if (catType!= 1)
			{
				// The given Category in argument
				foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
				{
					if ((kvp.Value.catType == catType))
					{
						objectList.Add(kvp.Value);
						objectDictionary.Add(kvp.Key, kvp.Value);
					}
				}
			}
			else
			{
				// The given Category and Data type in argument
				foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
				{
					if ((kvp.Value.catType == catType) || (kvp.Value.catType == 0))
					{
						objectList.Add(kvp.Value);
						objectDictionary.Add(kvp.Key, kvp.Value);
					}
				}
			}			
		}
		/// <summary>
		/// Gets the type of the Object based on the display name
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public MC_objectType getObjectType(TreeNode node)
		{
			MC_objectType objType = MC_objectType.node;
			foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
			{
				// The first catalogue object with a matching display name decides the type. Nodes
				// that match nothing stay "node".
				if (node.Text == kvp.Value.displayName)
				{
					objType = kvp.Value.objType;
					break;
				}
			}
			return objType;
		}
		/// <summary>
		/// Gets the Element type of the Node based on the Node Text
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public ElementType getElementType(TreeNode node)
		{
			ElementType elemType = ElementType.MeterObj;
			foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
			{
				if (node.Text == kvp.Value.displayName)
				{
					elemType = kvp.Value.ElementType;
					break;
				}
			}

			// An association with the same text overrides the type found in the object catalogue.
			foreach (MC_Association assoc in associationList)
			{
				if (node.Text == assoc.displayName)
				{
					elemType = assoc.ElementType;
					break;
				}
			}
			return elemType;
		}
		public void generateFile(string path)
		{
			try
			{
				/* Generating the output Files Obis.c , meterDataDefs.c , comParams.c and commMap.c
				 * Directly writes to respected ".c" files
				 */
				MC_C_Handler handler = new MC_C_Handler(nodeObjList, associationList, Application.StartupPath + @"\win32");
				// The compile commands run only when the C files were generated. The firmware move
				// below happens in either case.
				bool retVal = handler.generateFiles();

				// List of commands for Compiling the ".c" and to generate firmware
				List<string> cmdList = new List<string>();
				cmdList.Add(@"arm-none-eabi-gcc.exe -mcpu=cortex-m3 -mthumb -nostartfiles -T STM32L152.ld -Wl,--gc-sections -msoft-float -Wl,--gc-sections,--undefined=_reset_vector__,--undefined=InterruptVectors,--undefined=_copy_data_init__,--undefined=_clear_bss_init__,--undefined=_end_of_init__ -c obis.c");
				cmdList.Add(@"arm-none-eabi-gcc.exe -mcpu=cortex-m3 -mthumb -nostartfiles -T STM32L152.ld -Wl,--gc-sections -msoft-float -Wl,--gc-sections,--undefined=_reset_vector__,--undefined=InterruptVectors,--undefined=_copy_data_init__,--undefined=_clear_bss_init__,--undefined=_end_of_init__ -c meterDataDefs.c");
				cmdList.Add(@"arm-none-eabi-gcc.exe -mcpu=cortex-m3 -mthumb -nostartfiles -T STM32L152.ld -Wl,--gc-sections -msoft-float -Wl,--gc-sections,--undefined=_reset_vector__,--undefined=InterruptVectors,--undefined=_copy_data_init__,--undefined=_clear_bss_init__,--undefined=_end_of_init__ -c comParams.c");

				// The link step takes the object files from the three compile steps, so those must
				// run first, in list order.
				cmdList.Add(@"arm-none-eabi-gcc.exe -mcpu=cortex-m3 -mthumb -nostartfiles -T STM32L152.ld -Wl,--gc-sections -msoft-float -Wl,--gc-sections,--undefined=_reset_vector__,--undefined=InterruptVectors,--undefined=_copy_data_init__,--undefined=_clear_bss_init__,--undefined=_end_of_init__ -o firmware.elf obis.o meterDataDefs.o comParams.o libsync.a");
				// Gaps in the binary are filled with 0xff.
				cmdList.Add(@"arm-none-eabi-objcopy.exe -O binary --gap-fill 0xff firmware.elf firmware.bin");

				if (retVal)
				{
					// .c Files are generated and now we can call commands to compile and generate .bin files
					foreach (string cmd in cmdList)
					{
						string result = RunExternalExe(cmd); 
					}
				}
				
				// deletes if firmware.bin exists in the "path" given.
				if (System.IO.File.Exists(path + @"\firmware.bin"))
					System.IO.File.Delete(path + @"\firmware.bin");

				if (System.IO.File.Exists(Application.StartupPath + @"\win32\firmware.bin"))
					System.IO.File.Move(Application.StartupPath + @"\win32\firmware.bin", path + @"\firmware.bin");
				else throw (new Exception("Failed to create files."));
			}
			catch (Exception ex)
			{
				// This is the cmd.exe message for a missing executable, and it is turned into a
				// message about the GNU toolchain.
				if (ex.Message.Contains(" is not recognized as an internal or external command"))
					throw (new Exception("Unable to find GNU Tools."+
						"gcc-arm-none-eabi-4_9-2015q2 "+
						"is either not installed or Path variable not set to installed location"));
				
				throw (ex);
			}
		}
		/// <summary>
		/// Compiles the genCode ".c" and generates the "firmware.bin" 
		/// </summary>
		/// <param name="cmds"></param>
		/// <returns></returns>
		private string ProcessRunner(List<string> cmds)
		{
			ProcessStartInfo procStartInfo = new ProcessStartInfo("cmd.exe");
			procStartInfo.RedirectStandardInput = true;
			procStartInfo.RedirectStandardOutput = true;
			procStartInfo.RedirectStandardError = true;
			procStartInfo.UseShellExecute = false;
			procStartInfo.CreateNoWindow = true;

			string result = string.Empty ;
			Process process = Process.Start(procStartInfo);
			if (process != null)
			{
				// Every command runs from the win32 folder under the application directory, where
				// the sources, linker script and library are located.
				process.StandardInput.WriteLine(@"cd " + Application.StartupPath + @"\win32");
				for (int i=0;i<cmds.Count;i++)
				{
					process.StandardInput.WriteLine(cmds[i]);
				}
				process.StandardInput.Close();

				// Read the outputs
				result += process.StandardOutput.ReadToEnd();
				// Reading ExitCode after standard input is closed and the output has been read to
				// the end still assumes the process has exited; there is no WaitForExit before it.
				if (process.ExitCode != 0)
					throw (new Exception(process.StandardError.ReadToEnd()));
			}
			return result;
		}
		/// <summary>
		/// Currently the only mehod used to Compile and generate firmware file
		/// </summary>
		/// <param name="cmds"></param>
		/// <returns></returns>
		public string RunExternalExe(string cmds)
		{
			var process = new Process();

			process.StartInfo.FileName = @"cmd.exe";
			// "/C" runs the command once, and "&&" runs it only if the change into the win32
			// folder succeeded.
			process.StartInfo.Arguments = @"/C cd " + Application.StartupPath + @"\win32 && " + cmds;
			process.StartInfo.CreateNoWindow = true;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardError = true;
			process.StartInfo.RedirectStandardOutput = true;

			var stdOutput = new System.Text.StringBuilder();
			process.OutputDataReceived += (sender, args) =>stdOutput.Append(args.Data);
			var stdErrBuilder = new System.Text.StringBuilder();
			process.ErrorDataReceived += (sender, args) => { if (args.Data != null) stdErrBuilder.AppendLine(args.Data); };
			string result = string.Empty;
			string stdError = null;
			try
			{
				process.Start();
				process.BeginErrorReadLine();
				// Standard error is collected asynchronously while standard output is read to the end.
				using (System.IO.StreamReader reader = process.StandardOutput)
				{
					result = reader.ReadToEnd();
				}
				stdOutput.Append(result);
				process.WaitForExit();
				stdError = stdErrBuilder.ToString();
				if(process.ExitCode != 0)
				{
					throw new Exception(stdError);
				}
			}
			catch (Exception)
			{
				// Any failure, including a non-zero exit code, surfaces as an exception carrying
				// the captured error text, which may be null if the start itself failed.
				throw new Exception(stdError);
			}

			if (process.ExitCode == 0)
			{
				return stdOutput.ToString();
			}
			else
			{
				var message = new System.Text.StringBuilder();

				if (!string.IsNullOrEmpty(stdError))
				{
					message.AppendLine(stdError);
				}
				if (stdOutput.Length != 0)
				{
					message.AppendLine("Std output:");
					message.AppendLine(stdOutput.ToString());
				}
				return result;
			}
		}

		/// <summary>
		/// Checks if there is at list one node other than the root nodes
		/// and can add to the 'Data' node
		/// </summary>
		/// <returns></returns>
		public bool canGenerateFile()
		{
			bool retVal = false;
			// Check if there is at list one node other than the root nodes
			if (nodeObjList.Count > 0)
			{
				retVal = true;
			}
			return retVal;
		}

		public bool checkForDuplicate(string name, string path )
		{
			bool isDuplicate = false; 
			foreach (KeyValuePair<string,List<GenericObject>> kvp in nodeObjList)
			{
				foreach (GenericObject obj in nodeObjList[kvp.Key])
				{
					// A name found under a different path counts as a duplicate, and the search
					// stops at the first one.
					if (obj.displayName == name  && obj.nodePath != path)
					{
						return true;
					}

					if (obj.ChildList.Count > 0)
					{
						foreach(GenericObject cObj in obj.ChildList)
						{
							if (cObj.displayName == name  && cObj.nodePath != path)
							{
								return true;
							}
						}
					}
				}
			}
			return isDuplicate;
		}
		public bool checkForDuplicate(string name, string path, Parameter param, string newXmlValue)
		{
			bool isDuplicate = false;// to break the loop at node level
			if(checkForDuplicate(name, path))
			{
				List<GenericObject> genList = getDuplicateObj(name, path);
				string strMessage = "Editing '"+ param.HeaderText+
					"' will also change the '"+ param.HeaderText +"' for '"+name+ "' already added in the " ;
				if (genList.Count > 1)
				{
					strMessage += "paths " ;
				}
				else
				{
					strMessage += "path " ;
				}
				foreach (GenericObject obj in genList)
				{
					GenericObject dummyObject = obj;
					strMessage += "\n "+ dummyObject.nodePath+ "\\" + dummyObject.displayName +",";
				}
				// This removes the trailing comma left after the last path.
				strMessage = strMessage.Remove(strMessage.Length-1);
				strMessage += ".";

				// Cancel leaves every copy unchanged and returns false. OK applies the new value
				// to all the other copies.
				if (KryptonMessageBox.Show(strMessage, "Continue",MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					List<Parameter> changedParamList = new List<Parameter>();
					foreach (GenericObject obj in genList)
					{
						GenericObject dummyObject = obj;
						changedParamList = new List<Parameter>();
						modifyParameter(dummyObject,(Parameter)dummyObject.Parameters[param.Key], newXmlValue, out changedParamList);
					}
					isDuplicate = true;// to break the loop at node level
				}
			}
			return isDuplicate;// to break the loop at node level
		}

		public List<GenericObject> getDuplicateObj(string name, string path)
		{
			List<GenericObject> genList = new List<GenericObject>();
			foreach (KeyValuePair<string,List<GenericObject>> kvp in nodeObjList)
			{
				foreach (GenericObject obj in nodeObjList[kvp.Key])
				{
					// When a parent matches, its children are not searched.
					if (obj.displayName == name  && obj.nodePath != path)
					{
						genList.Add(obj);
					}
					else
					{
						if (obj.ChildList.Count > 0)
						{
							foreach(GenericObject cObj in obj.ChildList)
							{
								if (cObj.displayName == name  && cObj.nodePath != path)
								{
									genList.Add(cObj);
								}

							}
						}
					}
				}
			}
			return genList;
		}

		public string getDispName(string OBIS)
		{
			string dispName = string.Empty;
			foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
			{
				// Without a break the last catalogue match wins; getCodeName and
				// getObjectFromFullObjects do the same.
				if (kvp.Value.OBIS == OBIS)
				{
					dispName = kvp.Key;
				}
			}
			return dispName;
		}
		public string getCodeName(string OBIS)
		{
			string dispName = string.Empty;
			foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
			{
				if (kvp.Value.OBIS == OBIS)
				{
					dispName = kvp.Value.codeName;
				}
			}
			return dispName;
		}
		public GenericObject getObjectFromFullObjects(string OBIS)
		{
			GenericObject tempObj = null;
			foreach (KeyValuePair<string,MeterObject> kvp in fullObjectList)
			{
				if (kvp.Value.OBIS == OBIS)
				{
					tempObj = kvp.Value;
				}
			}
			return tempObj;
		}

		public MeterObject getMeterObject(string OBIS)
		{
			MeterObject retObj = null;
			
			foreach (KeyValuePair<string,List<GenericObject>> kvp in nodeObjList)
			{
				foreach (GenericObject obj in nodeObjList[kvp.Key])
				{
					// Only top-level objects are searched; capture children are not.
					if (((MeterObject)obj).OBIS == OBIS)
					{
						retObj = (MeterObject)obj;
						break;
					}
				}
			}
			return retObj ;
		}

		public int getMeterObjectCount(string OBIS)
		{
			int count = 0;
			
			foreach (KeyValuePair<string,List<GenericObject>> kvp in nodeObjList)
			{
				foreach (GenericObject obj in nodeObjList[kvp.Key])
				{
					// Children are counted only when their parent does not match the OBIS itself.
					if (((MeterObject)obj).OBIS == OBIS)
					{
						count++;
					}
					else if (obj.ChildList.Count > 0)
					{
						foreach(MeterObject cObj in obj.ChildList)
						{
							if (cObj.OBIS == OBIS)
							{
								count++;
							}
						}
					}
				}
			}
			return count;
		}

		public void newConfiguration()
		{
			// Clears the arralyList
			nodeObjList.Clear();

			// Association children are cleared before the list itself, so that association
			// instances still held elsewhere do not keep the old objects.
			foreach (MC_Association assoc in associationList)
			{
				assoc.ChildList.Clear();
			}
			associationList.Clear();

			fillAssociationList();
			fillMainTreeView();
		}
		/// <summary>
		/// Displays the Association list
		/// </summary>
		public void displayAssociations()
		{
			
		}

		public void updateAssociationList(List<MC_Association> list)
		{
			bool isPresent;
			foreach (MC_Association assoc in list)
			{
				isPresent = false;
				// UPdating the associationList
				for (int index = 0;index<associationList.Count ; index++)
				{
					// Associations are matched by display name. A new association receives every
					// current root-level object as a child.
					if (associationList[index].displayName == assoc.displayName)
					{
						isPresent = true;
						break;
					}
				}
				if (!isPresent)
				{
					// Assoc is not present in the list so adding to the list
					associationList.Add(assoc);
					foreach (KeyValuePair<string,List<GenericObject>> kvp in nodeObjList)
					{
						foreach (GenericObject obj in nodeObjList[kvp.Key])
						{
							assoc.ChildList.Add(obj);
						}
					}
				}
			}

		}
		public void displayCommSettings()
		{
		}

		public void updateCommSetts(Hashtable oldParams)
		{
			List<Parameter> changedParamList ;
			// Each parameter gets a fresh, empty change list.
			foreach (Parameter param in oldParams.Values)
			{
				changedParamList = new List<Parameter>();
			}
		}
	}
}
