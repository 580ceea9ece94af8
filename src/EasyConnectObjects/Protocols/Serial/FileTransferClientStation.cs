/*
 * Defines the node that a file-transfer master channel connects to. Construction registers the
 * node under its parent, gives it a key and name, and builds grid parameters for node number,
 * state, authentication scheme, credentials and timeout. It also builds a second scheme and
 * credential set for a redundant server. The scheme choices depend on the parent's PROT and PROT2
 * values, and the second scheme is enabled only when the parent's REDUNDANT value is "1", so
 * Parent must be set before InitializeParameters runs. ModifyParameter checks usernames and keeps
 * each username and password pair in step with its scheme, and checkForDataPushTask scans the
 * whole configuration for a second DataPush task.
 */
using EasyConnect;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class FileTransferClientStation:Station
    {
        /// <summary>
        /// This heading text also serves as the key in both the row table and Parameters.
        /// </summary>
        private const string HeadingRedundantServerSupport = "Redundant Server Support Parameters";

        Dictionary<string, int> rowColIndexTable;
	
		/// <summary>
		/// Holds the scheme chosen while the parameters are built. It first holds the main scheme
		/// and is then overwritten with the redundant one; each credential pair reads it right
		/// after its own scheme is set.
		/// </summary>
		private String selectedAuthScheme = String.Empty;
		
		
		 /// <summary>
		 /// Unlike the schedule, the station gets its key and joins its parent's ChildList in the
		 /// constructor, so creating it is enough to attach it. For example, stationNo 3 gives the
		 /// name "Node_3".
		 /// </summary>
		 public FileTransferClientStation(GenericObject parent, uint stationNo)
         {
             ElementType = GlobalData.ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("FileTransfer_Master");
            ProtocolName = ProtocolList.getProtocolName("FileTransfer_Master");
            string DeviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, DeviceId);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
	
			
            displayName =Name ;
            // Parent is assigned before InitializeParameters because the scheme lists and AUTH2's
            // enabled flag read the parent's PROT, PROT2 and REDUNDANT parameters.
            Parent = parent;
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
          }
	
	/// <summary>
	/// Grid rows: AUTH 0, UNAME 1, PWORD 2, TOUT 3, the redundant heading 4, AUTH2 5, UNAME2 6,
	/// PWORD2 7. NODENO and NSTATE get -1 instead of a row.
	/// </summary>
	private void InitRowColIndexTable() {
		
		rowColIndexTable = new Dictionary<string, int>();
		int i = 0;
		rowColIndexTable.Add("AUTH", i++);
		rowColIndexTable.Add("UNAME", i++);
		rowColIndexTable.Add("PWORD", i++);
		 rowColIndexTable.Add("TOUT", i++);
		rowColIndexTable.Add(HeadingRedundantServerSupport, i++);
		rowColIndexTable.Add("AUTH2", i++);
		rowColIndexTable.Add("UNAME2", i++);
		rowColIndexTable.Add("PWORD2", i++);
		
		rowColIndexTable.Add("NODENO", -1);
		rowColIndexTable.Add("NSTATE", -1);
		
	}

        public override void InitializeParameters()
        {
            Parameter param;

            // Each XML-saved parameter takes paramIndex as its XmlIndex, and the pre-incremented
            // value gives its node name. So NODENO is index 0 in P1, AUTH index 2 in P3, TOUT
            // index 5 in P6, and PWORD2 index 8 in P9.
            int paramIndex = 0; 

            //Node No
            param = new Parameter();
            param.CellValue = String.Empty;        
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = paramIndex;
            param.XmlNodeName = "P" + (++paramIndex);
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);
			
			//Node state
			 param = new Parameter();
			// The cell shows "Enable" while the XML holds "1"; each ComboBoxRange here pairs a
			// shown text with its XML value.
			param.CellValue = "Enable";
			param.DisplayControl = GridViewControlType.COMBOBOX;
			param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
	  param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = paramIndex;
            param.XmlNodeName = "P" + (++paramIndex);
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);


			
			
			  //Auth Scheme
			String op;
  		 param = new Parameter();
			param.DisplayControl = GridViewControlType.COMBOBOX;
			// The list always holds "Password", so DisplayList[0] exists. With PROT "FTP" the list
			// is Anonymous then Password, and the default is Anonymous; otherwise the default is
			// Password.
			ArrayList authList = getAuthenticationSheme();
			foreach (var oppo in authList)
			{
				op=(string)oppo;
				param.DisplayList.Add(new ComboBoxRange(op));
			}
			param.CellValue = ((ComboBoxRange)param.DisplayList[0]).xmlText;
			selectedAuthScheme = param.CellValue;
			param.IsCellEnabled = true;
			param.IsHeading = false;
			param.HeaderText = "Authentication Scheme";
			param.XmlInnerText = param.CellValue;
			param.XmlAttributes.Add("Type", "AUTH");
			param.RowColIndex = rowColIndexTable["AUTH"];
			param.XmlIndex = paramIndex;
			param.XmlNodeName = "P"+ (++paramIndex);
			param.Key="AUTH";
			Parameters.Add("AUTH",param);
			
			//Username
			param = new Parameter();
			
			// Username and password start enabled and filled with defaults only when the default
			// scheme is Password; under Anonymous they start empty and disabled.
			if (selectedAuthScheme=="Password") {
						param.CellValue = "user";
						param.IsCellEnabled = true;
			} else {
					param.CellValue = String.Empty;
					param.IsCellEnabled = false;
			}
			param.DisplayControl = GridViewControlType.TEXTBOX;
			param.IsHeading = false;
			param.HeaderText = "Username";
			param.XmlInnerText = param.CellValue;
			param.XmlAttributes.Add("Type", "UNAME");
			param.RowColIndex = rowColIndexTable["UNAME"];
			param.XmlIndex = paramIndex;
			param.XmlNodeName = "P"+ (++paramIndex);
			param.Key="UNAME";
			Parameters.Add("UNAME",param);
			
			//Password
			 param = new Parameter();
			param.DisplayControl = GridViewControlType.PASSWORD;
			if (selectedAuthScheme=="Password") {
						param.XmlInnerText = "password";
						// The password cell shows GetDisplayValue of the XML text rather than the
						// text itself.
						param.CellValue =param.GetDisplayValue(param.XmlInnerText);
						param.IsCellEnabled = true;
			} else {
					param.CellValue = String.Empty;
					param.IsCellEnabled = false;
			}
			param.IsHeading = false;
			param.HeaderText = "Password";
			param.XmlAttributes.Add("Type", "PWORD");
			param.RowColIndex = rowColIndexTable["PWORD"];
			param.XmlIndex = paramIndex;
			param.XmlNodeName = "P"+ (++paramIndex);
			param.Key="PWORD";
			Parameters.Add("PWORD",param);
			
			 //  connection Timeout
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Connection Timeout (1 - 65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "TOUT");
            param.RowColIndex = rowColIndexTable["TOUT"]; ;
            param.XmlIndex = paramIndex;
            param.XmlNodeName = "P" + (++paramIndex);
            param.Key = "TOUT";
            Parameters.Add("TOUT", param);

            
			
				//   **********************Redundant server Informations
			
			 param = new Parameter();
            // This row is a heading with XmlIndex -1 and no node name. paramIndex is not advanced,
            // so AUTH2 takes the next P number, P7.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingRedundantServerSupport;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingRedundantServerSupport];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingRedundantServerSupport;
            Parameters.Add(HeadingRedundantServerSupport, param);
			
			//select Sheme for Redundant Server
            param = new Parameter();
			param.DisplayControl = GridViewControlType.COMBOBOX;
			ArrayList authList2 =getAuthenticationSheme2();
			foreach (var oppo in authList2)
			{
				op=(string)oppo;
				param.DisplayList.Add(new ComboBoxRange(op));
			}
			param.CellValue = ((ComboBoxRange)param.DisplayList[0]).xmlText;
			selectedAuthScheme = param.CellValue;
			// The redundant scheme is editable only while the parent's REDUNDANT value is "1".
			param.IsCellEnabled = ((Parameter)Parent.Parameters["REDUNDANT"]).XmlInnerText == "1";
			param.IsHeading = false;
			param.HeaderText = "Authentication Scheme";
			param.XmlInnerText = param.CellValue;
			param.XmlAttributes.Add("Type", "AUTH2");
			param.RowColIndex = rowColIndexTable["AUTH2"];
			param.XmlIndex = paramIndex;
			param.XmlNodeName = "P"+ (++paramIndex);
			param.Key="AUTH2";
			Parameters.Add("AUTH2",param);

		
			//username for Redundant server.
			param = new Parameter();
			
			// selectedAuthScheme now holds the redundant scheme set just above, so the defaults
			// here follow AUTH2, not AUTH.
			if (selectedAuthScheme=="Password") {
						param.CellValue = "user";
						param.IsCellEnabled = true;
			} else {
					param.CellValue = String.Empty;
					param.IsCellEnabled = false;
			}
			param.DisplayControl = GridViewControlType.TEXTBOX;
			param.IsHeading = false;
			param.HeaderText = "Username";
			param.XmlInnerText = param.CellValue;
			param.XmlAttributes.Add("Type", "UNAME2");
			param.RowColIndex = rowColIndexTable["UNAME2"];
			param.XmlIndex = paramIndex;
			param.XmlNodeName = "P"+ (++paramIndex);
			param.Key="UNAME2";
			Parameters.Add("UNAME2",param);
			
			
			
			//Password
			 param = new Parameter();
			param.DisplayControl = GridViewControlType.PASSWORD;
			if (selectedAuthScheme=="Password") {
						param.XmlInnerText = "password";
						param.CellValue =param.GetDisplayValue(param.XmlInnerText);
						param.IsCellEnabled = true;
			} else {
					param.CellValue = String.Empty;
					param.IsCellEnabled = false;
			}
			param.IsHeading = false;
			param.HeaderText = "Password";
			param.XmlAttributes.Add("Type", "PWORD2");
			param.RowColIndex = rowColIndexTable["PWORD2"];
			param.XmlIndex = paramIndex;
			param.XmlNodeName = "P"+ (++paramIndex);
			param.Key="PWORD2";
			Parameters.Add("PWORD2",param);

			
        }

        public override bool ModifyParameter ( Parameter param , String newXmlValue , out List<Parameter> changedParamList , UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // An empty username throws with a message naming the field instead of returning false.
            // This check runs in every mode, including LOAD.
            if (param.Key=="UNAME"){
             if(String.IsNullOrEmpty(newXmlValue)){
                     throw new Exception(Resource.enteravaluefor + " " + param.HeaderText);
             } 
			
			if (GeneralValidation.IsAlphaNumeric(newXmlValue))
			{
				
				MessageBox.Show(Resource.theformatof +" "+ param.HeaderText +" " + Resource.isnotcorrect +"\n"+ Resource.valid+ " "+param.HeaderText +" "+ Resource.contains + " '.' , '_' "+Resource.and + " "+ Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
        }
		
		
		
		 if (param.Key=="UNAME2"){
             if(String.IsNullOrEmpty(newXmlValue)){
                     throw new Exception(Resource.enteravaluefor + " " + param.HeaderText);
             } 
			
			if (GeneralValidation.IsAlphaNumeric(newXmlValue))
			{
				
				MessageBox.Show(Resource.theformatof +" "+ param.HeaderText +" " + Resource.isnotcorrect +"\n"+ Resource.valid+ " "+param.HeaderText +" "+ Resource.contains + " '.' , '_' "+Resource.and + " "+ Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
        }
		
		

            // Only values that passed the username checks get here; the new value is stored before
            // the scheme handling below reads it.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

           
             // Choosing Password enables the pair only if both were disabled, and fills defaults
             // only outside LOAD. So choosing Password again keeps the credentials already
             // entered, and a loaded file keeps its own. Any other scheme clears and disables both
             // fields in every mode.
             if (param.Key == "AUTH")
            {
			  Parameter p7 = (Parameter)Parameters["UNAME"];
                    Parameter p8 = (Parameter)Parameters["PWORD"];
                    if (newXmlValue == "Password")
                    {
                        if (!p7.IsCellEnabled && !p8.IsCellEnabled)
                        {
                            p7.IsCellEnabled = p8.IsCellEnabled = true;
                            if (mode != UpdateType.LOAD)
                            {
                                p7.CellValue = p7.XmlInnerText = "user";
                                p8.XmlInnerText = "password";
                                p8.CellValue = p8.GetDisplayValue(p8.XmlInnerText);
                            }
                        }
			   }
			else
			{
                        p8.IsCellEnabled = p7.IsCellEnabled = false;
                        p7.CellValue = p7.XmlInnerText = String.Empty;
                        p8.CellValue = p8.XmlInnerText = String.Empty;
					
            }
                    // Both fields are returned whichever branch ran, so the grid can redraw both
                    // cells.
                    changedParamList.Add(p7);
                    changedParamList.Add(p8);
			}
			
			// Applies the same rules as AUTH to the redundant server's UNAME2 and PWORD2.
			if (param.Key == "AUTH2")
            {
			 		  Parameter p2 = (Parameter)Parameters["UNAME2"];
                    Parameter p3 = (Parameter)Parameters["PWORD2"];       
                    if (newXmlValue == "Password")
                    {
                        if (!p2.IsCellEnabled && !p3.IsCellEnabled)
                        {
                            p2.IsCellEnabled = p3.IsCellEnabled = true;
							
                            if (mode != UpdateType.LOAD)
                            {
                                p2.CellValue = p2.XmlInnerText = "user";
                                p3.XmlInnerText = "password";
                                p3.CellValue = p3.GetDisplayValue(p3.XmlInnerText);
                            }
                        }
                    }
			else{
					
                        p3.IsCellEnabled = p2.IsCellEnabled = false;
                        p2.CellValue = p2.XmlInnerText = String.Empty;
                        p3.CellValue = p3.XmlInnerText = String.Empty;
					
			}
                    changedParamList.Add(p2);
                    changedParamList.Add(p3);
            }
			
			
				
			
			
			
            return true;
        }
		
		
		 /// <summary>
		 /// Builds the main scheme choices from the parent's PROT: "FTP" adds Anonymous before
		 /// Password, and any other value gives Password only.
		 /// </summary>
		 public ArrayList getAuthenticationSheme()
        {

            ArrayList list = new ArrayList();
          if (((Parameter)Parent.Parameters["PROT"]).XmlInnerText == "FTP")
          list.Add("Anonymous");
              
					list.Add("Password");
            
			return list;
        }

		 /// <summary>
		 /// Same as getAuthenticationSheme, but reads the parent's PROT2 for the redundant server.
		 /// </summary>
		 public ArrayList getAuthenticationSheme2()
        {

            ArrayList list = new ArrayList();
          if (((Parameter)Parent.Parameters["PROT2"]).XmlInnerText == "FTP")
          list.Add("Anonymous");
              
					list.Add("Password");
						
            
			return list;
        }
        /// <summary>
        /// Allows at most one DataPush task across file-transfer master stations. It takes the
        /// first ProtocolConfiguration child found three Parent links up, then walks every
        /// FileTransfer_Master channel, station, FileTransferClientSchedule and task. If curTask
        /// and another task are both DataPush, it throws with a message naming the station that
        /// holds the other; otherwise it returns true.
        /// </summary>
        public bool checkForDataPushTask(GenericObject curTask)
        {
        GenericObject chnS= null;
        	
            foreach (GenericObject ch in Parent.Parent.Parent.ChildList)
            {
                if (ch.ElementType ==ElementType.ProtocolConfiguration ) {
					
                    chnS= ch;
					break;
                    
					
				}
            }
            	

			foreach (GenericObject ch in chnS.ChildList)
			{
						if (ch.ElementType == GlobalData.ElementType.Channel && ch is Channel && ch.ProtocolType == ProtocolList.getProtocol("FileTransfer_Master"))
								foreach (var item in ch.ChildList)
								{
									if (item.ElementType == GlobalData.ElementType.SlaveStation && item is Station)
										foreach (var sch in item.ChildList)
										{
											if (!(sch is FileTransferClientSchedule))
												continue;
											foreach (var tsk in sch.ChildList)
											{
												// curTask is skipped by reference, so a task that is
												// already attached does not clash with itself.
												if ((sch is FileTransferClientSchedule) && curTask == tsk)
													continue;
												// Both tasks must be DataPush; if curTask has
												// another mode, no task raises the exception.
												if (((Parameter)tsk.Parameters["TMODE"]).XmlInnerText == "DataPush" && ((Parameter)curTask.Parameters["TMODE"]).XmlInnerText == "DataPush")
										
																throw new Exception(Resource.theselectedmodeoftransferhadalreadybeenconfiguredin+" " + item.Name);
											}
										}

								}

			}




            return true;
        }
    
    }
}
