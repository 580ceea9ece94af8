/*
 * Shows a station's DLMS slave objects in an upper grid and, for the selected object, its capture
 * objects or SAP entries in a lower grid. Which lower-grid list appears is chosen by the object's
 * ICLASS parameter: "7" for capture objects, "17" for SAP entries. Each grid row keeps its model
 * object in Tag, and the click and button handlers read it back from there. Deletes go through the
 * shared ProtocolConfigCtrlr, and add and modify open dialogs. The modify handlers copy the
 * parameters first and write the old values back if the dialog is cancelled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
	/// <summary>
	/// Borderless form built from two read-only grids in a split container, each with its own add,
	/// modify and delete buttons beneath it.
	/// </summary>
	public class fclsObjectsTab : Form
	{
		/// <summary>
		/// Controller shared with the dialogs opened here; its DeleteElement removes model elements
		/// when objects or capture/SAP entries are deleted.
		/// </summary>
		ProtocolConfigCtrlr protocolConfigCtrlr = null;

		/// <summary>
		/// Station whose ChildList is scanned for objects, associations and mapped rows; every
		/// lookup in this form starts from it.
		/// </summary>
		private EasyConnectObjects.Protocols.Station station;
		ResourceManager resource;
		/// <summary>
		/// Upper grid; each row's Tag holds the DLMSSlaveObjects it displays.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvObjects;
        /// <summary>
        /// Lower grid; rows hold either DLMSSlaveCaptureObjects or DLMSSlaveSAPList in Tag,
        /// depending on the selected object's ICLASS.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCapture_SAP;
		private System.Windows.Forms.Panel panTop;
		private System.Windows.Forms.Panel panLeft;
		private System.Windows.Forms.Panel panRight;
		private System.Windows.Forms.Panel panBtm;
		private System.Windows.Forms.SplitContainer splitterTrigger;
		private System.Windows.Forms.Panel panTriggerBtns;
		private System.Windows.Forms.Button btnModifyObject;
		private System.Windows.Forms.Button btnDelObject;
		private System.Windows.Forms.Button btnAddObject;
		
        private System.Windows.Forms.Panel panTriggerActBtns;
		private System.Windows.Forms.Button btnModifyCaptureObjects;
		private System.Windows.Forms.Button btnDelCaptureObjects;
        private System.Windows.Forms.Button btnAddCaptureObjects;
		
		
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private IContainer components = null;

/// <summary>
/// InitializeComponent must run first, because the buttons hidden below and the grid filled by
/// DisplayObjects are created there.
/// </summary>
public fclsObjectsTab(ProtocolConfigCtrlr protocolConfigCtrlr,EasyConnectObjects.Protocols.Station station)
		{
			InitializeComponent();
			// When configuration is not editable, all six action buttons are hidden, leaving both
			// grids read-only views.
			if(!ApplicationData.isConfEditable)
			{
				this.btnAddCaptureObjects.Visible = false;
				this.btnAddObject.Visible = false;
				this.btnDelCaptureObjects.Visible = false;
				this.btnModifyCaptureObjects.Visible = false;
				this.btnModifyObject.Visible = false;
				this.btnDelObject.Visible = false;
			}
			this.protocolConfigCtrlr = protocolConfigCtrlr;
			this.station = station;
			// The grid is filled here, so the rows already exist before the Load event clears
			// their selection.
			DisplayObjects();
            resource = new ResourceManager("EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsObjectsTab", Assembly.GetExecutingAssembly());
		}

        /// <summary>
        /// Clears columns as well as rows, so that AddObject rebuilds the headers from the first
        /// object it receives.
        /// </summary>
        private void DisplayObjects()
        {
            dgvObjects.Rows.Clear();
            dgvObjects.Columns.Clear();
            foreach (EasyConnectObjects.GenericObject childobj in this.station.ChildList)
            {
                // Only Object elements that are also DLMSSlaveObjects get a row; associations,
                // mapped rows and other children are skipped.
                if(childobj.ElementType == ElementType.Object)
                {
                    if( childobj is DLMSSlaveObjects)
                        AddObject((DLMSSlaveObjects)childobj);
                }
            }
        }
        /// <summary>
        /// Runs on every click in the upper grid and rebuilds the lower grid and its buttons from
        /// scratch.
        /// </summary>
        private void DisplayCapture_SAP_Objects(DLMSSlaveObjects obj)
        {
            dgvCapture_SAP.Rows.Clear();
            dgvCapture_SAP.Columns.Clear();
            // All three buttons are re-enabled first, so that a state left by a previous object
            // does not carry over; the branches below disable them again where needed.
            btnAddCaptureObjects.Enabled = true;
            btnModifyCaptureObjects.Enabled = true;
            btnDelCaptureObjects.Enabled = true;
            if (((Parameter)obj.Parameters["ICLASS"]).XmlInnerText == "7")
            {
                // When USEMASCAP is "1", all three buttons are disabled and no capture rows are
                // added, so the lower grid stays empty.
                if (((Parameter)obj.Parameters["USEMASCAP"]).XmlInnerText == "1")
                {
                    btnAddCaptureObjects.Enabled = false;
                    btnModifyCaptureObjects.Enabled = false;
                    btnDelCaptureObjects.Enabled = false;
                }
                else
                {
                    this.btnAddCaptureObjects.Text = Resource.addcaptureobject;
                    this.btnModifyCaptureObjects.Text = Resource.modify + " Capture Objects";
                    // The modify button is hidden for capture objects, and delete takes its place.
                    // The "17" branch below sets the visibility back.
                    this.btnModifyCaptureObjects.Visible = false;
                    this.btnDelCaptureObjects.Location = this.btnModifyCaptureObjects.Location;
                    this.btnDelCaptureObjects.Text = Resource.delete + " Capture Objects";

                    foreach (EasyConnectObjects.GenericObject childobj in obj.ChildList)
                    {
                        if (childobj.ElementType == ElementType.CaptureObject)
                        {
                            if (childobj is EasyConnectObjects.Protocols.Serial.DLMSSlaveCaptureObjects)
                                AddCaptureSAPObject(childobj);
                        }
                    }
                }
            }
            else if (((Parameter)obj.Parameters["ICLASS"]).XmlInnerText == "17")
            {
                this.btnAddCaptureObjects.Text = Resource.add + " Sap Object";
                this.btnModifyCaptureObjects.Text = Resource.modify + " Sap Object";
                // This restores the modify button that the "7" branch hid, but only when
                // configuration is editable, matching the constructor's rule.
                this.btnModifyCaptureObjects.Visible = ApplicationData.isConfEditable;
                this.btnDelCaptureObjects.Text = Resource.delete + " Sap Object";

                if (Thread.CurrentThread.CurrentUICulture.Name == "es-ES")//There is some locality based issue in this screen, due to the actual location of the button
                {                                                         //This one is included to handle es-ES based issue.
                    this.btnDelCaptureObjects.Location = new Point(322, 6);
                }
                else
                {
                    // Pixel coordinates inside panTriggerActBtns; only the es-ES culture gets the
                    // wider offset.
                    this.btnDelCaptureObjects.Location = new Point(267, 6);
                }
                // Only Sap elements that are also DLMSSlaveSAPList are listed.
                foreach (EasyConnectObjects.GenericObject childobj in obj.ChildList)
                {
                    if (childobj.ElementType == ElementType.Sap)
                    {
                        if(childobj is EasyConnectObjects.Protocols.Serial.DLMSSlaveSAPList)
                            AddCaptureSAPObject(childobj);
                    }
                }
            }
            else
            {
                btnAddCaptureObjects.Enabled = false;
                btnModifyCaptureObjects.Enabled = false;
                btnDelCaptureObjects.Enabled = false;
            }
        }

		/// <summary>
		/// Columns are created only while the grid has none, so headers come from the first object
		/// added after DisplayObjects cleared the grid. Parameters whose keys have no column are
		/// left out of the row.
		/// </summary>
		public void AddObject(EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects objct)
		{
			if(this.dgvObjects.Columns.Count == 0)
			{
				// The outer index makes columns appear in RowColIndex order regardless of the
				// order of Parameters.Values. For example, three parameters with RowColIndex 2, 0
				// and 1 produce columns in the order 0, 1, 2. A RowColIndex outside 0..Count-1
				// gets no column.
				for(int i = 0; i < objct.Parameters.Count; i++)
				{
					foreach(Object obj in objct.Parameters.Values)
					{
						EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
						if(param.RowColIndex == i)
						{
							this.dgvObjects.Columns.Add(param.Key,param.HeaderText);
						}
					}
				}
			}
			int index = this.dgvObjects.Rows.Add();
			// Tag keeps the model object, so the modify, delete and click handlers can get it back
			// from the selected row.
			this.dgvObjects.Rows[index].Tag = objct;
			foreach(Object obj in objct.Parameters.Values)
			{
				EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
				if(this.dgvObjects.Columns.Contains(param.Key))
				{
					this.dgvObjects.Rows[index].Cells[param.Key].Value = param.CellValue;
				}
			}
			// New rows are explicitly deselected, so that adding does not change which object the
			// button handlers act on.
			this.dgvObjects.Rows[index].Selected = false;
		}
        /// <summary>
        /// Builds lower-grid columns and rows the same way AddObject does, with one difference: for
        /// capture objects, the DTYPE value is recomputed from the object the capture entry refers
        /// to.
        /// </summary>
        public void AddCaptureSAPObject(EasyConnectObjects.GenericObject capture_SAP_Object)
        {
            if (this.dgvCapture_SAP.Columns.Count == 0)
            {
                for (int i = 0; i < capture_SAP_Object.Parameters.Count; i++)
                {
                    foreach (Object obj in capture_SAP_Object.Parameters.Values)
                    {
                        EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
                        if (param.RowColIndex == i)
                        {
                            this.dgvCapture_SAP.Columns.Add(param.Key, param.HeaderText);
                        }
                    }
                }
            }
            int index = this.dgvCapture_SAP.Rows.Add();
            this.dgvCapture_SAP.Rows[index].Tag = capture_SAP_Object;
            foreach (Object obj in capture_SAP_Object.Parameters.Values)
            {
                EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
                if (this.dgvCapture_SAP.Columns.Contains(param.Key))
                {
                    if (param.Key == "DTYPE")
                    {
                        if(capture_SAP_Object.ElementType == ElementType.CaptureObject)
                        {
                            // Searches the grandparent's children, which are the selected object's
                            // siblings, for the Object whose OBIS equals this entry's COBIS. If
                            // several match, the last one's data type wins.
                            foreach (EasyConnectObjects.GenericObject childobj in capture_SAP_Object.Parent.Parent.ChildList)
                            {
                                if (childobj.ElementType == ElementType.Object)
                                {
                                    if (((Parameter)childobj.Parameters["OBIS"]).XmlInnerText == ((Parameter)capture_SAP_Object.Parameters["COBIS"]).XmlInnerText)
                                    {
                                        // The result is stored in the parameter's CellValue, so
                                        // the model object changes, not just the grid cell.
                                        // ATTRID's cell value selects which attribute's data type
                                        // is asked for.
                                        param.CellValue = ((EasyConnectObjects.Protocols.Serial.DLMSSlaveCaptureObjects)capture_SAP_Object).getDataType(((Parameter)capture_SAP_Object.Parameters["ATTRID"]).CellValue, (EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects)childobj);
                                    }
                                }
                            }
                        }
                    }
                    // SAP entries and capture entries with no matching Object keep their stored
                    // DTYPE CellValue.
                    this.dgvCapture_SAP.Rows[index].Cells[param.Key].Value = param.CellValue;
                }
            }
            this.dgvCapture_SAP.Rows[index].Selected = false;
        }
		/// <summary>
		/// Either grid can be cleared on its own; the handlers here pass true for both.
		/// </summary>
		private void ClearSelection(bool clearObjects,bool clearCap_SAP)
		{
			if(clearObjects)
			{
				if(this.dgvObjects.SelectedRows != null)
				{
					foreach(Object obj in this.dgvObjects.SelectedRows)
					{
						DataGridViewRow row = (DataGridViewRow)obj;
						row.Selected = false;
					}
				}
			}
			if(clearCap_SAP)
			{
				if(this.dgvCapture_SAP.SelectedRows != null)
				{
					foreach(Object obj in this.dgvCapture_SAP.SelectedRows)
					{
						DataGridViewRow row = (DataGridViewRow)obj;
						row.Selected = false;
					}
				}
			}
		}

		/// <summary>
		/// isOBISCodeUsedInMapping method will check whether the OBIS code which is the identifier of this particular
		/// meter object, exists in the mapping? If so then this equipment mapping cannot be deleted. 
		/// </summary>
		/// <returns>True if equipment mapping is already present.</returns>
		private bool isOBISCodeUsedInMapping(EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects objects, string operation)
		{
			// In delete mode, an object referenced by any mapped row is refused by throwing. The
			// message names the OBIS header and value, and the calling handler's catch shows it.
			if(operation == "Delete")
			{
				foreach(EasyConnectObjects.GenericObject mappedObj in this.station.ChildList)
				{
					if(mappedObj.ElementType == ElementType.MappedRow &&
						((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).XmlInnerText == 
						((EasyConnectObjects.Parameter)mappedObj.Parameters["OBIS"]).XmlInnerText)
					{
						throw new Exception(Resource.youcannotdeletethisobject+
							((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).HeaderText + " '"+
							((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).XmlInnerText +"' "+
							Resource.isconfiguredinthemapping);
					}
				}
			}
			// In delete mode a mapped-row match has already thrown above, so in that mode this
			// loop only matters for the capture cleanup further down. In other modes the method
			// returns true at the first mapped row or capture entry that uses the OBIS.
			foreach(EasyConnectObjects.GenericObject childobj in this.station.ChildList)
			{
				if(childobj.ElementType == ElementType.MappedRow)
				{
					if(((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).XmlInnerText == 
						((EasyConnectObjects.Parameter)childobj.Parameters["OBIS"]).XmlInnerText)
					{
						if(operation == "Delete")
						{
							throw new Exception(Resource.youcannotdeletethisobject+
								((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).HeaderText + " '"+
								((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).XmlInnerText +"' "+
								Resource.isconfiguredinthemapping);
						}
						else
							return true;
					}
				}
				else if(childobj.ElementType == ElementType.Object)
				{
					// Only objects with ICLASS "7" own capture entries. Their COBIS is compared
					// with the OBIS of the object being checked.
					if(((EasyConnectObjects.Parameter)childobj.Parameters["ICLASS"]).XmlInnerText == "7")
					{
						for(int i=0;i<childobj.ChildList.Count;i++ )
						{
							EasyConnectObjects.GenericObject captureChildObj = childobj.ChildList[i];
							if(((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).XmlInnerText == 
								((EasyConnectObjects.Parameter)captureChildObj.Parameters["COBIS"]).XmlInnerText)
							{
								if(operation == "Delete")
								{
									// On delete, each capture entry that refers to this object is
									// announced and then removed, before the caller deletes the
									// object itself.
									MessageBox.Show(Resource.thisobjecthasbeenaddedasacaptureobject+
										((EasyConnectObjects.Parameter)captureChildObj.Parent.Parameters["OBIS"]).XmlInnerText,
										Resource.delete,
										MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
									this.protocolConfigCtrlr.DeleteElement(captureChildObj.Elementkey);
									// The same index is read again after each removal, so that an
									// entry that has moved into this slot of ChildList is still
									// checked.
									i--;
								}
								else
									return true;
							}
						}
					}
				}
			}
			// In delete mode the method either throws or returns false; it returns true only in
			// other modes.
			return false;
		}

		#region Form Events
		/// <summary>
		/// Clears the rows left selected after the grids were filled, so that no object is acted on
		/// before the user picks one.
		/// </summary>
		private void fclsObjectsTab_Load(object sender, EventArgs e)
		{
			try
			{
				ClearSelection(true,true);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnAddObject_Click(object sender, EventArgs e)
		{
			try
			{
				// An object can only be added when the station already has at least one
				// Association child. Otherwise the thrown message is shown by this handler's own
				// catch.
				bool flag = false;
				foreach(EasyConnectObjects.GenericObject childObj in station.ChildList)
				{
					if(childObj.ElementType == ElementType.Association)
					{
						flag = true;
						break;
					}
				}
				
				if(flag)
				{
					// This form is passed to the dialog together with the station and the element
					// type to create.
					fclsObjects fObjects = new fclsObjects(this,this.protocolConfigCtrlr,station,ElementType.Object);
					fObjects.ShowDialog();
				}
				else
				{
					throw new Exception(Resource.youcannotaddanobjectwithoutaddinganassociation);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnModifyObject_Click(object sender, EventArgs e)
		{
			try
			{
				// Exactly one row must be selected, because the dialog edits a single object.
				if(this.dgvObjects.SelectedRows == null || this.dgvObjects.SelectedRows.Count != 1)
				{
					MessageBox.Show(Resource.pleaseselectoneobjectformodify, Resource.object1
						,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}
				
				EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects objects = 
					(EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects)this.dgvObjects.SelectedRows[0].Tag;
				
				// Passing a value other than "Delete" makes the check return true instead of
				// throwing, so a mapped object can still be edited with its key fields locked.
				bool isUsed = this.isOBISCodeUsedInMapping(objects,Resource.modify);
				
				//Parameters should be maintained here in local hash table.
				Hashtable paramHash = new Hashtable();
				foreach(Object obj in objects.Parameters.Values)
				{
					EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
					EasyConnectObjects.Parameter newParam = new EasyConnectObjects.Parameter(param);
					paramHash.Add(newParam.Key,newParam);
				}

                #region if the object is meter,then add the required values into dropdown,based on the OBIS code in DTYPE of table
                ((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).DisplayList.Clear();
				
				//We have to add values based on the OBIS map,so calling this function separately
				objects.FillParameterDisplayList(((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]));
				// For an object already in use, ICLASS and OBIS are locked, and DTYPE stays
				// editable only if it already has a value.
				if(isUsed)
				{
					((EasyConnectObjects.Parameter)objects.Parameters["ICLASS"]).IsCellEnabled = false;
					((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).IsCellEnabled = false;
					if(((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).XmlInnerText != string.Empty)
					{
						((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).IsCellEnabled = true;
						// If more than one mapped row has this OBIS, the GPC of the last one is
						// used. An empty GPC leaves the full DTYPE list as
						// FillParameterDisplayList produced it.
						string gpcRegister = string.Empty;
						foreach(EasyConnectObjects.GenericObject childObj in this.station.ChildList)
						{
							if(childObj.ElementType == ElementType.MappedRow)
							{
								if(((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).XmlInnerText == 
									((EasyConnectObjects.Parameter)childObj.Parameters["OBIS"]).XmlInnerText)
								{
									gpcRegister = ((EasyConnectObjects.Parameter)childObj.Parameters["GPC"]).XmlInnerText;
								}
							}
						}

						if(!string.IsNullOrEmpty(gpcRegister))
						{
							// Narrows the DTYPE choices to those returned for this GPC register.
							// The list is rebuilt because the display list is cleared before the
							// narrowed entries are added back.
							ArrayList dataTypeList = objects.getDataTypeList(((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).DisplayList,
								gpcRegister);
							((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).DisplayList.Clear();
							foreach(GlobalData.ComboBoxRange comboRange in dataTypeList)
							{
								((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).DisplayList.Add(comboRange);
							}
						}
					}
					else
					{
						((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).IsCellEnabled = false;
					}
				}
				else
				{
					((EasyConnectObjects.Parameter)objects.Parameters["OBIS"]).IsCellEnabled = true;
					if(((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).XmlInnerText != string.Empty)
					{
						((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).IsCellEnabled = true;
					}
					else
						((EasyConnectObjects.Parameter)objects.Parameters["DTYPE"]).IsCellEnabled = false;
				}
                #endregion

				// The dialog receives the live object, not the copies in paramHash, and that is
				// why a cancel has to write the copies back.
				EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsModifyAssociation fObjects = 
					new EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsModifyAssociation(this.protocolConfigCtrlr,
					station,objects);
				if(fObjects.ShowDialog() == DialogResult.OK)
				{
					// Saves into the station, then copies each parameter's CellValue into the
					// selected row so that the grid matches the saved object.
					objects.Save(this.station, true);
					foreach(Object obj in objects.Parameters.Values)
					{
						EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
						if(this.dgvObjects.Columns.Contains(param.Key))
						{
							this.dgvObjects.Rows[this.dgvObjects.SelectedRows[0].Index].
								Cells[param.Key].Value = param.CellValue;
						}
					}
				}
				else
				{
					// Changes are applied to the parameters immediately by the dialog,
					// so on cancel they are reverted to the values kept above.
					foreach(Object obj in objects.Parameters.Values)
					{
						EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
						List<EasyConnectObjects.Parameter> prevSelectedChildParams = new List<EasyConnectObjects.Parameter>();
						// Each parameter is looked up in the snapshot by key; only values that
						// differ are written back. The child-parameter list returned through out
						// is not used.
						string strtag = ((EasyConnectObjects.Parameter)paramHash[param.Key]).XmlInnerText;
						if(param.XmlInnerText != strtag)
						{
							objects.ModifyParameter(param,strtag,out prevSelectedChildParams,UpdateType.INSERT);
						}
					}
					
				}
			}
			catch (Exception ex)
            {
				MessageBox.Show(ex.Message, Resource.error,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }	
		}

		private void btnDelObject_Click(object sender, EventArgs e)
		{
			try
			{
				// Several objects can be deleted at once; an empty selection is refused with a
				// message.
				if(this.dgvObjects.SelectedRows == null || this.dgvObjects.SelectedRows.Count < 1)
				{
					MessageBox.Show(Resource.pleaseselectoneormoreobjectsfordelete
						,Resource.objects,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}
				if(MessageBox.Show(Resource.doyouwanttodelete+" "+this.dgvObjects.SelectedRows.Count+Resource.objectss, 
					Resource.objects, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Rows are removed from the last selected index down, so that the indices
					// still to be visited stay valid as SelectedRows shrinks. If the check throws
					// for one object, objects already deleted stay deleted, and the rest are left
					// alone.
					for(int i = this.dgvObjects.SelectedRows.Count-1; i > -1 ; i--)
					{
						EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects objects = 
							(EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects)this.dgvObjects.SelectedRows[i].Tag;
						// Throws when the object is mapped; capture entries that refer to it are
						// deleted as a side effect before DeleteElement runs.
						this.isOBISCodeUsedInMapping(objects,"Delete");

						this.protocolConfigCtrlr.DeleteElement(objects.Elementkey);
						this.dgvObjects.Rows.Remove(this.dgvObjects.SelectedRows[i]);
					}
					// The lower grid may be showing children of a deleted object, so it is emptied
					// rather than refreshed.
					this.dgvCapture_SAP.Rows.Clear();
					this.ClearSelection(true,true);
				}
			}
			catch (Exception ex)
            {
				MessageBox.Show(ex.Message, Resource.error,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
		}

		private void btnAddCaptureObjects_Click(object sender, EventArgs e)
		{
			try
			{
				// Capture and SAP entries belong to one parent object, so exactly one upper row
				// must be selected.
				if(this.dgvObjects.SelectedRows == null || this.dgvObjects.SelectedRows.Count != 1)
				{
					MessageBox.Show(Resource.selectoneobjectforadding+ " "+((Button)sender).Text, ((Button)sender).Text,
						MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}
				EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects objects = 
					(EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects)this.dgvObjects.SelectedRows[0].Tag;
				// ICLASS "7" opens the capture-object dialog, and "17" opens the object dialog in
				// SAP mode. Any other value does nothing.
				if(((EasyConnectObjects.Parameter)objects.Parameters["ICLASS"]).XmlInnerText == "7")
				{
					fclsCaptureObjects CaptureObjects = new fclsCaptureObjects(this,station, 
						this.protocolConfigCtrlr,objects);
					CaptureObjects.ShowDialog();
				}
                else if (((EasyConnectObjects.Parameter)objects.Parameters["ICLASS"]).XmlInnerText == "17")
                {
                    fclsObjects fObjects = new fclsObjects(this, this.protocolConfigCtrlr, objects, ElementType.Sap);
                    fObjects.ShowDialog();
                }
			}
			catch (Exception ex)
            {
				MessageBox.Show(ex.Message, Resource.error,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
		}

		private void btnModifyCaptureObjects_Click(object sender, EventArgs e)
		{
			try
			{
				if(this.dgvCapture_SAP.SelectedRows == null || this.dgvCapture_SAP.SelectedRows.Count != 1)
				{
					// The button text was built as Resource.modify + " Sap Object", so cutting off
					// the length of Resource.modify leaves " Sap Object" for the message and the
					// caption.
					MessageBox.Show(Resource.pleaseselectone + " "+
						((Button)sender).Text.Substring(Resource.modify.Length),((Button)sender).Text.Substring(Resource.modify.Length)
						,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}
				// The cast expects an SAP entry. The modify button is hidden for capture objects,
				// and dgvCapture_SAP_CellClick enables it only for rows whose ICLASS is "17".
				EasyConnectObjects.Protocols.Serial.DLMSSlaveSAPList objects = 
					(EasyConnectObjects.Protocols.Serial.DLMSSlaveSAPList)this.dgvCapture_SAP.SelectedRows[0].Tag;

				//Parameters should be maintained here in local hash table.
				Hashtable paramHash = new Hashtable();
				foreach(Object obj in objects.Parameters.Values)
				{
					EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
					EasyConnectObjects.Parameter newParam = new EasyConnectObjects.Parameter(param);
					paramHash.Add(newParam.Key,newParam);
				}
				
				// Same snapshot-and-revert pattern as btnModifyObject_Click, except that nothing
				// is saved to the station on OK; only the grid row is refreshed.
				fclsObjects fObjects = new fclsObjects(this,this.protocolConfigCtrlr,station,objects);
				if(fObjects.ShowDialog() == DialogResult.OK)
				{
					foreach(Object obj in objects.Parameters.Values)
					{
						EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
						if(this.dgvCapture_SAP.Columns.Contains(param.Key))
						{
							this.dgvCapture_SAP.Rows[this.dgvCapture_SAP.SelectedRows[0].Index].
								Cells[param.Key].Value = param.CellValue;
						}
					}
				}
				else
				{
					// Changes are applied to the parameters immediately by the dialog,
					// so on cancel they are reverted to the values kept above.
					foreach(Object obj in objects.Parameters.Values)
					{
						EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)obj;
						List<EasyConnectObjects.Parameter> prevSelectedChildParams = new List<EasyConnectObjects.Parameter>();
						string strtag = ((EasyConnectObjects.Parameter)paramHash[param.Key]).XmlInnerText;
						if(param.XmlInnerText != strtag)
						{
							objects.ModifyParameter(param,strtag,out prevSelectedChildParams,UpdateType.INSERT);
						}
					}
					
				}
			}
			catch (Exception ex)
            {
				MessageBox.Show(ex.Message, Resource.error,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
		}
		
		/// <summary>
		/// Works for both capture and SAP entries, which is why the Tag is read as a GenericObject.
		/// </summary>
		private void btnDelCaptureObjects_Click(object sender, EventArgs e)
		{
			try
			{
				if(this.dgvCapture_SAP.SelectedRows == null || this.dgvCapture_SAP.SelectedRows.Count < 1)
				{
					MessageBox.Show(Resource.pleaseselectoneormoreobjectsfordelete
						,((Button)sender).Text.Substring(Resource.delete.Length),MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}
				// For example, a button text of Resource.delete + " Capture Objects" with three
				// rows selected asks to delete "3  Capture Objects(s)?".
				if(MessageBox.Show(Resource.doyouwanttodelete + " "+this.dgvCapture_SAP.SelectedRows.Count + " "+
					((Button)sender).Text.Substring(Resource.delete.Length)+"(s)?", 
					((Button)sender).Text.Substring(Resource.delete.Length), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Rows are removed last index first, for the same reason as in
					// btnDelObject_Click.
					for(int i = this.dgvCapture_SAP.SelectedRows.Count-1; i > -1 ; i--)
					{
						EasyConnectObjects.GenericObject cap_SAPobj = 
							(EasyConnectObjects.GenericObject)this.dgvCapture_SAP.SelectedRows[i].Tag;
						this.protocolConfigCtrlr.DeleteElement(cap_SAPobj.Elementkey);
						this.dgvCapture_SAP.Rows.Remove(this.dgvCapture_SAP.SelectedRows[i]);
					}
					this.ClearSelection(true,true);
				}
			}
			catch (Exception ex)
            {
				MessageBox.Show(ex.Message, Resource.error,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
		}

		private void dgvObjects_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// A RowIndex of -1 means the column header was clicked, which selects no object.
				if(e.RowIndex > -1)
				{
					DataGridViewRow row = (DataGridViewRow)this.dgvObjects.Rows[e.RowIndex];
					EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects objects = 
						(EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects)row.Tag;
					this.DisplayCapture_SAP_Objects(objects);
				}
			}
			catch (Exception ex)
            {
				MessageBox.Show(ex.Message, Resource.error,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
		}

		private void dgvCapture_SAP_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if(e.RowIndex > -1)
				{
					DataGridViewRow row = (DataGridViewRow)this.dgvCapture_SAP.Rows[e.RowIndex];
					EasyConnectObjects.GenericObject objects = 
						(EasyConnectObjects.GenericObject)row.Tag;

                    // The modify button is enabled only for entries whose ICLASS parameter is
                    // "17"; any other value disables it.
                    if (((EasyConnectObjects.Parameter)objects.Parameters["ICLASS"]).XmlInnerText == "17")
                        this.btnModifyCaptureObjects.Enabled = true;
                    else
                        this.btnModifyCaptureObjects.Enabled = false;
				}
			}
			catch (Exception ex)
            {
				MessageBox.Show(ex.Message, Resource.error,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing; the base Form handles the rest.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region InitializeComponent
		/// <summary>
		/// Localised sizes, positions and texts come from the form's resources through
		/// ApplyResources. Layout is suspended while the controls are built and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsObjectsTab));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitterTrigger = new System.Windows.Forms.SplitContainer();
            this.dgvObjects = new System.Windows.Forms.DataGridView();
            this.panTriggerBtns = new System.Windows.Forms.Panel();
            this.btnModifyObject = new System.Windows.Forms.Button();
            this.btnDelObject = new System.Windows.Forms.Button();
            this.btnAddObject = new System.Windows.Forms.Button();
            this.dgvCapture_SAP = new System.Windows.Forms.DataGridView();
            this.panTriggerActBtns = new System.Windows.Forms.Panel();
            this.btnModifyCaptureObjects = new System.Windows.Forms.Button();
            this.btnDelCaptureObjects = new System.Windows.Forms.Button();
            this.btnAddCaptureObjects = new System.Windows.Forms.Button();
            this.panTop = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panBtm = new System.Windows.Forms.Panel();
            this.splitterTrigger.Panel1.SuspendLayout();
            this.splitterTrigger.Panel2.SuspendLayout();
            this.splitterTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).BeginInit();
            this.panTriggerBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCapture_SAP)).BeginInit();
            this.panTriggerActBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitterTrigger
            // 
            resources.ApplyResources(this.splitterTrigger, "splitterTrigger");
            this.splitterTrigger.BackColor = System.Drawing.SystemColors.Control;
            this.splitterTrigger.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterTrigger.Name = "splitterTrigger";
            // 
            // splitterTrigger.Panel1
            // 
            resources.ApplyResources(this.splitterTrigger.Panel1, "splitterTrigger.Panel1");
            this.splitterTrigger.Panel1.Controls.Add(this.dgvObjects);
            this.splitterTrigger.Panel1.Controls.Add(this.panTriggerBtns);
            // 
            // splitterTrigger.Panel2
            // 
            resources.ApplyResources(this.splitterTrigger.Panel2, "splitterTrigger.Panel2");
            this.splitterTrigger.Panel2.Controls.Add(this.dgvCapture_SAP);
            this.splitterTrigger.Panel2.Controls.Add(this.panTriggerActBtns);
            // 
            // dgvObjects
            // 
            this.dgvObjects.AllowUserToAddRows = false;
            this.dgvObjects.AllowUserToDeleteRows = false;
            this.dgvObjects.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvObjects, "dgvObjects");
            this.dgvObjects.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvObjects.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvObjects.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvObjects.EnableHeadersVisualStyles = false;
            this.dgvObjects.Name = "dgvObjects";
            this.dgvObjects.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvObjects.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvObjects.RowHeadersVisible = false;
            this.dgvObjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvObjects.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvObjects_CellClick);
            // 
            // panTriggerBtns
            // 
            resources.ApplyResources(this.panTriggerBtns, "panTriggerBtns");
            this.panTriggerBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panTriggerBtns.Controls.Add(this.btnModifyObject);
            this.panTriggerBtns.Controls.Add(this.btnDelObject);
            this.panTriggerBtns.Controls.Add(this.btnAddObject);
            this.panTriggerBtns.Name = "panTriggerBtns";
            // 
            // btnModifyObject
            // 
            resources.ApplyResources(this.btnModifyObject, "btnModifyObject");
            this.btnModifyObject.Name = "btnModifyObject";
            this.btnModifyObject.UseVisualStyleBackColor = true;
            this.btnModifyObject.Click += new System.EventHandler(this.btnModifyObject_Click);
            // 
            // btnDelObject
            // 
            resources.ApplyResources(this.btnDelObject, "btnDelObject");
            this.btnDelObject.Name = "btnDelObject";
            this.btnDelObject.UseVisualStyleBackColor = true;
            this.btnDelObject.Click += new System.EventHandler(this.btnDelObject_Click);
            // 
            // btnAddObject
            // 
            resources.ApplyResources(this.btnAddObject, "btnAddObject");
            this.btnAddObject.Name = "btnAddObject";
            this.btnAddObject.UseVisualStyleBackColor = true;
            this.btnAddObject.Click += new System.EventHandler(this.btnAddObject_Click);
            // 
            // dgvCapture_SAP
            // 
            this.dgvCapture_SAP.AllowUserToAddRows = false;
            this.dgvCapture_SAP.AllowUserToDeleteRows = false;
            this.dgvCapture_SAP.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCapture_SAP, "dgvCapture_SAP");
            this.dgvCapture_SAP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCapture_SAP.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCapture_SAP.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvCapture_SAP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCapture_SAP.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvCapture_SAP.EnableHeadersVisualStyles = false;
            this.dgvCapture_SAP.Name = "dgvCapture_SAP";
            this.dgvCapture_SAP.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCapture_SAP.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvCapture_SAP.RowHeadersVisible = false;
            this.dgvCapture_SAP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCapture_SAP.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCapture_SAP_CellClick);
            // 
            // panTriggerActBtns
            // 
            resources.ApplyResources(this.panTriggerActBtns, "panTriggerActBtns");
            this.panTriggerActBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panTriggerActBtns.Controls.Add(this.btnModifyCaptureObjects);
            this.panTriggerActBtns.Controls.Add(this.btnDelCaptureObjects);
            this.panTriggerActBtns.Controls.Add(this.btnAddCaptureObjects);
            this.panTriggerActBtns.Name = "panTriggerActBtns";
            // 
            // btnModifyCaptureObjects
            // 
            resources.ApplyResources(this.btnModifyCaptureObjects, "btnModifyCaptureObjects");
            this.btnModifyCaptureObjects.Name = "btnModifyCaptureObjects";
            this.btnModifyCaptureObjects.UseVisualStyleBackColor = true;
            this.btnModifyCaptureObjects.Click += new System.EventHandler(this.btnModifyCaptureObjects_Click);
            // 
            // btnDelCaptureObjects
            // 
            resources.ApplyResources(this.btnDelCaptureObjects, "btnDelCaptureObjects");
            this.btnDelCaptureObjects.Name = "btnDelCaptureObjects";
            this.btnDelCaptureObjects.UseVisualStyleBackColor = true;
            this.btnDelCaptureObjects.Click += new System.EventHandler(this.btnDelCaptureObjects_Click);
            // 
            // btnAddCaptureObjects
            // 
            resources.ApplyResources(this.btnAddCaptureObjects, "btnAddCaptureObjects");
            this.btnAddCaptureObjects.Name = "btnAddCaptureObjects";
            this.btnAddCaptureObjects.UseVisualStyleBackColor = true;
            this.btnAddCaptureObjects.Click += new System.EventHandler(this.btnAddCaptureObjects_Click);
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Name = "panLeft";
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panBtm
            // 
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.Name = "panBtm";
            // 
            // fclsObjectsTab
            // 
            this.AcceptButton = this.btnAddObject;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitterTrigger);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "fclsObjectsTab";
            this.Load += new System.EventHandler(this.fclsObjectsTab_Load);
            this.splitterTrigger.Panel1.ResumeLayout(false);
            this.splitterTrigger.Panel2.ResumeLayout(false);
            this.splitterTrigger.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).EndInit();
            this.panTriggerBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCapture_SAP)).EndInit();
            this.panTriggerActBtns.ResumeLayout(false);
            this.panTriggerActBtns.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
