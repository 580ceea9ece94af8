/*
 * Drives the program's protocol configuration dialogs the way a user would, and reports what they
 * left in the configuration model as string arrays for the xUnit tests to compare.
 * ProtocolFormsFixture creates a ProtocolFormsHost in an application domain of its own and starts
 * it. Each public job then goes through Run, which executes it on the main window's thread while a
 * timer closes any message box and appends its text to the result. A typical job adds a converter
 * and a station through the shared ConfigurationController instance, builds the dialog or form,
 * and sets grid cells or combo boxes. It then calls private event handlers by reflection, reads
 * the station's children, and deletes the converter so the next job starts from the same
 * configuration. Jobs that need a modal dialog answered start an Answer timer before the call that
 * opens it, because that call does not return until the dialog is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The protocol forms' jobs, run on the main window's thread in an application domain of
    /// their own, as the main window's jobs are.
    /// </summary>
    public partial class ProtocolFormsHost : MainWindowHost
    {
        /// <summary>
        /// Runs a job on the window's thread. A message box that the job raises is closed (so a
        /// failing job fails instead of hanging) and its text is added to the job's result.
        /// </summary>
        private static T Run<T>(Func<T> step)
        {
            // Control.Invoke runs the delegate on the thread that owns the main window and blocks
            // the caller until it returns, so every dialog the job creates belongs to that
            // thread's message loop. The Func<T> cast is needed because Invoke takes a plain
            // Delegate, and its object result is cast back to T.
            return (T)fclsConfigurator.Instance().Invoke((Func<T>)(() =>
            {
                // Filled by the guard's ticks and read after the step returns; both run on the
                // window's thread, so no locking is needed.
                List<string> messages = new List<string>();
                // A Windows Forms timer: its Tick is raised by the window thread's message loop.
                // It therefore fires only while the step waits inside a modal loop such as
                // MessageBox.Show or ShowDialog, which is exactly when a box needs closing.
                Timer guard = new Timer();
                // Every 200 ms, so a message box stays up for at most about that long before it is
                // recorded and closed.
                guard.Interval = 200;
                guard.Tick += (s, e) =>
                {
                    // The open forms are copied into a list first, because closing a form removes
                    // it from Application.OpenForms and would change the collection during the
                    // loop.
                    foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    {
                        // Message boxes appear among OpenForms here and are recognised by a type
                        // name holding MessageBox. Hidden forms are skipped, so a box already
                        // closed is not recorded twice.
                        if (form.Visible && form.GetType().Name.Contains("MessageBox"))
                        {
                            // The box's text sits in the private field msgbox_text. When that
                            // field is not found, the window caption is recorded instead, so a box
                            // of another type still leaves a trace in the result.
                            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            messages.Add(text != null ? Convert.ToString(text.GetValue(form)) : form.Text);
                            // Closing ends the box's modal loop, so the step's MessageBox.Show
                            // call returns and the step carries on to its own result instead of
                            // waiting for a click that never comes.
                            form.Close();
                        }
                    }
                };
                guard.Start();
                try
                {
                    // The step runs synchronously; any boxes it raises are closed by the guard
                    // while the step waits in them.
                    object result = step();
                    // The texts of all boxes are joined with ' | '. For a string[] result they
                    // become one extra last element, e.g. AddRecipientTwice's three values plus
                    // 'message: …'. For a string result they are appended after ' message: '.
                    // Results of any other type come back unchanged, and the texts are dropped.
                    if (messages.Count > 0 && result is string[])
                        result = new List<string>((string[])result) { "message: " + string.Join(" | ", messages.ToArray()) }.ToArray();
                    else if (messages.Count > 0 && result is string)
                        result = result + " message: " + string.Join(" | ", messages.ToArray());
                    return (T)result;
                }
                finally
                {
                    // Stopped in finally, so a step that throws does not leave the guard closing
                    // the message boxes of later jobs.
                    guard.Stop();
                }
            }));
        }

        /// <summary>
        /// Adds a new converter of the given model with one station on it. device is handed back so
        /// the caller can delete the whole converter at the end.
        /// </summary>
        private static Station AddStation(ConverterList model, string protocol, ElementType stationType, out GenericObject device)
        {
            ConfigurationController cc = ConfigurationController.Instance();
            // AddConverter returns the new converter's key, which GetConverterObj turns into the
            // object itself.
            device = cc.GetConverterObj(cc.AddConverter(model));
            return AddStation(device, protocol, stationType);
        }

        /// <summary>
        /// Adds a channel of the protocol under the device's protocol configuration node, then a
        /// station of stationType under that channel, both typed with the same protocol. Calling it
        /// again on the same device adds a second channel, which is how the mapping jobs get a
        /// master and a slave side by side.
        /// </summary>
        private static Station AddStation(GenericObject device, string protocol, ElementType stationType)
        {
            ConfigurationController cc = ConfigurationController.Instance();
            string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
            TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol(protocol));
            TreeItem station = cc.AddConverterChilds(channel.key, stationType, ProtocolList.getProtocol(protocol));
            // The new station is looked up by the key AddConverterChilds returned; the cast
            // requires the protocol's station class to derive from Station.
            return (Station)cc.GetObject(station.key);
        }

        /// <summary>
        /// Signs the administrator in as the program's start does: an IEC 61850 server channel's
        /// SCL cell follows the signed-in user's rights.
        /// </summary>
        private static void SignIn()
        {
            // Signs in only when nobody is signed in yet, so several jobs calling it in the same
            // domain sign in once.
            if (ApplicationData.currentUser == null)
                ApplicationData.usrMgmtController.userLogIn("Admin", "Admin");
        }

        /// <summary>
        /// Sets the displayed value of every row with the given key in the dialog's dgvParameters
        /// grid, in the value column; a key with no row changes nothing. Each row's Tag is read as
        /// a Parameter, so the grid must hold only parameter rows.
        /// </summary>
        private static void SetCell(Form dialog, string key, string displayText)
        {
            DataGridView dgv = (DataGridView)dialog.Controls.Find("dgvParameters", true)[0];
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (((Parameter)row.Tag).Key == key)
                    row.Cells[dgvParamFns.colParamValue].Value = displayText;
            }
        }

        /// <summary>
        /// The slave's lists (ASDU type, masks) start empty: the user picks the first entry.
        /// </summary>
        private static void PickFirstOfEmptyLists(Form map)
        {
            // Goes over the mapping dialog's parameter grid, whose rows carry their Parameter in
            // Tag.
            foreach (DataGridViewRow gridRow in ((DataGridView)map.Controls.Find("dgvParameters", true)[0]).Rows)
            {
                Parameter param = (Parameter)gridRow.Tag;
                // Fills only enabled combo cells that are still empty and have at least one entry,
                // each with its first entry's display text, as a user picking the first entry
                // would. Cells that already hold a value, or whose list is empty, are left for the
                // caller.
                if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled && param.XmlInnerText == string.Empty && param.DisplayList.Count > 0)
                    SetCell(map, param.Key, ((ComboBoxRange)param.DisplayList[0]).displayText);
            }
        }

        /// <summary>
        /// Saves the project, opens it again as File Open does and hands each row of the opened
        /// stations to visit; the opened devices are deleted afterwards.
        /// </summary>
        private static void SaveReopenAndVisitRows(Action<GenericObject> visit)
        {
            // The temp file name carries a fresh GUID, so jobs running one after another never
            // reopen each other's project.
            ConfigurationController cc = ConfigurationController.Instance();
            string file = Path.Combine(Path.GetTempPath(), "protforms-" + Guid.NewGuid().ToString("N") + ".ecc");
            // Saves the whole configuration the controller holds, not only the calling job's
            // device.
            cc.SaveConfiguration(file);
            // OpenConfiguration is private on the main window, so it is invoked by reflection with
            // the file path, as File Open would pass it. Afterwards the controller holds the
            // objects read back from the file, which is what the visitor then sees.
            typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
            // The file is needed only while opening, so it is deleted straight after.
            File.Delete(file);
            // Walks devices, their protocol channels, the channels' stations and the stations'
            // children. visit receives every child of a station, so it must filter for the rows it
            // wants by type or parameters.
            foreach (GenericObject opened in cc.GetAllDevices())
            {
                foreach (GenericObject channel in opened.GetChild(ElementType.ProtocolConfiguration).ChildList)
                    foreach (GenericObject station in channel.ChildList)
                        foreach (GenericObject row in station.ChildList)
                            visit(row);
                // Each opened device is deleted once visited, so the next job does not find it.
                cc.DeleteElement(opened.Elementkey);
            }
        }

        /// <summary>
        /// Types a value into a parameter's cell as the user does; the dialog's OK ends the edit,
        /// or with leave the user moves on to another row.
        /// </summary>
        private static void Type(Form dialog, string key, string text, string grid = "dgvParameters", bool leave = false)
        {
            // The dialog is shown first, because a grid without a window gives BeginEdit no
            // editing control to create.
            dialog.Show();
            // grid names the grid to type into, since some dialogs use a name other than
            // dgvParameters.
            DataGridView dgv = (DataGridView)dialog.Controls.Find(grid, true)[0];
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Column 1 is taken as the value cell. When several rows share the key, the last
                // one ends up current; when none does, the current cell is left as it was.
                if (((Parameter)row.Tag).Key == key)
                    dgv.CurrentCell = row.Cells[1];
            }
            // Remembered so that leave can move to a row other than the one typed in.
            int typedRow = dgv.CurrentCell.RowIndex;
            // BeginEdit(true) opens the cell's editing control with its text selected. Setting the
            // control's Text changes what the user would have typed, without committing it to the
            // cell yet.
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = text;
            // Moving the current cell to another row commits the typed text, as a user leaving the
            // row does. The target is row 1 when the typed row is 0, otherwise row 0; e.g. text
            // typed in row 2 is committed by moving to row 0. The grid needs at least two rows for
            // this.
            if (leave)
                dgv.CurrentCell = dgv.Rows[typedRow == 0 ? 1 : 0].Cells[1];
        }

        /// <summary>
        /// Picks a value in a parameter's combo cell and commits it as the combo's
        /// SelectionChangeCommitted does (Mono's grid shows no editing control for combo cells).
        /// </summary>
        private static void Choose(Form dialog, string key, string text)
        {
            // Finds the combo cell by key, sets it, then calls the dialog's commit handler as a
            // user's pick would.
            DataGridView dgv = (DataGridView)dialog.Controls.Find("dgvParameters", true)[0];
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Unlike SetCell, rows whose Tag is not a Parameter are skipped.
                if (row.Tag is Parameter && ((Parameter)row.Tag).Key == key)
                {
                    // Mono's grid stays on the row's first cell on the first move into a freshly
                    // shown grid, and its edit of a combo cell has no control: end it.
                    dgv.CurrentCell = row.Cells[dgvParamFns.colParamValue];
                    dgv.CurrentCell = row.Cells[dgvParamFns.colParamValue];
                    // The edit opened by the move is ended before the value is set, so the cell
                    // takes the value directly instead of through an editing control.
                    dgv.EndEdit();
                    // The choice is written as display text into the value cell of the matching
                    // row.
                    row.Cells[dgvParamFns.colParamValue].Value = text;
                }
            }
            // A new combo editing control bound to the grid is passed as sender. A handler that
            // reaches the grid through its sender therefore finds the row just set as the current
            // cell.
            DataGridViewComboBoxEditingControl combo = new DataGridViewComboBoxEditingControl();
            combo.EditingControlDataGridView = dgv;
            // The handler is called by name through Click, which finds it on the dialog's own
            // class or on a base class. It is called even when no row matched the key.
            Click(dialog, "dgvComboBox_SelectionChangeCommitted", combo);
        }

        /// <summary>The tab of type T among the tabs of a station's form.</summary>
        private static T Tab<T>(Control form) where T : Control
        {
            // Depth-first search: returns the control itself when it is of type T, otherwise the
            // first match among its children in their order, or null when there is none.
            // OpenDnpTcpSlaveHoldingAMapping relies on the null to report a missing tab.
            if (form is T)
                return (T)form;
            foreach (Control c in form.Controls)
            {
                T found = Tab<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void Click(Form dialog, string handler, object sender)
        {
            Type type = dialog.GetType();
            MethodInfo method = null;
            // GetMethod with NonPublic and Instance does not return private methods declared on a
            // base class. The search therefore climbs the hierarchy from the dialog's own type
            // until a class declares the handler.
            while (method == null && type != null)
            {
                method = type.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
                type = type.BaseType;
            }
            // The handler must exist in some class of the hierarchy; otherwise method stays null
            // and the call throws a NullReferenceException. An exception thrown by the handler
            // itself reaches the caller wrapped in a TargetInvocationException. The handler
            // receives sender and EventArgs.Empty, as a click would give it.
            method.Invoke(dialog, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>
        /// For handlers called with no sender, such as the dialogs' OK and Save buttons.
        /// </summary>
        private static void Click(Form dialog, string handler)
        {
            Click(dialog, handler, null);
        }

        /// <summary>
        /// Adds a trigger to a Modbus TCP master through its dialog, then a trigger action through
        /// the tab's add-action button. Returns the trigger dialog's result, the stored TGRON
        /// value, the trigger grid's row count, the action's TPADDR and the action grid's row
        /// count.
        /// </summary>
        public string[] AddTrigger()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "Modbus_TCP_Master", ElementType.MasterStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                // The tab is built without a station form; the trigger dialog receives it, so the
                // new trigger is listed in the tab's grid.
                fclsTabTrigger tab = new fclsTabTrigger(ctrl, station);
                TriggerOrTriggerAction dialog = new TriggerOrTriggerAction(tab, ctrl, station, ElementType.Trigger);
                // Cells take display texts, and each parameter stores its own value for them. The
                // TGRON read below is therefore compared by the test with a stored code, not with
                // this text.
                SetCell(dialog, "TGRON", "Write Command and Block");
                SetCell(dialog, "TGROBJTYP", "Single Commands");
                SetCell(dialog, "TGRFUNTYP", "Force Single Coil");
                Click(dialog, "btnOK_Click");
                // The station's first Trigger child, or null if the OK click did not add one; the
                // result then shows 'none'.
                Trigger trigger = (Trigger)station.GetChild(ElementType.Trigger);
                DataGridView grid = (DataGridView)tab.Controls.Find("dgvTrigger", true)[0];
                // The trigger's action, added from the tab with the trigger chosen.
                grid.ClearSelection();
                // Clearing the selection first leaves exactly the new trigger's row selected when
                // the action dialog opens.
                grid.Rows[0].Selected = true;
                // The timer must be running before the click below, because that click opens the
                // action dialog modally and returns only after the answer's OK closes it.
                Timer answer = Answer<TriggerOrTriggerAction>(action =>
                {
                    SetCell(action, "TPOBJTYP", "Single Commands");
                    SetCell(action, "TPFUNTYP", "Force Single Coil");
                    SetCell(action, "TPADDR", "10");
                    Click(action, "btnOK_Click");
                });
                Click(tab, "btnAddTriggerAct_Click");
                // Answer stops its own timer when it answers; this Stop covers the case where no
                // action dialog ever appeared.
                answer.Stop();
                GenericObject triggerAction = trigger == null ? null : trigger.GetChild(ElementType.TriggerAction);
                // A missing trigger or action shows as 'none' or 'no action' instead of throwing,
                // so a failed step is reported through the assertion's comparison.
                string[] result = { dialog.DialogResult.ToString(), trigger == null ? "none" : ((Parameter)trigger.Parameters["TGRON"]).XmlInnerText, grid.Rows.Count.ToString(),
                    triggerAction == null ? "no action" : ((Parameter)triggerAction.Parameters["TPADDR"]).XmlInnerText, ((DataGridView)tab.Controls.Find("dgvTriggerAct", true)[0]).Rows.Count.ToString() };
                // Deleting the converter removes its stations and everything added to them, so
                // jobs do not see each other's devices.
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Shared tail of the single-dialog jobs: clicks OK, reads the key parameter of the
        /// station's first child of the given type and the tab grid's row count, then deletes the
        /// converter. Returns [DialogResult, stored value or 'none', row count], all read before
        /// the delete.
        /// </summary>
        private static string[] AddElement(GenericObject device, Station station, Form tab, fclsElementDialog dialog, ElementType type, string grid, string key)
        {
            Click(dialog, "btnOK_Click");
            GenericObject element = station.GetChild(type);
            DataGridView dgv = (DataGridView)tab.Controls.Find(grid, true)[0];
            string[] result = { dialog.DialogResult.ToString(), element == null ? "none" : ((Parameter)element.Parameters[key]).XmlInnerText, dgv.Rows.Count.ToString() };
            ConfigurationController.Instance().DeleteElement(device.Elementkey);
            return result;
        }

        /// <summary>
        /// Adds a schedule to a file-transfer slave, then a folder under that schedule through a
        /// second dialog whose parent is the schedule.
        /// </summary>
        public string[] AddSchedule()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "FileTransfer_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                fclsTabSizeLimit tab = new fclsTabSizeLimit(ctrl, station);
                fclsScheduleORFolder dialog = new fclsScheduleORFolder(tab, ctrl, station, ElementType.Schedule);
                SetCell(dialog, "SMODE", "Daily");
                Click(dialog, "btnOK_Click");
                // Read without a null check: the folder dialog below needs the schedule as its
                // parent.
                GenericObject schedule = station.GetChild(ElementType.Schedule);
                fclsScheduleORFolder folderDialog = new fclsScheduleORFolder(tab, ctrl, schedule, ElementType.Folder);
                SetCell(folderDialog, "FLDNAME", "logs");
                Click(folderDialog, "btnOK_Click");
                GenericObject folder = schedule.GetChild(ElementType.Folder);
                // dgvTask is the size-limit tab's grid; the test expects one row after both
                // dialogs.
                string[] result = { dialog.DialogResult.ToString(), ((Parameter)schedule.Parameters["SMODE"]).XmlInnerText, folderDialog.DialogResult.ToString(),
                    folder == null ? "none" : ((Parameter)folder.Parameters["FLDNAME"]).XmlInnerText, ((DataGridView)tab.Controls.Find("dgvTask", true)[0]).Rows.Count.ToString() };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        public string[] AddRecipient()
        {
            return Run(() =>
            {
                GenericObject device;
                // A RALBETO slave's recipient dialog takes a phone number and a name; AddElement
                // reads RECNAME back.
                Station station = AddStation(ConverterList.SYNC211, "RALBETO_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                fclsTabRecipient tab = new fclsTabRecipient(ctrl, station);
                fclsAddRecipients dialog = new fclsAddRecipients(tab, ctrl, station, ElementType.Recipient);
                SetCell(dialog, "PHNO", "9876543210");
                SetCell(dialog, "RECNAME", "Control room");
                return AddElement(device, station, tab, dialog, ElementType.Recipient, "dgvRecipient", "RECNAME");
            });
        }

        /// <summary>
        /// Adds two recipients with the same phone number through two dialogs on the same tab. The
        /// test expects the first dialog to end OK and the second to stay at None, with the
        /// refusal's message appended by Run, and one Recipient child.
        /// </summary>
        public string[] AddRecipientTwice()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "RALBETO_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                fclsTabRecipient tab = new fclsTabRecipient(ctrl, station);
                fclsAddRecipients first = new fclsAddRecipients(tab, ctrl, station, ElementType.Recipient);
                SetCell(first, "PHNO", "9876543210");
                Click(first, "btnOK_Click");
                fclsAddRecipients second = new fclsAddRecipients(tab, ctrl, station, ElementType.Recipient);
                SetCell(second, "PHNO", "9876543210");
                Click(second, "btnOK_Click");
                // Counts every Recipient child, so a second one that got through would show as 2.
                string[] result = { first.DialogResult.ToString(), second.DialogResult.ToString(),
                    station.ChildList.FindAll(c => c is Recipient).Count.ToString() };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        public string[] AddAddress()
        {
            return Run(() =>
            {
                GenericObject device;
                // A C37118 slave on the PDC model is the stream station the address belongs to.
                Station station = AddStation(ConverterList.SYNC3000S12R6PDC, "C_37118_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                tabAddress tab = new tabAddress(ctrl, station);
                // The stream station may already list addresses when its tab is built, so the
                // count before the dialog is kept.
                int before = ((DataGridView)tab.Controls.Find("dgvAddress", true)[0]).Rows.Count;
                fclsAddress dialog = new fclsAddress(tab, ctrl, station);
                SetCell(dialog, "CMDPORTNUMBER", "4800");
                string[] result = AddElement(device, station, tab, dialog, ElementType.Address, "dgvAddress", "CMDPORTNUMBER");
                // The third value becomes the number of rows the dialog added; e.g. 2 rows after
                // and 1 before gives '1'.
                result[2] = (Convert.ToInt32(result[2]) - before).ToString();
                return result;
            });
        }

        public string[] AddUserList()
        {
            return Run(() =>
            {
                GenericObject device;
                // User lists hang under a file-transfer slave, like schedules.
                Station station = AddStation(ConverterList.SYNC211, "FileTransfer_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                fclsTabUserList tab = new fclsTabUserList(ctrl, station);
                fclsAddUserList dialog = new fclsAddUserList(tab, ctrl, station, ElementType.UserList);
                SetCell(dialog, "UNAME", "operator");
                return AddElement(device, station, tab, dialog, ElementType.UserList, "dgvUserList", "UNAME");
            });
        }

        public string[] AddProfileRow()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                // The Profile node and the profile form are made before the add-row dialog is
                // built, in the same order AddProfileRows uses.
                ConfigurationController.Instance().AddConverterChilds(station.Elementkey, ElementType.Profile, station.ProtocolType);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                ctrl.GetProfileAndMappingForm(station, true);
                fclsAddRow dialog = new fclsAddRow(ctrl, station.Elementkey);
                // The dialog's current row before saving. After the save it is checked as a child
                // of the station, and the dialog is expected to offer a different, new row.
                Row first = dialog.CurrentRow;
                SetCell(dialog, "ASDU", "Single Indications");
                SetCell(dialog, "ADDRESS", "100");
                SetCell(dialog, "NPOINTS", "2");
                Click(dialog, "btnSave_Click");
                // ADDRESS and NPOINTS are read from the saved row object itself, so they show the
                // values that reached the model.
                string[] result = { station.ChildList.Contains(first) ? "saved" : "not saved", ((Parameter)first.Parameters["ADDRESS"]).XmlInnerText,
                    ((Parameter)first.Parameters["NPOINTS"]).XmlInnerText, dialog.CurrentRow != first ? "next row" : "same row" };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Chooses Channel Healthiness in the add-row dialog of a new device's Globals Master,
        /// first with no channel to pick, then again once a Modbus RTU master channel is added.
        /// </summary>
        public string[] AddChannelHealthiness()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                // A new converter's Globals node holds channels of its own; the one with the
                // GlobalMaster protocol has the station as its first child.
                Station station = (Station)device.GetChild(ElementType.ProtocolConfiguration).GetChild(ElementType.Globals).ChildList
                    .Find(c => c.ProtocolType == ProtocolList.getProtocol("GlobalMaster")).ChildList[0];
                fclsAddRow dialog = new fclsAddRow(cc.getProtocolConfigurationCntrlr(station.Elementkey), station.Elementkey);
                // The current row's GNAME and CHNNAME parameters are taken before any cell is set
                // and read again after each set, so the result shows what the dialog did to them.
                Parameter name = (Parameter)dialog.CurrentRow.Parameters["GNAME"];
                Parameter channel = (Parameter)dialog.CurrentRow.Parameters["CHNNAME"];
                // With no channel yet, this choice is expected to be refused: the test wants GNAME
                // back to empty, with the refusal's message appended by Run.
                SetCell(dialog, "GNAME", "Channel Healthiness");
                List<string> result = new List<string> { "GNAME '" + name.XmlInnerText + "'" };
                // Adding a Modbus RTU master channel gives the channel list one entry, after which
                // the same choice is expected to stay.
                cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                SetCell(dialog, "GNAME", "Channel Healthiness");
                // The channel count is the number of entries the CHNNAME list offers after the
                // second choice.
                result.Add("GNAME '" + name.XmlInnerText + "', channels " + channel.DisplayList.Count);
                cc.DeleteElement(device.Elementkey);
                return result.ToArray();
            });
        }

        /// <summary>
        /// Adds CPU Usage and CPU Alarm rows to a new device's Globals Master, then deletes the CPU
        /// Usage row from the profile page and answers No to the delete question.
        /// </summary>
        public string[] CancelDeleteOfCpuUsageRow()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                Station station = (Station)device.GetChild(ElementType.ProtocolConfiguration).GetChild(ElementType.Globals).ChildList
                    .Find(c => c.ProtocolType == ProtocolList.getProtocol("GlobalMaster")).ChildList[0];
                ProtocolConfigCtrlr ctrl = cc.getProtocolConfigurationCntrlr(station.Elementkey);
                ctrl.GetProfileAndMappingForm(station, true);
                // One add-row dialog saves both rows; after each save it moves on to a new row, as
                // AddProfileRow checks.
                fclsAddRow add = new fclsAddRow(ctrl, station.Elementkey);
                foreach (string name in new[] { "CPU Usage", "CPU Alarm" })
                {
                    SetCell(add, "GNAME", name);
                    Click(add, "btnSave_Click");
                }
                // The station's profile form is asked for again, and it now lists the rows added.
                Form profile = ctrl.GetProfileAndMappingForm(station, true);
                DataGridView rows = (DataGridView)profile.Controls.Find("dgvRows", true)[0];
                rows.ClearSelection();
                // Only rows whose GNAME is CPU Usage end up selected; the CPU Alarm row stays
                // unselected.
                foreach (DataGridViewRow row in rows.Rows)
                    row.Selected = ((Parameter)((Row)row.Tag).Parameters["GNAME"]).XmlInnerText == "CPU Usage";
                string shown;
                // DevicesTests.AnswerMessageBox runs the delete and answers its question No, so no
                // row should be removed.
                DevicesTests.AnswerMessageBox(() => { Click(profile, "btnDelRow_Click"); return true; }, out shown, "No");
                List<string> result = new List<string>();
                // Every Row child's GNAME is returned; the test only checks that both names are
                // still among them.
                foreach (GenericObject child in station.ChildList)
                    if (child is Row)
                        result.Add(((Parameter)child.Parameters["GNAME"]).XmlInnerText);
                cc.DeleteElement(device.Elementkey);
                return result.ToArray();
            });
        }

        /// <summary>Adds profile rows of single indications at the given addresses to an IEC 104 master.</summary>
        private static ProtocolConfigCtrlr AddProfileRows(Station master, params string[] addresses)
        {
            // The Profile node, the controller and the profile form are set up once. With no
            // addresses only this set-up happens, which ModifyOffsetMapAndReopen uses before
            // adding a row of its own.
            ConfigurationController.Instance().AddConverterChilds(master.Elementkey, ElementType.Profile, master.ProtocolType);
            ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(master.Elementkey);
            ctrl.GetProfileAndMappingForm(master, true);
            fclsAddRow add = new fclsAddRow(ctrl, master.Elementkey);
            // Each address becomes a one-point Single Indications row, saved through the same
            // dialog, which moves to a new row after each save; e.g. '100', '200' give two rows.
            foreach (string address in addresses)
            {
                SetCell(add, "ASDU", "Single Indications");
                SetCell(add, "ADDRESS", address);
                SetCell(add, "NPOINTS", "1");
                Click(add, "btnSave_Click");
            }
            return ctrl;
        }

        /// <summary>
        /// Maps a profile row of an IEC 104 master to an IEC 104 slave of the same device after the
        /// mapping dialog, opened on the first profile row, stepped to the second.
        /// </summary>
        public string[] MapProfileRow()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                Station slave = AddStation(device, "IEC_104_Slave", ElementType.SlaveStation);
                ProtocolConfigCtrlr ctrl = AddProfileRows(master, "100", "200");
                // The profile form's grid holds the rows whose Tags are the Row objects the
                // mapping dialog steps through.
                Form profile = ctrl.GetProfileAndMappingForm(master, true);
                DataGridView rows = (DataGridView)profile.Controls.Find("dgvRows", true)[0];
                rows.ClearSelection();
                // The first grid row is selected and passed to the dialog, so the dialog starts
                // there and its Previous button is expected to be disabled.
                rows.Rows[0].Selected = true;
                fclsMapRow map = new fclsMapRow(ctrl, (Row)rows.Rows[0].Tag, slave, true, false);
                Button previous = (Button)map.Controls.Find("btnPrevious", true)[0];
                string first = previous.Enabled ? "previous enabled" : "first row";
                // One handler serves Previous and Next and is given the Next button as sender.
                // After the step the dialog is on the grid's second row, and Previous is expected
                // to be enabled.
                Click(map, "btnPreviousOrNext_Click", map.Controls.Find("btnNext", true)[0]);
                SetCell(map, "ADDRESS", "300");
                SetCell(map, "NPOINTS", "1");
                // Lists of the slave row that start empty get their first entry, as a user would
                // pick them.
                PickFirstOfEmptyLists(map);
                Click(map, "btnSave_Click");
                // The slave's first MappedRow child; its MapFrom is compared by reference with the
                // Row in the grid's second row.
                Row mapped = (Row)slave.GetChild(ElementType.MappedRow);
                // The test also expects the slave to hold a Mapping node after this first mapped
                // row is saved.
                string[] result = { first, previous.Enabled ? "previous enabled" : "first row", map.DialogResult.ToString(),
                    mapped == null ? "none" : mapped.MapFrom == rows.Rows[1].Tag ? "mapped from the second row" : "mapped from another row",
                    slave.GetChild(ElementType.Mapping) != null ? "Mapping node" : "no Mapping node" };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Opens a DLMS slave as the main window does (which gives it its default association) and
        /// adds a second association with a description typed into its grid.
        /// </summary>
        public string[] AddAssociation()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "DLMSSlave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                // GetStationForm builds the station's form as the main window does, which gives
                // the slave its default association; the association tab is found inside that
                // form.
                Form form = ctrl.GetStationForm(station);
                EasyConnect.Configuration.ProtocolConfiguration.fclsAssociationTab tab = Tab<EasyConnect.Configuration.ProtocolConfiguration.fclsAssociationTab>(form);
                EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation dialog =
                    new EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation(tab, ctrl, station, ElementType.Association);
                SetCell(dialog, "OBIS", "0.0.40.0.2.255");
                // DESC goes through Type, which shows the dialog and leaves the edit open; the OK
                // click below ends it.
                Type(dialog, "DESC", "Meter reader");
                Click(dialog, "btnOK_Click");
                // The last Association child is the one just added; the default one comes first.
                GenericObject added = station.ChildList.FindLast(c => c.ElementType == ElementType.Association);
                // The test expects two grid rows: the default association and the new one.
                string[] result = { dialog.DialogResult.ToString(), ((Parameter)added.Parameters["DESC"]).XmlInnerText,
                    ((DataGridView)tab.Controls.Find("dgvAssociation", true)[0]).Rows.Count.ToString() };
                // Type showed the dialog, so it is closed here; the station form is disposed after
                // the converter is deleted.
                dialog.Close();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                form.Dispose();
                return result;
            });
        }

        /// <summary>
        /// Adds an association to a DLMS slave that already has an object: the object gets the
        /// association's access rights and its access-rights dialog opens.
        /// </summary>
        public string[] AddAssociationToStationWithObject()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "DLMSSlave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                Form form = ctrl.GetStationForm(station);
                // The object is added first, so the association added next has an object to give
                // its access rights to.
                fclsObjects data = new fclsObjects(Tab<fclsObjectsTab>(form), ctrl, station, ElementType.Object);
                SetCell(data, "OBIS", "1.0.1.8.0.255");
                Click(data, "btnOK_Click");
                GenericObject obj = station.ChildList.FindLast(c => c.ElementType == ElementType.Object);
                EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation dialog = new EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation(
                    Tab<EasyConnect.Configuration.ProtocolConfiguration.fclsAssociationTab>(form), ctrl, station, ElementType.Association);
                SetCell(dialog, "OBIS", "0.0.40.0.2.255");
                Click(dialog, "btnOK_Click");
                // The access-rights parameter key is PERM followed by the new association's
                // number, e.g. PERM2 for number 2.
                string perm = "PERM" + ((DLMSSlaveAssociation)dialog.Element).AsociationNo;
                string opened;
                try
                {
                    // Building the modify dialog is the check, and it is disposed at once. An
                    // exception's message becomes the third value instead of failing the job.
                    new fclsModifyAssociation(ctrl, station, obj).Dispose();
                    opened = "opens";
                }
                catch (Exception ex)
                {
                    opened = ex.Message;
                }
                // Whether the object now holds the new association's access-rights parameter, as
                // 'True' or 'False'.
                string[] result = { dialog.DialogResult.ToString(), obj.Parameters.ContainsKey(perm).ToString(), opened };
                dialog.Close();
                data.Close();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                form.Dispose();
                return result;
            });
        }

        /// <summary>
        /// An IEC 61850 client whose SCL file holds one IED with a data set, a report and a GOOSE
        /// control block and a disturbance recorder, opened as the main window opens it.
        /// </summary>
        private static Form OpenClientWithScl(out IEC61850ClientStation station, out ProtocolConfigCtrlr ctrl, out GenericObject device)
        {
            // An IEC 61850 client station on a SYNC3000S16R2 converter.
            station = (IEC61850ClientStation)AddStation(ConverterList.SYNC3000S16R2, "IEC61850_Client", ElementType.MasterStation, out device);
            // The station's SCL folder is created first, since the file is written into it.
            Directory.CreateDirectory(station.SCLFileDir);
            // The SCL text gives one IED with logical device LD0, whose LLN0 holds data set DS1,
            // report control brcbA with report ID R1 and GOOSE control gcbA. It also has a
            // disturbance recorder node RDRE1 whose RcdMade data object has a stVal status
            // attribute. The report, GOOSE, file-transfer and dynamic data set jobs pick from
            // these.
            File.WriteAllText(Path.Combine(station.SCLFileDir, "bay.scd"),
                "<SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\"><IED name=\"IED1\"><AccessPoint name=\"AP1\"><Server><LDevice inst=\"LD0\"><LN0 lnClass=\"LLN0\" inst=\"\" lnType=\"T\">" +
                "<DataSet name=\"DS1\"><FCDA ldInst=\"LD0\" lnClass=\"XCBR\" lnInst=\"1\" fc=\"ST\" doName=\"Pos\" daName=\"stVal\"/></DataSet>" +
                "<ReportControl name=\"brcbA\" datSet=\"DS1\" rptID=\"R1\" buffered=\"true\"><RptEnabled max=\"1\"/></ReportControl>" +
                "<GSEControl name=\"gcbA\" datSet=\"DS1\" appID=\"G1\" confRev=\"1\"/>" +
                "</LN0><LN lnClass=\"RDRE\" inst=\"1\" lnType=\"R\"/></LDevice></Server></AccessPoint></IED>" +
                "<DataTypeTemplates><LNodeType id=\"T\" lnClass=\"LLN0\"/><LNodeType id=\"R\" lnClass=\"RDRE\"><DO name=\"RcdMade\" type=\"SPS\"/></LNodeType>" +
                "<DOType id=\"SPS\" cdc=\"SPS\"><DA name=\"stVal\" fc=\"ST\" bType=\"BOOLEAN\"/></DOType></DataTypeTemplates></SCL>");
            ((Parameter)station.Parameters["SCLNAME"]).XmlInnerText = "bay.scd";
            ((Parameter)station.Parameters["IEDNAME"]).XmlInnerText = "IED1";
            // SCLNAME and IEDNAME are written straight into the parameters before the form is
            // built, so the form reads this file and IED when it opens.
            ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
            // The form is returned undisposed; each caller disposes it when done.
            return ctrl.GetStationForm(station);
        }

        /// <summary>
        /// Adds a report control block of an IEC 61850 client from the IED's SCL file: logical
        /// device, node, block and its static data set are chosen in the dialog as the user does.
        /// </summary>
        public string[] AddReportControlBlock()
        {
            return Run(() =>
            {
                IEC61850ClientStation station;
                ProtocolConfigCtrlr ctrl;
                GenericObject device;
                Form form = OpenClientWithScl(out station, out ctrl, out device);
                // The report tab inside the client's form receives the block and keeps the list of
                // report IDs.
                fclsRCBTab tab = Tab<fclsRCBTab>(form);
                fclsReportControl dialog = new fclsReportControl(tab, ctrl, station);
                // Each combo takes its first entry in turn: logical device, then node, then block;
                // the data set is left static.
                dialog.cmbLogicalDevice.SelectedIndex = 0;
                dialog.cmbLNode.SelectedIndex = 0;
                dialog.cmbRCBName.SelectedIndex = 0;
                dialog.cmbDSType.SelectedItem = "Static";
                Click(dialog, "btnSave_Click");
                GenericObject rcb = station.GetChild(ElementType.RCB);
                // RptTag is the block's stored reference, and rptIDList holds the report IDs the
                // tab knows, expected to be R1 from the SCL.
                string[] result = { dialog.DialogResult.ToString(), rcb == null ? "none" : ((Parameter)rcb.Parameters["RptTag"]).XmlInnerText,
                    string.Join(",", tab.rptIDList.ToArray()), ((DataGridView)tab.Controls.Find("dgvRCB", true)[0]).Rows.Count.ToString() };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a report control block of an IEC 61850 client with a dynamic data set: in the data
        /// set dialog the recorder node of the SCL file is chosen and one of its data objects
        /// added to the set.
        /// </summary>
        public string[] AddDynamicDataset()
        {
            return Run(() =>
            {
                IEC61850ClientStation station;
                ProtocolConfigCtrlr ctrl;
                GenericObject device;
                Form form = OpenClientWithScl(out station, out ctrl, out device);
                fclsRCBTab tab = Tab<fclsRCBTab>(form);
                fclsReportControl dialog = new fclsReportControl(tab, ctrl, station);
                dialog.cmbLogicalDevice.SelectedIndex = 0;
                dialog.cmbLNode.SelectedIndex = 0;
                dialog.cmbRCBName.SelectedIndex = 0;
                // With a dynamic data set, the members come from the data set dialog answered
                // below.
                dialog.cmbDSType.SelectedItem = "Dynamic";
                Timer answer = Answer<fclsDataSet>(ds =>
                {
                    ((ComboBox)Field(ds, "cmbLDevice")).SelectedItem = "IED1LD0";
                    // Setting SelectedItem in code does not raise SelectionChangeCommitted, which
                    // fires only on user changes, so each combo's handler is called right after it
                    // is set.
                    Click(ds, "cmbLDevice_SelectionChangeCommitted");
                    ((ComboBox)Field(ds, "cmbLNode")).SelectedItem = "RDRE1";
                    Click(ds, "cmbLNode_SelectionChangeCommitted");
                    ((ListView)Field(ds, "lstVwLNodeTags")).Items["IED1LD0/RDRE1$ST$RcdMade"].Selected = true;
                    // The list item keyed by the full reference (logical device, node, functional
                    // constraint, data object) is selected, then added. IED1LD0 is the IED name
                    // followed by the device instance, and RDRE1 is the node's class and instance.
                    Click(ds, "btnAdd_Click");
                    ds.txtDSName.Text = "Recorder";
                    Click(ds, "btnOK_Click");
                });
                // Opens the data set dialog modally; the answer fills it and clicks its OK, after
                // which the handler returns.
                Click(dialog, "btnDataSet_Click");
                answer.Stop();
                Click(dialog, "btnSave_Click");
                ReportControlBlock rcb = (ReportControlBlock)station.GetChild(ElementType.RCB);
                // DatasetNeme carries the name typed, Recorder, and FcdaTags the references added,
                // joined with commas.
                string[] result = { dialog.DialogResult.ToString(), rcb == null ? "none" : rcb.DatasetNeme + " " + string.Join(",", rcb.FcdaTags.ToArray()) };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// A PDC master opened as the main window opens it, with a configuration file of two PMUs
        /// retrieved and set as the station's file, as the retrieve menu does.
        /// </summary>
        private static Form OpenPdcMaster(string configFile, out C37118MasterStation station, out ProtocolConfigCtrlr ctrl, out GenericObject device)
        {
            // A C37118 master on the PDC model. Its station form is built before the retrieval, as
            // the main window has it open when the retrieve menu is used.
            station = (C37118MasterStation)AddStation(ConverterList.SYNC3000S12R6PDC, "C_37118_Master", ElementType.MasterStation, out device);
            ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
            Form form = ctrl.GetStationForm(station);
            EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsRetrieveC37118Profile retrieve =
                new EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsRetrieveC37118Profile(ctrl, station);
            // SourceFile names the configuration file that Retrieve brings into the station.
            retrieve.SourceFile = configFile;
            retrieve.Retrieve();
            List<Parameter> changed;
            // FILENAME is set through the controller's ModifyParameter, with the file's name only,
            // not its path.
            ctrl.ModifyParameter(station.Elementkey, (Parameter)station.Parameters["FILENAME"], Path.GetFileName(configFile), out changed, UpdateType.MODIFY);
            return form;
        }

        public string[] AddPmuDataset(string configFile)
        {
            return Run(() =>
            {
                C37118MasterStation station;
                ProtocolConfigCtrlr ctrl;
                GenericObject device;
                Form form = OpenPdcMaster(configFile, out station, out ctrl, out device);
                EasyConnect.Configuration.ProtocolConfiguration.fclsDatasetTab tab = Tab<EasyConnect.Configuration.ProtocolConfiguration.fclsDatasetTab>(form);
                EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsPMUConfigDialog dialog =
                    new EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsPMUConfigDialog(ctrl, station, tab, false);
                // SetChosen ticks PMU2 in the dialog's PMU list. The dialog is built with false
                // here and no dataset, while the modify calls below pass true with the dataset.
                dialog.SetChosen("PMU2", true);
                Click(dialog, "btnOK_Click");
                // Each dataset becomes its PMU names joined with '+', and datasets are separated
                // by commas; e.g. datasets [PMU1, PMU2] and [PMU2] give 'PMU1+PMU2,PMU2'.
                List<string> pmus = station.DataSetCollection.DatasetCollection.ConvertAll(d => string.Join("+", d.pmuList.ConvertAll(p => p.pmuName).ToArray()));
                // The test expects 'PMU2' as the station's dataset and two rows in the tab's grid,
                // the new dataset being listed after the super dataset.
                string[] result = { dialog.DialogResult.ToString(), string.Join(",", pmus.ToArray()), ((DataGridView)tab.Controls.Find("dgvDataset", true)[0]).Rows.Count.ToString() };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// A dataset of PMU1 modified in its dialog: IA unticked, an empty VA Scaling refused, then
        /// VA Scaling 100 and Latitude 12.5; returns the saved dataset's ticked phasors with their
        /// scaling, its latitude, and the phasor ticks that the dialog lists when opened again.
        /// </summary>
        public string[] ModifyPmuDataset(string configFile)
        {
            return Run(() =>
            {
                C37118MasterStation station;
                ProtocolConfigCtrlr ctrl;
                GenericObject device;
                Form form = OpenPdcMaster(configFile, out station, out ctrl, out device);
                EasyConnect.Configuration.ProtocolConfiguration.fclsDatasetTab tab = Tab<EasyConnect.Configuration.ProtocolConfiguration.fclsDatasetTab>(form);
                EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsPMUConfigDialog dialog =
                    new EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsPMUConfigDialog(ctrl, station, tab, false);
                dialog.SetChosen("PMU1", true);
                Click(dialog, "btnOK_Click");
                // The dataset just added is taken as the first of the station's collection and
                // reopened in the dialog with true and the dataset.
                C37118MasterDataSet dataset = station.DataSetCollection.DatasetCollection[0];
                dialog = new EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsPMUConfigDialog(ctrl, station, tab, true, dataset);
                DataGridView phasors = (DataGridView)dialog.Controls.Find("dgvPhasors", true)[0];
                // Column 0 is the phasor's tick; unticking row 1 drops the second phasor, which is
                // IA in the tests' PDC file.
                phasors.Rows[1].Cells[0].Value = false;
                // Column 5 is the scaling. An empty value is set first and is expected to be
                // refused with a message that Run appends; then 100 is set.
                phasors.Rows[0].Cells[5].Value = string.Empty;
                phasors.Rows[0].Cells[5].Value = "100";
                foreach (DataGridViewRow row in ((DataGridView)dialog.Controls.Find("dgvPMU", true)[0]).Rows)
                {
                    // The PMU grid lists a parameter's name in column 0 and its value in column 1;
                    // the Latitude row gets 12.5.
                    if (Convert.ToString(row.Cells[0].Value) == "Latitude")
                        row.Cells[1].Value = "12.5";
                }
                Click(dialog, "btnOK_Click");
                C37118MasterPMU pmu = dataset.getPMU("PMU1");
                // Only phasors with Status '1' count as ticked, each written as its name plus
                // SCALE, e.g. 'VA 100'.
                List<string> saved = pmu.c37PhasorObjList.FindAll(p => p.Status == "1").ConvertAll(p => p.Name + " " + ((Parameter)p.Parameters["SCALE"]).XmlInnerText);
                // A third dialog on the same dataset shows what the saved state lists: column 4
                // holds the phasor name and column 0 its tick. This gives 'VA True,IA False' when
                // the untick was kept.
                dialog = new EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsPMUConfigDialog(ctrl, station, tab, true, dataset);
                List<string> ticks = new List<string>();
                foreach (DataGridViewRow row in ((DataGridView)dialog.Controls.Find("dgvPhasors", true)[0]).Rows)
                    ticks.Add(row.Cells[4].Value + " " + row.Cells[0].Value);
                string[] result = { string.Join(",", saved.ToArray()), ((Parameter)pmu.Parameters["PMULAT"]).XmlInnerText, string.Join(",", ticks.ToArray()) };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        public string[] AddPdcEvent(string configFile)
        {
            return Run(() =>
            {
                C37118MasterStation station;
                ProtocolConfigCtrlr ctrl;
                GenericObject device;
                Form form = OpenPdcMaster(configFile, out station, out ctrl, out device);
                EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsEventConfigPanel panel =
                    Tab<EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsEventConfigPanel>(form);
                // Adds an empty event row to the panel's grid; its cells are then filled by column
                // name.
                Click(panel, "btnAdd_Click");
                DataGridView grid = (DataGridView)panel.Controls.Find("dgvEvents", true)[0];
                grid.Rows[0].Cells["STN"].Value = "PMU1";
                grid.Rows[0].Cells["DESC"].Value = "Over frequency";
                // SaveEvents writes the grid's rows into the station's EventCollection, whose
                // first entry is read without a check, so an empty collection throws.
                panel.SaveEvents();
                PDCEvents saved = station.EventCollection[0];
                string[] result = { station.EventCollection.Count.ToString(), saved.PMU, saved.Desc };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Answers the first dialog of type T that the job opens modally; a dialog left unanswered
        /// is closed after 20 seconds, so the job fails instead of hanging.
        /// </summary>
        private static Timer Answer<T>(Action<T> answer) where T : Form
        {
            // Polls every 100 ms.
            Timer timer = new Timer();
            timer.Interval = 100;
            // The deadline is counted from when the timer is created, not from when the dialog
            // opens.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied before any form is closed, as in Run.
                foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    // Only visible top-level forms other than the main window count. A form of
                    // type T is answered even after the deadline. Once the deadline has passed,
                    // any other such form is closed instead, so a dialog of the wrong type cannot
                    // leave the job waiting.
                    if (form.Visible && form.TopLevel && form != fclsConfigurator.Instance() && (form is T || DateTime.Now > deadline))
                    {
                        // Stopped before answering, so the answer runs only once. An answer that
                        // opens a modal dialog of its own, as AddGcb's does, pumps messages, and a
                        // timer still running would answer again inside that loop.
                        timer.Stop();
                        if (form is T)
                            answer((T)form);
                        else
                            form.Close();
                        // Each timer handles at most one form, then stays stopped.
                        return;
                    }
                }
            };
            timer.Start();
            // Returned so the caller can stop it once the opening call returns, in case no
            // matching dialog ever appeared.
            return timer;
        }

        private static object Field(object owner, string name)
        {
            // Reads a private instance field declared on the object's own runtime class; the field
            // must be declared there, as a base class's private field is not found.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Adds a shift to the logic expression of a logic interface master's new row through the
        /// shift-bits pop-up, answered as the user does.
        /// </summary>
        public string ShiftBitsIntoLogicExpression()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "LogicInterface_Master", ElementType.MasterStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                fclsLogicInterfaceMasterRow dialog = new fclsLogicInterfaceMasterRow(ctrl, station, ctrl.getDeviceController());
                Button shiftRight = null;
                // The shift-right button is found by its '>>' caption among the bottom panel's
                // controls; if several have that caption, the last one wins.
                foreach (Control c in dialog.Controls.Find("pnlBtm", true)[0].Controls)
                    if (c.Text == ">>")
                        shiftRight = (Button)c;
                Timer answer = Answer<EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.LogicInterface.fclsLogicShiftBitsPopup>(popup =>
                {
                    ((TextBox)Field(popup, "txtboxBits")).Text = "4";
                    ((Button)Field(popup, "btnOk")).PerformClick();
                });
                // The expression handler gets the >> button as sender and opens the shift-bits
                // pop-up modally. The answer types 4 and presses OK, and the test expects the
                // row's logic expression to read '>>4'.
                Click(dialog, "btnExpression_Click", shiftRight);
                answer.Stop();
                string result = ((Parameter)dialog.CurrentRow.Parameters[LogicInterfaceMasterRow.P_LOGXEXP]).XmlInnerText;
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a DNP3 secure-authentication user in the secure-authentication tab of a DNP3 TCP
        /// slave opened as the main window opens it.
        /// </summary>
        public string[] AddSecureAuthUser()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "DNP_TCP_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                Form form = ctrl.GetStationForm(station);
                tabDNPSlaveSA tab = Tab<tabDNPSlaveSA>(form);
                // The tab's private dnpSA object is the parent the secure-authentication user is
                // added under.
                GenericObject dnpSA = (GenericObject)Field(tab, "dnpSA");
                fclsAddUser dialog = new fclsAddUser(ctrl, dnpSA, tab, ctrl.getDeviceController());
                SetCell(dialog, "AUTHUSRNUM", "5");
                Click(dialog, "btnOK_Click");
                // The parent's first SecureAuthUser child, or 'none' when the dialog added
                // nothing.
                GenericObject user = dnpSA.ChildList.Find(c => c is SecureAuthUser);
                string[] result = { dialog.DialogResult.ToString(), user == null ? "none" : ((Parameter)user.Parameters["AUTHUSRNUM"]).XmlInnerText,
                    ((DataGridView)tab.Controls.Find("dgvUserConf", true)[0]).Rows.Count.ToString() };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Opens a DNP3 TCP slave as the main window opens it after a master's row was mapped to
        /// it, so it already holds its Mapping node.
        /// </summary>
        public string OpenDnpTcpSlaveHoldingAMapping()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "DNP_TCP_Slave", ElementType.SlaveStation, out device);
                // The Mapping node is made as the first mapped row's save makes it.
                ConfigurationController.Instance().GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)).LoadElement(station, ElementType.Mapping, null, null, 0);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                // The form is built only after the Mapping node exists, which is the case this job
                // checks.
                Form form = ctrl.GetStationForm(station);
                // 'opened' needs both the station's EVENTCONFIGRTN child and a
                // secure-authentication tab inside the form; Tab returns null when the form has no
                // such tab.
                string result = station.IsChildExists(ElementType.EVENTCONFIGRTN) && Tab<tabDNPSlaveSA>(form) != null ? "opened" : "not opened";
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a file-transfer tag of an IEC 61850 client, picking the disturbance recorder node of
        /// its SCL file.
        /// </summary>
        public string[] AddFileTransferTag()
        {
            return Run(() =>
            {
                IEC61850ClientStation station;
                ProtocolConfigCtrlr ctrl;
                GenericObject device;
                Form form = OpenClientWithScl(out station, out ctrl, out device);
                EasyConnect.Configuration.ProtocolConfiguration.fclsFileTransferTab tab = Tab<EasyConnect.Configuration.ProtocolConfiguration.fclsFileTransferTab>(form);
                EasyConnect.Configuration.ProtocolConfiguration.fclsFileTransfer dialog = new EasyConnect.Configuration.ProtocolConfiguration.fclsFileTransfer(tab, ctrl, station);
                // FhTag takes RDRE1, the disturbance recorder node of the SCL file written by
                // OpenClientWithScl.
                SetCell(dialog, "FhTag", "RDRE1");
                Click(dialog, "btnOK_Click");
                GenericObject tag = station.ChildList.Find(c => c is IEC61850ClientFileTransfer);
                string[] result = { dialog.DialogResult.ToString(), tag == null ? "none" : ((Parameter)tag.Parameters["FhTag"]).XmlInnerText };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Attaches a special function to the point of a profile row in the device's special
        /// functions panel, opened as the main window opens it.
        /// </summary>
        public string[] AddSpecialFunction()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                ProtocolConfigCtrlr ctrl = AddProfileRows(master, "100");
                // The station's first ProfileRow child, whose channel, station and row numbers
                // make up the point reference below.
                Row row = (Row)master.GetChild(ElementType.ProfileRow);
                EasyConnect.Configuration.ProtocolConfiguration.fclsSpecialFunctionPanel panel =
                    EasyConnect.Configuration.ProtocolConfiguration.fclsSpecialFunctionPanel.Instance(ctrl.getDeviceController());
                EasyConnect.Configuration.ProtocolConfiguration.fclsSpecialFunctionRow dialog =
                    new EasyConnect.Configuration.ProtocolConfiguration.fclsSpecialFunctionRow(panel, ctrl, (Row)null);
                // The point reference is 'C', the channel number, 'N', the station number, 'R',
                // the row number and 'O0'; e.g. channel 1, station 1, row 2 gives 'C1N1R2O0'.
                string point = "C" + ((Channel)master.Parent).ChannelNo + "N" + master.StationNo + "R" + row.RowNumber + "O0";
                SetCell(dialog, SpecialFunction.P_FUNCTION, SpecialFunction.BATTERYCHARGESTATUS);
                SetCell(dialog, SpecialFunction.P_OFFSETNUM, point);
                Click(dialog, "btnOK_Click");
                // The keys of addedSpFunctions, joined, show every point a function is attached
                // to.
                string[] result = { dialog.DialogResult.ToString(), string.Join(",", new List<string>(ctrl.getDeviceController().addedSpFunctions.Keys).ToArray()),
                    ((DataGridView)panel.Controls.Find("dgvSpecialFunctions", true)[0]).Rows.Count.ToString() };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                // The key text is compared with the point here and replaced by a fixed phrase when
                // equal, so the assertion does not depend on the channel, station and row numbers.
                return new[] { result[0], result[1] == point ? "attached to its point" : result[1], result[2] };
            });
        }

        /// <summary>
        /// Adds a GOOSE control block of an IEC 61850 client from the blocks of its SCL file.
        /// </summary>
        public string[] AddGooseControlBlock()
        {
            return Run(() =>
            {
                IEC61850ClientStation station;
                ProtocolConfigCtrlr ctrl;
                GenericObject device;
                Form form = OpenClientWithScl(out station, out ctrl, out device);
                fclsGCBTab tab = Tab<fclsGCBTab>(form);
                // GetAllGCBInFile supplies the GOOSE control blocks the SCL file declares for the
                // dialog's combos.
                fclsGCB dialog = new fclsGCB(tab, ctrl, station, station.GetAllGCBInFile());
                dialog.cmbLogicalDevice.SelectedIndex = 0;
                dialog.cmbGCBName.SelectedIndex = 0;
                Click(dialog, "btnSave_Click");
                GenericObject gcb = station.ChildList.Find(c => c is GCB);
                // Domain and DataSet of the saved block, expected to be IED1LD0 and LLN0$DS1.
                string[] result = { dialog.DialogResult.ToString(), gcb == null ? "none" : ((Parameter)gcb.Parameters["Domain"]).XmlInnerText + " " + ((Parameter)gcb.Parameters["DataSet"]).XmlInnerText,
                    ((DataGridView)tab.Controls.Find("dgvGCB", true)[0]).Rows.Count.ToString() };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Types the access point name into the data concentrator's server configuration, opened
        /// as the data concentrator opens it.
        /// </summary>
        public string TypeServerAccessPoint()
        {
            return Run(() =>
            {
                // The data concentrator form is created on its own, without a device, to supply
                // ServerDetails to the server configuration form; both forms are disposed when the
                // job returns.
                using (EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850DataConcentrator dc =
                    new EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850DataConcentrator())
                using (EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850ServerConfiguration server =
                    new EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850ServerConfiguration(dc.ServerDetails))
                {
                    // The server form names its grid dgvparametrs, and leave moves to another row,
                    // so the typed access point is committed without any OK click.
                    Type(server, "ACCESSPT", "AP_Main", "dgvparametrs", true);
                    // Read from dc.ServerDetails, the object the server form was given, to show
                    // the edit reached it.
                    return ((Parameter)dc.ServerDetails.Parameters["ACCESSPT"]).CellValue;
                }
            });
        }

        /// <summary>
        /// Auto-maps the two profile rows of an IEC 104 master to an IEC 104 slave of the same
        /// device.
        /// </summary>
        public string[] AutoMapProfile()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                Station slave = AddStation(device, "IEC_104_Slave", ElementType.SlaveStation);
                ProtocolConfigCtrlr ctrl = AddProfileRows(master, "100", "200");
                fclsAutoMap dialog = new fclsAutoMap(ctrl, master, slave);
                // Auto-maps with the dialog's defaults; exceptionFlag is returned as text, and the
                // test expects False.
                Click(dialog, "btnOK_Click");
                List<string> mappedFrom = new List<string>();
                // For each MappedRow child, the ADDRESS of its source row is taken.
                foreach (GenericObject child in slave.ChildList)
                    if (child.ElementType == ElementType.MappedRow)
                        mappedFrom.Add(((Parameter)((Row)child).MapFrom.Parameters["ADDRESS"]).XmlInnerText);
                // Sorted as text, so the order in which rows were mapped does not matter. Text
                // order puts '100' before '200' before '65535'; note that '1000' would also come
                // before '200'.
                mappedFrom.Sort();
                string[] result = { dialog.exceptionFlag.ToString(), dialog.DialogResult.ToString(), string.Join(",", mappedFrom.ToArray()) };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a second association to a DLMS slave, selects it and then the default one, and
        /// deletes the selection from the tab, answering Yes and OK. The result: the association
        /// count the station keeps, the rows left, the messages.
        /// </summary>
        public string[] DeleteAssociationWithTheDefaultOne()
        {
            // Not run through Run: this job answers its message boxes with Yes or OK instead of
            // closing them, and collects every text itself.
            return (string[])fclsConfigurator.Instance().Invoke((Func<string[]>)(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "DLMSSlave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                Form form = ctrl.GetStationForm(station);
                EasyConnect.Configuration.ProtocolConfiguration.fclsAssociationTab tab = Tab<EasyConnect.Configuration.ProtocolConfiguration.fclsAssociationTab>(form);
                EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation dialog =
                    new EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation(tab, ctrl, station, ElementType.Association);
                SetCell(dialog, "OBIS", "0.0.40.0.2.255");
                // The added association makes two rows in the tab's grid, the default one first.
                Click(dialog, "btnOK_Click");
                dialog.Close();
                DataGridView grid = (DataGridView)tab.Controls.Find("dgvAssociation", true)[0];
                grid.ClearSelection();
                // Both rows end up selected, the new one first and then the default one.
                grid.Rows[1].Selected = true;
                grid.Rows[0].Selected = true;
                List<string> seen = new List<string>();
                // A Windows Forms timer like Run's guard, ticking every 50 ms while the delete
                // handler waits in its message boxes.
                Timer answer = new Timer();
                answer.Interval = 50;
                answer.Tick += (s, e) =>
                {
                    foreach (Form box in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    {
                        if (!box.Visible || !box.GetType().Name.Contains("MessageBox"))
                            continue;
                        // The text is read from the private msgbox_text field, the same field Run
                        // reads.
                        seen.Add(Convert.ToString(box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box)));
                        // Setting DialogResult on a modal form closes it with that result. Button
                        // captions are compared with '&' removed, so '&Yes' matches; a box with a
                        // Yes button gets Yes, any other gets OK.
                        box.DialogResult = System.Linq.Enumerable.Any(System.Linq.Enumerable.OfType<Button>(box.Controls), b => b.Text.Replace("&", "") == "Yes") ? DialogResult.Yes : DialogResult.OK;
                    }
                };
                answer.Start();
                try
                {
                    // Deletes the selected associations; the timer answers every box the handler
                    // raises.
                    Click(tab, "btnDelAssociation_Click");
                }
                finally
                {
                    answer.Stop();
                }
                // NASCN is the association count the station keeps. The test expects it and the
                // grid's row count to be 1, and does not check the texts.
                string[] result = { ((Parameter)station.Parameters["NASCN"]).XmlInnerText, grid.Rows.Count.ToString(), string.Join(" | ", seen) };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                form.Dispose();
                return result;
            }));
        }

        /// <summary>
        /// Adds two objects and an association to a DLMS slave through their dialogs, then changes
        /// the first object's description in its modify dialog.
        /// </summary>
        public string[] ModifyObjectBesideAddedOnes()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "DLMSSlave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                Form form = ctrl.GetStationForm(station);
                // A new objects dialog for each OBIS code, each on the tab found afresh in the
                // same form, and each closed after its OK.
                foreach (string obis in new[] { "1.0.1.8.0.255", "1.0.2.8.0.255" })
                {
                    fclsObjects data = new fclsObjects(Tab<fclsObjectsTab>(form), ctrl, station, ElementType.Object);
                    SetCell(data, "OBIS", obis);
                    Click(data, "btnOK_Click");
                    data.Close();
                }
                EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation dialog = new EasyConnect.Configuration.ProtocolConfiguration.fclsAssociation(
                    Tab<EasyConnect.Configuration.ProtocolConfiguration.fclsAssociationTab>(form), ctrl, station, ElementType.Association);
                SetCell(dialog, "OBIS", "0.0.40.0.2.255");
                Click(dialog, "btnOK_Click");
                dialog.Close();
                // The first Object child, the one with 1.0.1.8.0.255, is the one modified.
                GenericObject obj = station.ChildList.Find(c => c.ElementType == ElementType.Object);
                fclsModifyAssociation modify = new fclsModifyAssociation(ctrl, station, obj);
                // DESC is typed into the modify dialog's general grid, and leave commits it before
                // OK.
                Type(modify, "DESC", "Import energy", "dgvAssociationGeneral", true);
                Click(modify, "btnOK_Click");
                string[] result = { modify.DialogResult.ToString(), ((Parameter)obj.Parameters["DESC"]).XmlInnerText };
                modify.Close();
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a data object and a profile generic object to a DLMS slave in its objects tab, and
        /// captures the data object's first attribute in the profile.
        /// </summary>
        public string[] AddCaptureObject()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "DLMSSlave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                Form form = ctrl.GetStationForm(station);
                fclsObjectsTab tab = Tab<fclsObjectsTab>(form);
                fclsObjects data = new fclsObjects(tab, ctrl, station, ElementType.Object);
                SetCell(data, "OBIS", "1.0.1.8.0.255");
                Click(data, "btnOK_Click");
                fclsObjects profile = new fclsObjects(tab, ctrl, station, ElementType.Object);
                // ICLASS 7 is set before the OBIS code of the second object, the profile generic
                // that the capture dialog works on.
                SetCell(profile, "ICLASS", "7");
                SetCell(profile, "OBIS", "1.0.99.1.0.255");
                Click(profile, "btnOK_Click");
                // The last Object child is the profile object just added.
                GenericObject profileObject = station.ChildList.FindLast(c => c.ElementType == ElementType.Object);
                fclsCaptureObjects capture = new fclsCaptureObjects(tab, station, ctrl, (EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSSlaveObjects)profileObject);
                // Shown as the tab's ShowDialog shows it: Mono's list view selects no item before it has a window.
                capture.Show();
                ((ComboBox)Field(capture, "cmbOBISCode")).SelectedIndex = 0;
                ((ListView)Field(capture, "lstVwAttributes")).Items[0].Selected = true;
                // The first OBIS entry and first attribute chosen above are added to the capture
                // list, then saved with OK.
                Click(capture, "btnAdd_Click");
                Click(capture, "btnOK_Click");
                GenericObject captured = profileObject.GetChild(ElementType.CaptureObject);
                // The test expects the captured object's COBIS to equal the data object's OBIS,
                // and one row in the capture grid.
                string[] result = { data.DialogResult.ToString(), profile.DialogResult.ToString(), capture.DialogResult.ToString(),
                    captured == null ? "none" : ((Parameter)captured.Parameters["COBIS"]).XmlInnerText,
                    ((DataGridView)tab.Controls.Find("dgvCapture_SAP", true)[0]).Rows.Count.ToString() };
                capture.Close();
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a digital point of a SEL master's data file in the SEL row dialog, as the main
        /// window opens it, and reads the saved row back from the station.
        /// </summary>
        public string[] AddSELMasterRow()
        {
            return Run(() =>
            {
                GenericObject device;
                // A SEL master station; its profile node is added before its data file is set up.
                SELMasterStation station = (SELMasterStation)AddStation(ConverterList.SYNC211, "SEL_Master", ElementType.MasterStation, out device);
                ConfigurationController.Instance().AddConverterChilds(station.Elementkey, ElementType.Profile, station.ProtocolType);
                ((Parameter)station.Parameters["DATAFILE"]).XmlInnerText = "relay.txt";
                Directory.CreateDirectory(station.FileDir);
                // The data file holds one digital block with a single point, BRK1, which the
                // ADDRESS choice below takes. station.File is the path the station reports for its
                // data file.
                File.WriteAllText(station.File, "Digital A5D1:\nBRK1        0\nEnd\n");
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                Form profile = ctrl.GetProfileAndMappingForm(station, true);
                fclsSELMasterRow dialog = new fclsSELMasterRow(ctrl, station);
                // Shown because Choose works on a grid that has a window.
                dialog.Show();
                // The cells are chosen in the order a user fills them, each committed through the
                // dialog's handler before the next is picked.
                Choose(dialog, "MSGTYPE", "Regular");
                Choose(dialog, "OT", "Digital");
                Choose(dialog, "ADDRESS", "BRK1");
                Choose(dialog, "MAG_EVENT", "Enable");
                Click(dialog, "btnSave_Click");
                List<string> rows = new List<string>();
                // MSGTYPE is read as its display value, OT and ADDRESS as stored values, giving
                // e.g. 'Regular Digital BRK1'.
                foreach (GenericObject child in station.ChildList)
                    if (child is SELMasterRow)
                        rows.Add(((Parameter)child.Parameters["MSGTYPE"]).CellValue + " " + ((Parameter)child.Parameters["OT"]).XmlInnerText + " " + ((Parameter)child.Parameters["ADDRESS"]).XmlInnerText);
                dialog.Close();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                // The station's own status rows come first; the row added is the last one.
                return new[] { rows[rows.Count - 1] };
            });
        }

        /// <summary>
        /// Adds a point of a SEL master's data file, saves the project and opens it again; then
        /// selects the file upload trigger and, after it, the added point, and deletes them from
        /// the profile's context menu, answering Yes. Gives the ADDRESS of each row kept.
        /// </summary>
        public string[] ContextDeleteOfSelTriggerWithAnotherRow()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device;
                SELMasterStation station = (SELMasterStation)AddStation(ConverterList.SYNC211, "SEL_Master", ElementType.MasterStation, out device);
                cc.AddConverterChilds(station.Elementkey, ElementType.Profile, station.ProtocolType);
                ((Parameter)station.Parameters["DATAFILE"]).XmlInnerText = "relay.txt";
                Directory.CreateDirectory(station.FileDir);
                File.WriteAllText(station.File, "Digital A5D1:\nBRK1        0\nEnd\n");
                ProtocolConfigCtrlr ctrl = cc.getProtocolConfigurationCntrlr(station.Elementkey);
                ctrl.GetProfileAndMappingForm(station, true);
                fclsSELMasterRow dialog = new fclsSELMasterRow(ctrl, station);
                dialog.Show();
                Choose(dialog, "MSGTYPE", "Regular");
                Choose(dialog, "OT", "Digital");
                Choose(dialog, "ADDRESS", "BRK1");
                Choose(dialog, "MAG_EVENT", "Enable");
                Click(dialog, "btnSave_Click");
                // Closed before saving. The project is then saved and reopened here, not through
                // SaveReopenAndVisitRows, because the delete has to run on the reopened station's
                // profile form before its device is deleted.
                dialog.Close();
                string file = Path.Combine(Path.GetTempPath(), "protforms-" + Guid.NewGuid().ToString("N") + ".ecc");
                cc.SaveConfiguration(file);
                typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
                File.Delete(file);
                List<string> kept = new List<string>();
                foreach (GenericObject opened in cc.GetAllDevices())
                {
                    foreach (GenericObject channel in opened.GetChild(ElementType.ProtocolConfiguration).ChildList)
                        foreach (GenericObject reopened in channel.ChildList)
                        {
                            if (!(reopened is SELMasterStation))
                                continue;
                            // The reopened station's profile form is asked for through that
                            // station's own controller.
                            Form profile = cc.getProtocolConfigurationCntrlr(reopened.Elementkey).GetProfileAndMappingForm((Station)reopened, true);
                            DataGridView rows = (DataGridView)profile.Controls.Find("dgvRows", true)[0];
                            rows.ClearSelection();
                            // The file upload trigger is selected first and the point after it;
                            // rows are matched by their stored ADDRESS.
                            foreach (string address in new[] { "FileUploadTrigger", "BRK1" })
                                foreach (DataGridViewRow row in rows.Rows)
                                    if (((Parameter)((Row)row.Tag).Parameters["ADDRESS"]).XmlInnerText == address)
                                        row.Selected = true;
                            string shown;
                            // The context menu's delete is answered Yes; the test expects both the
                            // trigger and BRK1 among the SEL rows kept.
                            DevicesTests.AnswerMessageBox(() => { Click(profile, "conMnuDeleteRow_Click"); return true; }, out shown, "Yes");
                            foreach (GenericObject row in reopened.ChildList)
                                if (row is SELMasterRow)
                                    kept.Add(((Parameter)row.Parameters["ADDRESS"]).XmlInnerText);
                        }
                    cc.DeleteElement(opened.Elementkey);
                }
                return kept.ToArray();
            });
        }

        /// <summary>
        /// Retrieves a SEL master's data file from the device at ip through the main window's
        /// retrieve command (its dialog's Retrieve pressed, the device's sign-in answered); gives
        /// the station's data file name, the retrieved file's text and the dialog's result.
        /// </summary>
        public string[] RetrieveSELDatafile(string ip)
        {
            return Run(() =>
            {
                GenericObject device;
                SELMasterStation station = (SELMasterStation)AddStation(ConverterList.SYNC211, "SEL_Master", ElementType.MasterStation, out device);
                // The first LAN setting's Ip parameter gets the given address in both its stored
                // and shown forms, so the dialog connects to that device.
                Parameter lanIp = (Parameter)((EasyConnect.EasyConnectObjects.Converters.Converter)device).GetLanSettingsObj().ChildList[0].Parameters["Ip"];
                lanIp.XmlInnerText = lanIp.CellValue = ip;
                string pressed = "not shown";
                Timer press = Answer<fclsRetrieveSELDatafile>(dialog =>
                {
                    // A dialog that a failed retrieval leaves open is closed: the test fails instead of hanging.
                    pressed = string.Join(" | ", CommunicationForms.Click(dialog, "btnRetrieve_Click")) + dialog.DialogResult;
                    // CommunicationForms.Click returns the texts it saw; they are joined and
                    // followed by the dialog's result, e.g. just 'OK' when nothing was shown.
                    if (dialog.Visible)
                        dialog.Close();
                });
                // RetrieveProfile opens the retrieve dialog modally and returns once the answer
                // above has finished with it.
                ConfigurationController.Instance().RetrieveProfile(station.Elementkey);
                press.Stop();
                string name = ((Parameter)station.Parameters["DATAFILE"]).XmlInnerText;
                string file = Path.Combine(station.FileDir, name);
                // The station number with the data file name, the file's text or 'no file', and
                // what the Retrieve press reported.
                string[] result = { station.StationNo + ":" + name, File.Exists(file) ? File.ReadAllText(file) : "no file", pressed };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a profile row to an ICCP client and to an IEC 61850 client through the add-row
        /// dialog that the profile's menu opens for each, saves the project and opens it again;
        /// gives the rows added, as each dialog left them and as they were opened.
        /// </summary>
        public string[] AddClientRowsAndReopen()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S16R2));
                List<string> result = new List<string>();
                // Both client stations are added to the same converter, one per protocol.
                foreach (string protocol in new[] { "ICCP_Peer", "IEC61850_Client" })
                {
                    Station station = AddStation(device, protocol, ElementType.MasterStation);
                    cc.AddConverterChilds(station.Elementkey, ElementType.Profile, station.ProtocolType);
                    ProtocolConfigCtrlr ctrl = cc.getProtocolConfigurationCntrlr(station.Elementkey);
                    ctrl.GetProfileAndMappingForm(station, true);
                    Row added = null;
                    // The row dialog is answered with the row it offers: its Comments are set to
                    // the protocol's name plus ' point', then it is saved and closed.
                    Timer answer = Answer<fclsRowDialog>(dialog =>
                    {
                        added = dialog.CurrentRow;
                        SetCell(dialog, "Comments", protocol + " point");
                        Click(dialog, "btnSave_Click");
                        dialog.Close();
                    });
                    // ShowAddRowForm opens the add-row dialog modally, as the profile's menu does.
                    ctrl.ShowAddRowForm(station);
                    answer.Stop();
                    // 'saved' only when the dialog's row became a child of the station.
                    result.Add(added != null && station.ChildList.Contains(added) ? protocol + " saved" : protocol + " not saved");
                }
                SaveReopenAndVisitRows(row =>
                {
                    // After reopening, rows are recognised by the ' point' suffix of their
                    // comments, one for each protocol that was saved.
                    if (row is Row && ((Parameter)row.Parameters["Comments"]).XmlInnerText.EndsWith(" point"))
                        result.Add(((Parameter)row.Parameters["Comments"]).XmlInnerText + " opened");
                });
                return result.ToArray();
            });
        }

        /// <summary>
        /// Maps an IEC 104 master's profile row to an IEC 104 slave, changes the profile row's
        /// number of points and the mapped row's address and class mask in their modify dialogs,
        /// saves the project and opens it again; gives the rows' values as they were opened.
        /// </summary>
        public string[] ModifyRowsAndReopen()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                Station slave = AddStation(device, "IEC_104_Slave", ElementType.SlaveStation);
                ProtocolConfigCtrlr ctrl = AddProfileRows(master, "1000");
                // The master's first row is its communication diagnostic point.
                Row profileRow = (Row)master.ChildList.Find(r => r is Row && ((Parameter)r.Parameters["ADDRESS"]).XmlInnerText == "1000");
                // Mapping dialog for the 1000 row into the slave, saved with the same address, one
                // point and class mask 1.
                fclsMapRow map = new fclsMapRow(ctrl, profileRow, slave, true, true);
                SetCell(map, "ADDRESS", "1000");
                SetCell(map, "NPOINTS", "1");
                SetCell(map, "CMASK", "1");
                PickFirstOfEmptyLists(map);
                Click(map, "btnSave_Click");
                // A dialog that refuses the change is closed: the test fails instead of hanging.
                Timer answer = Answer<fclsRowDialog>(dialog => { SetCell(dialog, "NPOINTS", "2"); Click(dialog, "btnSave_Click"); if (dialog.Visible) dialog.Close(); });
                // ModifyRow opens the row dialog modally, with true for the master's profile row;
                // the answer raises NPOINTS to 2.
                ctrl.ModifyRow(profileRow, true);
                answer.Stop();
                answer = Answer<fclsRowDialog>(dialog => { SetCell(dialog, "ADDRESS", "1500"); SetCell(dialog, "CMASK", "2"); Click(dialog, "btnSave_Click"); if (dialog.Visible) dialog.Close(); });
                // With false for the slave's mapped row; the answer sets address 1500 and class
                // mask 2.
                ctrl.ModifyRow((Row)slave.GetChild(ElementType.MappedRow), false);
                answer.Stop();
                List<string> result = new List<string>();
                SaveReopenAndVisitRows(row =>
                {
                    // A mapped row is checked first, since it is a Row as well; && binds before
                    // ||, so the other case is 'a Row with address 1000'. The master's channel is
                    // visited before the slave's, which gives NPOINTS first, then ADDRESS and
                    // CMASK.
                    if (row.ElementType == ElementType.MappedRow || row is Row && ((Parameter)row.Parameters["ADDRESS"]).XmlInnerText == "1000")
                        foreach (string key in row.ElementType == ElementType.MappedRow ? new[] { "ADDRESS", "CMASK" } : new[] { "NPOINTS" })
                            result.Add(key + " " + ((Parameter)row.Parameters[key]).XmlInnerText);
                });
                return result.ToArray();
            });
        }

        /// <summary>
        /// Maps a five-point row of an IEC 104 master twice to an IEC 104 slave (offset 0, three
        /// points; offset 3, two points), changes the second map's address and class mask in its
        /// modify dialog, saves the project and opens it again; gives the maps as they were opened.
        /// </summary>
        public string[] ModifyOffsetMapAndReopen()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                Station slave = AddStation(device, "IEC_104_Slave", ElementType.SlaveStation);
                // Only the profile set-up; the five-point row is added below with its own dialog,
                // so its Row can be kept.
                ProtocolConfigCtrlr ctrl = AddProfileRows(master);
                fclsAddRow add = new fclsAddRow(ctrl, master.Elementkey);
                Row profileRow = add.CurrentRow;
                SetCell(add, "ASDU", "Single Indications");
                SetCell(add, "ADDRESS", "500");
                SetCell(add, "NPOINTS", "5");
                Click(add, "btnSave_Click");
                // Two maps of the same row: offset 0 with three points at address 7000, then
                // offset 3 with two points at 7100, covering points 0–2 and 3–4 of the five.
                foreach (string[] values in new[] { new[] { "0", "3", "7000" }, new[] { "3", "2", "7100" } })
                {
                    fclsMapRow map = new fclsMapRow(ctrl, profileRow, slave, true, true);
                    SetCell(map, "OFFSET", values[0]);
                    SetCell(map, "NPOINTS", values[1]);
                    SetCell(map, "ADDRESS", values[2]);
                    SetCell(map, "CMASK", "1");
                    PickFirstOfEmptyLists(map);
                    Click(map, "btnSave_Click");
                }
                Timer answer = Answer<fclsRowDialog>(dialog => { SetCell(dialog, "ADDRESS", "7150"); SetCell(dialog, "CMASK", "2"); Click(dialog, "btnSave_Click"); if (dialog.Visible) dialog.Close(); });
                // The map at 7100 is found by its address and modified to 7150 with class mask 2.
                ctrl.ModifyRow((Row)slave.ChildList.Find(r => r is Row && ((Parameter)r.Parameters["ADDRESS"]).XmlInnerText == "7100"), false);
                answer.Stop();
                List<string> result = new List<string>();
                SaveReopenAndVisitRows(row =>
                {
                    // Each reopened map is written as offset, address and class mask, e.g. '3 7150
                    // 2'.
                    if (row.ElementType == ElementType.MappedRow)
                        result.Add(((Parameter)row.Parameters["OFFSET"]).XmlInnerText + " " + ((Parameter)row.Parameters["ADDRESS"]).XmlInnerText + " " + ((Parameter)row.Parameters["CMASK"]).XmlInnerText);
                });
                return result.ToArray();
            });
        }

        /// <summary>
        /// Adds two one-point rows to an IEC 104 master, grows the first to three points in its
        /// modify dialog, saves the project and opens it again; gives each row's point range and
        /// number of alias names as they were opened.
        /// </summary>
        public string[] GrowRowAndReopen()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                ProtocolConfigCtrlr ctrl = AddProfileRows(master, "1000", "2000");
                // The answer grows the 1000 row from one point to three.
                Timer answer = Answer<fclsRowDialog>(dialog => { SetCell(dialog, "NPOINTS", "3"); Click(dialog, "btnSave_Click"); if (dialog.Visible) dialog.Close(); });
                ctrl.ModifyRow((Row)master.ChildList.Find(r => r is Row && ((Parameter)r.Parameters["ADDRESS"]).XmlInnerText == "1000"), true);
                answer.Stop();
                List<string> result = new List<string>();
                SaveReopenAndVisitRows(row =>
                {
                    // Diagnostic points are skipped. A row's range runs from RowNumber to
                    // RowNumber plus its points minus one, e.g. RowNumber 4 with 3 points gives
                    // '4-6'. The name count is the number of ':'-separated parts of NAME, so 3
                    // names means two colons.
                    if (row is Row && !((Row)row).IsDiagPoint)
                        result.Add(((Parameter)row.Parameters["ADDRESS"]).XmlInnerText + ": points " + ((Row)row).RowNumber + "-" + (((Row)row).RowNumber + ((Row)row).GetNumberOfPoints() - 1) +
                            ", " + ((Parameter)row.Parameters["NAME"]).XmlInnerText.Split(':').Length + " names");
                });
                return result.ToArray();
            });
        }

        /// <summary>
        /// Picks the PMU of a PDC master in the node data dialog that the stream station's node
        /// data tab opens; gives the node data saved under the stream and the tab's tree leaf.
        /// </summary>
        public string[] AddNodeData()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC3000S12R6PDC, "C_37118_Master", ElementType.MasterStation, out device);
                // The stream station is a C37118 slave on the same converter as the master.
                Station stream = AddStation(device, "C_37118_Slave", ElementType.SlaveStation);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(stream.Elementkey);
                Form form = ctrl.GetStationForm(stream);
                tabNodeData tab = Tab<tabNodeData>(form);
                Timer answer = Answer<fclsNodeData>(dialog =>
                {
                    // The node's channel, its PDC master and the master's PMU entry.
                    ((TreeView)dialog.Controls.Find("treeVwNodeData", true)[0]).Nodes[0].Nodes[0].Nodes[0].Nodes[0].Checked = true;
                    Click(dialog, "btnSave_Click");
                });
                // The tab's edit button opens the node data dialog modally; the answer ticks the
                // leaf and saves.
                Click(tab, "btnEditData_Click");
                answer.Stop();
                GenericObject nodeData = stream.GetChild(ElementType.NodeData);
                // The tab's own tree is read at the same depth as the dialog's.
                TreeNode leaf = tab.treeVwNodeData.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
                // The saved node data is expected to carry the master's NODENO as SNODENO, and the
                // leaf to read 'PMU-' plus the master's STATIONIDCODE.
                string[] result = { nodeData == null ? "none" : ((Parameter)nodeData.Parameters["SNODENO"]).XmlInnerText == ((Parameter)master.Parameters["NODENO"]).XmlInnerText ? "the master's node" : "another node",
                    leaf.Text == "PMU-" + ((Parameter)master.Parameters["STATIONIDCODE"]).XmlInnerText ? "PMU of the master" : leaf.Text };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Builds a data concentrator for IEDs of an SCD file (IED1 if none is given) as the
        /// device's menu does (the device's protocol node selected, the IEDs chosen, OK); gives the
        /// client stations' rows, the rows mapped into the server station and, for a path, the
        /// values it picks in the server's ICD file.
        /// </summary>
        public string[] CreateDataConcentrator(string scdFile, string serverXPath = null, params string[] ieds)
        {
            return Run(() =>
            {
                // The data concentrator reads the logical-node classes from the program's folder
                // (the test host's), as shipped beside the program.
                foreach (string edition in new[] { "61850Details Edition 1.xml", "61850Details Edition 2.xml" })
                    if (!File.Exists(Path.Combine(Application.StartupPath, edition)))
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, edition), Path.Combine(Application.StartupPath, edition));
                SignIn();
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S16R2));
                GenericObject protocols = device.GetChild(ElementType.ProtocolConfiguration);
                // The protocol node is selected in the main window's tree, as it is when the
                // device's menu opens the data concentrator.
                fclsConfigurator.Instance().SelectTreeItem(protocols.Elementkey, true);
                List<string> result = new List<string>();
                using (EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850DataConcentrator dc =
                    new EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850DataConcentrator())
                {
                    // The SCD file is loaded and each IED selected; with no IED names given, IED1
                    // is the only one selected.
                    dc.LoadSCD(scdFile);
                    foreach (string ied in ieds.Length == 0 ? new[] { "IED1" } : ieds)
                        dc.SelectIED(ied, true);
                    Click(dc, "btnOK_Click");
                    // The dialog's result after OK is the first value; the channels its OK made
                    // are read below.
                    result.Add(dc.DialogResult.ToString());
                }
                foreach (GenericObject channel in protocols.ChildList)
                {
                    // Any channel with an IEDNAME parameter gives a server line, e.g. 'server
                    // SS1SYNC3000S16R2'.
                    if (channel.Parameters.ContainsKey("IEDNAME"))
                        result.Add("server " + ((Parameter)channel.Parameters["IEDNAME"]).XmlInnerText);
                    // Values the given path picks in the server's ICD file.
                    if (channel is IEC61850ServerChannel && serverXPath != null)
                    {
                        System.Xml.XmlDocument icd = new System.Xml.XmlDocument();
                        icd.Load(((IEC61850ServerChannel)channel).SclFile);
                        // The path's attribute nodes give their values, joined with commas; e.g. a
                        // path selecting each DA's bType lists the basic types in file order.
                        // local-name() lets the tests' paths ignore the SCL namespace.
                        result.Add("icd " + string.Join(",", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Xml.XmlNode>(icd.SelectNodes(serverXPath)), n => n.Value)));
                    }
                    // Mapped rows are tested before 'is Row', since a mapped row is a Row too;
                    // client rows without a DOMAIN are left out.
                    foreach (GenericObject station in channel.ChildList)
                        foreach (GenericObject row in station.ChildList)
                            if (row.ElementType == ElementType.MappedRow)
                                result.Add("mapped " + ((Parameter)row.Parameters["TAG1"]).XmlInnerText + " " + ((Parameter)row.Parameters["TAG4"]).XmlInnerText);
                            else if (row is Row && ((Parameter)row.Parameters["DOMAIN"]).XmlInnerText != string.Empty)
                                result.Add("client " + ((Parameter)row.Parameters["DOMAIN"]).XmlInnerText + " " + ((Parameter)row.Parameters["DATA"]).XmlInnerText + " GPC " + ((Parameter)row.Parameters["GPC"]).XmlInnerText);
                }
                cc.DeleteElement(device.Elementkey);
                return result.ToArray();
            });
        }

        /// <summary>
        /// Adds a GOOSE control block from a station's GOOSE tab: in the block's dialog (T) the
        /// data set takes the first tag of the data type chosen in the data set dialog, fill types
        /// the block's own values, and the block is saved.
        /// </summary>
        private static GCB AddGcb<T>(tabPublisherOrSubscriberGCB tab, Station station, string dataType, Action<T> fill) where T : Form
        {
            // Started before the tab's add button, which opens the block dialog modally.
            Timer answer = Answer<T>(dialog =>
            {
                // The data set dialog is answered by a second timer. The outer one has already
                // stopped itself, so only this one runs while the data set dialog is open.
                Timer dataset = Answer<fclsDataSet>(ds =>
                {
                    ((ComboBox)Field(ds, "cmbDataType")).SelectedItem = dataType;
                    ((ListView)Field(ds, "lstVwLNodeTags")).Items[0].Selected = true;
                    // The first tag listed after the data type is chosen is added to the data set.
                    Click(ds, "btnAdd_Click");
                    Click(ds, "btnOK_Click");
                });
                Click(dialog, "btnEditDataset_Click");
                dataset.Stop();
                fill(dialog);
                Click(dialog, "btnSave_Click");
            });
            Click(tab, "btnAddGCB_Click");
            answer.Stop();
            // The station's first GCB child, or null when the save added none.
            return (GCB)station.ChildList.Find(c => c is GCB);
        }

        /// <summary>
        /// Adds a GOOSE control block to an IEC 61850 subscriber from its GOOSE tab: the block's
        /// dataset takes the tag of the station's binary input row, chosen in the dataset dialog.
        /// </summary>
        public string[] AddSubscriberGcb()
        {
            return Run(() =>
            {
                SignIn();
                GenericObject device;
                // An IEC 61850 server station added as a master station, the subscriber side.
                Station station = AddStation(ConverterList.SYNC3000S16R2, "IEC61850_Server", ElementType.MasterStation, out device);
                ConfigurationController.Instance().AddConverterChilds(station.Elementkey, ElementType.Profile, station.ProtocolType);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                ctrl.GetProfileAndMappingForm(station, true);
                fclsAddRow add = new fclsAddRow(ctrl, station.Elementkey);
                // The binary input row BrkPos is the tag the data set dialog later offers under
                // Binary Input.
                SetCell(add, "TYPE", "Binary Input");
                SetCell(add, "TAG1", "BrkPos");
                SetCell(add, "QUALITY", "Disable");
                SetCell(add, "TIME", "Disable");
                Click(add, "btnSave_Click");
                Form form = ctrl.GetStationForm(station);
                tabPublisherOrSubscriberGCB tab = Tab<tabPublisherOrSubscriberGCB>(form);
                GCB gcb = AddGcb<fclsIEC61850SubscriberGCB>(tab, station, "Binary Input", dialog =>
                {
                    ((ComboBox)Field(dialog, "cmbLDevice")).Text = "IED1LD0";
                    ((ComboBox)Field(dialog, "cmbGCBName")).Text = "gcb01";
                    ((Control)Field(dialog, "txtBxMac")).Text = "01:0C:CD:01:00:01";
                    dialog.txtBxAppID.Text = "0001";
                    dialog.txtBxConfigRev.Text = "1";
                    dialog.txtBxDataSet.Text = "Trips";
                });
                // GCB_NAME and DAT_SET as stored, the dataset's tags, and the GOOSE grid's rows.
                // The test expects the stored name to combine the logical device and the block
                // name.
                string[] result = { gcb == null ? "none" : ((Parameter)gcb.Parameters["GCB_NAME"]).XmlInnerText + " " + ((Parameter)gcb.Parameters["DAT_SET"]).XmlInnerText,
                    gcb == null ? "" : string.Join(",", gcb.DatasetTags.ToArray()), ((DataGridView)tab.Controls.Find("dgvGCB", true)[0]).Rows.Count.ToString() };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        /// <summary>
        /// Adds a GOOSE control block to an IEC 61850 publisher from its GOOSE tab: a profile row
        /// of an IEC 104 master is mapped to the publisher, and the block's dataset takes the
        /// mapped row's tag, chosen in the dataset dialog.
        /// </summary>
        public string[] AddPublisherGcb()
        {
            return Run(() =>
            {
                GenericObject device;
                Station master = AddStation(ConverterList.SYNC3000S16R2, "IEC_104_Master", ElementType.MasterStation, out device);
                // An IEC 61850 client added as a slave station, the publisher side.
                Station publisher = AddStation(device, "IEC61850_Client", ElementType.SlaveStation);
                ProtocolConfigCtrlr ctrl = AddProfileRows(master, "100");
                fclsMapRow map = new fclsMapRow(ctrl, (Row)master.GetChild(ElementType.ProfileRow), publisher, true, true);
                // Unlike PickFirstOfEmptyLists, each empty list here takes its last entry.
                foreach (DataGridViewRow gridRow in ((DataGridView)map.Controls.Find("dgvParameters", true)[0]).Rows)
                {
                    Parameter param = (Parameter)gridRow.Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled && param.XmlInnerText == string.Empty && param.DisplayList.Count > 0)
                        SetCell(map, param.Key, ((ComboBoxRange)param.DisplayList[param.DisplayList.Count - 1]).displayText);
                }
                SetCell(map, "TAGNUM", "7");
                Click(map, "btnSave_Click");
                Row mapped = (Row)publisher.GetChild(ElementType.MappedRow);
                Form form = ctrl.GetStationForm(publisher);
                tabPublisherOrSubscriberGCB tab = Tab<tabPublisherOrSubscriberGCB>(form);
                // The data type chosen in the data set dialog is the mapped row's DATATYPE display
                // value, so that row's tag is the first one listed.
                GCB gcb = AddGcb<fclsIEC61850PublisherGCB>(tab, publisher, ((Parameter)mapped.Parameters["DATATYPE"]).CellValue, dialog =>
                {
                    dialog.txtBxGCBName.Text = "gcb01";
                    ((Control)Field(dialog, "txtBxMac")).Text = "01:0C:CD:01:00:02";
                    dialog.txtBxAppID.Text = "0002";
                    ((ComboBox)Field(dialog, "cmbVLANPriority")).SelectedIndex = 0;
                    dialog.txtBxVID.Text = "000";
                    dialog.txtBxConfigRev.Text = "1";
                    dialog.txtBxDataSet.Text = "Events";
                });
                // The block's tags are compared with the mapped row's TAG1 and replaced by a fixed
                // phrase when equal, so the assertion does not depend on the generated tag.
                string[] result = { gcb == null ? "none" : ((Parameter)gcb.Parameters["PGCBName"]).XmlInnerText + " " + ((Parameter)gcb.Parameters["DataSet"]).XmlInnerText,
                    gcb == null ? "" : string.Join(",", gcb.DatasetTags.ToArray()) == ((Parameter)mapped.Parameters["TAG1"]).XmlInnerText ? "the mapped row's tag" : string.Join(",", gcb.DatasetTags.ToArray()),
                    ((DataGridView)tab.Controls.Find("dgvGCB", true)[0]).Rows.Count.ToString() };
                form.Dispose();
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        public string[] ReadSCD(string scdFile)
        {
            return Run(() =>
            {
                using (EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850DataConcentrator dc =
                    new EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850DataConcentrator())
                {
                    dc.LoadSCD(scdFile);
                    // Only IED2 is selected, yet IED1's details are still read below, so loading
                    // keeps every IED of the file.
                    dc.SelectIED("IED2", true);
                    GenericObject ied1 = dc.IEDDetails["IED1"];
                    // Returns IEDDetails' keys, IED1's IPADDRESS and PG shown values, and the
                    // selected IEDs. The test expects PG to list node names made of the device
                    // instance, '_' and prefix, class and instance, e.g. 'CTRL_Q0XCBR1'.
                    return new[] { string.Join(",", dc.IEDDetails.Keys), ((Parameter)ied1.Parameters["IPADDRESS"]).CellValue,
                        ((Parameter)ied1.Parameters["PG"]).CellValue, string.Join(",", dc.SelectedIEDs()) };
                }
            });
        }

        public string[] RetrieveC37118Profile(string configFile)
        {
            return Run(() =>
            {
                GenericObject device;
                C37118MasterStation station = (C37118MasterStation)AddStation(ConverterList.SYNC3000S12R6PDC, "C_37118_Master", ElementType.MasterStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsRetrieveC37118Profile retrieve =
                    new EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118.fclsRetrieveC37118Profile(ctrl, station);
                retrieve.SourceFile = configFile;
                bool retrieved = retrieve.Retrieve();
                // Whether Retrieve succeeded, the retrieved file's name, and whether that file
                // exists; the test expects the source file's name.
                string[] result = { retrieved.ToString(), Path.GetFileName(retrieve.RetreivedFile), File.Exists(retrieve.RetreivedFile).ToString() };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }
    }

    /// <summary>
    /// Runs the protocol form jobs in an application domain of their own, whose base directory is
    /// the test output folder. xUnit creates one fixture for the test class and disposes it after
    /// the class's tests.
    /// </summary>
    public class ProtocolFormsFixture : IDisposable
    {
        public readonly ProtocolFormsHost Host;

        public ProtocolFormsFixture()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("ProtocolForms", null, setup);
            // The host is created inside the new domain, so the jobs called on it run there, not
            // in the test runner's domain.
            Host = (ProtocolFormsHost)domain.CreateInstanceAndUnwrap(typeof(ProtocolFormsHost).Assembly.FullName, typeof(ProtocolFormsHost).FullName);
            // Start is called once, before any job runs.
            Host.Start();
        }

        public void Dispose()
        {
            Host.Cleanup();
        }
    }

    /// <summary>
    /// Every test goes through the fixture's one host, so all jobs share its domain and main
    /// window; each job deletes its converter to keep them apart.
    /// </summary>
    public class ProtocolFormsTests : IClassFixture<ProtocolFormsFixture>
    {
        private readonly ProtocolFormsHost forms;

        public ProtocolFormsTests(ProtocolFormsFixture fixture)
        {
            forms = fixture.Host;
        }

        [Fact]
        public void DataConcentratorReadsTheIedsOfAnScdFileWithTheirAddressesAndNodes()
        {
            // The SCD has two IEDs: IED1 with an address and a CTRL device holding LLN0 and
            // Q0XCBR1, and IED2 with a PROT device.
            string scd = Path.Combine(Path.GetTempPath(), "protforms-" + Guid.NewGuid() + ".scd");
            File.WriteAllText(scd,
                "<SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\"><Communication><SubNetwork name=\"S1\">" +
                "<ConnectedAP iedName=\"IED1\" apName=\"AP1\"><Address><P type=\"IP\">10.0.0.5</P><P type=\"OSI-PSEL\">00000001</P></Address></ConnectedAP>" +
                "</SubNetwork></Communication>" +
                "<IED name=\"IED1\"><AccessPoint name=\"AP1\"><Server><LDevice inst=\"CTRL\"><LN0 lnClass=\"LLN0\" inst=\"\" lnType=\"T\"/>" +
                "<LN prefix=\"Q0\" lnClass=\"XCBR\" inst=\"1\" lnType=\"T\"/></LDevice></Server></AccessPoint></IED>" +
                "<IED name=\"IED2\"><AccessPoint name=\"AP1\"><Server><LDevice inst=\"PROT\"><LN0 lnClass=\"LLN0\" inst=\"\" lnType=\"T\"/></LDevice></Server></AccessPoint></IED></SCL>");
            try
            {
                Assert.Equal(new[] { "IED1,IED2", "10.0.0.5", "CTRL_LLN0,CTRL_Q0XCBR1", "IED2" }, forms.ReadSCD(scd));
            }
            finally
            {
                File.Delete(scd);
            }
        }

        [Fact]
        public void PdcConfigurationFileIsBroughtIntoTheStationsProtocolFolder()
        {
            string config = Path.Combine(Path.GetTempPath(), "protforms-pdc-" + Guid.NewGuid() + ".xml");
            // A minimal PDC configuration with one PMU is enough for the retrieval.
            File.WriteAllText(config, "<PDC_CONFIGURATION><PMU NAME=\"PMU1\"/><GENERAL/></PDC_CONFIGURATION>");
            try
            {
                Assert.Equal(new[] { "True", Path.GetFileName(config), "True" }, forms.RetrieveC37118Profile(config));
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void ScheduleAndItsFolderAddedInTheirDialogsAreSavedUnderTheFileTransferServer()
        {
            Assert.Equal(new[] { "OK", "Daily", "OK", "logs", "1" }, forms.AddSchedule());
        }

        [Fact]
        public void UserListAddedInItsDialogIsSavedUnderTheFileTransferServer()
        {
            Assert.Equal(new[] { "OK", "operator", "1" }, forms.AddUserList());
        }

        [Fact]
        public void ProfileRowAddedInTheAddRowDialogIsSavedAndTheDialogOffersTheNextRow()
        {
            Assert.Equal(new[] { "saved", "100", "2", "next row" }, forms.AddProfileRow());
        }

        [Fact]
        public void ChannelHealthinessIsRefusedAndPutBackUntilThereIsAChannelToPick()
        {
            // The empty GNAME is the value put back after the refused choice; the refusal's text
            // comes last, appended by Run.
            Assert.Equal(new[] { "GNAME ''", "GNAME 'Channel Healthiness', channels 1",
                "message: " + Resource.nochannelsexistsinthechannelnamelistfortheselectedvariable }, forms.AddChannelHealthiness());
        }

        [Fact]
        public void CpuUsageRowWhoseDeleteIsAnsweredNoKeepsItsCpuAlarmRow()
        {
            string[] rows = forms.CancelDeleteOfCpuUsageRow();
            Assert.Contains("CPU Usage", rows);
            Assert.Contains("CPU Alarm", rows);
        }

        [Fact]
        public void DnpTcpSlaveHoldingAMappingOpensWithItsAdvancedConfiguration()
        {
            Assert.Equal("opened", forms.OpenDnpTcpSlaveHoldingAMapping());
        }

        [Fact]
        public void RecipientAddedInItsDialogIsSavedUnderTheStation()
        {
            Assert.Equal(new[] { "OK", "Control room", "1" }, forms.AddRecipient());
        }

        [Fact]
        public void SecondRecipientWithTheSamePhoneNumberIsRefusedAndTheDialogStaysOpen()
        {
            // Only the first dialog ends OK; the second stays at None, and its message is
            // appended.
            Assert.Equal(new[] { "OK", "None", "1", "message: thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber" }, forms.AddRecipientTwice());
        }

        [Fact]
        public void AddressAddedInItsDialogIsSavedUnderTheStreamStation()
        {
            // '1' is the number of address rows added, since the count before the dialog was
            // subtracted.
            Assert.Equal(new[] { "OK", "4800", "1" }, forms.AddAddress());
        }

        [Fact]
        public void ProfileRowIsMappedToASlaveAfterTheMappingDialogStepsToTheNextRow()
        {
            Assert.Equal(new[] { "first row", "previous enabled", "OK", "mapped from the second row", "Mapping node" }, forms.MapProfileRow());
        }

        [Fact]
        public void AssociationTypedInItsDialogIsAddedBesideTheDefaultOne()
        {
            Assert.Equal(new[] { "OK", "Meter reader", "2" }, forms.AddAssociation());
        }

        [Fact]
        public void AssociationAddedToAStationWithAnObjectGivesTheObjectItsAccessRights()
        {
            Assert.Equal(new[] { "OK", "True", "opens" }, forms.AddAssociationToStationWithObject());
        }

        [Fact]
        public void AssociationsDeletedBeforeTheDefaultOneLeaveTheStationCountingTheRest()
        {
            string[] shown = forms.DeleteAssociationWithTheDefaultOne();
            // Only the association count and the row count are compared; the message texts are not
            // checked.
            Assert.Equal(new[] { "1", "1" }, new[] { shown[0], shown[1] });
        }

        [Fact]
        public void ObjectBesideAddedObjectsAndAssociationIsModified()
        {
            Assert.Equal(new[] { "OK", "Import energy" }, forms.ModifyObjectBesideAddedOnes());
        }

        [Fact]
        public void ReportControlBlockChosenFromTheSclFileIsSavedWithItsReportId()
        {
            // R1 is the report ID written in the SCL's report control.
            Assert.Equal(new[] { "OK", "LLN0$BR$brcbA01", "R1", "1" }, forms.AddReportControlBlock());
        }

        [Fact]
        public void DynamicDatasetOfAReportControlBlockTakesTheDataObjectChosenInItsDialog()
        {
            Assert.Equal(new[] { "OK", "Recorder IED1LD0/RDRE1$ST$RcdMade" }, forms.AddDynamicDataset());
        }

        private static string PdcConfig()
        {
            string config = Path.Combine(Path.GetTempPath(), "protforms-pdc-" + Guid.NewGuid() + ".xml");
            // PMU1 has phasors VA at index 0 and IA at index 1, plus one analog channel; PMU2 has
            // no channels. The phasor jobs rely on this order.
            File.WriteAllText(config, "<PDC_CONFIGURATION><PMU STN=\"PMU1\" IDCODE=\"1\" DATAFORMAT=\"0\"><PHASORCHANNELS><CHANNEL NAME=\"VA\" INDEX=\"0\"/>" +
                "<PARAM INDEX=\"0\" CFACTOR=\"915527\"/><CHANNEL NAME=\"IA\" INDEX=\"1\"/><PARAM INDEX=\"1\" CFACTOR=\"16777316\"/></PHASORCHANNELS><ANALOGCHANNELS>" +
                "<CHANNEL NAME=\"AN1\" INDEX=\"0\"/><PARAM INDEX=\"0\" CFACTOR=\"1\"/></ANALOGCHANNELS></PMU><PMU STN=\"PMU2\" IDCODE=\"2\" DATAFORMAT=\"0\"/>" +
                "<GENERAL><DATARATE VALUE=\"25\"/></GENERAL></PDC_CONFIGURATION>");
            return config;
        }

        [Fact]
        public void PmuDatasetChosenFromTheRetrievedConfigurationIsListedAfterTheSuperDataset()
        {
            string config = PdcConfig();
            try
            {
                Assert.Equal(new[] { "OK", "PMU2", "2" }, forms.AddPmuDataset(config));
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void PmuDatasetModifiedInItsDialogSavesOnlyTickedPhasorsWithTheirEditsAndListsTheUntickedOne()
        {
            string config = PdcConfig();
            try
            {
                // VA keeps its 100 scaling and IA is saved unticked; the refusal of the empty
                // scaling comes last.
                Assert.Equal(new[] { "VA 100", "12.5", "VA True,IA False", "message: Phasor scale value cannot be empty Please fill the values" }, forms.ModifyPmuDataset(config));
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void PdcEventAddedInTheEventsTabIsSavedWithItsPmu()
        {
            string config = PdcConfig();
            try
            {
                Assert.Equal(new[] { "1", "PMU1", "Over frequency" }, forms.AddPdcEvent(config));
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void ShiftBitsPopUpAppendsTheShiftToTheRowsLogicExpression()
        {
            // The shift operator followed by the bits typed in the pop-up.
            Assert.Equal(">>4", forms.ShiftBitsIntoLogicExpression());
        }

        [Fact]
        public void SecureAuthenticationUserAddedInItsDialogIsListedInTheTab()
        {
            Assert.Equal(new[] { "OK", "5", "1" }, forms.AddSecureAuthUser());
        }

        [Fact]
        public void FileTransferTagPicksTheDisturbanceRecorderOfTheSclFile()
        {
            Assert.Equal(new[] { "OK", "RDRE1" }, forms.AddFileTransferTag());
        }

        [Fact]
        public void SpecialFunctionIsAttachedToTheChosenPointOfAProfileRow()
        {
            Assert.Equal(new[] { "OK", "attached to its point", "1" }, forms.AddSpecialFunction());
        }

        [Fact]
        public void GooseControlBlockChosenFromTheSclFileIsSavedWithItsDataset()
        {
            Assert.Equal(new[] { "OK", "IED1LD0 LLN0$DS1", "1" }, forms.AddGooseControlBlock());
        }

        [Fact]
        public void AccessPointNameTypedInTheServerConfigurationIsKept()
        {
            Assert.Equal("AP_Main", forms.TypeServerAccessPoint());
        }

        [Fact]
        public void AutoMapMapsEveryProfileRowOfTheMasterToTheSlave()
        {
            // The master's own status row (address 65535) is mapped with the two rows added.
            Assert.Equal(new[] { "False", "OK", "100,200,65535" }, forms.AutoMapProfile());
        }

        [Fact]
        public void CaptureObjectOfAProfileGenericTakesTheChosenObjectsAttribute()
        {
            Assert.Equal(new[] { "OK", "OK", "OK", "1.0.1.8.0.255", "1" }, forms.AddCaptureObject());
        }

        [Fact]
        public void SelMasterRowAddedInItsDialogIsSavedWithTheDataFilesTag()
        {
            Assert.Equal(new[] { "Regular Digital BRK1" }, forms.AddSELMasterRow());
        }

        [Fact]
        public void SelFileUploadTriggerIsKeptWhenDeletedWithAnotherRowFromTheContextMenu()
        {
            string[] kept = forms.ContextDeleteOfSelTriggerWithAnotherRow();
            Assert.Contains("FileUploadTrigger", kept);
            Assert.Contains("BRK1", kept);
        }

        [Fact]
        public void SelDataFileIsRetrievedFromTheDeviceIntoTheStation()
        {
            // The dialog connects on the fixed DCCP ports: the stand-in listens on 127.0.0.3, apart
            // from the other device tests' 127.0.0.1 and 127.0.0.2.
            using (Stubs.Device.GatewayDevice gateway = new Stubs.Device.GatewayDevice("127.0.0.3", 2500, 2501, 35683, 34712) { UserName = "admin", Password = "secret" })
            {
                gateway.Files["/home/lite/out/selDatFile_1.txt"] = System.Text.Encoding.ASCII.GetBytes("Digital A5D1:\nBRK1        0\nEnd\n");
                gateway.Start();
                // The device serves the data file's text under the path given to the gateway. The
                // job is expected to store it as the station's data file, and the dialog to end OK
                // with no message.
                Assert.Equal(new[] { "1:selDatFile_1.txt", "Digital A5D1:\nBRK1        0\nEnd\n", "OK" }, forms.RetrieveSELDatafile("127.0.0.3"));
            }
        }

        [Fact]
        public void ClientProfileRowsAddedInTheirDialogsOpenAsSaved()
        {
            Assert.Equal(new[] { "ICCP_Peer saved", "IEC61850_Client saved", "ICCP_Peer point opened", "IEC61850_Client point opened" }, forms.AddClientRowsAndReopen());
        }

        [Fact]
        public void ProfileRowAndMappedRowModifiedInTheirDialogsOpenWithTheNewValues()
        {
            Assert.Equal(new[] { "NPOINTS 2", "ADDRESS 1500", "CMASK 2" }, forms.ModifyRowsAndReopen());
        }

        [Fact]
        public void MapUnderAnOffsetModifiedInItsDialogIsKeptBesideTheRowsOtherMapAfterReopening()
        {
            Assert.Equal(new[] { "0 7000 1", "3 7150 2" }, forms.ModifyOffsetMapAndReopen());
        }

        [Fact]
        public void RowGrownInItsModifyDialogBesideAnotherTakesAFreeRangeAndANameAPointAfterReopening()
        {
            // The grown row takes points 4–6, after the other row's point 3, with one name per
            // point.
            Assert.Equal(new[] { "1000: points 4-6, 3 names", "2000: points 3-3, 1 names" }, forms.GrowRowAndReopen());
        }

        [Fact]
        public void PmuPickedInTheNodeDataDialogIsSavedUnderTheStreamAndShownInTheTab()
        {
            Assert.Equal(new[] { "the master's node", "PMU of the master" }, forms.AddNodeData());
        }

        [Fact]
        public void DataConcentratorBuildsTheClientRowsOfTheChosenIedAndMapsThemToItsServer()
        {
            string scd = Path.Combine(Path.GetTempPath(), "protforms-dc-" + Guid.NewGuid() + ".scd");
            File.WriteAllText(scd,
                "<SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\"><Communication><SubNetwork name=\"S1\">" +
                "<ConnectedAP iedName=\"IED1\" apName=\"AP1\"><Address><P type=\"IP\">127.0.0.1</P></Address></ConnectedAP></SubNetwork></Communication>" +
                "<IED name=\"IED1\"><AccessPoint name=\"AP1\"><Server><LDevice inst=\"CTRL\"><LN0 lnClass=\"LLN0\" inst=\"\" lnType=\"LLN0_T\"/>" +
                "<LN prefix=\"\" lnClass=\"XCBR\" inst=\"1\" lnType=\"XCBR_T\"/><LN prefix=\"\" lnClass=\"LTRK\" inst=\"1\" lnType=\"LTRK_T\"/></LDevice></Server></AccessPoint></IED>" +
                "<DataTypeTemplates><LNodeType id=\"LLN0_T\" lnClass=\"LLN0\"/><LNodeType id=\"XCBR_T\" lnClass=\"XCBR\"><DO name=\"Pos\" type=\"DPS_T\"/></LNodeType>" +
                "<LNodeType id=\"LTRK_T\" lnClass=\"LTRK\"><DO name=\"Alm\" type=\"DPS_T\"/></LNodeType>" +
                "<DOType id=\"DPS_T\" cdc=\"DPS\"><DA name=\"stVal\" fc=\"ST\" bType=\"Dbpos\"/><DA name=\"q\" fc=\"ST\" bType=\"Quality\"/><DA name=\"t\" fc=\"ST\" bType=\"Timestamp\"/></DOType>" +
                "</DataTypeTemplates></SCL>");
            try
            {
                // XCBR is a class of Edition 1, LTRK of Edition 2; the server's IED name is the
                // device's name in the letters and digits an IED name may hold.
                Assert.Equal(new[] { "OK", "client IED1CTRL XCBR1$ST$Pos$stVal GPC 1", "client IED1CTRL LTRK1$ST$Alm$stVal GPC 1", "server SS1SYNC3000S16R2",
                    "mapped XCBR1$ST$Pos$stVal SS1SYNC3000S16R2IED1_DC_CTRL", "mapped LTRK1$ST$Alm$stVal SS1SYNC3000S16R2IED1_DC_CTRL" }, forms.CreateDataConcentrator(scd));
            }
            finally
            {
                File.Delete(scd);
            }
        }

        [Fact]
        public void DataConcentratorBuildsTheClientRowsOfAnIedWhoseDataTypeHoldsAProtocolNamespace()
        {
            string scd = Path.Combine(Path.GetTempPath(), "protforms-dc-" + Guid.NewGuid() + ".scd");
            File.WriteAllText(scd,
                "<SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\"><Communication><SubNetwork name=\"S1\">" +
                "<ConnectedAP iedName=\"IED1\" apName=\"AP1\"><Address><P type=\"IP\">127.0.0.1</P></Address></ConnectedAP></SubNetwork></Communication>" +
                "<IED name=\"IED1\"><AccessPoint name=\"AP1\"><Server><LDevice inst=\"CTRL\"><LN0 lnClass=\"LLN0\" inst=\"\" lnType=\"LLN0_T\"/>" +
                "<LN prefix=\"\" lnClass=\"XCBR\" inst=\"1\" lnType=\"XCBR_T\"/></LDevice></Server></AccessPoint></IED>" +
                "<DataTypeTemplates><LNodeType id=\"LLN0_T\" lnClass=\"LLN0\"/><LNodeType id=\"XCBR_T\" lnClass=\"XCBR\"><DO name=\"Pos\" type=\"DPC_T\"/></LNodeType>" +
                "<DOType id=\"DPC_T\" cdc=\"DPC\"><DA name=\"stVal\" fc=\"ST\" bType=\"Dbpos\"/><DA name=\"Oper\" fc=\"CO\" bType=\"Struct\" type=\"Oper_T\"/></DOType>" +
                "<DAType id=\"Oper_T\"><BDA name=\"ctlVal\" bType=\"BOOLEAN\"/><ProtNs type=\"8-MMS\">IEC 61850-8-1:2003</ProtNs></DAType>" +
                "</DataTypeTemplates></SCL>");
            try
            {
                // An Edition 2 data type holds a ProtNs element beside its BDAs.
                Assert.Equal(new[] { "OK", "client IED1CTRL XCBR1$ST$Pos$stVal GPC 1", "client IED1CTRL XCBR1$CO$Pos$Oper$ctlVal GPC 9", "server SS1SYNC3000S16R2",
                    "mapped XCBR1$ST$Pos$stVal SS1SYNC3000S16R2IED1_DC_CTRL", "mapped XCBR1$CO$Pos$Oper$ctlVal SS1SYNC3000S16R2IED1_DC_CTRL" }, forms.CreateDataConcentrator(scd));
            }
            finally
            {
                File.Delete(scd);
            }
        }

        /// <summary>
        /// An SCD file of the given IEDs, each with the LDevice CTRL holding an LLN0 (with the
        /// given content) and the given LNs; XCBR's Pos is of the given data object type.
        /// </summary>
        private static string DcScd(string[] ieds, string lln0, string lns, string dpsType)
        {
            // Every IED gets a ConnectedAP and the same CTRL device: LLN0 with lln0 inside it,
            // then XCBR1, then lns. The templates give XCBR a Pos of type DPS_T with the given
            // attributes, and ZPRV an empty node type.
            string scd = Path.Combine(Path.GetTempPath(), "protforms-dc-" + Guid.NewGuid() + ".scd");
            string aps = "", devices = "";
            foreach (string ied in ieds)
            {
                aps += "<ConnectedAP iedName=\"" + ied + "\" apName=\"AP1\"><Address><P type=\"IP\">127.0.0.1</P></Address></ConnectedAP>";
                devices += "<IED name=\"" + ied + "\"><AccessPoint name=\"AP1\"><Server><LDevice inst=\"CTRL\"><LN0 lnClass=\"LLN0\" inst=\"\" lnType=\"LLN0_T\">" + lln0 +
                    "</LN0><LN prefix=\"\" lnClass=\"XCBR\" inst=\"1\" lnType=\"XCBR_T\"/>" + lns + "</LDevice></Server></AccessPoint></IED>";
            }
            File.WriteAllText(scd, "<SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\"><Communication><SubNetwork name=\"S1\">" + aps + "</SubNetwork></Communication>" + devices +
                "<DataTypeTemplates><LNodeType id=\"LLN0_T\" lnClass=\"LLN0\"/><LNodeType id=\"XCBR_T\" lnClass=\"XCBR\"><DO name=\"Pos\" type=\"DPS_T\"/></LNodeType>" +
                "<LNodeType id=\"ZPRV_T\" lnClass=\"ZPRV\"/><DOType id=\"DPS_T\" cdc=\"DPS\">" + dpsType + "</DOType></DataTypeTemplates></SCL>");
            return scd;
        }

        /// <summary>
        /// The status, quality and time attributes of a DPS data object.
        /// </summary>
        private const string DpsDas = "<DA name=\"stVal\" fc=\"ST\" bType=\"Dbpos\"/><DA name=\"q\" fc=\"ST\" bType=\"Quality\"/><DA name=\"t\" fc=\"ST\" bType=\"Timestamp\"/>";

        [Fact]
        public void DataConcentratorServerIcdDropsEveryUnknownDataAttributeAndWidensEveryInt64()
        {
            // Two UNKNOWN attributes in a row, and an INT64 one last.
            string scd = DcScd(new[] { "IED1" }, "", "", DpsDas + "<DA name=\"u1\" fc=\"ST\" bType=\"UNKNOWN\"/><DA name=\"u2\" fc=\"ST\" bType=\"UNKNOWN\"/><DA name=\"cnt\" fc=\"ST\" bType=\"INT64\"/>");
            try
            {
                // The path lists every DA's bType in the server's ICD file:
                // 'Dbpos,Quality,Timestamp,INT32' when both UNKNOWN attributes are dropped and
                // INT64 is written as INT32.
                string[] result = forms.CreateDataConcentrator(scd, "//*[local-name()='DA']/@bType");
                Assert.Contains("icd Dbpos,Quality,Timestamp,INT32", result);
            }
            finally
            {
                File.Delete(scd);
            }
        }

        [Theory]
        [InlineData("prefix=\"\" lnClass=\"XCBR\" lnInst=\"1\"", "ST")]
        [InlineData("prefix=\"Q0\" lnClass=\"XCBR\" lnInst=\"2\"", "ST")]
        [InlineData("prefix=\"\" lnClass=\"XCBR\" lnInst=\"1\"", "GS")]
        public void DataConcentratorDropsTheDatasetMemberOfAPrivateLogicalNodeWithoutPrefix(string firstMember, string fc)
        {
            // The dataset's first member reads a standard LN, its second the private LN ZPRV.
            string scd = DcScd(new[] { "IED1" }, "<DataSet name=\"Own\"><FCDA ldInst=\"CTRL\" " + firstMember + " doName=\"Pos\" fc=\"ST\"/>" +
                "<FCDA ldInst=\"CTRL\" lnClass=\"ZPRV\" lnInst=\"1\" doName=\"Pos\" fc=\"" + fc + "\"/></DataSet>",
                "<LN prefix=\"Q0\" lnClass=\"XCBR\" inst=\"2\" lnType=\"XCBR_T\"/><LN lnClass=\"ZPRV\" inst=\"1\" lnType=\"ZPRV_T\"/>", DpsDas);
            try
            {
                // The ICD's FCDA lnClass values must be just XCBR: the ZPRV member is dropped
                // whatever its functional constraint, while the XCBR row is still built.
                string[] result = forms.CreateDataConcentrator(scd, "//*[local-name()='FCDA']/@lnClass");
                Assert.Contains("icd XCBR", result);
                Assert.Contains("client IED1CTRL XCBR1$ST$Pos$stVal GPC 1", result);
            }
            finally
            {
                File.Delete(scd);
            }
        }

        [Fact]
        public void DataConcentratorMapsTheRowsOfAnIedWhoseNameStartsWithAnotherIedsName()
        {
            string scd = DcScd(new[] { "IED1", "IED10" }, "", "", DpsDas);
            try
            {
                // Both IEDs are selected, and each must be mapped into its own server device, so
                // IED10's rows are not taken for IED1's.
                string[] result = forms.CreateDataConcentrator(scd, null, "IED1", "IED10");
                Assert.Contains("mapped XCBR1$ST$Pos$stVal SS1SYNC3000S16R2IED1_DC_CTRL", result);
                Assert.Contains("mapped XCBR1$ST$Pos$stVal SS1SYNC3000S16R2IED10_DC_CTRL", result);
            }
            finally
            {
                File.Delete(scd);
            }
        }

        [Fact]
        public void DataConcentratorBuildsTheRowsOfAnIedWithADataAttributeOfSeveralEmptyValues()
        {
            // XCBR2's Pos has a DAI with two empty Val elements; both XCBR nodes must still give
            // their rows.
            string scd = DcScd(new[] { "IED1" }, "", "<LN prefix=\"\" lnClass=\"XCBR\" inst=\"2\" lnType=\"XCBR_T\"><DOI name=\"Pos\"><DAI name=\"d\"><Val/><Val/></DAI></DOI></LN>", DpsDas);
            try
            {
                Assert.Equal(new[] { "OK", "client IED1CTRL XCBR1$ST$Pos$stVal GPC 1", "client IED1CTRL XCBR2$ST$Pos$stVal GPC 1", "server SS1SYNC3000S16R2",
                    "mapped XCBR1$ST$Pos$stVal SS1SYNC3000S16R2IED1_DC_CTRL", "mapped XCBR2$ST$Pos$stVal SS1SYNC3000S16R2IED1_DC_CTRL" }, forms.CreateDataConcentrator(scd));
            }
            finally
            {
                File.Delete(scd);
            }
        }

        [Fact]
        public void SubscriberGooseControlBlockTakesTheRowTagChosenInItsDatasetDialog()
        {
            // The stored name combines the logical device, LLN0$GO$ and the block name; the
            // dataset is LLN0$ plus the name typed, and BrkPos is the row's tag.
            Assert.Equal(new[] { "IED1LD0/LLN0$GO$gcb01 LLN0$Trips", "BrkPos", "1" }, forms.AddSubscriberGcb());
        }

        [Fact]
        public void PublisherGooseControlBlockTakesTheMappedRowTagChosenInItsDatasetDialog()
        {
            Assert.Equal(new[] { "gcb01 Events", "the mapped row's tag", "1" }, forms.AddPublisherGcb());
        }

        [Fact]
        public void TriggerAndItsActionAddedInTheirDialogsAreSavedAndListedInTheTab()
        {
            // '3' is the stored TGRON value for the display text set in the trigger dialog, and 10
            // is the action's TPADDR.
            Assert.Equal(new[] { "OK", "3", "1", "10", "1" }, forms.AddTrigger());
        }
    }
}
