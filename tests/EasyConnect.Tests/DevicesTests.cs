/*
 * Tests of device objects built under a fresh configuration. Each test asks NewDevicesNode for a
 * new Devices node. It then creates converters, SNMP users or channels through the shared
 * ObjectController singleton and reads back their parameters' XML text or cell state. The built-in
 * protocol list is a static dictionary shared by every test, so it is filled under a lock before
 * any object that reads it is made. AnswerMessageBox lets a test call code that opens a modal
 * message box: a timer answers or closes the box so the call can return.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    public class DevicesTests
    {
        /// <summary>
        /// Guards the check-and-fill of the static protocol list, so that tests running in parallel
        /// do not both find it empty and fill it at the same time.
        /// </summary>
        static readonly object protocolListLock = new object();

        /// <summary>
        /// Each call returns a Devices node under its own new configuration, so a test starts with
        /// an empty child list and device names counting up from the first one.
        /// </summary>
        static GenericObject NewDevicesNode()
        {
            // The main window fills the built-in protocol list once at start; the objects read it.
            lock (protocolListLock)
            {
                // Finding one known protocol key is taken as the sign that the list is already
                // filled; fillProtocolList runs only when that key is missing.
                if (!ProtocolList.protocolList.ContainsKey("IEC_101_Master"))
                    ProtocolList.fillProtocolList();
            }
            // The configuration is created first because the Devices node is created under it.
            ObjectController objCtrlr = ObjectController.Instance();
            return objCtrlr.CreateDevices(objCtrlr.CreateConfiguration());
        }

        /// <summary>
        /// Shorthand for the text a parameter holds for the XML file; the cast requires the entry
        /// stored under key to be a Parameter.
        /// </summary>
        static string Xml(GenericObject obj, string key)
        {
            return ((Parameter)obj.Parameters[key]).XmlInnerText;
        }

        /// <summary>
        /// Two devices created one after the other are appended to the node in that order. The
        /// first takes its model code and its four serial and two Ethernet ports from its model,
        /// and the names are numbered by position: SS1, then SS2.
        /// </summary>
        [Fact]
        public void DeviceModelTakesItsPortsAndTheNextFreeName()
        {
            GenericObject devices = NewDevicesNode();
            Converter first = ObjectController.Instance().CreateConverter("Device#1", devices, ConverterList.SYNC2000S4R2);
            Converter second = ObjectController.Instance().CreateConverter("Device#2", devices, ConverterList.SYNC261);

            Assert.Equal(new GenericObject[] { first, second }, devices.ChildList);
            Assert.Equal("8", Xml(first, Converter.CONVERTER_MODEL));
            Assert.Equal("4", Xml(first, Converter.CONVERTER_SERIAL_PORTS));
            Assert.Equal("2", Xml(first, Converter.CONVERTER_ETHERNET_PORTS));
            Assert.Equal("SS1", Xml(first, Converter.CONVERTER_NAME));
            Assert.Equal("SS2", Xml(second, Converter.CONVERTER_NAME));
            Assert.Equal("48", Xml(second, Converter.CONVERTER_MODEL));
            // The display name is the device name, then " : ", then the model.
            Assert.StartsWith("SS2 : ", second.Name);
        }

        /// <summary>
        /// Each model class is built directly rather than through CreateConverter. For each one,
        /// the model code stored in its XML must map back through XmlConstants.GetConverterType to
        /// the model that KeyGenerator reads from the element key, and the display name must be the
        /// device name, " : " and that model.
        /// </summary>
        [Fact]
        public void DeviceKeyAndNameNameTheModelItsCodeStandsFor()
        {
            GenericObject devices = NewDevicesNode();
            foreach (Converter device in new Converter[] { new ConverterKSGLS16F2(devices, "Device#1"), new ConverterKSGLS4R1OEM(devices, "Device#2"),
                new ConverterKSGLS4R2(devices, "Device#3"), new ConverterKSGLS6R1(devices, "Device#4"), new ConverterKSGLS8R2(devices, "Device#5"),
                new ConverterKSGLP16R2(devices, "Device#6"), new ConverterKSGLP16R4(devices, "Device#7") })
            {
                ConverterList model = XmlConstants.GetConverterType(Xml(device, Converter.CONVERTER_MODEL));

                Assert.Equal(model, KeyGenerator.GetConverter(device.Elementkey));
                Assert.Equal(Xml(device, Converter.CONVERTER_NAME) + " : " + model, device.Name);
            }
        }

        [Fact]
        public void PdcDiagnosticsDatabaseSwitchedOffPutsTheServerAddressBackToItsDefault()
        {
            GenericObject devices = NewDevicesNode();
            List<Parameter> changed;
            // The same check runs on three models; each device is removed after its check, so the
            // next one is created in an empty node.
            foreach (ConverterList model in new[] { ConverterList.SYNC4000CCG, ConverterList.SYNC4000PDC, ConverterList.SYNC4000Cloud })
            {
                Converter device = ObjectController.Instance().CreateConverter("Device#1", devices, model);
                Assert.True(device.ModifyParameter((Parameter)device.Parameters[Converter.CONVERTER_ENABLE_PDC], "1", out changed, UpdateType.MODIFY));
                Assert.True(device.ModifyParameter((Parameter)device.Parameters[Converter.CONVERTER_ENABLE_PDC], "0", out changed, UpdateType.MODIFY));

                Assert.Equal("0.0.0.0", Xml(device, Converter.CONVERTER_DB_SERVER_IP));
                Assert.Equal("0.0.0.0", ((Parameter)device.Parameters[Converter.CONVERTER_DB_SERVER_IP]).CellValue);
                devices.ChildList.Remove(device);
            }
        }

        [Fact]
        public void DeviceNameMustStartWithALetterAndBeFreeAmongItsSiblings()
        {
            GenericObject devices = NewDevicesNode();
            Converter first = ObjectController.Instance().CreateConverter("Device#1", devices, ConverterList.SYNC2000S4R2);
            ObjectController.Instance().CreateConverter("Device#2", devices, ConverterList.SYNC2000S4R2);

            // The device's own name is SS1 and its sibling is SS2.
            Assert.True(first.ValidateDevName("Feeder7", false));
            // "ss2" differs from the sibling's SS2 only in case, so the clash with a sibling's
            // name is expected to ignore case.
            Assert.False(first.ValidateDevName("ss2", false));
            Assert.False(first.ValidateDevName("7Feeder", false));
            // "Ca" and "Feeder-7" both start with a letter and are still refused.
            Assert.False(first.ValidateDevName("Ca", false));
            Assert.False(first.ValidateDevName("Feeder-7", false));
        }

        /// <summary>
        /// Runs check while answering the message box it shows with its default button (or the
        /// button named press), and returns the check's result and the box's text. A dialog of
        /// the type named dialog is closed as well.
        /// </summary>
        internal static bool AnswerMessageBox(Func<bool> check, out string shownText, string press = null, string dialog = "MessageBoxForm")
        {
            // Collects the title and message of every box handled; it stays null if no box
            // appeared before check returned.
            string text = null;
            // A Windows Forms timer ticks through the calling thread's message loop. A modal box
            // runs its own loop, so the tick fires while check is still blocked inside the box.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    // Forms are matched by runtime type name, so the message box class need not be
                    // referenced here; the dialog argument adds one more type name to the match.
                    if (form.GetType().Name == "MessageBoxForm" || form.GetType().Name == dialog)
                    {
                        // The message is read from the box's private msgbox_text field by
                        // reflection; a form without that field adds an empty message after its
                        // title.
                        System.Reflection.FieldInfo message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        text += form.Text + ": " + (message == null ? "" : message.GetValue(form));
                        // When press is given, the button whose text equals press once the &
                        // access-key markers are removed is clicked, and the form is left to close
                        // itself. With no press or no matching button, the form is closed, which
                        // ends its modal loop.
                        foreach (System.Windows.Forms.Control control in form.Controls)
                            if (press != null && control is System.Windows.Forms.Button && control.Text.Replace("&", "") == press)
                            {
                                ((System.Windows.Forms.Button)control).PerformClick();
                                return;
                            }
                        form.Close();
                        // Only one form is handled per tick; any further form is handled on a
                        // later tick.
                        return;
                    }
                }
            };
            timer.Start();
            // check runs on the calling thread; the timer can only fire if that thread pumps
            // messages, as a modal box does.
            bool result = check();
            // Stopped and disposed at once, so that no later tick closes a form that belongs to
            // another test.
            timer.Stop();
            timer.Dispose();
            shownText = text;
            return result;
        }

        /// <summary>
        /// Before any channel exists, one HSB master channel may be added. After one is created,
        /// the same request is refused with a message box whose text names HSB Master.
        /// </summary>
        [Fact]
        public void DeviceTakesOneHsbMasterChannelOnly()
        {
            Converter device = ObjectController.Instance().CreateConverter("Device#1", NewDevicesNode(), ConverterList.SYNC2000S4R2);
            GenericObject protocols = ObjectController.Instance().CreateProtocolConfiguration(device);
            string hsbMaster = ProtocolList.getProtocol("HSB_Master");
            string shown;

            Assert.True(device.CanAddChildElement(hsbMaster, ElementType.Channel));
            // GetNextChannelNo supplies the number the new channel takes on this device.
            ObjectController.Instance().CreateChannnel(protocols, hsbMaster, device.GetNextChannelNo());

            Assert.False(AnswerMessageBox(() => device.CanAddChildElement(hsbMaster, ElementType.Channel), out shown));
            Assert.Contains("HSB Master", shown);
        }

        /// <summary>
        /// Setting the security level to "priv" returns four changed parameters, all enabled, and
        /// "noauth" disables those it returns. A one-letter user name or the five-character
        /// password "short" makes ModifyParameter throw; Assert.Throws demands exactly
        /// System.Exception, not a subclass.
        /// </summary>
        [Fact]
        public void SnmpUserLevelOpensItsFieldsAndShortNamesAreRefused()
        {
            Converter device = ObjectController.Instance().CreateConverter("Device#1", NewDevicesNode(), ConverterList.SYNC2000S4R2);
            SNMPUser user = new SNMPUser(device);
            List<Parameter> changed;

            Assert.True(user.ModifyParameter((Parameter)user.Parameters["SLEVEL"], "priv", out changed, UpdateType.MODIFY));
            Assert.Equal(4, changed.Count);
            Assert.All(changed, p => Assert.True(p.IsCellEnabled));

            Assert.True(user.ModifyParameter((Parameter)user.Parameters["SLEVEL"], "noauth", out changed, UpdateType.MODIFY));
            Assert.All(changed, p => Assert.False(p.IsCellEnabled));

            Assert.Throws<Exception>(() => user.ModifyParameter((Parameter)user.Parameters["USRNAME"], "a", out changed, UpdateType.MODIFY));
            Assert.Throws<Exception>(() => user.ModifyParameter((Parameter)user.Parameters["PWORD"], "short", out changed, UpdateType.MODIFY));
        }

        /// <summary>
        /// Two users switched to "priv" each get a generated password that differs from the other
        /// user's and from the same user's PPWORD. Writing a generated password back is accepted,
        /// so generated values pass the password rules.
        /// </summary>
        [Fact]
        public void SnmpUsersAtAPrivateLevelGetDifferentDefaultPasswords()
        {
            Converter device = ObjectController.Instance().CreateConverter("Device#1", NewDevicesNode(), ConverterList.SYNC2000S4R2);
            SNMPUser first = new SNMPUser(device), second = new SNMPUser(device);
            List<Parameter> changed;

            Assert.True(first.ModifyParameter((Parameter)first.Parameters["SLEVEL"], "priv", out changed, UpdateType.MODIFY));
            Assert.True(second.ModifyParameter((Parameter)second.Parameters["SLEVEL"], "priv", out changed, UpdateType.MODIFY));

            Assert.NotEqual(Xml(first, "PWORD"), Xml(second, "PWORD"));
            Assert.NotEqual(Xml(first, "PWORD"), Xml(first, "PPWORD"));
            Assert.True(first.ModifyParameter((Parameter)first.Parameters["PWORD"], Xml(first, "PWORD"), out changed, UpdateType.MODIFY));
        }

        /// <summary>
        /// A DLMS tunnel channel starts with its password cell disabled. Authentication code "1"
        /// enables it, lists it among the changed parameters, and is shown as LOW LEVEL in its
        /// cell.
        /// </summary>
        [Fact]
        public void DlmsTunnelPasswordFollowsTheAuthenticationMechanism()
        {
            Converter device = ObjectController.Instance().CreateConverter("Device#1", NewDevicesNode(), ConverterList.SYNC2000S4R2);
            GenericObject protocols = ObjectController.Instance().CreateProtocolConfiguration(device);
            GenericObject tunnel = ObjectController.Instance().CreateChannnel(protocols, ProtocolList.getProtocol("DLMS_TUNNEL"), 1);
            Parameter passwd = (Parameter)tunnel.Parameters["PASSWD"];
            List<Parameter> changed;

            Assert.IsType<DLMSTunnel>(tunnel);
            Assert.False(passwd.IsCellEnabled);
            Assert.True(tunnel.ModifyParameter((Parameter)tunnel.Parameters["AUTHMECH"], "1", out changed, UpdateType.MODIFY));
            Assert.True(passwd.IsCellEnabled);
            Assert.Contains(passwd, changed);
            Assert.Equal("LOW LEVEL", ((Parameter)tunnel.Parameters["AUTHMECH"]).CellValue);
        }
    }
}
