using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The protocol forms' jobs, run on the main window's thread in an application domain of
    /// their own, as the main window's jobs are.
    /// </summary>
    public class ProtocolFormsHost : MainWindowHost
    {
        private static T Run<T>(Func<T> step)
        {
            return (T)fclsConfigurator.Instance().Invoke(step);
        }

        private static Station AddStation(ConverterList model, string protocol, ElementType stationType, out GenericObject device)
        {
            ConfigurationController cc = ConfigurationController.Instance();
            device = cc.GetConverterObj(cc.AddConverter(model));
            string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
            TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol(protocol));
            TreeItem station = cc.AddConverterChilds(channel.key, stationType, ProtocolList.getProtocol(protocol));
            return (Station)cc.GetObject(station.key);
        }

        private static void SetCell(Form dialog, string key, string displayText)
        {
            DataGridView dgv = (DataGridView)dialog.Controls.Find("dgvParameters", true)[0];
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (((Parameter)row.Tag).Key == key)
                    row.Cells[dgvParamFns.colParamValue].Value = displayText;
            }
        }

        private static void Click(Form dialog, string handler)
        {
            Type type = dialog.GetType();
            MethodInfo method = null;
            while (method == null && type != null)
            {
                method = type.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
                type = type.BaseType;
            }
            method.Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        public string[] AddTrigger()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "Modbus_TCP_Master", ElementType.MasterStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                fclsTabTrigger tab = new fclsTabTrigger(ctrl, station);
                TriggerOrTriggerAction dialog = new TriggerOrTriggerAction(tab, ctrl, station, ElementType.Trigger);
                SetCell(dialog, "TGRON", "Write Command and Block");
                SetCell(dialog, "TGROBJTYP", "Single Commands");
                SetCell(dialog, "TGRFUNTYP", "Force Single Coil");
                Click(dialog, "btnOK_Click");
                Trigger trigger = (Trigger)station.GetChild(ElementType.Trigger);
                DataGridView grid = (DataGridView)tab.Controls.Find("dgvTrigger", true)[0];
                string[] result = { dialog.DialogResult.ToString(), trigger == null ? "none" : ((Parameter)trigger.Parameters["TGRON"]).XmlInnerText, grid.Rows.Count.ToString() };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }

        private static string[] AddElement(GenericObject device, Station station, Form tab, fclsElementDialog dialog, ElementType type, string grid, string key)
        {
            Click(dialog, "btnOK_Click");
            GenericObject element = station.GetChild(type);
            DataGridView dgv = (DataGridView)tab.Controls.Find(grid, true)[0];
            string[] result = { dialog.DialogResult.ToString(), element == null ? "none" : ((Parameter)element.Parameters[key]).XmlInnerText, dgv.Rows.Count.ToString() };
            ConfigurationController.Instance().DeleteElement(device.Elementkey);
            return result;
        }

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
                return AddElement(device, station, tab, dialog, ElementType.Schedule, "dgvSchedule", "SMODE");
            });
        }

        public string[] AddRecipient()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC211, "RALBETO_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                fclsTabRecipient tab = new fclsTabRecipient(ctrl, station);
                fclsAddRecipients dialog = new fclsAddRecipients(tab, ctrl, station, ElementType.Recipient);
                SetCell(dialog, "PHNO", "9876543210");
                SetCell(dialog, "RECNAME", "Control room");
                return AddElement(device, station, tab, dialog, ElementType.Recipient, "dgvRecipient", "RECNAME");
            });
        }

        public string[] AddAddress()
        {
            return Run(() =>
            {
                GenericObject device;
                Station station = AddStation(ConverterList.SYNC3000S12R6PDC, "C_37118_Slave", ElementType.SlaveStation, out device);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                tabAddress tab = new tabAddress(ctrl, station);
                int before = ((DataGridView)tab.Controls.Find("dgvAddress", true)[0]).Rows.Count;
                fclsAddress dialog = new fclsAddress(tab, ctrl, station);
                SetCell(dialog, "CMDPORTNUMBER", "4800");
                string[] result = AddElement(device, station, tab, dialog, ElementType.Address, "dgvAddress", "CMDPORTNUMBER");
                result[2] = (Convert.ToInt32(result[2]) - before).ToString();
                return result;
            });
        }

        public string[] AddUserList()
        {
            return Run(() =>
            {
                GenericObject device;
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
                ConfigurationController.Instance().AddConverterChilds(station.Elementkey, ElementType.Profile, station.ProtocolType);
                ProtocolConfigCtrlr ctrl = ConfigurationController.Instance().getProtocolConfigurationCntrlr(station.Elementkey);
                ctrl.GetProfileAndMappingForm(station, true);
                fclsAddRow dialog = new fclsAddRow(ctrl, station.Elementkey);
                Row first = dialog.CurrentRow;
                SetCell(dialog, "ASDU", "Single Indications");
                SetCell(dialog, "ADDRESS", "100");
                SetCell(dialog, "NPOINTS", "2");
                Click(dialog, "btnSave_Click");
                string[] result = { station.ChildList.Contains(first) ? "saved" : "not saved", ((Parameter)first.Parameters["ADDRESS"]).XmlInnerText,
                    ((Parameter)first.Parameters["NPOINTS"]).XmlInnerText, dialog.CurrentRow != first ? "next row" : "same row" };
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
                    dc.SelectIED("IED2", true);
                    GenericObject ied1 = dc.IEDDetails["IED1"];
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
                string[] result = { retrieved.ToString(), Path.GetFileName(retrieve.RetreivedFile), File.Exists(retrieve.RetreivedFile).ToString() };
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }
    }

    public class ProtocolFormsFixture : IDisposable
    {
        public readonly ProtocolFormsHost Host;

        public ProtocolFormsFixture()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("ProtocolForms", null, setup);
            Host = (ProtocolFormsHost)domain.CreateInstanceAndUnwrap(typeof(ProtocolFormsHost).Assembly.FullName, typeof(ProtocolFormsHost).FullName);
            Host.Start();
        }

        public void Dispose()
        {
            Host.Cleanup();
        }
    }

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
        public void ScheduleAddedInItsDialogIsSavedUnderTheFileTransferServer()
        {
            Assert.Equal(new[] { "OK", "Daily", "1" }, forms.AddSchedule());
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
        public void RecipientAddedInItsDialogIsSavedUnderTheStation()
        {
            Assert.Equal(new[] { "OK", "Control room", "1" }, forms.AddRecipient());
        }

        [Fact]
        public void AddressAddedInItsDialogIsSavedUnderTheStreamStation()
        {
            Assert.Equal(new[] { "OK", "4800", "1" }, forms.AddAddress());
        }

        [Fact]
        public void TriggerAddedInItsDialogIsSavedUnderTheStationAndListedInTheTab()
        {
            Assert.Equal(new[] { "OK", "3", "1" }, forms.AddTrigger());
        }
    }
}
