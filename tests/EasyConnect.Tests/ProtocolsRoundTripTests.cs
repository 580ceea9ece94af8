/*
 * Tests that protocol configuration survives a save and a reopen, and that edits are checked the
 * way the grid and the add dialogs check them. Each test starts a new project with one converter
 * and builds channels, stations, rows and other children through the configuration and device
 * controllers. Describe turns a channel into ordinal-sorted "type name: key=value" lines.
 * SaveAndOpen writes the project to a temporary file and opens it again through the configurator's
 * private handlers; the test then looks the channel up afresh and compares the two texts. Edit,
 * Overlap and CheckNewRows turn one change or one row check into "taken", "refused" or "free"
 * strings that the assertions compare, always after app.Run has returned them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Protocol channels, stations and rows edited through the main window's controllers, saved
    /// into a project file and opened again, as File - Save and File - Open do.
    /// </summary>
    [Collection("Data")]
    public class ProtocolsRoundTripTests
    {
        /// <summary>
        /// The fixture shared through the "Data" collection. Every test runs its body through
        /// app.Run, and several take the configuration controller from app.Controller. The static
        /// helpers call ConfigurationController.Instance() themselves.
        /// </summary>
        private readonly DataMainWindow app;
        /// <summary>
        /// A project file name unique to this instance. Guid "N" formatting gives 32 hex digits
        /// with no hyphens, and xUnit builds a new class instance for each test, so two tests never
        /// write to the same file. SaveAndOpen deletes the file once the open has returned.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "ProtocolsRoundTrip" + Guid.NewGuid().ToString("N") + ".ecc");

        /// <summary>
        /// xUnit supplies the collection fixture here. Besides it, the instance keeps only the file
        /// path.
        /// </summary>
        public ProtocolsRoundTripTests(DataMainWindow app)
        {
            this.app = app;
        }

        /// <summary>
        /// Runs the action, answering each message box it opens (a refused value shows one).
        /// </summary>
        private static void CloseMessageBoxes(Action action)
        {
            // A Windows Forms timer ticks on the UI thread's message loop. That loop keeps pumping
            // while a modal dialog opened by action waits, so the handler runs even though action
            // has not returned. Disposing the timer when the using block ends stops it, so dialogs
            // opened later are left alone.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // The modal forms are copied into a list first. Closing a form removes it from
                    // Application.OpenForms, and changing that collection inside foreach would
                    // throw InvalidOperationException.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        box.Close();
                };
                // The timer is started before action, not after it. A dialog that action opens
                // blocks inside action, so a timer started afterwards would never get to run while
                // the dialog is open.
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Gives each editable parameter of obj, in the grid's column order, another value of its
        /// range (the last choice of the list the grid offers, the lowest number but one, a name in
        /// an empty text), through
        /// edit; returns the keys that took it. Locked cells are filled too where the program fills
        /// them itself (report and GOOSE blocks take theirs from the SCL file).
        /// </summary>
        internal static List<string> EditAll(GenericObject obj, Func<Parameter, string, bool> edit, bool lockedToo = false)
        {
            // Holds the keys of parameters whose edit was accepted and whose stored text then
            // equals the chosen value. Callers use the count, or the keys joined, to show that the
            // walk really changed something.
            List<string> edited = new List<string>();
            // Parameters are taken in grid column order, with ties broken by ordinal key, so every
            // run edits them in the same sequence. ToList takes a snapshot, so the loop does not
            // enumerate the live parameter table while edits are being made.
            foreach (Parameter p in obj.Parameters.Values.Cast<Parameter>().OrderBy(p => p.RowColIndex).ThenBy(p => p.Key, StringComparer.Ordinal).ToList())
            {
                string key = p.Key;
                // The list is filled for each parameter just before its DisplayList is read. The
                // choices used below therefore come from this point of the walk, not from before
                // the first edit.
                obj.FillParameterDisplayList(p);
                // Encryption opens the certificate dialog; the logic columns follow the logic name.
                if (key == "Name" || key == "ENENCPT" || key == "LOGICEN" || !(p.IsCellEnabled || lockedToo))
                    continue;
                // The last entry of the offered list, or null when the grid offers none.
                object last = p.DisplayList.Count == 0 ? null : p.DisplayList[p.DisplayList.Count - 1];
                string value = null;
                // The value depends on the kind of list. No list, a textbox and empty text give
                // the name "Feeder7". A combo list of two or more entries gives its last entry's
                // text, for example "C" from A, B, C. A text range whose maximum exceeds its
                // minimum gives the minimum, cut to a whole number, plus one: "1" for 0 to 65535,
                // or "3" for a minimum of 2.5. A one-entry list or a range with equal ends gives
                // no value.
                if (last == null && p.DisplayControl == GridViewControlType.TEXTBOX && p.XmlInnerText == string.Empty)
                    value = "Feeder7";
                else if (last is ComboBoxRange && p.DisplayList.Count > 1)
                    value = ((ComboBoxRange)last).xmlText;
                else if (last is TextBoxRange && ((TextBoxRange)last).maxRange > ((TextBoxRange)last).minRange)
                    value = ((long)((TextBoxRange)last).minRange + 1).ToString();
                // There is nothing to pick, or the pick equals the current text. An unchanged
                // value could not show that an edit survives saving, so the parameter is passed
                // over and not counted.
                if (value == null || value == p.XmlInnerText)
                    continue;
                // taken stays false unless edit itself returns true. The edit runs under
                // CloseMessageBoxes so a dialog it opens does not hold the test. Any exception is
                // swallowed so that one refused parameter does not end the walk over the rest.
                bool taken = false;
                CloseMessageBoxes(() =>
                {
                    try { taken = edit(p, value); }
                    catch (Exception) { }
                });
                // A key is counted only when the edit reported success and the stored text is
                // exactly the chosen value. An accepted edit that stores another form is not
                // counted; the IEC 104 test, for example, shows a CMASK pair stored as 3.
                if (taken && p.XmlInnerText == value)
                    edited.Add(key);
            }
            return edited;
        }

        /// <summary>
        /// The object, its parameters and its children (in a fixed order), as lines; the slave
        /// stations' event settings that opening adds are left out.
        /// </summary>
        internal static IEnumerable<string> Describe(GenericObject obj)
        {
            // The heading is the element type and the name, followed by a colon. LAN interface
            // objects are headed by their type alone, so their names play no part in a comparison.
            // A reopened GOOSE block reads like "GCB Gcb_1: key=value ...", as the subscriber test
            // asserts.
            string line = obj.ElementType + " " + (obj.ElementType == ElementType.LanIterface ? "" : obj.Name) + ":";
            // Keys are sorted ordinally so the order of the parameter table does not matter.
            // "AUTHUSRNAME" comes before "AUTHUSRNUM" because 'A' sorts before 'U', and that is
            // the order the DNP test looks for. Each value is the stored XML text, not the
            // displayed cell value.
            foreach (string key in obj.Parameters.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal))
                line += " " + key + "=" + ((Parameter)obj.Parameters[key]).XmlInnerText;
            // A GOOSE block's dataset tags are not parameters, so they are added separately,
            // joined by semicolons. An example is "tags=LD0/MMXU1$MX$TotW;LD0/MMXU1$MX$TotW$q".
            if (obj is GCB)
                line += " tags=" + string.Join(";", ((GCB)obj).DatasetTags);
            // Children are described recursively, skipping event-configuration children. All
            // descendant lines are then sorted ordinally as one list, so the object's own line
            // comes first but lines from different subtrees are interleaved. The text is therefore
            // the same whatever order the children were added in or read back from the file.
            return new[] { line }.Concat(obj.ChildList.Where(c => c.ElementType != ElementType.EVENTCONFIGRTN)
                .SelectMany(c => Describe(c)).OrderBy(l => l, StringComparer.Ordinal));
        }

        /// <summary>
        /// Runs the configurator's private newConfiguration on its singleton by reflection, as File
        /// - New does. An exception thrown inside it reaches the caller wrapped in a
        /// TargetInvocationException.
        /// </summary>
        internal static void NewConfiguration()
        {
            typeof(fclsConfigurator).GetMethod("newConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), null);
        }

        /// <summary>
        /// Saves through the controller, then runs the configurator's private OpenConfiguration on
        /// the same path, then deletes the file. Callers find the opened device and channel again
        /// through GetAllDevices and compare them with text taken before saving; they do not
        /// compare with the objects they already hold.
        /// </summary>
        private void SaveAndOpen()
        {
            app.Controller.SaveConfiguration(file);
            typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
            // The file is only needed for the open. Tests that inspect stored XML read the device
            // file in the project's working folder instead.
            File.Delete(file);
        }

        /// <summary>
        /// Each case names a protocol, the station types to add under its channel (comma separated,
        /// added in that order), and whether each station gets a profile with one edited row. For
        /// example, "ICCP_Peer" with "MasterStation,SlaveStation" and false adds a master and then
        /// a slave station, edits both, and adds no rows.
        /// </summary>
        [Theory]
        [InlineData("DNP_TCP_Master", "MasterStation", true)]
        [InlineData("DNP_TCP_Slave", "SlaveStation", true)]
        [InlineData("IEC_104_Master", "MasterStation", true)]
        [InlineData("IEC_104_Slave", "SlaveStation", true)]
        [InlineData("Modbus_TCP_Master", "MasterStation", true)]
        [InlineData("IEC61850_Client", "MasterStation,SlaveStation", false)]
        [InlineData("IEC61850_Server", "SlaveStation,MasterStation", false)]
        [InlineData("ICCP_Peer", "MasterStation,SlaveStation", false)]
        [InlineData("SNTP_Peer", "Client,Server", false)]
        [InlineData("Transparent_Peer", "Input,Output", false)]
        [InlineData("C_37118_Master", "MasterStation", true)]
        [InlineData("C_37118_Slave", "SlaveStation", false)]
        [InlineData("HSB_Master", "MasterStation", true)]
        [InlineData("IOBoard_Master", "MasterStation", true)]
        [InlineData("LogicInterface_Master", "MasterStation", true)]
        [InlineData("DNP_Serial_Master", "MasterStation", true)]
        [InlineData("IEC_101_Slave", "SlaveStation", true)]
        [InlineData("Modbus_RTU_Master", "MasterStation", true)]
        [InlineData("Courier_Master", "MasterStation", true)]
        [InlineData("RP570_Slave", "SlaveStation", true)]
        [InlineData("Event_Logger_Master", "MasterStation", true)]
        [InlineData("DLMSMaster", "MasterStation", true)]
        [InlineData("DLMSSlave", "SlaveStation", false)]
        [InlineData("FileTransfer_Master", "MasterStation", false)]
        [InlineData("IEC_101_Master", "MasterStation", true)]
        [InlineData("IEC_103_Slave", "SlaveStation", false)]
        [InlineData("IEC_1107_Master", "MasterStation", true)]
        [InlineData("Modbus_RTU_Slave", "SlaveStation", false)]
        [InlineData("Modbus_TCP_Slave", "SlaveStation", false)]
        [InlineData("SPA_Master", "MasterStation", false)]
        [InlineData("DNP_Serial_Slave", "SlaveStation", true)]
        [InlineData("NMEA0183_Slave", "SlaveStation", false)]
        [InlineData("SPORT_Master", "MasterStation", false)]
        [InlineData("EXCOM_Master", "MasterStation", false)]
        [InlineData("SEL_Master", "MasterStation", false)]
        [InlineData("SEPAM_Modbus_Master", "MasterStation", true)]
        [InlineData("Satec_Modbus_Master", "MasterStation", true)]
        [InlineData("PROCOME_Master", "MasterStation", true)]
        [InlineData("Zigbee_SEP_Master", "MasterStation", false)]
        [InlineData("RALBETO_Slave", "SlaveStation", false)]
        [InlineData("FRTU_IO", "MasterStation", false)]
        [InlineData("MRTU_IO", "MasterStation", false)]
        public void EditedChannelStationsAndRowsOpenAsSaved(string protocolType, string stationTypes, bool withRow)
        {
            // The whole scenario runs inside app.Run and returns plain strings: the number of
            // edits, the description before saving, and the description after opening. The
            // assertions run on those strings once app.Run has returned.
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                // A new project with one converter. Its first device holds the protocol
                // configuration that the channel is added under.
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC3000S16R2);
                GenericObject device = cc.GetAllDevices()[0];
                // The device controller is found from the device ID held in the device's element
                // key. This controller creates and saves the profile rows.
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                // Turns the test's protocol name into the protocol string. That string is used
                // both to add elements and to find the channel again after opening.
                string protocol = ProtocolList.getProtocol(protocolType);
                // AddConverterChilds adds the channel under the protocol configuration node. It
                // returns a result whose key GetObject turns into the new object.
                GenericObject channel = cc.GetObject(cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key);
                // Channel and station edits go through the controller with the object's key, as
                // the grid does. The list of other parameters changed alongside is not used.
                List<string> edited = EditAll(channel, (p, v) => { List<Parameter> changed; return cc.ModifyParameter(channel.Elementkey, p, v, out changed, UpdateType.MODIFY); });
                foreach (string type in stationTypes.Split(','))
                {
                    // The station type text is parsed into its ElementType, so the inline data
                    // must spell enum members exactly.
                    GenericObject station = cc.GetObject(cc.AddConverterChilds(channel.Elementkey, (ElementType)Enum.Parse(typeof(ElementType), type), protocol).key);
                    edited.AddRange(EditAll(station, (p, v) => { List<Parameter> changed; return cc.ModifyParameter(station.Elementkey, p, v, out changed, UpdateType.MODIFY); }));
                    if (withRow)
                    {
                        // As the profile's add-row dialog does: the row is edited, then saved.
                        cc.AddConverterChilds(station.Elementkey, ElementType.Profile, protocol);
                        // Unlike channels and stations, the new row is edited through its own
                        // ModifyParameter, as the add-row dialog does before saving.
                        // generateDefLogicName is then given the station, and only after that does
                        // SaveProfileRow add the row under the station.
                        Row row = dc.CreateNewProfileRow(station.Elementkey, false);
                        edited.AddRange(EditAll(row, (p, v) => { List<Parameter> changed; return row.ModifyParameter(p, v, out changed, UpdateType.MODIFY); }));
                        row.generateDefLogicName(station);
                        dc.SaveProfileRow(station.Elementkey, row, false);
                    }
                }
                // The channel's description is taken before saving, so it reflects the objects as
                // edited in memory.
                string saved = string.Join("\n", Describe(channel));

                // After opening, the device list is read again to find the single channel of this
                // protocol. Single throws if the opened project holds none, or more than one.
                SaveAndOpen();
                GenericObject opened = cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).ChildList
                    .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == protocol);
                return new[] { edited.Count.ToString(), saved, string.Join("\n", Describe(opened)) };
            });
            // At least one parameter must have taken a new value. Otherwise an untouched default
            // configuration would pass the comparison trivially.
            Assert.NotEqual("0", result[0]);
            Assert.Equal(result[1], result[2]);
        }

        /// <summary>
        /// Each case names a protocol, a station type, and the child element to add. The station
        /// type is empty when the child hangs under the channel itself, as redundant and
        /// transparent channels do.
        /// </summary>
        [Theory]
        [InlineData("IEC61850_Client", "MasterStation", "RCB")]
        [InlineData("IEC61850_Client", "MasterStation", "GCB")]
        [InlineData("C_37118_Slave", "SlaveStation", "NodeData")]
        [InlineData("Modbus_TCP_Master", "MasterStation", "Trigger")]
        [InlineData("Modbus_RTU_Master", "MasterStation", "Trigger")]
        [InlineData("IEC_103_Master", "", "RChannel")]
        [InlineData("Courier_Master", "", "RChannel")]
        [InlineData("SPA_Master", "", "RChannel")]
        [InlineData("SEL_Master", "", "RChannel")]
        [InlineData("PROCOME_Master", "", "RChannel")]
        [InlineData("Event_Logger_Master", "", "RChannel")]
        [InlineData("Modbus_RTU_Slave", "", "RChannel")]
        [InlineData("Modbus_RTU_Master", "", "RChannel")]
        [InlineData("Modbus_RTU_Master", "", "TChannel")]
        [InlineData("SPA_Master", "", "TChannel")]
        [InlineData("Courier_Master", "", "TChannel")]
        [InlineData("IEC_103_Master", "", "TChannel")]
        [InlineData("SEPAM_Modbus_Master", "", "TChannel")]
        [InlineData("DNP_Serial_Master", "", "RChannel")]
        [InlineData("DNP_Serial_Slave", "", "RChannel")]
        [InlineData("IEC_101_Master", "", "RChannel")]
        [InlineData("IEC_104_Slave", "", "RChannel")]
        public void ChannelAndStationChildrenOpenAsSaved(string protocolType, string stationType, string childType)
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC3000S16R2);
                GenericObject device = cc.GetAllDevices()[0];
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                string protocol = ProtocolList.getProtocol(protocolType);
                GenericObject channel = cc.GetObject(cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key);
                // The child type is parsed once. It is used both to create the child and to decide
                // whether locked cells are walked too.
                ElementType type = (ElementType)Enum.Parse(typeof(ElementType), childType);
                List<string> edited;
                if (stationType == "")
                {
                    // Redundant and transparent channels hang under the channel.
                    GenericObject ch = cc.GetObject(cc.AddConverterChilds(channel.Elementkey, type, protocol).key);
                    edited = EditAll(ch, (p, v) => { List<Parameter> changed; return cc.ModifyParameter(ch.Elementkey, p, v, out changed, UpdateType.MODIFY); });
                }
                else
                {
                    // As the station's dialogs do (report and GOOSE blocks, stream node data,
                    // triggers): the element is made, edited, then saved under the station.
                    GenericObject station = cc.GetObject(cc.AddConverterChilds(channel.Elementkey, (ElementType)Enum.Parse(typeof(ElementType), stationType), protocol).key);
                    // Triggers are made by the object controller with the station's next trigger
                    // number; every other child is made by the device controller for the station.
                    // Either way the child is edited on its own object, and only SaveElement
                    // places it under the station.
                    GenericObject child = type == ElementType.Trigger ? ObjectController.Instance().CreateTrigger(protocol, ((Station)station).GetNextTriggerNo()) : dc.CreateElement(station, type);
                    // Report and GOOSE blocks are walked with locked cells included, because those
                    // cells are ones the program fills itself from the SCL file.
                    edited = EditAll(child, (p, v) => { List<Parameter> changed; return child.ModifyParameter(p, v, out changed, UpdateType.MODIFY); }, type == ElementType.RCB || type == ElementType.GCB);
                    dc.SaveElement(station, child, false);
                }
                string saved = string.Join("\n", Describe(channel));
                SaveAndOpen();
                GenericObject opened = cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).ChildList
                    .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == protocol);
                // The edited keys are joined here rather than counted, so a failing run shows
                // which parameters were changed.
                return new[] { string.Join(",", edited), saved, string.Join("\n", Describe(opened)) };
            });
            Assert.NotEqual("", result[0]);
            Assert.Equal(result[1], result[2]);
        }

        /// <summary>
        /// Every new device already holds the global and logic engine channels, so no channel or
        /// station is added. The row goes to the channel's first child.
        /// </summary>
        [Theory]
        [InlineData("GlobalMaster")]
        [InlineData("LogicEngineMaster")]
        public void GlobalAndLogicEngineRowsOpenAsSaved(string protocolType)
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                string protocol = ProtocolList.getProtocol(protocolType);
                // A new device holds both channels, with their node and profile, under Globals.
                GenericObject channel = device.GetChild(ElementType.ProtocolConfiguration).GetChild(ElementType.Globals).ChildList
                    .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == protocol);
                // The cast relies on the channel's first child being its node.
                Station station = (Station)channel.ChildList[0];
                Row row = dc.CreateNewProfileRow(station.Elementkey, false);
                List<string> edited = EditAll(row, (p, v) => { List<Parameter> changed; return row.ModifyParameter(p, v, out changed, UpdateType.MODIFY); });
                row.generateDefLogicName(station);
                dc.SaveProfileRow(station.Elementkey, row, false);
                string saved = string.Join("\n", Describe(channel));

                SaveAndOpen();
                GenericObject opened = cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).GetChild(ElementType.Globals).ChildList
                    .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == protocol);
                return new[] { string.Join(",", edited), saved, string.Join("\n", Describe(opened)) };
            });
            Assert.NotEqual("", result[0]);
            // The ProfileRow check shows the row was really saved under the station. Without it,
            // matching texts could come from an empty profile.
            Assert.Contains("ProfileRow", result[1]);
            Assert.Equal(result[1], result[2]);
        }

        /// <summary>
        /// Users of a DNP TCP slave's secure authentication must have unique numbers, and the saved
        /// users must open unchanged.
        /// </summary>
        [Fact]
        public void DnpTcpSlaveSecureAuthenticationUsersOpenAsSaved()
        {
            object[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                ProtocolConfigCtrlr pc = dc.getProtocolConfigCtrlr();
                string protocol = ProtocolList.getProtocol("DNP_TCP_Slave");
                GenericObject channel = Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                Station station = (Station)Add(channel.Elementkey, ElementType.SlaveStation, protocol);
                // The station's page adds its secure-authentication element; the users tab adds
                // users as its add dialog does, once DNP-SA is enabled.
                cc.GetSelectedForm(ElementType.SlaveStation, station.Elementkey).Dispose();
                GenericObject sa = station.GetChild(ElementType.SecureAuthentication);
                List<Parameter> changed;
                // DNP-SA is switched on before any user is made.
                cc.ModifyParameter(sa.Elementkey, P(sa, "DNPSA"), "1", out changed, UpdateType.MODIFY);
                bool clash = false;
                // Two users are added, and the first keeps the number it is created with. The
                // second is first given number 1, and isUserNumExists is expected to throw for it.
                // The catch records that as a clash, and the number is then changed to 9.
                for (int i = 0; i < 2; i++)
                {
                    GenericObject user = ObjectController.Instance().CreateDNPSecureUser(protocol, sa, station.GetNextSecureUserNo());
                    if (i == 1)
                    {
                        user.ModifyParameter(P(user, "AUTHUSRNUM"), "1", out changed, UpdateType.MODIFY);
                        try { pc.isUserNumExists(user); } catch (Exception) { clash = true; }
                        user.ModifyParameter(P(user, "AUTHUSRNUM"), "9", out changed, UpdateType.MODIFY);
                    }
                    user.ModifyParameter(P(user, "AUTHUSRNAME"), "Operator" + i, out changed, UpdateType.MODIFY);
                    // Each user is saved under the secure-authentication element, not under the
                    // station.
                    pc.SaveElement(sa, user, false);
                }
                string saved = string.Join("\n", Describe(channel));

                GenericObject opened = SaveAndOpen(protocol);
                return new object[] { clash, saved, string.Join("\n", Describe(opened)) };
            });
            // The clash must have been seen, and the second user, Operator1, must carry number 9
            // in the saved text. The reopened text must match it.
            Assert.True((bool)result[0]);
            Assert.Contains("AUTHUSRNAME=Operator1 AUTHUSRNUM=9", (string)result[1]);
            Assert.Equal(result[1], result[2]);
        }

        [Fact]
        public void FileTransferServerFoldersAndUserListsOpenAsSaved()
        {
            object[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                ProtocolConfigCtrlr pc = dc.getProtocolConfigCtrlr();
                string protocol = ProtocolList.getProtocol("FileTransfer_Slave");
                GenericObject channel = Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                Station station = (Station)Add(channel.Elementkey, ElementType.SlaveStation, protocol);
                // As the size-limit and user-list tabs' add dialogs do.
                Schedule schedule = (Schedule)ObjectController.Instance().CreateSchedule(protocol, station.GetNextScheduleNo());
                pc.SaveElement(station, schedule, false);
                List<Parameter> changed;
                // refused starts true and is and-ed with the negation of each bad edit's result.
                // It stays true only if every bad value was turned down; one accepted bad value
                // makes it false for good.
                bool refused = true;
                for (int i = 0; i < 2; i++)
                {
                    GenericObject folder = ObjectController.Instance().CreateFolder(protocol, schedule.GetNextFolderNo());
                    // A folder name with a doubled slash is tried under CloseMessageBoxes, so a
                    // refusal dialog does not hold the test. The valid name that follows carries
                    // the loop index to keep the two folders apart.
                    CloseMessageBoxes(() => refused &= !folder.ModifyParameter(P(folder, "FLDNAME"), "logs//day", out changed, UpdateType.MODIFY));
                    folder.ModifyParameter(P(folder, "FLDNAME"), "logs/day_" + i, out changed, UpdateType.MODIFY);
                    folder.ModifyParameter(P(folder, "ROLIM"), "500", out changed, UpdateType.MODIFY);
                    pc.SaveElement(schedule, folder, false);

                    GenericObject user = ObjectController.Instance().CreateUserList(protocol, station.GetNextUserListNo());
                    // A user name with a space is tried the same way. Then "op.1" plus the index
                    // is set, so the second user is named "op.11".
                    CloseMessageBoxes(() => refused &= !user.ModifyParameter(P(user, "UNAME"), "op 1", out changed, UpdateType.MODIFY));
                    user.ModifyParameter(P(user, "UNAME"), "op.1" + i, out changed, UpdateType.MODIFY);
                    user.ModifyParameter(P(user, "PWORD"), "Secret" + i, out changed, UpdateType.MODIFY);
                    pc.SaveElement(station, user, false);
                }
                string saved = string.Join("\n", Describe(channel));

                GenericObject opened = SaveAndOpen(protocol);
                return new object[] { refused, saved, string.Join("\n", Describe(opened)) };
            });
            Assert.True((bool)result[0]);
            // The second folder must carry FDNO=2 and the second user ULNO=2, each with the values
            // set in the loop, listed in ordinal key order.
            Assert.Contains("FDNO=2 FLDNAME=logs/day_1 ROLIM=500", (string)result[1]);
            Assert.Contains("PWORD=Secret1 ULNO=2 UNAME=op.11", (string)result[1]);
            Assert.Equal(result[1], result[2]);
        }

        /// <summary>
        /// An SCL document with one IED, Feeder7. Its LD0 device holds a dataset Trips of one
        /// status FCDA and a GOOSE control block gcb01 that publishes it. The communication section
        /// gives the IED's access point address and the block's GSE address. The client import test
        /// reads these contents; the file-replacement test only needs copies that load.
        /// </summary>
        private const string Scl = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"">
  <Communication><SubNetwork name=""S1""><ConnectedAP iedName=""Feeder7"" apName=""AP1"">
    <Address><P type=""IP"">192.0.2.10</P><P type=""OSI-PSEL"">00000009</P><P type=""OSI-SSEL"">0009</P><P type=""OSI-TSEL"">0009</P></Address>
    <GSE ldInst=""LD0"" cbName=""gcb01""><Address><P type=""MAC-Address"">01-0C-CD-01-00-07</P></Address></GSE>
  </ConnectedAP></SubNetwork></Communication>
  <IED name=""Feeder7""><AccessPoint name=""AP1""><Server><LDevice inst=""LD0""><LN0 lnClass=""LLN0"" inst="""" lnType=""LLN0_T"">
    <DataSet name=""Trips""><FCDA ldInst=""LD0"" prefix="""" lnClass=""PTRC"" lnInst=""1"" doName=""Tr"" daName=""general"" fc=""ST""/></DataSet>
    <GSEControl name=""gcb01"" datSet=""Trips"" appID=""Feeder7_gcb01"" confRev=""3"" type=""GOOSE""/>
  </LN0></LDevice></Server></AccessPoint></IED>
</SCL>";

        [Fact]
        public void Iec61850ClientTakesIedAndGooseDatasetFromImportedScl()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                ProtocolConfigCtrlr pc = dc.getProtocolConfigCtrlr();
                string protocol = ProtocolList.getProtocol("IEC61850_Client");
                GenericObject channel = Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                IEC61850ClientStation station = (IEC61850ClientStation)Add(channel.Elementkey, ElementType.MasterStation, protocol);
                // As the SCL import does: the file is copied into the node's folder and chosen.
                Directory.CreateDirectory(station.SCLFileDir);
                File.WriteAllText(station.SCLFileDir + "\\feeder.icd", Scl);
                List<Parameter> changed;
                // Choosing the file by name fills the IED name choices. They are captured before
                // an IED is picked, and the assertion expects exactly "Feeder7".
                cc.ModifyParameter(station.Elementkey, P(station, "SCLNAME"), "feeder.icd", out changed, UpdateType.MODIFY);
                string ieds = string.Join(",", P(station, "IEDNAME").DisplayList.Cast<ComboBoxRange>().Select(r => r.xmlText));
                // Picking the IED. The assertions then expect the node's IPADDRESS to hold the
                // address given for that IED's connected access point.
                cc.ModifyParameter(station.Elementkey, P(station, "IEDNAME"), "Feeder7", out changed, UpdateType.MODIFY);
                // The GCB tab's add dialog offers the file's GOOSE blocks with their datasets.
                List<GCBDetails> gcbs = station.GetAllGCBInFile();
                // The tab and the dialog are built directly, as the GCB tab builds them, and are
                // disposed when the save is done.
                using (fclsGCBTab tab = new fclsGCBTab(pc, station))
                using (fclsGCB dialog = new fclsGCB(tab, pc, station, gcbs))
                {
                    // The logical device choice is the IED name joined to the ldInst,
                    // "Feeder7LD0". The block is chosen by its cbName.
                    dialog.cmbLogicalDevice.SelectedItem = "Feeder7LD0";
                    dialog.cmbGCBName.SelectedItem = "gcb01";
                    // The private save handler is invoked by reflection with a null sender, as a
                    // click on Save would invoke it. The saved block must be under the station
                    // before the description is taken.
                    typeof(fclsGCB).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
                string saved = string.Join("\n", Describe(channel));

                SaveAndOpen();
                IEC61850ClientStation opened = (IEC61850ClientStation)cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).ChildList
                    .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == protocol).ChildList[0];
                // The last value lists the GOOSE block read from the reopened station's file, so
                // opening must still find the SCL file. Its name is built as logical device,
                // "/LLN0$GO$", then cbName.
                return new[] { ieds, string.Join(",", gcbs[0].datasetTags), saved, string.Join("\n", Describe(opened.Parent)),
                    opened.GetAllGCBInFile().Single().gcbXmlName };
            });
            Assert.Equal("Feeder7", result[0]);
            Assert.Equal("Feeder7LD0/PTRC1$ST$Tr$general", result[1]);
            Assert.Contains("IPADDRESS=192.0.2.10", result[2]);
            // Block and dataset names saved on the node come from the file: the block as logical
            // device, LLN0, GO and cbName, and the dataset as LLN0 and the dataset name, joined by
            // "$".
            Assert.Contains("GCBName=Feeder7LD0/LLN0$GO$gcb01", result[2]);
            Assert.Contains("DataSet=LLN0$Trips", result[2]);
            Assert.Equal(result[2], result[3]);
            Assert.Equal("Feeder7LD0/LLN0$GO$gcb01", result[4]);
        }

        [Fact]
        public void Iec61850ServerSclImportDropsPrivateLogicalNodesAndWhatUsesThem()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                IEC61850ServerChannel channel = (IEC61850ServerChannel)Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey,
                    ElementType.Channel, ProtocolList.getProtocol("IEC61850_Server"));
                // As the channel's SCL import does: the file is copied into the channel's folder and
                // chosen. XCBR is an Edition 1 class, LTRK an Edition 2 one, ZPRV no standard class.
                Directory.CreateDirectory(channel.SCLFileDir);
                File.WriteAllText(channel.SCLFileDir + "\\bay.icd", @"<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"">
  <IED name=""Bay1""><AccessPoint name=""AP1""><Server><LDevice inst=""CTRL"">
    <LN0 lnClass=""LLN0"" inst="""" prefix="""" lnType=""LLN0_T"">
      <DataSet name=""Own""><FCDA ldInst=""CTRL"" prefix="""" lnClass=""ZPRV"" lnInst=""1"" doName=""Pos"" fc=""ST""/></DataSet>
      <ReportControl name=""rcb01"" datSet=""Own"" rptID=""Bay1/rcb01""/>
    </LN0>
    <LN lnClass=""XCBR"" inst=""1"" prefix="""" lnType=""XCBR_T""/><LN lnClass=""LTRK"" inst=""1"" prefix="""" lnType=""LTRK_T""/>
    <LN lnClass=""ZPRV"" inst=""1"" prefix="""" lnType=""ZPRV_T""/>
  </LDevice></Server></AccessPoint></IED>
  <DataTypeTemplates><LNodeType id=""LLN0_T"" lnClass=""LLN0""/><LNodeType id=""XCBR_T"" lnClass=""XCBR""/><LNodeType id=""LTRK_T"" lnClass=""LTRK""/><LNodeType id=""ZPRV_T"" lnClass=""ZPRV""/></DataTypeTemplates>
</SCL>");
                List<Parameter> changed;
                string shown;
                // Choosing the file starts the import. The message box the import shows is
                // answered with OK, and its text comes back in shown.
                DevicesTests.AnswerMessageBox(() => cc.ModifyParameter(channel.Elementkey, P(channel, "SCLFILE"), "bay.icd", out changed, UpdateType.MODIFY), out shown, "OK");
                System.Xml.XmlDocument scl = new System.Xml.XmlDocument();
                // SclFile is the channel's copy after the import, and the node list is read from
                // it.
                scl.Load(channel.SclFile);
                // Every element carrying lnClass, in document order, as "element:lnClass". DataSet
                // and ReportControl have no lnClass, so only FCDA, LN0, LN and LNodeType entries
                // can appear here.
                return new[] { shown, string.Join(",", scl.SelectNodes("//*[@lnClass]").Cast<System.Xml.XmlNode>().Select(n => n.Name + ":" + n.Attributes["lnClass"].Value)),
                    P(channel, "IEDNAME").DisplayList.Cast<ComboBoxRange>().Single().xmlText };
            });
            Assert.Contains("Private LN Nodes", result[0]);
            // The private LN goes with the dataset and report block that read it and its type.
            Assert.Equal("LN0:LLN0,LN:XCBR,LN:LTRK,LNodeType:LLN0,LNodeType:XCBR,LNodeType:LTRK", result[1]);
            // The IED name choices now hold exactly the file's one IED.
            Assert.Equal("Bay1", result[2]);
        }

        [Fact]
        public void Iec61850ServerSclImportRemovesANodeQueuedTwiceOnce()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                IEC61850ServerChannel channel = (IEC61850ServerChannel)Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey,
                    ElementType.Channel, ProtocolList.getProtocol("IEC61850_Server"));
                // A DAI with two empty values, and an FCDA with fc GS that reads the private LN ZPRV.
                Directory.CreateDirectory(channel.SCLFileDir);
                File.WriteAllText(channel.SCLFileDir + "\\bay.icd", @"<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"">
  <IED name=""Bay1""><AccessPoint name=""AP1""><Server><LDevice inst=""CTRL"">
    <LN0 lnClass=""LLN0"" inst="""" prefix="""" lnType=""LLN0_T"">
      <DataSet name=""Own""><FCDA ldInst=""CTRL"" prefix="""" lnClass=""XCBR"" lnInst=""1"" doName=""Pos"" fc=""ST""/>
        <FCDA ldInst=""CTRL"" prefix="""" lnClass=""ZPRV"" lnInst=""1"" doName=""Pos"" fc=""GS""/></DataSet>
    </LN0>
    <LN lnClass=""XCBR"" inst=""1"" prefix="""" lnType=""XCBR_T""><DOI name=""Pos""><DAI name=""ctlModel""><Val/><Val/></DAI><DAI name=""d""><Val>Breaker</Val></DAI></DOI></LN>
    <LN lnClass=""ZPRV"" inst=""1"" prefix="""" lnType=""ZPRV_T""/>
  </LDevice></Server></AccessPoint></IED>
  <DataTypeTemplates><LNodeType id=""LLN0_T"" lnClass=""LLN0""/><LNodeType id=""XCBR_T"" lnClass=""XCBR""/><LNodeType id=""ZPRV_T"" lnClass=""ZPRV""/></DataTypeTemplates>
</SCL>");
                List<Parameter> changed;
                string shown;
                // As in the test before, the import's message is answered with OK.
                DevicesTests.AnswerMessageBox(() => app.Controller.ModifyParameter(channel.Elementkey, P(channel, "SCLFILE"), "bay.icd", out changed, UpdateType.MODIFY), out shown, "OK");
                System.Xml.XmlDocument scl = new System.Xml.XmlDocument();
                scl.Load(channel.SclFile);
                // Every element with a name attribute, in document order, as "element:name". LN
                // and FCDA elements carry no name, so they do not appear.
                return new[] { string.Join(",", scl.SelectNodes("//*[@name]").Cast<System.Xml.XmlNode>().Select(n => n.Name + ":" + n.Attributes["name"].Value)),
                    P(channel, "IEDNAME").DisplayList.Cast<ComboBoxRange>().Single().xmlText };
            });
            // The ctlModel DAI, whose two values are both empty, is gone, while the DAI d, which
            // has a value, stays. The IED, access point, dataset Own and DOI Pos are still
            // present.
            Assert.Equal("IED:Bay1,AccessPoint:AP1,DataSet:Own,DOI:Pos,DAI:d", result[0]);
            Assert.Equal("Bay1", result[1]);
        }

        [Fact]
        public void Iec61850ServerSclImportRemovesTheFcdasOfAPrivateLnWithoutPrefix()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                IEC61850ServerChannel channel = (IEC61850ServerChannel)Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey,
                    ElementType.Channel, ProtocolList.getProtocol("IEC61850_Server"));
                // The prefix is optional: the private LN ZPRV2 has none, and the FCDAs of ZPRV1 and
                // ZPRV2 follow one that has a prefix.
                Directory.CreateDirectory(channel.SCLFileDir);
                File.WriteAllText(channel.SCLFileDir + "\\bay.icd", @"<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"">
  <IED name=""Bay1""><AccessPoint name=""AP1""><Server><LDevice inst=""CTRL"">
    <LN0 lnClass=""LLN0"" inst="""" lnType=""LLN0_T"">
      <DataSet name=""Own""><FCDA ldInst=""CTRL"" prefix=""Q0"" lnClass=""XCBR"" lnInst=""1"" doName=""Pos"" fc=""ST""/>
        <FCDA ldInst=""CTRL"" lnClass=""ZPRV"" lnInst=""1"" doName=""Pos"" fc=""ST""/>
        <FCDA ldInst=""CTRL"" lnClass=""ZPRV"" lnInst=""2"" doName=""Pos"" fc=""ST""/></DataSet>
    </LN0>
    <LN lnClass=""XCBR"" inst=""1"" prefix=""Q0"" lnType=""XCBR_T""/>
    <LN lnClass=""ZPRV"" inst=""1"" prefix="""" lnType=""ZPRV_T""/><LN lnClass=""ZPRV"" inst=""2"" lnType=""ZPRV_T""/>
  </LDevice></Server></AccessPoint></IED>
  <DataTypeTemplates><LNodeType id=""LLN0_T"" lnClass=""LLN0""/><LNodeType id=""XCBR_T"" lnClass=""XCBR""/><LNodeType id=""ZPRV_T"" lnClass=""ZPRV""/></DataTypeTemplates>
</SCL>");
                List<Parameter> changed;
                string shown;
                DevicesTests.AnswerMessageBox(() => app.Controller.ModifyParameter(channel.Elementkey, P(channel, "SCLFILE"), "bay.icd", out changed, UpdateType.MODIFY), out shown, "OK");
                System.Xml.XmlDocument scl = new System.Xml.XmlDocument();
                scl.Load(channel.SclFile);
                // Each element with lnClass is listed with the first of lnInst, inst or id that it
                // carries. The XCBR FCDA gives "FCDA:XCBR1", LN0's empty inst gives "LN0:LLN0",
                // and an LNodeType gives its class followed by its id, such as "XCBRXCBR_T".
                return new[] { string.Join(",", scl.SelectNodes("//*[@lnClass]").Cast<System.Xml.XmlNode>().Select(n => n.Name + ":" + n.Attributes["lnClass"].Value +
                    (n.Attributes["lnInst"] ?? n.Attributes["inst"] ?? n.Attributes["id"]).Value)) };
            });
            // Both ZPRV FCDAs, one with a prefix and one without, both ZPRV LNs and the ZPRV type
            // are gone. Only LLN0 and XCBR entries remain.
            Assert.Equal("LN0:LLN0,FCDA:XCBR1,LN:XCBR1,LNodeType:LLN0LLN0_T,LNodeType:XCBRXCBR_T", result[0]);
        }

        [Fact]
        public void Iec61850ServerIedNameRefusedOnDownloadKeepsTheOldName()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                IEC61850ServerChannel channel = (IEC61850ServerChannel)Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey,
                    ElementType.Channel, ProtocolList.getProtocol("IEC61850_Server"));
                List<Parameter> changed;
                // A valid name is set first, so there is an old name to keep.
                cc.ModifyParameter(channel.Elementkey, P(channel, "IEDNAME"), "Bay1", out changed, UpdateType.MODIFY);
                // The download form lets a name start with a digit; the converter refuses it.
                string shown;
                // The lambda returns true only because AnswerMessageBox takes a function returning
                // bool. The message shown during the rename is what the test reads.
                DevicesTests.AnswerMessageBox(() => { channel.modifyIEDName(cc, "1Bay"); return true; }, out shown, "OK");
                // Both the stored text and the cell value are read, so the check covers what the
                // grid shows as well as what is stored.
                return new[] { shown, P(channel, "IEDNAME").XmlInnerText + " " + P(channel, "IEDNAME").CellValue };
            });
            Assert.Contains("IED Name", result[0]);
            Assert.Equal("Bay1 Bay1", result[1]);
        }

        [Theory]
        [InlineData("IEC_104_Slave", "NSPE")]
        [InlineData("DNP_TCP_Slave", "NBIE")]
        public void SlaveEventCountsAreCheckedAgainstTheDevicesLimits(string protocolType, string key)
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                string protocol = ProtocolList.getProtocol(protocolType);
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject station = Add(channel.Elementkey, ElementType.SlaveStation, protocol);
                // The value before any edit. Both refused inputs must leave exactly this text
                // behind.
                string before = P(station, key).XmlInnerText;
                List<string> seen = new List<string>();
                // Refused: no number, below 1; taken with a warning: above the device's safe
                // limit (1048575 on this device); taken silently: within it.
                foreach (string value in new[] { "many", "0", "2000000", "500" })
                    seen.Add(Edit(station, key, value) + " -> " + P(station, key).XmlInnerText);
                return new[] { before, string.Join(", ", seen) };
            });
            // "many" and "0" leave the old value with a message; 2000000 is stored with a message;
            // 500 is stored without one.
            Assert.Equal("many refused with message -> " + result[0] + ", 0 refused with message -> " + result[0] +
                ", 2000000 taken with message -> 2000000, 500 taken -> 500", result[1]);
        }

        [Fact]
        public void HsbMasterChannelRefusesOneAddressForMainAndStandbyAndFollowsItsLink()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string protocol = ProtocolList.getProtocol("HSB_Master");
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                // The standby address is set first, so the same address for main has something to
                // clash with.
                string standby = Edit(channel, "STANDBYIP", "192.0.2.5");
                // The outcome is followed by the stored MAINIP text, whose last space-separated
                // word is checked below.
                string main = Edit(channel, "MAINIP", "192.0.2.5") + " -> " + P(channel, "MAINIP").XmlInnerText;
                // A serial link opens the serial settings and closes the integrated addresses.
                Edit(channel, "PHY", "Serial");
                // PORT must be enabled and MAINIP disabled once PHY is set to Serial.
                return new[] { standby, main, P(channel, "PORT").IsCellEnabled + " " + P(channel, "MAINIP").IsCellEnabled };
            });
            Assert.Equal("192.0.2.5 taken", result[0]);
            Assert.StartsWith("192.0.2.5 refused with message -> ", result[1]);
            // The last word is the MAINIP left in place, and it must differ from the refused
            // address.
            Assert.NotEqual("192.0.2.5", result[1].Substring(result[1].LastIndexOf(' ') + 1));
            Assert.Equal("True False", result[2]);
        }

        [Fact]
        public void ModbusTcpMasterNamesTakeLettersDigitsAndUnderscoresAndDeviceNamesAreUnique()
        {
            string result = app.Run(() =>
            {
                DeviceController dc;
                string protocol = ProtocolList.getProtocol("Modbus_TCP_Master");
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject first = Add(channel.Elementkey, ElementType.MasterStation, protocol);
                GenericObject second = Add(channel.Elementkey, ElementType.MasterStation, protocol);
                List<string> seen = new List<string>();
                // A station name with a space is refused; the same name with an underscore is
                // taken.
                seen.Add(Edit(channel, "STANAME", "Pump house"));
                seen.Add(Edit(channel, "STANAME", "Pump_house"));
                // Candidates for the second node, tried in order: the first node's name in upper
                // case (NODE1 in the expected text), a hyphenated name, and an underscored one.
                // Only the last is expected to be taken.
                foreach (string name in new[] { P(first, "DIVID").XmlInnerText.ToUpper(), "Pump-2", "Pump_2" })
                    seen.Add(Edit(second, "DIVID", name));
                return string.Join(", ", seen) + " -> " + P(channel, "STANAME").XmlInnerText + " " + P(second, "DIVID").XmlInnerText;
            });
            Assert.Equal("Pump house refused with message, Pump_house taken, NODE1 refused with message, Pump-2 refused with message, Pump_2 taken -> Pump_house Pump_2", result);
        }

        [Fact]
        public void TransparentChannelOnTheLastFourPortsIsRs485HalfDuplexOnly()
        {
            string result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                // This test adds a different converter type from the one NewDevice uses.
                cc.AddConverter(ConverterList.SYNC3000S12R4);
                string protocol = ProtocolList.getProtocol("Transparent_Peer");
                GenericObject channel = Add(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject input = Add(channel.Elementkey, ElementType.Input, protocol);
                List<string> seen = new List<string>();
                // Four edits in order: RS232 on the default port, then port Com9, then RS232
                // again, then full duplex. Each is reported as "key=outcome".
                foreach (string[] edit in new[] { new[] { "CHTYPE", "RS232" }, new[] { "PORT", "Com9" }, new[] { "CHTYPE", "RS232" }, new[] { "CHMOD", "Full Duplex" } })
                    seen.Add(edit[0] + "=" + Edit(input, edit[0], edit[1]));
                return string.Join(", ", seen) + " -> " + P(input, "PORT").XmlInnerText + " " + P(input, "CHTYPE").XmlInnerText + " " + P(input, "CHMOD").XmlInnerText;
            });
            // Choosing Com9 switches the channel to RS485 half duplex.
            Assert.Equal("CHTYPE=RS232 taken, PORT=Com9 taken, CHTYPE=RS232 refused with message, CHMOD=Full Duplex refused with message -> Com9 RS485 Half Duplex", result);
        }

        [Fact]
        public void Iec104SlavePointTakesSpontaneousAndCyclicAsItsOnlyTwoCauses()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string protocol = ProtocolList.getProtocol("IEC_104_Slave");
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                Station station = (Station)Add(channel.Elementkey, ElementType.SlaveStation, protocol);
                Add(station.Elementkey, ElementType.Profile, protocol);
                Row row = dc.CreateNewProfileRow(station.Elementkey, false);
                // The first ASDU is picked and two points requested before the cause mask is
                // tried, as a user would fill the row.
                PickFirst(row, "ASDU");
                List<Parameter> changed;
                row.ModifyParameter(P(row, "NPOINTS"), "2", out changed, UpdateType.MODIFY);
                List<string> seen = new List<string>();
                // "1, 3" is expected to be refused and "1, 2" taken.
                foreach (string value in new[] { "1, 3", "1, 2" })
                    seen.Add(Edit(row, "CMASK", value));
                row.generateDefLogicName(station);
                dc.SaveProfileRow(station.Elementkey, row, false);

                // The saved row is found again under the single station of the reopened channel.
                Row opened = SaveAndOpen(protocol).ChildList.OfType<Station>().Single().ChildList.OfType<Row>().Single();
                // The stored text and the cell value of the reopened row are both returned. The
                // assertions expect them to differ: 3 stored, "1, 2" shown.
                return new[] { string.Join(", ", seen), P(row, "CMASK").XmlInnerText, P(opened, "CMASK").XmlInnerText + " " + P(opened, "CMASK").CellValue };
            });
            Assert.Equal("1, 3 refused with message, 1, 2 taken", result[0]);
            // The pair is stored as 3 and shown as the pair again when the file is opened.
            Assert.Equal("3", result[1]);
            Assert.Equal("3 1, 2", result[2]);
        }

        [Fact]
        public void Iec61850ClientNodeChecksApTitleAndAeQualifier()
        {
            string result = app.Run(() =>
            {
                DeviceController dc;
                string protocol = ProtocolList.getProtocol("IEC61850_Client");
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject station = Add(channel.Elementkey, ElementType.MasterStation, protocol);
                List<string> seen = new List<string>();
                // Three titles: one of three parts, one with a letter in a part, and one of four
                // numeric parts. The expected text accepts only the last; then 123456 is refused
                // as qualifier and 23 taken.
                foreach (string title in new[] { "1,3,9999", "1,3,9999,2a", "1,3,9999,23" })
                    seen.Add(Edit(station, IEC61850ClientStation.P_APTITLE, title));
                foreach (string qualifier in new[] { "123456", "23" })
                    seen.Add(Edit(station, IEC61850ClientStation.P_AEQUALIFIER, qualifier));
                return string.Join(", ", seen) + " -> " + P(station, IEC61850ClientStation.P_APTITLE).XmlInnerText + " " + P(station, IEC61850ClientStation.P_AEQUALIFIER).XmlInnerText;
            });
            Assert.Equal("1,3,9999 refused with message, 1,3,9999,2a refused with message, 1,3,9999,23 taken, 123456 refused with message, 23 taken -> 1,3,9999,23 23", result);
        }

        [Fact]
        public void HsbMasterTeamingInterfacesTakeOneInterfaceEach()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC3000S12R4);
                string protocol = ProtocolList.getProtocol("HSB_Master");
                GenericObject channel = Add(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject station = Add(channel.Elementkey, ElementType.MasterStation, protocol);
                // The station of a 12-port device teams its ports as bond0 and bond1.
                List<GenericObject> bonds = station.ChildList.Where(c => c.ElementType == ElementType.Teaming).ToList();
                // The interface the first bond already uses.
                string used = P(bonds[0], "IFACE").XmlInnerText;
                // The first interface offered to the second bond that no bond uses yet. First
                // throws if every offered interface is already taken.
                string free = P(bonds[1], "IFACE").DisplayList.Cast<ComboBoxRange>().Select(r => r.xmlText)
                    .First(v => bonds.All(b => P(b, "IFACE").XmlInnerText != v));
                // The second bond is given the used interface, expected to be refused, then the
                // free one, expected to be taken and stored.
                return new[] { bonds.Count.ToString(), used, free, Edit(bonds[1], "IFACE", used), Edit(bonds[1], "IFACE", free), P(bonds[1], "IFACE").XmlInnerText };
            });
            Assert.Equal("2", result[0]);
            Assert.Equal(result[1] + " refused with message", result[3]);
            Assert.Equal(result[2] + " taken", result[4]);
            Assert.Equal(result[2], result[5]);
        }

        [Fact]
        public void ModbusTcpMasterLoopImpedanceAddsItsPointsOpensAsSavedAndTakesThemAway()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2000S6R1);
                string protocol = ProtocolList.getProtocol("Modbus_TCP_Master");
                GenericObject channel = Add(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject station = Add(channel.Elementkey, ElementType.MasterStation, protocol);
                // The profile is added before the node's form is opened.
                Add(station.Elementkey, ElementType.Profile, protocol);
                // The node's page on this device carries the Z-loop tab, which adds its settings.
                cc.GetSelectedForm(ElementType.MasterStation, station.Elementkey).Dispose();
                GenericObject zloop = station.GetChild(ElementType.ZLOOP);
                List<Parameter> changed;
                // Z-loop is switched on, which adds its points, and CHIA is set to 7.
                cc.ModifyParameter(zloop.Elementkey, P(zloop, "ZLOOP"), "1", out changed, UpdateType.MODIFY);
                cc.ModifyParameter(zloop.Elementkey, P(zloop, "CHIA"), "7", out changed, UpdateType.MODIFY);
                string saved = string.Join("\n", Describe(channel));

                GenericObject opened = SaveAndOpen(protocol).ChildList.OfType<Station>().Single();
                string reopened = string.Join("\n", Describe(opened.Parent));
                zloop = opened.GetChild(ElementType.ZLOOP);
                string shown;
                // Switching Z-loop off on the reopened station asks for confirmation, and the box
                // is answered Yes. The message shown must mention ZLOOP.
                DevicesTests.AnswerMessageBox(() => cc.ModifyParameter(zloop.Elementkey, P(zloop, "ZLOOP"), "0", out changed, UpdateType.MODIFY), out shown, "Yes");
                return new[] { saved, reopened, string.Join(",", opened.ChildList.OfType<Row>().Select(r => r.rowType)) + " " + P(zloop, "ZLOOP").XmlInnerText, shown };
            });
            Assert.Contains("CHIA=7", result[0]);
            // Exactly two saved ProfileRow lines carry Comments=ZLOOP.
            Assert.Equal(2, result[0].Split('\n').Count(l => l.StartsWith("ProfileRow") && l.Contains("Comments=ZLOOP")));
            Assert.Equal(result[0], result[1]);
            // Switching it off, once confirmed, takes the two points away.
            Assert.Contains("ZLOOP", result[3]);
            // The rows left are a diagnostic and a disturbance point, with ZLOOP stored as 0.
            Assert.Equal("DIAGNOSTIC,DISTRBNCEPOINT 0", result[2]);
        }

        [Fact]
        public void Iec61850ClientLoopImpedancePointsOpenAsTheirOwnLoopType()
        {
            string result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2000S6R1);
                string protocol = ProtocolList.getProtocol("IEC61850_Client");
                GenericObject channel = Add(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject station = Add(channel.Elementkey, ElementType.MasterStation, protocol);
                cc.GetSelectedForm(ElementType.MasterStation, station.Elementkey).Dispose();
                GenericObject zloop = station.GetChild(ElementType.ZLOOP);
                List<Parameter> changed;
                cc.ModifyParameter(zloop.Elementkey, P(zloop, "ZLOOP"), "1", out changed, UpdateType.MODIFY);
                // Here the profile is added after Z-loop is switched on, the reverse of the test
                // before.
                Add(station.Elementkey, ElementType.Profile, protocol);
                GenericObject opened = SaveAndOpen(protocol).ChildList.OfType<Station>().Single();
                // After opening, rows whose DATA starts with "ZLOOP" are listed as DATA=rowType.
                // They must open with their own ZLOOPR and ZLOOPX types.
                return string.Join(",", opened.ChildList.OfType<Row>().Where(r => P(r, "DATA").XmlInnerText.StartsWith("ZLOOP"))
                    .Select(r => P(r, "DATA").XmlInnerText + "=" + r.rowType));
            });
            Assert.Equal("ZLOOP R=ZLOOPR,ZLOOP X=ZLOOPX", result);
        }

        [Fact]
        public void Iec104SlaveRedundantChannelKeepsItsLastSpareAddress()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string protocol = ProtocolList.getProtocol("IEC_104_Slave");
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject redundant = Add(channel.Elementkey, ElementType.RChannel, protocol);
                // The count is raised to 10 before REDIPADDR11 is set. The address, and a PID of
                // 2, must hold both after opening and in the saved XML.
                Edit(redundant, "RCHNLCOUNT", "10");
                Edit(redundant, "REDIPADDR11", "10.0.0.11");
                GenericObject opened = SaveAndOpen(protocol).ChildList.Single(c => c.ElementType == ElementType.RChannel);
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                // The device's protocol file in the working folder is read directly. The XPath
                // takes REDPRM children whose Type attribute is REDIPADDR11 or PID, printed as
                // element name and text, for example "P25=2" in the assertion.
                xml.Load(DBManagement.ProjectFileController.Instance().WorkingFolder + @"\Devices\Device#1\ProtocolConfiguration\Device#1.xml");
                return new[] { P(opened, "REDIPADDR11").XmlInnerText, P(opened, "PID").XmlInnerText,
                    string.Join(",", xml.SelectNodes("//REDPRM/*[@Type='REDIPADDR11' or @Type='PID']").Cast<System.Xml.XmlNode>().Select(n => n.Name + "=" + n.InnerText)) };
            });
            Assert.Equal(new[] { "10.0.0.11", "2", "P24=10.0.0.11,P25=2" }, result);
        }

        [Theory]
        [InlineData("DNP_TCP_Master", "OT", "PNO")]
        [InlineData("IEC_104_Master", "ASDU", "ADDRESS")]
        public void MasterPointsOfOneTypeMayNotShareAddresses(string protocolType, string typeKey, string addressKey)
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string protocol = ProtocolList.getProtocol(protocolType);
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                Station station = (Station)Add(channel.Elementkey, ElementType.MasterStation, protocol);
                Add(station.Elementkey, ElementType.Profile, protocol);
                // 10-14 is saved, then 12-13 and 15-16 are checked.
                return CheckNewRows(dc, station, (row, i) =>
                {
                    PickFirst(row, typeKey);
                    List<Parameter> changed;
                    // Row 0 gets address 10 with 5 points, covering 10 to 14, and is saved. Row 1
                    // gets 12 with 2 points, 12 to 13, inside that range. Row 2 gets 15 with 2
                    // points, 15 to 16, just past it.
                    row.ModifyParameter(P(row, addressKey), new[] { "10", "12", "15" }[i], out changed, UpdateType.MODIFY);
                    row.ModifyParameter(P(row, "NPOINTS"), i == 0 ? "5" : "2", out changed, UpdateType.MODIFY);
                });
            });
            Assert.Equal("free", result[0]);
            Assert.StartsWith("refused: ", result[1]);
            // The refusal message must name the saved range.
            Assert.Contains("10 - 14", result[1]);
            Assert.Equal("free", result[2]);
        }

        [Fact]
        public void GlobalMasterTakesEachGlobalOnce()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                Station station = (Station)device.GetChild(ElementType.ProtocolConfiguration).GetChild(ElementType.Globals).ChildList
                    .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == ProtocolList.getProtocol("GlobalMaster")).ChildList[0];
                // The first global of the list is saved, then the same one and the last one are checked.
                return CheckNewRows(dc, station, (row, i) =>
                {
                    List<Parameter> changed;
                    System.Collections.ArrayList names = P(row, "GNAME").DisplayList;
                    // Rows 0 and 1 take the first global name offered, and row 2 takes the last.
                    // With only one name offered, the last would equal the first and row 2 would
                    // be refused as well.
                    row.ModifyParameter(P(row, "GNAME"), ((ComboBoxRange)names[i < 2 ? 0 : names.Count - 1]).xmlText, out changed, UpdateType.MODIFY);
                });
            });
            Assert.Equal("free", result[0]);
            Assert.StartsWith("refused: ", result[1]);
            Assert.Equal("free", result[2]);
        }

        [Fact]
        public void LogicEngineWriteVariableTakesAPeriodicUpdate()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                Station station = (Station)device.GetChild(ElementType.ProtocolConfiguration).GetChild(ElementType.Globals).ChildList
                    .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster")).ChildList[0];
                Row row = dc.CreateNewProfileRow(station.Elementkey, false);
                // Read leaves UPDMETH disabled. Write enables UPDMETH but not UPDRATE. Update
                // method 1 then enables UPDRATE. The row is never saved.
                string read = Edit(row, "ATTRIBUTE", "Read") + " " + P(row, "UPDMETH").IsCellEnabled;
                string write = Edit(row, "ATTRIBUTE", "Write") + " " + P(row, "UPDMETH").IsCellEnabled + " " + P(row, "UPDRATE").IsCellEnabled;
                string periodic = Edit(row, "UPDMETH", "1") + " " + P(row, "UPDRATE").IsCellEnabled;
                return new[] { read, write, periodic };
            });
            Assert.Equal(new[] { "Read taken False", "Write taken True False", "1 taken True" }, result);
        }

        [Fact]
        public void IccpNodesGeneratedFromTheConfigurationFileOpenAsSaved()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                string protocol = ProtocolList.getProtocol("ICCP_Peer");
                ICCPPeerChannel channel = (ICCPPeerChannel)Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                string refused = string.Empty;
                // Generating before any configuration file is chosen must throw. Its message is
                // kept and must not be empty.
                try { cc.GenerateICCPPeerNodes(channel.Elementkey); } catch (Exception ex) { refused = ex.Message; }
                // As the channel's import menu does: the file is copied into the channel's folder
                // and chosen, then Generate Nodes makes the server and one client a remote centre.
                Directory.CreateDirectory(channel.ICCPDir);
                // The configuration file names one local control centre and two remote ones.
                File.WriteAllText(channel.ICCPDir + "\\centres.xml", "<ICCP><LocalControlCenter><Name>Grid_North</Name><RemoteControlCenters>" +
                    "<RemoteControlCenter><Name>Grid_South</Name></RemoteControlCenter><RemoteControlCenter><Name>Grid_East</Name></RemoteControlCenter>" +
                    "</RemoteControlCenters></LocalControlCenter></ICCP>");
                List<Parameter> changed;
                cc.ModifyParameter(channel.Elementkey, P(channel, "ICCPCON"), "centres.xml", out changed, UpdateType.MODIFY);
                // Generating again after the file is chosen. The saved text must carry LOCNAME for
                // the local centre and a REMNAME for each remote one.
                cc.GenerateICCPPeerNodes(channel.Elementkey);
                string saved = string.Join("\n", Describe(channel));

                GenericObject opened = SaveAndOpen(protocol);
                return new[] { refused, saved, string.Join("\n", Describe(opened)) };
            });
            Assert.NotEqual(string.Empty, result[0]);
            Assert.Contains("LOCNAME=Grid_North", result[1]);
            Assert.Contains("REMNAME=Grid_South", result[1]);
            Assert.Contains("REMNAME=Grid_East", result[1]);
            Assert.Equal(result[1], result[2]);
        }

        [Fact]
        public void GooseSubscriberRowsAndDatasetOpenAsSaved()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                DeviceController dc;
                GenericObject device = NewDevice(out dc);
                string protocol = ProtocolList.getProtocol("IEC61850_Server");
                GenericObject channel = Add(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                Station subscriber = (Station)Add(channel.Elementkey, ElementType.MasterStation, protocol);
                cc.AddConverterChilds(subscriber.Elementkey, ElementType.Profile, protocol);
                List<Parameter> changed;
                Row row = dc.CreateNewProfileRow(subscriber.Elementkey, false);
                // The first TYPE is picked, a tag set, QUALITY set to 1 and TIME to 0. The
                // assertions expect TAG2 to read TAG1 followed by "$q".
                PickFirst(row, "TYPE");
                row.ModifyParameter(P(row, "TAG1"), "LD0/MMXU1$MX$TotW", out changed, UpdateType.MODIFY);
                row.ModifyParameter(P(row, "QUALITY"), "1", out changed, UpdateType.MODIFY);
                row.ModifyParameter(P(row, "TIME"), "0", out changed, UpdateType.MODIFY);
                row.generateDefLogicName(subscriber);
                dc.SaveProfileRow(subscriber.Elementkey, row, false);
                // As the subscriber's GCB dialog does: the block lists the row's tags as its dataset.
                GCB gcb = (GCB)dc.CreateElement(subscriber, ElementType.GCB);
                // Each of the four block settings gets "Feeder7", except MAC, which gets the MAC
                // text.
                foreach (string key in new[] { "GCB_DOM", "DISPLAY_GCB_NAME", "MAC", "DISPLAY_DAT_SET" })
                    gcb.ModifyParameter(P(gcb, key), key == "MAC" ? "01-0C-CD-01-00-07" : "Feeder7", out changed, UpdateType.MODIFY);
                // The row's two tags are added straight to the block's dataset list, as the dialog
                // does, before SaveElement.
                gcb.DatasetTags.Add(P(row, "TAG1").XmlInnerText);
                gcb.DatasetTags.Add(P(row, "TAG2").XmlInnerText);
                dc.SaveElement(subscriber, gcb, false);
                string saved = string.Join("\n", Describe(channel));

                GenericObject opened = SaveAndOpen(protocol);
                return new[] { saved, string.Join("\n", Describe(opened)) };
            });
            Assert.Contains("tags=LD0/MMXU1$MX$TotW;LD0/MMXU1$MX$TotW$q", result[0]);
            // The reopened block is named "Gcb_1".
            Assert.Contains("GCB Gcb_1:", result[1]);
            Assert.Equal(result[0], result[1]);
        }

        [Fact]
        public void GoosePublisherAndSnmpSlaveMappedRowsOpenAsSaved()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string config = NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey;
                // A Modbus master point is published by the IEC 61850 client's GOOSE publisher.
                Row point = MasterPoint(dc, config);
                List<Parameter> changed;

                string protocol = ProtocolList.getProtocol("IEC61850_Client");
                GenericObject channel = Add(config, ElementType.Channel, protocol);
                Station publisher = (Station)Add(channel.Elementkey, ElementType.SlaveStation, protocol);
                // A mapped row links the master point to the publisher node. It is saved with the
                // node key, the row and the point's key.
                Row row = dc.CreateNewMappedRow(point.Elementkey, publisher.Elementkey);
                row.ModifyParameter(P(row, "TAG1"), "LD0/GGIO1$ST$Ind1$stVal", out changed, UpdateType.MODIFY);
                dc.SaveMappedRow(publisher.Elementkey, row, point.Elementkey, false);
                // As the publisher's GCB dialog does: the dataset lists the mapped row's tag.
                GCB gcb = (GCB)dc.CreateElement(publisher, ElementType.GCB);
                foreach (string key in new[] { "PGCBName", "MAC", "DataSet" })
                    gcb.ModifyParameter(P(gcb, key), key == "MAC" ? "01-0C-CD-01-00-08" : "Feeder8", out changed, UpdateType.MODIFY);
                gcb.DatasetTags.Add(P(row, "TAG1").XmlInnerText);
                dc.SaveElement(publisher, gcb, false);
                // The SNMP slave maps the same point; its map dialog refuses an empty address or count.
                string snmp = ProtocolList.getProtocol("SNMPSlave");
                GenericObject snmpChannel = Add(config, ElementType.Channel, snmp);
                GenericObject snmpSlave = Add(snmpChannel.Elementkey, ElementType.SlaveStation, snmp);
                Row snmpRow = dc.CreateNewMappedRow(point.Elementkey, snmpSlave.Elementkey);
                PickFirst(snmpRow, "DTYPE");
                // The first map covers addresses 5 and 6.
                snmpRow.ModifyParameter(P(snmpRow, "ADDRESS"), "5", out changed, UpdateType.MODIFY);
                snmpRow.ModifyParameter(P(snmpRow, "NPOINTS"), "2", out changed, UpdateType.MODIFY);
                dc.SaveMappedRow(snmpSlave.Elementkey, snmpRow, point.Elementkey, false);
                // A second map of the point onto 6-7 overlaps 5-6.
                Row clash = dc.CreateNewMappedRow(point.Elementkey, snmpSlave.Elementkey);
                PickFirst(clash, "DTYPE");
                clash.ModifyParameter(P(clash, "ADDRESS"), "6", out changed, UpdateType.MODIFY);
                clash.ModifyParameter(P(clash, "NPOINTS"), "2", out changed, UpdateType.MODIFY);
                // The clashing row is only checked, never saved.
                string overlap = Overlap(dc, (Station)snmpSlave, clash);
                string[] saved = { string.Join("\n", Describe(channel)), string.Join("\n", Describe(snmpChannel)) };

                GenericObject opened = SaveAndOpen(protocol);
                // The opened SNMP channel is found as a sibling under the opened client channel's
                // parent.
                GenericObject openedSnmp = opened.Parent.ChildList.Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == snmp);
                // Each station with mapped rows has an empty Mapping node; it is left out of the comparison.
                return new[] { saved[0], string.Join("\n", Describe(opened)), saved[1], string.Join("\n", Describe(openedSnmp)) }
                    .Select(d => d.Replace("\nMapping Mapping:", string.Empty)).Concat(new[] { overlap }).ToArray();
            });
            Assert.Contains("tags=LD0/GGIO1$ST$Ind1$stVal", result[0]);
            Assert.Equal(result[0], result[1]);
            Assert.Contains("OID=.1.3.6.1.4.1.4295.1.3.3.1.1.2.5", result[2]);
            Assert.Equal(result[2], result[3]);
            // The overlap must come back through a thrown refusal, not the "overlaps" result.
            Assert.StartsWith("refused: ", result[4]);
        }

        /// <summary>A new project with one device, as File - New and Add Device do.</summary>
        private static GenericObject NewDevice(out DeviceController dc)
        {
            // Takes the controller singleton rather than the fixture's, so static tests and
            // helpers can call it.
            ConfigurationController cc = ConfigurationController.Instance();
            NewConfiguration();
            cc.AddConverter(ConverterList.SYNC3000S16R2);
            GenericObject device = cc.GetAllDevices()[0];
            dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
            return device;
        }

        /// <summary>
        /// Each case gives the key=value settings for a map of the master point, "*" meaning the
        /// first choice. It also gives extra settings that should clash with the first saved map
        /// and extra settings that should be free.
        /// </summary>
        [Theory]
        [InlineData("Modbus_TCP_Slave", "SlaveStation", "OT=*,FT=*,FORMAT=*,Start=5,NPOINTS=2", "Start=6", "Start=7")]
        [InlineData("IEC61850_Server", "SlaveStation", "TAG4=LD0,TAG1=GGIO1$ST$Ind1$stVal", "", "TAG4=LD1")]
        [InlineData("IEC61850_Client", "MasterStation", "DOMAIN=LD0,DATA=GGIO1$ST$Ind1$stVal", "", "DATA=GGIO1$ST$Ind2$stVal")]
        [InlineData("ICCP_Peer", "MasterStation", "ICCPTYPE=Data_State,TAG1=Breaker1", "", "TAG1=Breaker2")]
        [InlineData("ICCP_Peer", "SlaveStation", "ICCPTYPE=Data_State,TAG1=Breaker1", "", "ICCPTYPE=Data_Discrete")]
        [InlineData("C_37118_Master", "MasterStation", "DT=Digital,PNAME=Trip,STATION=1,IDCODE=7", "", "IDCODE=8")]
        public void MappedRowsMayNotTakeAnAddressOfTheNodesRows(string protocolType, string stationType, string values, string clash, string free)
        {
            string result = app.Run(() =>
            {
                DeviceController dc;
                string config = NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey;
                Row point = MasterPoint(dc, config);
                string protocol = ProtocolList.getProtocol(protocolType);
                Station station = (Station)Add(Add(config, ElementType.Channel, protocol).Elementkey, (ElementType)Enum.Parse(typeof(ElementType), stationType), protocol);
                // As the map dialog does: the point is mapped with the values ("*" the first
                // choice), saved, then mapped again with the values and clash or free on top.
                List<string> seen = new List<string>();
                foreach (string extra in new[] { "", clash, free })
                {
                    Row row = dc.CreateNewMappedRow(point.Elementkey, station.Elementkey);
                    // values and extra are joined, split into key=value pairs, and empty parts
                    // dropped. They are applied in order, so a key in extra overrides the same key
                    // in values. In the Modbus case the saved row starts at 5 with 2 points (5 to
                    // 6). Start 6 (6 to 7) overlaps and Start 7 (7 to 8) does not. In the server
                    // case an empty clash repeats the saved row's tags exactly.
                    foreach (string[] kv in (values + "," + extra).Split(',').Where(v => v != "").Select(v => v.Split('=')))
                    {
                        List<Parameter> changed;
                        if (kv[1] == "*")
                            PickFirst(row, kv[0]);
                        else
                            row.ModifyParameter(P(row, kv[0]), kv[1], out changed, UpdateType.MODIFY);
                    }
                    // Each row is checked before anything else is saved. Only the first is saved,
                    // so the later two are compared with it alone.
                    seen.Add(Overlap(dc, station, row));
                    if (seen.Count == 1)
                        dc.SaveMappedRow(station.Elementkey, row, point.Elementkey, false);
                }
                return string.Join(" | ", seen);
            });
            // free, then a refusal with a message, then free.
            Assert.Matches("^free \\| refused: .+ \\| free$", result);
        }

        [Theory]
        [InlineData("DNP_TCP_Slave", "SlaveStation")]
        [InlineData("IEC_104_Slave", "SlaveStation")]
        [InlineData("IEC_104_Master", "MasterStation")]
        [InlineData("Modbus_TCP_Master", "MasterStation")]
        [InlineData("C_37118_Master", "MasterStation")]
        [InlineData("ICCP_Peer", "MasterStation")]
        [InlineData("IEC61850_Client", "MasterStation")]
        [InlineData("IEC61850_Client", "SlaveStation")]
        [InlineData("RP570_Master", "MasterStation")]
        public void MappedRowMovedOntoAnotherIsRefusedAndMovedToAFreeOffsetFreesItsOldOne(string protocolType, string stationType)
        {
            string result = app.Run(() =>
            {
                DeviceController dc;
                string config = NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey;
                // An analog master point is the source here.
                Row point = MasterPoint(dc, config, "Analog Inputs");
                string protocol = ProtocolList.getProtocol(protocolType);
                Station station = (Station)Add(Add(config, ElementType.Channel, protocol).Elementkey, (ElementType)Enum.Parse(typeof(ElementType), stationType), protocol);
                // As the map dialog does: offsets 0 and 1 mapped, then the first row moved to 1, then to 2.
                List<Row> rows = new List<Row>();
                List<Parameter> changed;
                foreach (string offset in new[] { "0", "1" })
                {
                    Row row = dc.CreateNewMappedRow(point.Elementkey, station.Elementkey);
                    // Whichever of the type keys the row has get their first choice.
                    PickFirst(row, new[] { "ASDU", "OT", "FT", "Format", "FORMAT", "OBJTYPE" }.Where(k => row.Parameters.Contains(k)).ToArray());
                    row.ModifyParameter(P(row, "OFFSET"), offset, out changed, UpdateType.MODIFY);
                    // NPOINTS is set only where the protocol's row has it.
                    if (row.Parameters.Contains("NPOINTS"))
                        row.ModifyParameter(P(row, "NPOINTS"), "1", out changed, UpdateType.MODIFY);
                    dc.SaveMappedRow(station.Elementkey, row, point.Elementkey, false);
                    rows.Add(row);
                }
                List<string> seen = new List<string>();
                foreach (string offset in new[] { "1", "2" })
                {
                    // The offset is changed on the saved first row before each save attempt. After
                    // the refused attempt the row object still holds 1 when 2 is tried.
                    rows[0].ModifyParameter(P(rows[0], "OFFSET"), offset, out changed, UpdateType.MODIFY);
                    // These saves pass true, unlike the first saves, because the row has already
                    // been saved.
                    try { dc.SaveMappedRow(station.Elementkey, rows[0], point.Elementkey, true); seen.Add(offset + " taken"); }
                    catch (Exception e) { seen.Add(offset + " refused: " + e.Message); }
                }
                // The point's offset table must have one entry holding 1 and 2. Offset 0, freed by
                // the move, is no longer listed.
                seen.Add(string.Join(",", point.offsetValTable.Values.Single().OrderBy(o => o)));
                return string.Join(" | ", seen);
            });
            Assert.Equal("1 refused: " + Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue + " | 2 taken | 1,2", result);
        }

        [Fact]
        public void Iec61850ClientMapsTwoDigitalInputsOfASlavePointAndOpensThemAsSaved()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string config = NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey;
                // A Modbus TCP slave's point of single indications; mapped onto a client node it
                // stays a digital input, which has no profile row offset.
                string modbus = ProtocolList.getProtocol("Modbus_TCP_Slave");
                GenericObject slave = Add(Add(config, ElementType.Channel, modbus).Elementkey, ElementType.SlaveStation, modbus);
                Add(slave.Elementkey, ElementType.Profile, modbus);
                Row point = dc.CreateNewProfileRow(slave.Elementkey, false);
                List<Parameter> changed;
                // A slave point of two single indications starting at 1, with the first FT or
                // FORMAT choice.
                point.ModifyParameter(P(point, "OT"), "Single Indications", out changed, UpdateType.MODIFY);
                PickFirst(point, "FT", "FORMAT");
                point.ModifyParameter(P(point, "Start"), "1", out changed, UpdateType.MODIFY);
                point.ModifyParameter(P(point, "NPOINTS"), "2", out changed, UpdateType.MODIFY);
                dc.SaveProfileRow(slave.Elementkey, point, false);

                string protocol = ProtocolList.getProtocol("IEC61850_Client");
                GenericObject channel = Add(config, ElementType.Channel, protocol);
                Station client = (Station)Add(channel.Elementkey, ElementType.MasterStation, protocol);
                foreach (string data in new[] { "GGIO1$ST$Ind1$stVal", "GGIO1$ST$Ind2$stVal" })
                {
                    Row row = dc.CreateNewMappedRow(point.Elementkey, client.Elementkey);
                    row.ModifyParameter(P(row, "DOMAIN"), "LD0", out changed, UpdateType.MODIFY);
                    row.ModifyParameter(P(row, "DATA"), data, out changed, UpdateType.MODIFY);
                    dc.SaveMappedRow(client.Elementkey, row, point.Elementkey, false);
                }
                string saved = string.Join("\n", Describe(channel));

                GenericObject opened = SaveAndOpen(protocol);
                // The point's basic type and the number of rows mapped from it: a digital input
                // with two.
                return new[] { point.BasicType + " " + point.MappedRows.Count, saved, string.Join("\n", Describe(opened)) };
            });
            Assert.Equal("DIGITAL_INPUT 2", result[0]);
            Assert.Equal(result[1], result[2]);
        }

        [Fact]
        public void GoosePublisherDoubleBinaryRowOpensWithItsDataType()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string config = NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey;
                Row point = MasterPoint(dc, config);
                string protocol = ProtocolList.getProtocol("IEC61850_Client");
                GenericObject channel = Add(config, ElementType.Channel, protocol);
                Station publisher = (Station)Add(channel.Elementkey, ElementType.SlaveStation, protocol);
                // As the grid does: the data type and tag number make the tag "dbi3".
                Row row = dc.CreateNewMappedRow(point.Elementkey, publisher.Elementkey);
                List<Parameter> changed;
                // The data type "dbi" and tag number 3 must combine into TAG1 "dbi3".
                row.ModifyParameter(P(row, "DATATYPE"), "dbi", out changed, UpdateType.MODIFY);
                row.ModifyParameter(P(row, "TAGNUM"), "3", out changed, UpdateType.MODIFY);
                dc.SaveMappedRow(publisher.Elementkey, row, point.Elementkey, false);
                string saved = string.Join("\n", Describe(channel));

                GenericObject opened = SaveAndOpen(protocol);
                // Each station with mapped rows has an empty Mapping node; it is left out of the comparison.
                return new[] { point.BasicType + " " + P(row, "TAG1").XmlInnerText, saved, string.Join("\n", Describe(opened)) }
                    .Select(d => d.Replace("\nMapping Mapping:", string.Empty)).ToArray();
            });
            Assert.Equal("DIGITAL_INPUT dbi3", result[0]);
            Assert.Equal(result[1], result[2]);
        }

        [Fact]
        public void ReplacingTheFileThatAChannelOrNodesChildrenCameFromAsksFirst()
        {
            string[] result = app.Run(() =>
            {
                DeviceController dc;
                string config = NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey;
                Row point = MasterPoint(dc, config);
                string server = ProtocolList.getProtocol("IEC61850_Server"), client = ProtocolList.getProtocol("IEC61850_Client"), iccp = ProtocolList.getProtocol("ICCP_Peer");
                IEC61850ServerChannel serverChannel = (IEC61850ServerChannel)Add(config, ElementType.Channel, server);
                IEC61850ClientStation clientStation = (IEC61850ClientStation)Add(Add(config, ElementType.Channel, client).Elementkey, ElementType.MasterStation, client);
                GenericObject iccpChannel = Add(config, ElementType.Channel, iccp);
                // As the import menus do, two SCL files are copied into each folder; the first
                // file is chosen while nothing hangs below.
                foreach (string dir in new[] { serverChannel.SCLFileDir, clientStation.SCLFileDir })
                {
                    Directory.CreateDirectory(dir);
                    File.WriteAllText(dir + "\\first.icd", Scl);
                    File.WriteAllText(dir + "\\second.icd", Scl);
                }
                // Each owner is paired with the parameter that chooses its file and that file's
                // extension.
                Tuple<GenericObject, string, string>[] owners = { Tuple.Create((GenericObject)serverChannel, "SCLFILE", ".icd"),
                    Tuple.Create((GenericObject)clientStation, "SCLNAME", ".icd"), Tuple.Create(iccpChannel, "ICCPCON", ".xml") };
                // The first file is chosen while nothing hangs below each owner, and every choice
                // is expected to be taken silently.
                List<string> seen = owners.Select(o => Edit(o.Item1, o.Item2, "first" + o.Item3)).ToList();
                // Then children: a mapped point under the server's node, a report block under the
                // client's node, a node under the ICCP channel. Replacing the file asks; No keeps it.
                GenericObject slave = Add(serverChannel.Elementkey, ElementType.SlaveStation, server);
                // The mapped row is saved as created, with no edits.
                dc.SaveMappedRow(slave.Elementkey, dc.CreateNewMappedRow(point.Elementkey, slave.Elementkey), point.Elementkey, false);
                dc.SaveElement(clientStation, dc.CreateElement(clientStation, ElementType.RCB), false);
                Add(iccpChannel.Elementkey, ElementType.MasterStation, iccp);
                // For each owner, the second file is offered twice. "No" must keep the first file
                // and "Yes" must replace it, both with a message.
                foreach (Tuple<GenericObject, string, string> o in owners)
                    foreach (string press in new[] { "No", "Yes" })
                        seen.Add(Edit(o.Item1, o.Item2, "second" + o.Item3, press) + " -> " + P(o.Item1, o.Item2).XmlInnerText);
                return seen.ToArray();
            });
            Assert.Equal(new[] { "first.icd taken", "first.icd taken", "first.xml taken",
                "second.icd refused with message -> first.icd", "second.icd taken with message -> second.icd",
                "second.icd refused with message -> first.icd", "second.icd taken with message -> second.icd",
                "second.xml refused with message -> first.xml", "second.xml taken with message -> second.xml" }, result);
        }

        [Fact]
        public void SntpSettingsWarnThatARestartIsRequiredOnceNtpIsChosen()
        {
            string result = app.Run(() =>
            {
                DeviceController dc;
                string protocol = ProtocolList.getProtocol("SNTP_Peer");
                GenericObject channel = Add(NewDevice(out dc).GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                GenericObject client = Add(channel.Elementkey, ElementType.Client, protocol);
                // Expected outcomes in order: silent under SNTP, then a message when NTP is
                // chosen, then silent when NTP is chosen again. After that, a changed client
                // address warns, the same address again is silent, and a changed server setting
                // warns.
                GenericObject server = Add(channel.Elementkey, ElementType.Server, protocol);
                // Silent under SNTP; under NTP each changed client or server setting warns, and
                // choosing the protocol warns when it changes.
                return string.Join(", ", Edit(client, "IP", "192.0.2.7"), Edit(channel, "PTYPE", "NTP"), Edit(channel, "PTYPE", "NTP"),
                    Edit(client, "IP", "192.0.2.8"), Edit(client, "IP", "192.0.2.8"), Edit(server, "STRALVL", "3"));
            });
            Assert.Equal("192.0.2.7 taken, NTP taken with message, NTP taken, 192.0.2.8 taken with message, 192.0.2.8 taken, 3 taken with message", result);
        }

        [Fact]
        public void HsbTeamingRefusesOneAddressForHotAndWarm()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC3000S12R4);
                string protocol = ProtocolList.getProtocol("HSB_Master");
                GenericObject station = Add(Add(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).Elementkey, ElementType.MasterStation, protocol);
                GenericObject bond = station.ChildList.First(c => c.ElementType == ElementType.Teaming);
                // IP switching opens both addresses.
                Edit(bond, "IPS", "1");
                // The same address for hot and warm must be refused whichever of the two is set
                // second. The refusals come back as thrown messages, and the addresses first set
                // stay in place.
                return new[] { Edit(bond, "HIA", "192.0.2.5"), Edit(bond, "WIA", "192.0.2.5"), Edit(bond, "WIA", "192.0.2.6"), Edit(bond, "HIA", "192.0.2.6"),
                    P(bond, "HIA").XmlInnerText + " " + P(bond, "WIA").XmlInnerText };
            });
            Assert.Equal("192.0.2.5 taken", result[0]);
            Assert.StartsWith("192.0.2.5 refused: ", result[1]);
            Assert.EndsWith(Resource.cannotbethesame, result[1]);
            Assert.Equal("192.0.2.6 taken", result[2]);
            Assert.StartsWith("192.0.2.6 refused: ", result[3]);
            Assert.EndsWith(Resource.cannotbethesame, result[3]);
            Assert.Equal("192.0.2.5 192.0.2.6", result[4]);
        }

        [Fact]
        public void HsbTeamingInterfacesRefuseAnAddressAnotherOneUses()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC3000S12R4);
                string protocol = ProtocolList.getProtocol("HSB_Master");
                GenericObject station = Add(Add(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).Elementkey, ElementType.MasterStation, protocol);
                List<GenericObject> bonds = station.ChildList.Where(c => c.ElementType == ElementType.Teaming).ToList();
                foreach (GenericObject bond in bonds)
                    Edit(bond, "IPS", "1");
                // The second bond may not reuse either address of the first bond. The refusals are
                // thrown, and fresh addresses are taken.
                return new[] { Edit(bonds[0], "HIA", "192.0.2.5"), Edit(bonds[0], "WIA", "192.0.2.6"), Edit(bonds[1], "HIA", "192.0.2.5"), Edit(bonds[1], "WIA", "192.0.2.6"),
                    Edit(bonds[1], "HIA", "192.0.2.7"), Edit(bonds[1], "WIA", "192.0.2.8") };
            });
            Assert.Equal("192.0.2.5 taken", result[0]);
            Assert.Equal("192.0.2.6 taken", result[1]);
            Assert.StartsWith("192.0.2.5 refused: ", result[2]);
            Assert.EndsWith(Resource.shouldbeuniqueamongtheinterfaces, result[2]);
            Assert.StartsWith("192.0.2.6 refused: ", result[3]);
            Assert.Equal("192.0.2.7 taken", result[4]);
            Assert.Equal("192.0.2.8 taken", result[5]);
        }

        /// <summary>A Modbus TCP master's saved point of four digital inputs, the source that the map dialogs map.</summary>
        private static Row MasterPoint(DeviceController dc, string configKey, string type = null)
        {
            // A Modbus TCP master channel, node and profile are added first, and the point is made
            // under that node.
            string modbus = ProtocolList.getProtocol("Modbus_TCP_Master");
            GenericObject master = Add(Add(configKey, ElementType.Channel, modbus).Elementkey, ElementType.MasterStation, modbus);
            Add(master.Elementkey, ElementType.Profile, modbus);
            Row point = dc.CreateNewProfileRow(master.Elementkey, false);
            List<Parameter> changed;
            // A given point type is set as text; otherwise the first offered type is picked.
            if (type != null)
                point.ModifyParameter(P(point, "OT"), type, out changed, UpdateType.MODIFY);
            else
                PickFirst(point, "OT");
            // Each key is picked only where the grid offers choices for it.
            PickFirst(point, "FT", "Format");
            // Four points. The logic name is then filled from the master before the row is saved.
            point.ModifyParameter(P(point, "NPOINTS"), "4", out changed, UpdateType.MODIFY);
            point.generateDefLogicName((Station)master);
            dc.SaveProfileRow(master.Elementkey, point, false);
            return point;
        }

        /// <summary>Adds a child under the tree node of parentKey, as the tree's add menu does.</summary>
        private static GenericObject Add(string parentKey, ElementType type, string protocol)
        {
            // The controller returns a result whose key names the new object, and GetObject
            // resolves that key.
            ConfigurationController cc = ConfigurationController.Instance();
            return cc.GetObject(cc.AddConverterChilds(parentKey, type, protocol).key);
        }

        /// <summary>Saves, opens the file again and returns the opened device's channel of the protocol.</summary>
        private GenericObject SaveAndOpen(string protocol)
        {
            // The channel is looked up in the opened project. Single throws if there is none, or
            // more than one.
            SaveAndOpen();
            return ConfigurationController.Instance().GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).ChildList
                .Single(c => c.ElementType == ElementType.Channel && c.ProtocolType == protocol);
        }

        /// <summary>
        /// Picks the first choice the grid offers for each key, in order, as a user does in the
        /// add-row dialog.
        /// </summary>
        private static void PickFirst(GenericObject obj, params string[] keys)
        {
            // Keys whose list is empty are passed over. Unlike EditAll, this does not fill the
            // lists first. Where is evaluated lazily, so each key's list is checked only after the
            // keys before it have been set.
            foreach (string key in keys.Where(k => P(obj, k).DisplayList.Count > 0))
            {
                List<Parameter> changed;
                obj.ModifyParameter(P(obj, key), ((ComboBoxRange)P(obj, key).DisplayList[0]).xmlText, out changed, UpdateType.MODIFY);
            }
        }

        /// <summary>
        /// Casts the entry of obj's parameter table stored under key.
        /// </summary>
        private static Parameter P(GenericObject obj, string key)
        {
            return (Parameter)obj.Parameters[key];
        }

        /// <summary>
        /// Gives obj's key the value as the grid does (a row as its add-row dialog does), answering
        /// the message box it shows with press (else closing it): "value taken" or "value refused",
        /// " with message" when one showed, "value refused: message" when the check threw.
        /// </summary>
        private static string Edit(GenericObject obj, string key, string value, string press = null)
        {
            // shown receives the text of a message box if one appeared. thrown holds the message
            // of an exception from the check.
            string shown;
            List<Parameter> changed;
            string thrown = null;
            bool taken = DevicesTests.AnswerMessageBox(() =>
            {
                // The grid shows the message of a refusal thrown by the check.
                try
                {
                    // Rows are changed through their own ModifyParameter, as the add-row dialog
                    // does. Other objects go through the controller with their key, as the grid
                    // does.
                    return obj is Row ? obj.ModifyParameter(P(obj, key), value, out changed, UpdateType.MODIFY)
                        : ConfigurationController.Instance().ModifyParameter(obj.Elementkey, P(obj, key), value, out changed, UpdateType.MODIFY);
                }
                catch (Exception ex) { thrown = ex.Message; return false; }
            }, out shown, press);
            // A thrown message takes priority over the returned flag. For example, "500 taken", "0
            // refused with message", or "x refused: text" when the check threw.
            return value + (thrown != null ? " refused: " + thrown : (taken ? " taken" : " refused") + (shown == null ? "" : " with message"));
        }

        /// <summary>
        /// As the add-row dialog does, makes three new rows of the node, sets each (with its index)
        /// and checks it against the node's rows, saving the first: "free" or "refused: message" each.
        /// </summary>
        private static string[] CheckNewRows(DeviceController dc, Station station, Action<Row, int> set)
        {
            // Three rows are made, and only the first is saved. It is checked before being saved,
            // against the rows already there, so it normally reads "free". The later two are
            // checked against it.
            List<string> seen = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                Row row = dc.CreateNewProfileRow(station.Elementkey, false);
                set(row, i);
                seen.Add(Overlap(dc, station, row));
                if (i == 0)
                {
                    row.generateDefLogicName(station);
                    dc.SaveProfileRow(station.Elementkey, row, false);
                }
            }
            return seen.ToArray();
        }

        /// <summary>The add-row and map dialogs' check of a new row against the node's rows: "free" or "refused: message".</summary>
        private static string Overlap(DeviceController dc, Station station, Row row)
        {
            // "overlaps" comes only when the check returns true without throwing. The assertions
            // expect clashes to come through the thrown path instead. The overlapping row given in
            // with is not used.
            Row with;
            try { return dc.IsRowOverlapped(station.Elementkey, row, out with) ? "overlaps" : "free"; }
            catch (Exception ex) { return "refused: " + ex.Message; }
        }

        /// <summary>
        /// Reads the FRTU form's private listModules table and describes each card, in the table's
        /// order.
        /// </summary>
        private static string Cards(Form form)
        {
            System.Collections.IDictionary modules = (System.Collections.IDictionary)typeof(fclsFRTU).GetField("listModules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            return string.Join("\n", modules.Values.Cast<GenericObject>().SelectMany(card => Describe(card)));
        }

        [Fact]
        public void FrtuCardsOpenWithTheirPointsAndAliasNames()
        {
            object[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2111M2);
                // Opening the FRTU configuration page creates its form.
                Form form = cc.GetSelectedForm(ElementType.FRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                // As the card view's Add button does, one card of each module type.
                ComboBox moduleType = (ComboBox)typeof(fclsFRTU).GetField("cmbModuleType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // One card of each type, selected in the private module combo before the private
                // Add handler is invoked.
                foreach (string type in new[] { "DI Module", "DO Module", "AI Module" })
                {
                    moduleType.SelectedItem = type;
                    typeof(fclsFRTU).GetMethod("btnAddCard_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                string saved = Cards(form);

                SaveAndOpen();
                Form opened = cc.GetSelectedForm(ElementType.FRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                // The form shown after opening must be a different instance from the one held
                // before, so the cards it lists are read from the opened project.
                return new object[] { saved, Cards(opened), opened != form };
            });
            Assert.True((bool)result[2]);
            // The saved text must include a ProfileRow named Row20, whose NAME carries its channel
            // and point alias.
            Assert.Contains("ProfileRow Row20:", (string)result[0]);
            Assert.Contains("NAME=CH1N1PR20 ", (string)result[0]);
            Assert.Equal(result[0], result[1]);
        }

        /// <summary>
        /// Values typed into channel 4 of a new DI card's grid, as a user does: the description is
        /// kept, a debounce time out of 8-5000 ms is refused with a message and the cell shows 20
        /// again, 30 is kept; the channel and the saved device file hold both.
        /// </summary>
        [Fact]
        public void FrtuChannelValueTypedInTheCardGridIsStored()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2111M2);
                Form form = cc.GetSelectedForm(ElementType.FRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                typeof(fclsFRTU).GetMethod("btnAddCard_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                // The grid is read from the form each time through this function.
                Func<Form, DataGridView> grid = f => (DataGridView)typeof(fclsFRTU).GetField("dgvRowConf", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                Func<string, string, string> type = (column, text) =>
                {
                    string message;
                    DevicesTests.AnswerMessageBox(() =>
                    {
                        // The fourth grid row, channel 4, is put in edit mode and the text is
                        // typed into the editing control. Moving the current cell to the first row
                        // then ends the edit, which is when the value is checked.
                        grid(form).CurrentCell = grid(form).Rows[3].Cells[column];
                        grid(form).BeginEdit(true);
                        grid(form).EditingControl.Text = text;
                        grid(form).CurrentCell = grid(form).Rows[0].Cells[column];
                        return true;
                    }, out message);
                    // The cell's value after the edit, plus the message up to its first colon when
                    // one showed. For example, 9999 leaves "20 after Debounce Time(8 - 5000 ms)".
                    return grid(form).Rows[3].Cells[column].Value + (message == null ? "" : " after " + message.Substring(0, message.IndexOf(':')));
                };
                string shown = string.Join(",", type("DESC", "Breaker4"), type("DBTIME", "9999"), type("DBTIME", "30"));
                // The card's point with PNO 4 is found among the single card's children.
                Row row = (Row)((System.Collections.IDictionary)typeof(fclsFRTU).GetField("listModules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form))
                    .Values.Cast<GenericObject>().Single().ChildList.Single(c => P(c, "PNO").XmlInnerText == "4");
                string kept = P(row, "DESC").XmlInnerText + "," + P(row, "DBTIME").XmlInnerText;

                SaveAndOpen();
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.Load(DBManagement.ProjectFileController.Instance().WorkingFolder + @"\Devices\Device#1\ProtocolConfiguration\Device#1.xml");
                // Looks in the saved device file for the Row5 element whose PNO is 4.
                System.Xml.XmlNode saved = xml.SelectSingleNode("//Row5[PNO='4']");
                // Row 3 of the grid on the page opened from the reopened project.
                DataGridViewRow opened = grid(cc.GetSelectedForm(ElementType.FRTUConfiguration, cc.GetAllDevices()[0].Elementkey)).Rows[3];
                return new[] { shown, kept, saved["DESC"].InnerText + "," + saved["DBTIME"].InnerText, opened.Cells["DESC"].Value + "," + opened.Cells["DBTIME"].Value };
            });
            Assert.Equal(new[] { "Breaker4,20 after Debounce Time(8 - 5000 ms),30", "Breaker4,30", "Breaker4,30", "Breaker4,30" }, result);
        }

        /// <summary>
        /// Channel 4 of a new DI card made a double indication, which takes channel 5 into the
        /// pair, and then a single indication again: the saved device file holds channel 5 again.
        /// </summary>
        [Fact]
        public void FrtuChannelPairedAndUnpairedKeepsTheNextChannel()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2111M2);
                Form form = cc.GetSelectedForm(ElementType.FRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                typeof(fclsFRTU).GetMethod("btnAddCard_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                DataGridView grid = (DataGridView)typeof(fclsFRTU).GetField("dgvRowConf", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Action<string> type = text =>
                {
                    string message;
                    DevicesTests.AnswerMessageBox(() =>
                    {
                        grid.CurrentCell = grid.Rows[3].Cells["TYPE"];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = text;
                        grid.CurrentCell = grid.Rows[0].Cells["TYPE"];
                        return true;
                    }, out message, "Yes");
                };
                type("Double Indication");
                type("Single Indication");
                SaveAndOpen();
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.Load(DBManagement.ProjectFileController.Instance().WorkingFolder + @"\Devices\Device#1\ProtocolConfiguration\Device#1.xml");
                // Channel 4's stored type, and how many elements have PNO 5. Exactly one is
                // expected, which shows channel 5 was stored again after the pairing was undone.
                return new[] { xml.SelectSingleNode("//*[PNO='4']")["TYPE"].InnerText, xml.SelectNodes("//*[PNO='5']").Count.ToString() };
            });
            Assert.Equal(new[] { "Single Indication", "1" }, result);
        }

        [Fact]
        public void MrtuModulesOpenWithTheirOwnPoints()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2101M1);
                // The MRTU page's form already lists the device's modules, and nothing is edited
                // before saving.
                Form form = cc.GetSelectedForm(ElementType.MRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                string saved = Modules(form);

                SaveAndOpen();
                Form opened = cc.GetSelectedForm(ElementType.MRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                return new[] { saved, Modules(opened), (opened != form).ToString() };
            });
            Assert.Equal("True", result[2]);
            Assert.Equal(result[0], result[1]);
        }

        /// <summary>
        /// An IO board input row at Start 12 turned into a single command, whose board has 8
        /// outputs, starts again at 1 with a point count to choose from.
        /// </summary>
        [Fact]
        public void IoBoardRowTurnedIntoACommandStartsWithinTheOutputs()
        {
            string[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                NewConfiguration();
                cc.AddConverter(ConverterList.SYNC3000S16R2);
                GenericObject device = cc.GetAllDevices()[0];
                string protocol = ProtocolList.getProtocol("IOBoard_Master");
                GenericObject channel = cc.GetObject(cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key);
                GenericObject station = cc.GetObject(cc.AddConverterChilds(channel.Elementkey, ElementType.MasterStation, protocol).key);
                cc.AddConverterChilds(station.Elementkey, ElementType.Profile, protocol);
                Row row = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)).CreateNewProfileRow(station.Elementkey, false);
                List<Parameter> changed;
                row.ModifyParameter((Parameter)row.Parameters["Start"], "12", out changed, UpdateType.MODIFY);
                row.ModifyParameter((Parameter)row.Parameters["OT"], "Digital Output, Single Command", out changed, UpdateType.MODIFY);
                // After Start 12 and a change to single command, Start must read 1 and NPOINTS
                // must offer 8 choices.
                return new[] { ((Parameter)row.Parameters["Start"]).XmlInnerText, ((Parameter)row.Parameters["NPOINTS"]).DisplayList.Count.ToString() };
            });
            Assert.Equal(new[] { "1", "8" }, result);
        }

        /// <summary>Each module tab with the rows of its module, in tab order.</summary>
        internal static string Modules(Form form)
        {
            // Reads the MRTU form's private table of module tabs. Each entry becomes the tab text
            // followed by the description of its module.
            IDictionary<TabPage, GenericObject> modules = (IDictionary<TabPage, GenericObject>)typeof(fclsMRTU).GetField("modules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            return string.Join("\n", modules.Select(m => m.Key.Text + ": " + string.Join("\n", Describe(m.Value))));
        }
    }
}
