/*
 * Serial protocol configurations are built and edited through the shared controller singletons,
 * saved to a temporary project file and opened again the way the main window does it. Every test
 * hands its body to the fixture's Run and gets back an array of strings, then asserts on those
 * strings afterwards. The helpers turn objects into text (Value, Points, Described) and turn edits
 * into results or messages (Set), so the body only ever returns strings. Each body must start with
 * ProtocolsRoundTripTests.NewConfiguration and then AddConverter before it reads
 * GetAllDevices()[0], because all state lives in the singletons ConfigurationController,
 * DeviceController and fclsConfigurator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Serial protocols' stations, rows and child objects edited through the main window's
    /// controllers, saved into a project file and opened again, as File - Save and File - Open do.
    /// </summary>
    [Collection("Data")]
    public class SerialRoundTripTests
    {
        /// <summary>
        /// xUnit supplies this as the "Data" collection's fixture, so every class in that
        /// collection shares one window and its singletons, and xUnit never runs tests of one
        /// collection in parallel.
        /// </summary>
        private readonly DataMainWindow app;

        public SerialRoundTripTests(DataMainWindow app)
        {
            this.app = app;
        }

        /// <summary>The serial stations and rows that the protocols' round trip leaves out.</summary>
        [Theory]
        [InlineData("RP570_Master", "MasterStation", true)]
        [InlineData("RTK_Master", "MasterStation", true)]
        [InlineData("Selbevio_Modbus_Master", "MasterStation", true)]
        [InlineData("SPA_Master", "MasterStation", true)]
        [InlineData("EXCOM_Master", "MasterStation", true)]
        [InlineData("Zigbee_SEP_Master", "MasterStation", true)]
        [InlineData("Modbus_RTU_Slave", "SlaveStation", true)]
        public void EditedStationsAndRowsOpenAsSaved(string protocolType, string stationType, bool withRow)
        {
            // The generic channel, station and row round trip is reused with the same fixture;
            // every case here passes withRow true, so a row is edited as well.
            new ProtocolsRoundTripTests(app).EditedChannelStationsAndRowsOpenAsSaved(protocolType, stationType, withRow);
        }

        private static string Value(GenericObject obj, string key)
        {
            // Reads the parameter's XmlInnerText rather than its grid CellValue; tests compare
            // this text with the exact strings they passed to an edit.
            return ((Parameter)obj.Parameters[key]).XmlInnerText;
        }

        /// <summary>Edits a value as the station's grid does; a refusal comes back as its message.</summary>
        private static string Set(GenericObject obj, string key, string value)
        {
            // Exceptions are caught here so that a refusal thrown by the controller can be
            // compared as text, for example the "CSV" message in the IEC 103 test.
            try
            {
                List<Parameter> changed;
                // The bool result becomes "True" or "False", so a quiet refusal reads as "False"
                // (see the MRTU double point test); the changed list is discarded.
                return ConfigurationController.Instance().ModifyParameter(obj.Elementkey, (Parameter)obj.Parameters[key], value, out changed, UpdateType.MODIFY).ToString();
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        private static void SaveAndOpen()
        {
            // A Guid in "N" format (32 hex digits, no hyphens) gives each run its own file name in
            // the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "SerialRoundTrip" + Guid.NewGuid().ToString("N") + ".ecc");
            ConfigurationController.Instance().SaveConfiguration(file);
            // OpenConfiguration is a private instance method, so it is invoked by reflection on
            // the singleton form. A renamed method makes GetMethod return null and this call
            // throw; an exception inside it arrives wrapped in TargetInvocationException.
            typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
            // The file is deleted only after a successful open; if the open throws, the file stays
            // in the temp folder.
            File.Delete(file);
        }

        /// <summary>A new device's first channel of the protocol with one station.</summary>
        private static GenericObject NewStation(string protocolType, ElementType stationType)
        {
            ConfigurationController cc = ConfigurationController.Instance();
            // The configuration is reset first, so the converter added next is the only device and
            // GetAllDevices()[0] below refers to it.
            ProtocolsRoundTripTests.NewConfiguration();
            cc.AddConverter(ConverterList.SYNC3000S16R2);
            string protocol = ProtocolList.getProtocol(protocolType);
            // The channel goes under the device's ProtocolConfiguration node; AddConverterChilds
            // returns an entry whose key is then used as the parent of the station.
            string channel = cc.AddConverterChilds(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key;
            return cc.GetObject(cc.AddConverterChilds(channel, stationType, protocol).key);
        }

        /// <summary>The station of the opened project's first device.</summary>
        private static GenericObject OpenedStation()
        {
            // This walks the first device's first Channel to its first Station. It relies on the
            // tests that call it having made exactly one serial channel before saving; First
            // throws if none is found.
            return ConfigurationController.Instance().GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).ChildList
                .First(c => c.ElementType == ElementType.Channel).ChildList.First(c => c is Station);
        }

        private static string Points(GenericObject station)
        {
            // Formats a station's points as "digital count/analog count: names", using the cell at
            // RowColIndex 0 of each point, for example "1/2: Digital Point 1,Analog Point 1,Analog
            // Point 2".
            return Value(station, "NOOFDIGI") + "/" + Value(station, "NOOFANLG") + ": " + string.Join(",", station.ChildList
                .Where(c => c.ElementType == ElementType.DIGITALPOINT || c.ElementType == ElementType.ANALOGPOINT)
                .Select(c => c.Parameters.Values.Cast<Parameter>().First(p => p.RowColIndex == 0).CellValue));
        }

        /// <summary>
        /// A new child of the type under parent, made as the station's add dialogs make it.
        /// </summary>
        private static GenericObject NewChild(GenericObject parent, string type)
        {
            ObjectController oc = ObjectController.Instance();
            // station is null whenever parent is not a Station, so only Association, Object,
            // Schedule and Trigger may be given a Station parent.
            Station station = parent as Station;
            // Existing associations are counted: a new Association is numbered count + 1, and a
            // new Object is given the count itself.
            int associations = parent.ChildList.Count(c => c.ElementType == ElementType.Association);
            switch (type)
            {
                case "Association": return oc.CreateAssociation(parent.ProtocolType, station.GetNextAssociationNo(), associations + 1);
                case "Object": return oc.CreateObject(station, parent.ProtocolType, station.GetNextObjectNo(), associations);
                // CaptureObject and Sap take an Object child (a DLMSSlaveObjects) as their parent,
                // matching paths such as "Object/Sap".
                case "CaptureObject": return oc.CreateCaptureObject(parent.ProtocolType, ((DLMSSlaveObjects)parent).GetNextCaptureObjectNo());
                case "Sap": return oc.CreateSAPObject(parent.ProtocolType, ((DLMSSlaveObjects)parent).GetNextSAPNo());
                case "Schedule": return oc.CreateSchedule(parent.ProtocolType, station.GetNextScheduleNo());
                case "Transfer": return oc.CreateTask((Schedule)parent, parent.ProtocolType, ((Schedule)parent).GetNextTaskNo());
                case "Trigger": return oc.CreateTrigger(parent.ProtocolType, station.GetNextTriggerNo());
                // Any other type name falls through to here and casts parent to Trigger, so an
                // unknown name with a non-Trigger parent throws InvalidCastException.
                default: return oc.CreateTriggerAction(parent.ProtocolType, ((Trigger)parent).GetNextTriggerActionNo());
            }
        }

        private static string Described(GenericObject obj)
        {
            // The description lines of ProtocolsRoundTripTests.Describe are joined, so two objects
            // compare as a single string.
            return string.Join("\n", ProtocolsRoundTripTests.Describe(obj));
        }

        /// <summary>
        /// Each child (a path of types, the first under the station) is made, edited and saved
        /// under its parent as the station's tabs and their dialogs do; the project is saved and
        /// opened again.
        /// </summary>
        [Theory]
        [InlineData("DLMSSlave", "SlaveStation", "Association,Object,Object/CaptureObject,Object/Sap")]
        [InlineData("FileTransfer_Master", "MasterStation", "Schedule,Schedule/Transfer")]
        [InlineData("FileTransfer_Slave", "SlaveStation", "Schedule")]
        [InlineData("SPA_Master", "MasterStation", "Trigger,Trigger/TriggerAction")]
        [InlineData("Modbus_RTU_Master", "MasterStation", "Trigger/TriggerAction")]
        public void StationChildrenOpenAsSaved(string protocolType, string stationType, string children)
        {
            // children lists comma-separated paths. For
            // "Association,Object,Object/CaptureObject,Object/Sap", the first two are made under
            // the station and the last two are made under the Object made before them.
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject station = NewStation(protocolType, (ElementType)Enum.Parse(typeof(ElementType), stationType));
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(station.Elementkey));
                Dictionary<string, GenericObject> made = new Dictionary<string, GenericObject>();
                List<string> edited = new List<string>();
                foreach (string path in children.Split(','))
                {
                    string[] types = path.Split('/');
                    GenericObject parent = station;
                    if (types.Length == 2)
                    {
                        // When a path's parent type has not been made yet (the
                        // "Trigger/TriggerAction" case for Modbus RTU), that parent is created and
                        // saved under the station without any edits.
                        if (!made.ContainsKey(types[0]))
                        {
                            made[types[0]] = NewChild(station, types[0]);
                            dc.SaveElement(station, made[types[0]], false);
                        }
                        parent = made[types[0]];
                    }
                    GenericObject child = NewChild(parent, types[types.Length - 1]);
                    // Edits go through the unsaved child's own ModifyParameter, as its dialog does
                    // before Save, and not through ConfigurationController by key.
                    Func<Parameter, string, bool> edit = (p, v) => { List<Parameter> changed; return child.ModifyParameter(p, v, out changed, UpdateType.MODIFY); };
                    // EditAll returns the keys it edited; each is prefixed with the element type
                    // so a failure shows which child it belongs to.
                    edited.AddRange(ProtocolsRoundTripTests.EditAll(child, edit).Select(k => child.ElementType + "." + k));
                    dc.SaveElement(parent, child, false);
                    // Only top-level children are recorded, and a later one of the same type
                    // replaces the earlier entry, so later paths hang under the latest one.
                    if (types.Length == 1)
                        made[types[0]] = child;
                }
                // The description is taken before saving, because opening replaces the objects and
                // only text can be compared afterwards.
                string before = Described(station);
                SaveAndOpen();
                return new[] { string.Join(",", edited), before, Described(OpenedStation()) };
            });
            // An empty edit list would make the equality below hold trivially, so at least one
            // edit is required.
            Assert.NotEqual("", r[0]);
            Assert.Equal(r[1], r[2]);
        }

        /// <summary>
        /// The advanced (event) configuration and the secure authentication that a DNP serial
        /// slave station's form makes on its first opening, edited in their parameter grids.
        /// </summary>
        [Fact]
        public void DnpSerialSlaveAdvancedConfigurationAndAuthenticationOpenAsSaved()
        {
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject station = NewStation("DNP_Serial_Slave", ElementType.SlaveStation);
                // Selecting the station's form is what creates the event configuration and
                // authentication children, so this call must come before they are collected.
                cc.GetSelectedForm(ElementType.SlaveStation, station.Elementkey);
                List<string> edited = new List<string>();
                string before = "";
                // ToList takes a snapshot of the matching children before the edits start.
                foreach (GenericObject child in station.ChildList.Where(c => c.ElementType == ElementType.EVENTCONFIGRTN || c.ElementType == ElementType.SecureAuthentication).ToList())
                {
                    Func<Parameter, string, bool> edit = (p, v) => { List<Parameter> changed; return cc.ModifyParameter(child.Elementkey, p, v, out changed, UpdateType.MODIFY); };
                    edited.AddRange(ProtocolsRoundTripTests.EditAll(child, edit));
                    // Descriptions are appended in child-list order, and the opened station is
                    // read in its own order, so the check also requires the same order after
                    // opening.
                    before += Described(child) + "\n";
                }
                SaveAndOpen();
                string after = "";
                foreach (GenericObject child in OpenedStation().ChildList.Where(c => c.ElementType == ElementType.EVENTCONFIGRTN || c.ElementType == ElementType.SecureAuthentication))
                    after += Described(child) + "\n";
                return new[] { string.Join(",", edited), before, after };
            });
            Assert.NotEqual("", r[0]);
            // This confirms that the form really made the authentication child, so the comparison
            // covers it.
            Assert.Contains("SecureAuthentication", r[1]);
            Assert.Equal(r[1], r[2]);
        }

        /// <summary>
        /// The first point row of each module of an MRTU device, edited in its pop-up's grid
        /// (through the controller), then saved and opened again with the module view.
        /// </summary>
        [Fact]
        public void MrtuModuleRowsOpenAsEdited()
        {
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                ProtocolsRoundTripTests.NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2101M1);
                Form form = cc.GetSelectedForm(ElementType.MRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                List<string> edited = new List<string>();
                // The form's private "modules" dictionary, keyed by TabPage, is read by reflection
                // to reach each module object that the form shows.
                foreach (GenericObject module in ((IDictionary<TabPage, GenericObject>)typeof(fclsMRTU).GetField("modules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Values)
                {
                    // First throws if a module has no Row, so every module must start with at
                    // least one point row.
                    GenericObject row = module.ChildList.First(c => c is Row);
                    Func<Parameter, string, bool> edit = (p, v) => { List<Parameter> changed; return cc.ModifyParameter(row.Elementkey, p, v, out changed, UpdateType.MODIFY); };
                    // Edited keys carry the module's Name so a failure shows which module it came
                    // from.
                    edited.AddRange(ProtocolsRoundTripTests.EditAll(row, edit).Select(k => module.Name + "." + k));
                }
                // The saved state is read from the form, and the opened state is read from a form
                // selected again for the reopened device.
                string saved = ProtocolsRoundTripTests.Modules(form);
                SaveAndOpen();
                Form opened = cc.GetSelectedForm(ElementType.MRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                return new[] { string.Join(",", edited), saved, ProtocolsRoundTripTests.Modules(opened) };
            });
            Assert.NotEqual("", r[0]);
            Assert.Equal(r[1], r[2]);
        }

        /// <summary>
        /// A profile row of the protocols whose rows take values the generic round trip cannot
        /// choose, given the values in order as the add-row dialog takes them, then saved under
        /// its station; the project is saved and opened again.
        /// </summary>
        [Theory]
        [InlineData("SPORT_Master", "MasterStation", "OT=Measured Values(S);ADDRESS=3;NPOINTS=2;DEADBAND=5")]
        [InlineData("IEC_103_Slave", "SlaveStation", "ASDU=Write general commands;FT=7;Start=9;NPOINTS=2")]
        public void RowGivenItsValuesOpensAsSaved(string protocolType, string stationType, string values)
        {
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject station = NewStation(protocolType, (ElementType)Enum.Parse(typeof(ElementType), stationType));
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(station.Elementkey));
                // The station's Profile node is added before the row is created under it.
                cc.AddConverterChilds(station.Elementkey, ElementType.Profile, station.ProtocolType);
                Row row = dc.CreateNewProfileRow(station.Elementkey, false);
                List<string> refused = new List<string>();
                // Values are applied in the given order because later columns depend on earlier
                // choices. Split('=') means that a value cannot itself contain '='.
                foreach (string kv in values.Split(';'))
                {
                    string[] pair = kv.Split('=');
                    List<Parameter> changed;
                    // A value counts as refused when the edit returns false, or when the stored
                    // text reads back differently from what was given.
                    if (!row.ModifyParameter((Parameter)row.Parameters[pair[0]], pair[1], out changed, UpdateType.MODIFY) || Value(row, pair[0]) != pair[1])
                        refused.Add(kv);
                }
                // The default logic name is generated just before SaveProfileRow, after all values
                // are set.
                row.generateDefLogicName(station);
                dc.SaveProfileRow(station.Elementkey, row, false);
                string before = Described(station);
                SaveAndOpen();
                return new[] { string.Join(",", refused), before, Described(OpenedStation()) };
            });
            Assert.Equal("", r[0]);
            // This confirms that the saved row appears in the description, so the equality covers
            // it.
            Assert.Contains("ProfileRow", r[1]);
            Assert.Equal(r[1], r[2]);
        }

        /// <summary>
        /// With ENDR set to "1", changing the counts adds or removes points: NOOFDIGI 3, then
        /// NOOFANLG 2, then NOOFDIGI 1 leaves "1/2: Digital Point 1,Analog Point 1,Analog Point 2".
        /// On the opened station, setting ENDR to "0" clears both counts and all points, giving
        /// "0/0: ".
        /// </summary>
        [Fact]
        public void Iec103MasterDisturbanceCountsMakeTheirPointsAndOpenAsSaved()
        {
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject station = NewStation("IEC_103_Master", ElementType.MasterStation);
                // Selecting the station's node opens its form with the point tabs.
                cc.GetSelectedForm(ElementType.MasterStation, station.Elementkey);
                Set(station, "ENDR", "1");
                Set(station, "NOOFDIGI", "3");
                Set(station, "NOOFANLG", "2");
                Set(station, "NOOFDIGI", "1");
                string made = Points(station);
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(station.Elementkey));
                // The copy constructor copies the dictionary's entries, and the lists inside stay
                // shared, so clearing the original keeps them for the restore below.
                Dictionary<string, List<string>> table = new Dictionary<string, List<string>>(dc.micomDIGIPOINTS);
                dc.micomDIGIPOINTS.Clear();
                // With the micomDIGIPOINTS table empty, the DIVTYPE edit is expected to throw a
                // message containing "CSV", and to leave points and DIVTYPE ("0") unchanged.
                string refused = Set(station, "DIVTYPE", "1");
                string afterRefusal = Points(station) + " " + Value(station, "DIVTYPE");
                // The table is restored before saving, so only the DIVTYPE edit runs against an
                // empty table.
                foreach (KeyValuePair<string, List<string>> kv in table)
                    dc.micomDIGIPOINTS.Add(kv.Key, kv.Value);

                SaveAndOpen();
                GenericObject opened = OpenedStation();
                string reopened = Points(opened);
                // The form is selected again for the opened station before ENDR is changed, as was
                // done on the new station.
                cc.GetSelectedForm(ElementType.MasterStation, opened.Elementkey);
                Set(opened, "ENDR", "0");
                return new[] { made, refused, afterRefusal, reopened, Points(opened) };
            });
            Assert.Equal("1/2: Digital Point 1,Analog Point 1,Analog Point 2", r[0]);
            Assert.Contains("CSV", r[1]);
            Assert.Equal(r[0] + " 0", r[2]);
            Assert.Equal(r[0], r[3]);
            Assert.Equal("0/0: ", r[4]);
        }

        /// <summary>
        /// The last point of the MRTU output and input modules has no next point to pair with, so
        /// its grid refuses a double command or double indication and the point stays single.
        /// </summary>
        [Fact]
        public void MrtuLastPointOfAModuleIsNotMadeDouble()
        {
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                ProtocolsRoundTripTests.NewConfiguration();
                cc.AddConverter(ConverterList.SYNC2101M1);
                Form form = cc.GetSelectedForm(ElementType.MRTUConfiguration, cc.GetAllDevices()[0].Elementkey);
                IEnumerable<GenericObject> modules = ((IDictionary<TabPage, GenericObject>)typeof(fclsMRTU).GetField("modules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Values;
                // PNO "6" on the output module and "8" on the input module are the points the
                // summary calls each module's last.
                GenericObject output = modules.First(m => m is MRTUDOModule).ChildList.First(c => Value(c, "PNO") == "6");
                GenericObject input = modules.First(m => m is MRTUDIModule).ChildList.First(c => Value(c, "PNO") == "8");
                return new[] { Set(output, "OT", "Double Command"), Value(output, "OT"), Set(input, "OT", "Double Indication"), Value(input, "OT") };
            });
            // Both edits return false without throwing, and OT keeps its single value.
            Assert.Equal(new[] { "False", "Single Command", "False", "Single Indication" }, r);
        }

        /// <summary>
        /// A Modbus RTU slave's mapped row, edited in its map dialog onto the offsets of the
        /// station's other mapped row of the same point, is refused; moved to a free offset, it
        /// frees its old ones.
        /// </summary>
        [Fact]
        public void ModbusRtuSlaveMappedRowMovedOntoAnotherIsRefused()
        {
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject station = NewStation("Modbus_RTU_Slave", ElementType.SlaveStation);
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(station.Elementkey));
                // The mapped point: a saved Modbus TCP master row of four points.
                string modbus = ProtocolList.getProtocol("Modbus_TCP_Master");
                // station.Parent.Parent is the device's ProtocolConfiguration node, so the Modbus
                // TCP master channel is added on the same device as the slave.
                string master = cc.AddConverterChilds(cc.AddConverterChilds(station.Parent.Parent.Elementkey, ElementType.Channel, modbus).key, ElementType.MasterStation, modbus).key;
                cc.AddConverterChilds(master, ElementType.Profile, modbus);
                Row point = dc.CreateNewProfileRow(master, false);
                List<Parameter> changed;
                // The first choice of each type column, as the add-row and map dialogs offer them.
                Action<Row, string[]> pickFirst = (row, keys) =>
                {
                    // Only columns that offer choices are set, each to the xmlText of its first
                    // ComboBoxRange; columns with an empty DisplayList are left unchanged.
                    foreach (string key in keys.Where(k => ((Parameter)row.Parameters[k]).DisplayList.Count > 0))
                        row.ModifyParameter((Parameter)row.Parameters[key], ((ComboBoxRange)((Parameter)row.Parameters[key]).DisplayList[0]).xmlText, out changed, UpdateType.MODIFY);
                };
                pickFirst(point, new[] { "OT", "FT", "Format" });
                // NPOINTS "4" gives the mapped point offsets 0 to 3, which the two mapped rows
                // split as 0-1 and 2-3.
                point.ModifyParameter((Parameter)point.Parameters["NPOINTS"], "4", out changed, UpdateType.MODIFY);
                point.generateDefLogicName((Station)cc.GetObject(master));
                dc.SaveProfileRow(master, point, false);
                // Offsets 0-1 and 2-3 mapped, then the first row moved to 2-3, then to 1 alone.
                List<Row> rows = new List<Row>();
                foreach (string offset in new[] { "0", "2" })
                {
                    Row row = dc.CreateNewMappedRow(point.Elementkey, station.Elementkey);
                    // The mapped row's key is "FORMAT", while the profile row above uses "Format";
                    // each is written as that row type names it.
                    pickFirst(row, new[] { "OT", "FT", "FORMAT" });
                    row.ModifyParameter((Parameter)row.Parameters["OFFSET"], offset, out changed, UpdateType.MODIFY);
                    row.ModifyParameter((Parameter)row.Parameters["NPOINTS"], "2", out changed, UpdateType.MODIFY);
                    dc.SaveMappedRow(station.Elementkey, row, point.Elementkey, false);
                    rows.Add(row);
                }
                List<string> seen = new List<string>();
                foreach (string offset in new[] { "2", "1" })
                {
                    // Moving the first row to offset 2 with 2 points overlaps the second row's 2-3
                    // and is refused. Moving it to offset 1 with 1 point is taken, since offset 1
                    // is free.
                    rows[0].ModifyParameter((Parameter)rows[0].Parameters["OFFSET"], offset, out changed, UpdateType.MODIFY);
                    rows[0].ModifyParameter((Parameter)rows[0].Parameters["NPOINTS"], offset == "1" ? "1" : "2", out changed, UpdateType.MODIFY);
                    // true is passed here for a row that is already saved, where the first saves
                    // above passed false.
                    try { dc.SaveMappedRow(station.Elementkey, rows[0], point.Elementkey, true); seen.Add(offset + " taken"); }
                    catch (Exception e) { seen.Add(offset + " refused: " + e.Message); }
                }
                // Single requires exactly one entry in offsetValTable; after the move its sorted
                // offsets are "1,2,3", because offset 0 was freed.
                seen.Add(string.Join(",", point.offsetValTable.Values.Single().OrderBy(o => o)));
                return seen.ToArray();
            });
            Assert.Equal(new[] { "2 refused: " + Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue, "1 taken", "1,2,3" }, r);
        }

        /// <summary>
        /// A Selbevio Modbus master channel switched to RS485 in its grid opens the RS 485 mode;
        /// switched back to RS232, the mode is locked at half duplex again.
        /// </summary>
        [Fact]
        public void SelbevioChannelOpensItsRs485ModeForRs485Only()
        {
            string[] r = app.Run(() =>
            {
                GenericObject channel = NewStation("Selbevio_Modbus_Master", ElementType.MasterStation).Parent;
                // The CM parameter object is held across the edits, so IsCellEnabled is read from
                // that same object after each CHTYPE change.
                Parameter mode = (Parameter)channel.Parameters["CM"];
                List<string> seen = new List<string>();
                Set(channel, "CHTYPE", "RS485");
                // Under RS485, CM is enabled and accepts "Full Duplex", giving "True True Full
                // Duplex".
                seen.Add(mode.IsCellEnabled + " " + Set(channel, "CM", "Full Duplex") + " " + Value(channel, "CM"));
                // Switching back to RS232 disables CM and resets its value to "Half Duplex".
                Set(channel, "CHTYPE", "RS232");
                seen.Add(mode.IsCellEnabled + " " + Value(channel, "CM"));
                return seen.ToArray();
            });
            Assert.Equal(new[] { "True True Full Duplex", "False Half Duplex" }, r);
        }
    }
}
