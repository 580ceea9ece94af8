/*
 * Lets the user read and set the clock and time zone of a gateway device, picked either from the
 * configured devices or as a model plus an address. The constructor builds a map from system zone
 * display strings to zone Ids, then initControls fills every list; the selections it makes fire
 * the model, device and IP handlers, which show one of two time panels and size the form. For most
 * models btnGetSettings_Click and btnSetSettings_Click talk to the device through
 * DCCPCommnController in a connect, optional authentication, request and disconnect sequence. For
 * SYNC1811 they use CoAP or a serial request instead, chosen by the modem tab. A DCCP read stores
 * the device time in actDateTime and its zone in tz1, so picking another local zone in the grid
 * re-converts that time without a new read.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using EasyConnect.GlobalData;
using EasyConnect.AppWrapper;
using EasyConnect.AppWrapper.Communication.SerialCommnctn;
using static EasyConnect.AppWrapper.Communication.SerialCommnctn.SerialDefs;
using EasyConnect.Communication.COAP;
using EasyConnect.Configuration;
using EasyConnect.GeneralForms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.UserInterface;


namespace EasyConnect.Communication.DCCP
{
    internal partial class fclsTimezoneConfigurator : Veldario_Form_Template
    {
        /// <summary>
        /// Configured devices keyed by their Name parameter. The device combo lists these keys, and
        /// the device and IP handlers look a key up here to get the model and the LAN or VPN
        /// address of the device.
        /// </summary>
        Dictionary<string, Converter> convList;
        /// <summary>
        /// Zone code sent by the DCCP set path. It starts at -1 but becomes 1 during construction,
        /// because FillTimeZoneDetails selects the first named zone and that fires
        /// timezoneCombo_SelectedIndexChanged. Convert.ToByte in btnSetSettings_Click throws
        /// OverflowException for any value outside 0 to 255, which the catch there reports.
        /// </summary>
        int index = -1;
        ButtonID commnID;
        /// <summary>
        /// Maps each system zone's display string to its Id. fillGridView searches it for the local
        /// zone, and btnGetSettings_Click and displaySelectedTZ use it to turn the text in grid row
        /// 3 into a zone for FindSystemTimeZoneById.
        /// </summary>
        Dictionary<String, String> timZoneList;
        /// <summary>
        /// True only while the model combo shows SYNC1811; every model change clears it first and
        /// the SYNC1811 case sets it again.
        /// </summary>
        bool is1811Selected = false;
        EasyConnect.AppWrapper.ECWrapper appWrapperObj;

        /// <summary>
        /// CoAP session of the current SYNC1811 operation. Each CoAP method replaces it with a new
        /// wrapper, and updateUI and terminateProcess stop it, shut its client down and set it back
        /// to null.
        /// </summary>
        _1811coapWrapper coapWrap = null;
        /// <summary>
        /// Resource paths on the device. Setting the time and setting the zone use the same path
        /// with different query flags, and reading uses the bare path.
        /// </summary>
        string CellModem_TimeSet_URL = "/DeviceSettings/DATE_TIME?dateandtime=1";
        string CellModem_TimeZoneSet_URL = "/DeviceSettings/DATE_TIME?timezone=1";
        string CellModem_TimeGet_URL = "/DeviceSettings/DATE_TIME";
        /// <summary>
        /// Port handed to SetupClient by every CoAP method; 5683 is the default CoAP port.
        /// </summary>
        int serverPort = 5683;
        string coAP = "coap://";
        /// <summary>
        /// Device time from the last successful DCCP read, parsed with no zone attached. It stays
        /// null until such a read, and displaySelectedTZ does nothing while it is null.
        /// </summary>
        DateTime? actDateTime = null;
        /// <summary>
        /// Zone of the device in that same read, found from the zone code it reported;
        /// displaySelectedTZ converts from this zone.
        /// </summary>
        TimeZoneInfo tz1 = null;

        /// <summary>
        /// Builds the zone map before initControls runs, since fillGridView, called from
        /// initControls, searches it for the local zone. eleKey identifies the element whose device
        /// is to be preselected.
        /// </summary>
        internal fclsTimezoneConfigurator(string eleKey, ButtonID commnID)
        {
            // Must run first: it creates the controls and wires the handlers that initControls
            // triggers when it sets combo texts.
            InitializeComponent();
            convList = new Dictionary<string, Converter>();
            timZoneList = new Dictionary<string, string>();
            int i = 1;
            foreach (TimeZoneInfo z in TimeZoneInfo.GetSystemTimeZones())
            {
                // Zones that share a display string (as some do outside Windows) keep the last one.
                timZoneList[z.ToString()] = z.Id;
                i++;
            }
            this.commnID = commnID;
            // Shared wrapper instance; initControls takes the list of current device models from
            // it.
            appWrapperObj = ECWrapper.Instance();
            initControls(eleKey);
        }

        //Init All the controls with converter config section data

        private void initControls(string eleKey)
        {
            // The zone lists and the grid rows are made first, because the device and model
            // selections made further down fire handlers that write into grid rows 0 to 2.
            FillTimeZoneDetails();
            fillGridView();
            // Removing the third connection tab leaves WAN at index 0 and Serial at index 1;
            // btnSetSettings_Click, btnGetSettings_Click and validateModemParams rely on exactly
            // those two indexes.
            if (tabCtrlSettings.TabPages.Contains(tabRALBETO))
                tabCtrlSettings.TabPages.Remove(tabRALBETO);
            // The modem group stays hidden until SYNC1811 is chosen, so its height is taken off
            // the header and the form height is summed from the visible parts: header, result
            // grid, the ThreadX time panel and twice the button group. setFormSize recomputes the
            // same sum on every model change.
            groupModemConn.Visible = false;
            pnlHeader.Height = pnlHeader.Height - groupModemConn.Height;
            this.Height = pnlHeader.Height + pnlGetDetails.Height + pnlKSGLS.Height + 2 * grpBxButton.Height;
            // Every serial port found is added to both port lists and the first one is selected.
            // With no ports the lists stay empty, and validateModemParams then rejects a serial
            // operation with a message.
            string[] port = SerialPort.GetPortNames();
            cmbPorts.Items.Clear();
            cmbBoxRALBETOPort.Items.Clear();
            if (port.Length != 0)
            {
                foreach (string str in port)
                {
                    cmbPorts.Items.Add(str);
                    cmbBoxRALBETOPort.Items.Add(str);
                }
                cmbPorts.SelectedIndex = 0;
                cmbBoxRALBETOPort.SelectedIndex = 0;
            }
            // Setting Text on a drop-down-list combo selects the item with that text. These pick
            // the serial defaults: one stop bit, 115200 baud, no parity and eight data bits, for
            // both the Serial tab and the removed tab.
            cmbBoxSMSSB.Text = "1";
            cmbSB.Text = "1";
            cmbBoxRALBETOBaud.Text = "115200";
            cmbBaud.Text = "115200";
            cmbBoxRALBETOParity.Text = "None";
            cmbParity.Text = "None";

            cmbDB.Text = "8";
            cmbBoxSMSDB.Text = "8";

            cmbBxDevices.Items.Clear();
            ConfigurationController conCtrl = ConfigurationController.Instance();
            // Rebuilt here from the configuration controller, so the list always reflects the
            // devices configured now.
            convList = new Dictionary<string, Converter>();
            foreach (Converter con in conCtrl.GetAllDevices())
            {

                // The Name parameter's cell value is the display key used in the combo and in
                // convList.
                Parameter para = (Parameter)con.Parameters["Name"];
                // A name that appears twice keeps only its first converter, so the combo shows
                // each name once and a lookup by name is unambiguous.
                if (!convList.ContainsKey(para.CellValue))
                {
                    convList.Add(para.CellValue, con);
                    cmbBxDevices.Items.Add(para.CellValue);
                }
            }
            // The catch-all entry goes last; choosing it unlocks the model combo so any model can
            // be reached by typing its address.
            cmbBxDevices.Items.Add(Resource.otherdevice);

            cmbBxDevModels.Items.Clear();
            BindingSource bs = new BindingSource();
            // The model list is bound through a BindingSource rather than added as items; binding
            // may select an entry and so run cmbDeviceModel_SelectedIndexChanged, which needs the
            // grid rows made above.
            bs.DataSource = appWrapperObj.EC_getLatestDeviceModelList();
            cmbBxDevModels.DataSource = bs;

            cmbBxIp.Items.Clear();
            // Index 0 is the LAN choice and index 1 the VPN choice; the fallback at the end of
            // this method picks index 0.
            cmbBxIp.Items.Add(Resource.uselanip);
            cmbBxIp.Items.Add(Resource.usevpnip);

            // When eleKey yields a device ID, the first configured device with the same ID is
            // preselected. Setting its name as Text fires cmbDeviceName_SelectedIndexChanged,
            // which locks the model combo to that device's model and may fill the address.
            string deviceId = KeyGenerator.GetDeviceID(eleKey);
            if (!string.IsNullOrEmpty(deviceId))
            {
                foreach (KeyValuePair<string, Converter> con in convList)
                {
                    if (KeyGenerator.GetDeviceID(con.Value.Elementkey) == deviceId)
                    {
                        cmbBxDevices.Text = con.Key;
                        break;
                    }
                }
            }

            // No match, or no ID at all, falls back to the catch-all entry, which leaves the model
            // combo free for the user.
            if (String.IsNullOrEmpty(cmbBxDevices.Text))
                cmbBxDevices.Text = Resource.otherdevice;

            // Only when nothing is showing yet: the model last connected, stored in the user
            // settings, is tried under its latest name, and otherwise the first bound model is
            // used. Items[0] throws if the bound list is empty.
            if (String.IsNullOrEmpty(cmbBxDevModels.Text))
            {
                int model = EasyConnect.Properties.Settings.Default.LastConnectedModel;
                // GatewayNames turns the stored number into a model, and modelVariantMap turns
                // that into the latest display name, which has to be present in the bound list to
                // be chosen.
                string modelName = Convert.ToString(GatewayNames.GetDevModel(model));
                if (cmbBxDevModels.Items.Contains(modelVariantMap.getLatestConvName(modelName)))
                    cmbBxDevModels.Text = modelVariantMap.getLatestConvName(modelName);
                else
                    cmbBxDevModels.Text = Convert.ToString(cmbBxDevModels.Items[0]);
            }


            // Selecting the LAN entry fires cmbBxIp_SelectedIndexChanged, which fills the address
            // box when a configured device is selected.
            if (string.IsNullOrEmpty(cmbBxIp.Text))
                cmbBxIp.Text = Convert.ToString(cmbBxIp.Items[0]);

        }

        /// <summary>
        /// Fills the three zone inputs. The named list serves non-ThreadX models, and its order is
        /// not the device numbering: timezoneCombo_SelectedIndexChanged assigns the code from the
        /// text, so Paraguay, 18th in the list, is code 75, and Coordinated Universal Time, 26th,
        /// is code 74.
        /// </summary>
        private void FillTimeZoneDetails()
        {
            cmbBxTimeZone.Items.Clear();
            cmbBxTimeZone.Items.Add("(GMT-11:00)Midway Island, Samoa");
            cmbBxTimeZone.Items.Add("(GMT-10:00)Hawaii");
            cmbBxTimeZone.Items.Add("(GMT-09:00)Alaska");
            cmbBxTimeZone.Items.Add("(GMT-08:00)Pacific Time(US & Canada)");
            cmbBxTimeZone.Items.Add("(GMT-07:00)Arizona");
            cmbBxTimeZone.Items.Add("(GMT-07:00)Chihuahua, La Paz, Mazatlan");
            cmbBxTimeZone.Items.Add("(GMT-07:00)Mountain Time(US & Canada)");
            cmbBxTimeZone.Items.Add("(GMT-06:00)Central America");
            cmbBxTimeZone.Items.Add("(GMT-06:00)Central Time(US & Canada)");
            cmbBxTimeZone.Items.Add("(GMT-06:00)Guadalajara, Mexico City, Monterrey");
            cmbBxTimeZone.Items.Add("(GMT-06:00)Saskatchewan");
            cmbBxTimeZone.Items.Add("(GMT-05:00)Bogota, Lima, Quito, Rio Branco");
            cmbBxTimeZone.Items.Add("(GMT-05:00)Eastern Time(US & Canada)");
            cmbBxTimeZone.Items.Add("(GMT-05:00)Indiana(East)");
            cmbBxTimeZone.Items.Add("(GMT-04:00)Atlantic Time(Canada)");
            cmbBxTimeZone.Items.Add("(GMT-04:00)Caracas, La Paz");
            cmbBxTimeZone.Items.Add("(GMT-03:00)Santiago");
            cmbBxTimeZone.Items.Add("(GMT-04:00)Paraguay,Asuncion");
            cmbBxTimeZone.Items.Add("(GMT-03:30)Newfoundland");
            cmbBxTimeZone.Items.Add("(GMT-03:00)Brasilia");
            cmbBxTimeZone.Items.Add("(GMT-03:00)Beunos Aires, Georgetown");
            cmbBxTimeZone.Items.Add("(GMT-02:00)Mid-Atlantic");
            cmbBxTimeZone.Items.Add("(GMT-01:00)Azores");
            cmbBxTimeZone.Items.Add("(GMT-01:00)Cape Verde Is");
            cmbBxTimeZone.Items.Add("(GMT)Casablanca, Monrovia, Reykjavik");
            cmbBxTimeZone.Items.Add("(GMT) Coordinated Universal Time");
            cmbBxTimeZone.Items.Add("(GMT)Greenwich Mean Time:Dublin, Edinburgh, Lisbon,London");
            cmbBxTimeZone.Items.Add("(GMT+01:00)Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna");
            cmbBxTimeZone.Items.Add("(GMT+01:00)Belgrade, Bratislava, Budapest, Ljubljana, Prague");
            cmbBxTimeZone.Items.Add("(GMT+01:00)Brussels, Copenhagen, Madrid, Paris");
            cmbBxTimeZone.Items.Add("(GMT+01:00)Sarajevo, Skopje, Warsaw, Zagreb");
            cmbBxTimeZone.Items.Add("(GMT+01:00)West Central Africa");
            cmbBxTimeZone.Items.Add("(GMT+02:00)Athens, Beirut, Isthanbul");
            cmbBxTimeZone.Items.Add("(GMT+02:00)Bucharest");
            cmbBxTimeZone.Items.Add("(GMT+02:00)Cairo");
            cmbBxTimeZone.Items.Add("(GMT+02:00)Harare, Pretoria");
            cmbBxTimeZone.Items.Add("(GMT+02:00)Helsinki, Kyiv, Riga, Sofia, Tallin, Vilnius");
            cmbBxTimeZone.Items.Add("(GMT+02:00)Jerusalem");
            cmbBxTimeZone.Items.Add("(GMT+03:00)Baghdad");
            cmbBxTimeZone.Items.Add("(GMT+03:00)Kuwait, Riyadh");
            cmbBxTimeZone.Items.Add("(GMT+03:00)Moscow, St.Petersburg, Volgograd");
            cmbBxTimeZone.Items.Add("(GMT+03:00)Nairobi");
            cmbBxTimeZone.Items.Add("(GMT+03:30)Tehran");
            cmbBxTimeZone.Items.Add("(GMT+04:00)Abu Dhabi, Muscat");
            cmbBxTimeZone.Items.Add("(GMT+04:00)Baku");
            cmbBxTimeZone.Items.Add("(GMT+04:30)Kabul");
            cmbBxTimeZone.Items.Add("(GMT+05:00)Ekaterinburg");
            cmbBxTimeZone.Items.Add("(GMT+05:00)Islamabad, Karachi, Tashkent");
            cmbBxTimeZone.Items.Add("(GMT+05:30)Chennai,Kolkata, Mumbai,New Delhi");
            cmbBxTimeZone.Items.Add("(GMT+05:30)Sri Jayawardenepura");
            cmbBxTimeZone.Items.Add("(GMT+05:45)Kathmandu");
            cmbBxTimeZone.Items.Add("(GMT+06:00)Almaty Novosibirsk");
            cmbBxTimeZone.Items.Add("(GMT+06:00)Astana, Dhaka");
            cmbBxTimeZone.Items.Add("(GMT+06:30)Yangon(Rangoon)");
            cmbBxTimeZone.Items.Add("(GMT+07:00)Bankok, Hanoi, Jakarta");
            cmbBxTimeZone.Items.Add("(GMT+07:00)Krasnoyarsk");
            cmbBxTimeZone.Items.Add("(GMT+08:00)Beijing, Chongqing, Hong Kong, Urumqi");
            cmbBxTimeZone.Items.Add("(GMT+08:00)Irkutsk, Ulaan Bataar");
            cmbBxTimeZone.Items.Add("(GMT+08:00)Kuala Lampur, Singapur");
            cmbBxTimeZone.Items.Add("(GMT+08:00)Perth");
            cmbBxTimeZone.Items.Add("(GMT+08:00)Taipei");
            cmbBxTimeZone.Items.Add("(GMT+09:00)Osaka, Sapporo, Tokyo");
            cmbBxTimeZone.Items.Add("(GMT+09:00)Seoul");
            cmbBxTimeZone.Items.Add("(GMT+09:00)Yakutsk");
            cmbBxTimeZone.Items.Add("(GMT+09:30)Adelaide");
            cmbBxTimeZone.Items.Add("(GMT+09:30)Darwin");
            cmbBxTimeZone.Items.Add("(GMT+10:00)Brisbane");
            cmbBxTimeZone.Items.Add("(GMT+10:00)Canberra, Melbourne, Sydney");
            cmbBxTimeZone.Items.Add("(GMT+10:00)Guam, Port Moresby");
            cmbBxTimeZone.Items.Add("(GMT+10:00)Hobart");
            cmbBxTimeZone.Items.Add("(GMT+10:00)Vladivostok");
            cmbBxTimeZone.Items.Add("(GMT+11:00)Magadan, Solomon Is., New Caledonia");
            cmbBxTimeZone.Items.Add("(GMT+12:00)Auckland, Wellington");
            cmbBxTimeZone.Items.Add("(GMT+12:00)Fiji, Kamchatka, Marshall Is.");
            cmbBxTimeZone.Items.Add("(GMT+13:00)Nuku'alofa");
            // Selecting the first entry fires timezoneCombo_SelectedIndexChanged, which sets index
            // to 1.
            cmbBxTimeZone.Text = cmbBxTimeZone.Items[0].ToString();

            // Sign, hour and minute form the offset sent to ThreadX models and to SYNC1811. '+' is
            // first, so it is what the zone tab selects when it opens.
            signCombo.Items.Clear();
            signCombo.Items.Add("+");
            signCombo.Items.Add("-");

            hourCombo.Items.Clear();
            // Hours 0 to 12, thirteen items. Choosing 12 locks the minutes at 0 through
            // hourCombo_SelectedIndexChanged, so the largest offset that can be entered is 12:00.
            for (int i = 0; i <= 12; i++)
            {
                hourCombo.Items.Add(i.ToString());
            }

            minuteCombo.Items.Clear();
            // Minutes 0 to 55 in steps of 5, twelve items, so offsets come in five-minute steps
            // such as 5:30 or 5:45.
            for (int i = 0; i <= 55; i += 5)
            {
                minuteCombo.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// Builds the five-row result grid. Rows 0 to 2 receive the device's time, date and zone on
        /// a read; row 3 holds an editable combo of system zones for the viewer's own zone; row 4
        /// shows the device time converted into that zone.
        /// </summary>
        private void fillGridView()
        {
            dgvGetSettings.Rows.Clear();
            dgvGetSettings.Rows.Add(5);
            dgvGetSettings.Rows[0].Cells[0].Value = "Time (HH:MM:SS : mmm)";
            dgvGetSettings.Rows[1].Cells[0].Value = "Date (dd / mm / yyyy)";
            dgvGetSettings.Rows[2].Cells[0].Value = "Time Zone(Gateway)";
            dgvGetSettings.Rows[3].Cells[0].Value = "Local TimeZone";
            dgvGetSettings.Rows[4].Cells[0].Value = "Local Time & Date";

            // The combo cell lists display strings, the same keys as timZoneList, so whatever text
            // it shows can be looked up there later.
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            foreach (TimeZoneInfo info in TimeZoneInfo.GetSystemTimeZones())
            {
                cell.Items.Add(info.ToString());
            }

            // Looks for the map entry whose Id equals the current zone's standard name. If several
            // entries match, the last one seen wins; with no match the first system zone is shown
            // instead. cell.Items[0] throws if the system lists no zones.
            string timeZone = string.Empty;
            string localTmz = TimeZone.CurrentTimeZone.StandardName;
            foreach (KeyValuePair<String, String> val in timZoneList)
            {
                if (val.Value.Equals(localTmz))
                {
                    timeZone = val.Key;
                }
            }

            if (!string.IsNullOrEmpty(timeZone))
                cell.Value = timeZone;
            else
                cell.Value = cell.Items[0].ToString();

            // The combo cell replaces the plain text cell of row 3 only; the other value cells
            // stay text cells.
            dgvGetSettings.Rows[3].Cells[1] = cell;

            // Clears the selection that adding rows leaves on the first cell, so no row appears
            // highlighted.
            foreach (DataGridViewCell c in dgvGetSettings.SelectedCells)
            {
                c.Selected = false;
            }

            // Row 3 is the only editable cell. Both columns are ReadOnly in the designer; Mono keeps
            // a cell of a read-only column read-only, so the column is opened and its other cells
            // closed, as Windows does when the cell is opened.
            dgvGetSettings.Columns[1].ReadOnly = false;
            foreach (DataGridViewRow row in dgvGetSettings.Rows)
                row.Cells[1].ReadOnly = true;
            dgvGetSettings.Rows[3].Cells[1].ReadOnly = false;
        }

        /// <summary>
        /// Resizes header and form for the chosen model. The header is first zeroed and rebuilt
        /// from the device and IP groups, so repeated calls never accumulate. For SYNC1811 the
        /// modem group gets 127 pixels and takes the IP group's place: with a 60-pixel device group
        /// and a 50-pixel IP group the header becomes 60 + 50 + 127 - 50 = 187.
        /// </summary>
        private void setFormSize(ConverterList type)
        {
            pnlHeader.Height = 0;
            pnlHeader.Height = gpBxDevice.Height + groupIPAddrs.Height;
            groupModemConn.Height = 0;

            if (isThreadXBoards(type))
            {
                // The Set button is relabelled for whichever tab of the visible time panel is
                // open.
                setButtonSize(tabCtrlTimeKSGLS.SelectedIndex);
                if (type == ConverterList.SYNC1811)
                {
                    groupModemConn.Height = 127;
                    pnlHeader.Height = pnlHeader.Height + groupModemConn.Height - groupIPAddrs.Height;
                }
                // Only the visible time panel is counted, so the form shrinks or grows when the
                // model moves between the two panels.
                this.Height = pnlHeader.Height + pnlGetDetails.Height + pnlKSGLS.Height + 2 * grpBxButton.Height;
            }
            else
            {
                setButtonSize(tabCtrlOthers.SelectedIndex);
                this.Height = pnlHeader.Height + pnlGetDetails.Height + pnlOthers.Height + 2 * grpBxButton.Height;
            }
        }

        /// <summary>
        /// Tab 0 is the time tab and tab 1 the zone tab; for the longer zone label the button moves
        /// left and widens. Any other index leaves the button as it is. The label text is also what
        /// the SYNC211 checks compare against.
        /// </summary>
        private void setButtonSize(int selectedIndex)
        {
            if (selectedIndex == 0)
            {
                btnSetSettings.Left = 252;
                btnSetSettings.Width = 75;
                btnSetSettings.Text = Resource.settime;
            }
            else if (selectedIndex == 1)
            {
                btnSetSettings.Left = 202;
                btnSetSettings.Width = 115;
                btnSetSettings.Text = Resource.settimezone;
            }
        }

        /// <summary>
        /// Decides which time panel and which zone input a model uses: these four models get the
        /// sign, hour and minute page, all others the named-zone list. SYNC1811 is included, so it
        /// shares that panel although it is read and set over CoAP or serial rather than DCCP.
        /// </summary>
        bool isThreadXBoards(ConverterList type)
        {
            return (type == ConverterList.KSGL_S || type == ConverterList.KSGLS1R1OEM || type == ConverterList.KSGLS2R1OEM || type == ConverterList.SYNC1811);
        }

        /// <summary>
        /// Returns the chosen time as whole seconds since 1970-01-01 UTC, with the millisecond part
        /// in milliSecs and manualMode 0 for the system clock or 1 for the picker. The radio
        /// buttons of the model's panel decide the source. Example: a span of 86400.25 seconds
        /// gives 86400 and 250.
        /// </summary>
        long getDateTimeInSeconds(ConverterList devModel, out long milliSecs, out int manualMode)
        {
            long UnixTime = 0;
            TimeSpan DeviceTime = new TimeSpan();
            // Unix has Kind Utc, so ToUniversalTime in the picker branch leaves it as it is and
            // only the picker's local time is shifted to UTC, as UtcNow is in the system branch.
            DateTime Unix = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime picker = new DateTime();
            if (isThreadXBoards(devModel))
            {
                if (rdBtnKSGLSSystemSettings.Checked)
                {
                    manualMode = 0;
                    DeviceTime = DateTime.UtcNow - Unix;
                }
                else
                {
                    manualMode = 1;
                    // The picker's shown text is parsed with the current culture, so only the
                    // fields its custom format displays survive. The result has Kind Unspecified,
                    // which ToUniversalTime treats as local time.
                    picker = Convert.ToDateTime(dtPickerKSGLS.Text);
                    picker = picker.ToUniversalTime();
                    Unix = Unix.ToUniversalTime();
                    DeviceTime = picker - Unix;
                }
            }
            else
            {
                if (rdBtnSystemSetings.Checked)
                {
                    manualMode = 0;
                    DeviceTime = DateTime.UtcNow - Unix;
                }
                else
                {
                    manualMode = 1;
                    picker = Convert.ToDateTime(dtPicker.Text);
                    picker = picker.ToUniversalTime();
                    Unix = Unix.ToUniversalTime();
                    DeviceTime = picker - Unix;
                }
            }
            // The cast truncates toward zero, so fractional seconds go only into milliSecs; a time
            // before 1970 would make both values negative.
            UnixTime = (long)DeviceTime.TotalSeconds;
            milliSecs = DeviceTime.Milliseconds;
            return UnixTime;
        }

        bool validateForm(ConverterList devModel)
        {
            return true;
        }

        /// <summary>
        /// Checks the SYNC1811 connection inputs for the open modem tab, showing a message before
        /// returning false. Tab 0 needs a usable IP address and, in host mode, a name that DNS
        /// resolves; any other tab needs a chosen COM port.
        /// </summary>
        bool validateModemParams(int selIndex)
        {
            if (selIndex == 0)
            {
                if ((rBtnIP.Checked && GeneralValidation.isIPAddressZero(ipAddrConnect.Text)) ||
                       (!GeneralValidation.isValidIPAddress(ipAddrConnect.Text)))
                {
                    MessageBox.Show("Please enter a valid IP Address to connect.", "Invalid IP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (rBtnHost.Checked && txtHostName.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Please enter a valid Host Name to connect.", "HostName", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (rBtnHost.Checked && txtHostName.Text.Trim() != string.Empty)
                {
                    try
                    {
                        // The lookup result is discarded; only whether GetHostAddresses throws
                        // matters here. getDeviceIPAddress resolves the name again when the
                        // operation runs.
                        System.Net.IPAddress[] ipCollection = System.Net.Dns.GetHostAddresses(txtHostName.Text.Trim());
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Invalid Host Name. Please enter a valid Host Name .", "Invalid Host Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(cmbPorts.Text))
                {
                    MessageBox.Show("Please select a Com port.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns a device zone code into the label shown in grid row 2 for non-ThreadX models. It
        /// is the reverse of timezoneCombo_SelectedIndexChanged: 47 gives the Chennai entry and 74
        /// Coordinated Universal Time. Codes outside 1 to 75, including 0, give an empty string.
        /// </summary>
        private string getTimeZoneName(int index)
        {
            string timezone = string.Empty;
            switch (index)
            {
                case 1:
                    timezone = "(GMT-11:00)Midway Island, Samoa";
                    break;

                case 2:
                    timezone = "(GMT-10:00)Hawaii";
                    break;

                case 3:
                    timezone = "(GMT-09:00)Alaska";
                    break;

                case 4:
                    timezone = "(GMT-08:00)Pacific Time(US & Canada)";
                    break;

                case 5:
                    timezone = "(GMT-07:00)Arizona";
                    break;

                case 6:
                    timezone = "(GMT-07:00)Chihuahua, La Paz, Mazatlan";
                    break;

                case 7:
                    timezone = "(GMT-07:00)Mountain Time(US & Canada)";
                    break;

                case 8:
                    timezone = "(GMT-06:00)Central America";
                    break;

                case 9:
                    timezone = "(GMT-06:00)Central Time(US & Canada)";
                    break;

                case 10:
                    timezone = "(GMT-06:00)Guadalajara, Mexico City, Monterrey";
                    break;

                case 11:
                    timezone = "(GMT-06:00)Saskatchewan";
                    break;

                case 12:
                    timezone = "(GMT-05:00)Bogota, Lima, Quito, Rio Branco";
                    break;

                case 13:
                    timezone = "(GMT-05:00)Eastern Time(US & Canada)";
                    break;

                case 14:
                    timezone = "(GMT-05:00)Indiana(East)";
                    break;

                case 15:
                    timezone = "(GMT-04:00)Atlantic Time(Canada)";
                    break;

                case 16:
                    timezone = "(GMT-04:00)Caracas, La Paz";
                    break;

                case 17:
                    timezone = "(GMT-03:00)Santiago";
                    break;

                case 18:
                    timezone = "(GMT-03:30)Newfoundland";
                    break;

                case 19:
                    timezone = "(GMT-03:00)Brasilia";
                    break;

                case 20:
                    timezone = "(GMT-03:00)Beunos Aires, Georgetown";
                    break;

                case 21:
                    timezone = "(GMT-02:00)Mid-Atlantic";
                    break;

                case 22:
                    timezone = "(GMT-01:00)Azores";
                    break;

                case 23:
                    timezone = "(GMT-01:00)Cape Verde Is";
                    break;

                case 24:
                    timezone = "(GMT)Casablanca, Monrovia, Reykjavik";
                    break;

                case 25:
                    timezone = "(GMT)Greenwich Mean Time:Dublin, Edinburgh, Lisbon,London";
                    break;

                case 26:
                    timezone = "(GMT+01:00)Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna";
                    break;

                case 27:
                    timezone = "(GMT+01:00)Belgrade, Bratislava, Budapest, Ljubljana, Prague";
                    break;

                case 28:
                    timezone = "(GMT+01:00)Brussels, Copenhagen, Madrid, Paris";
                    break;

                case 29:
                    timezone = "(GMT+01:00)Sarajevo, Skopje, Warsaw, Zagreb";
                    break;

                case 30:
                    timezone = "(GMT+01:00)West Central Africa";
                    break;

                case 31:
                    timezone = "(GMT+02:00)Athens, Beirut, Isthanbul";
                    break;

                case 32:
                    timezone = "(GMT+02:00)Bucharest";
                    break;

                case 33:
                    timezone = "(GMT+02:00)Cairo";
                    break;

                case 34:
                    timezone = "(GMT+02:00)Harare, Pretoria";
                    break;

                case 35:
                    timezone = "(GMT+02:00)Helsinki, Kyiv, Riga, Sofia, Tallin, Vilnius";
                    break;

                case 36:
                    timezone = "(GMT+02:00)Jerusalem";
                    break;

                case 37:
                    timezone = "(GMT+03:00)Baghdad";
                    break;

                case 38:
                    timezone = "(GMT+03:00)Kuwait, Riyadh";
                    break;

                case 39:
                    timezone = "(GMT+03:00)Moscow, St.Petersburg, Volgograd";
                    break;

                case 40:
                    timezone = "(GMT+03:00)Nairobi";
                    break;

                case 41:
                    timezone = "(GMT+03:30)Tehran";
                    break;

                case 42:
                    timezone = "(GMT+04:00)Abu Dhabi, Muscat";
                    break;

                case 43:
                    timezone = "(GMT+04:00)Baku";
                    break;

                case 44:
                    timezone = "(GMT+04:30)Kabul";
                    break;

                case 45:
                    timezone = "(GMT+05:00)Ekaterinburg";
                    break;

                case 46:
                    timezone = "(GMT+05:00)Islamabad, Karachi, Tashkent";
                    break;

                case 47:
                    timezone = "(GMT+05:30)Chennai,Kolkata, Mumbai,New Delhi";
                    break;

                case 48:
                    timezone = "(GMT+05:45)Kathmandu";
                    break;

                case 49:
                    timezone = "(GMT+06:00)Almaty Novosibirsk";
                    break;

                case 50:
                    timezone = "(GMT+06:00)Astana, Dhaka";
                    break;

                case 51:
                    timezone = "(GMT+05:30)Sri Jayawardenepura";
                    break;

                case 52:
                    timezone = "(GMT+06:30)Yangon(Rangoon)";
                    break;

                case 53:
                    timezone = "(GMT+07:00)Bankok, Hanoi, Jakarta";
                    break;

                case 54:
                    timezone = "(GMT+07:00)Krasnoyarsk";
                    break;

                case 55:
                    timezone = "(GMT+08:00)Beijing, Chongqing, Hong Kong, Urumqi";
                    break;

                case 56:
                    timezone = "(GMT+08:00)Irkutsk, Ulaan Bataar";
                    break;

                case 57:
                    timezone = "(GMT+08:00)Kuala Lampur, Singapur";
                    break;

                case 58:
                    timezone = "(GMT+08:00)Perth";
                    break;

                case 59:
                    timezone = "(GMT+08:00)Taipei";
                    break;

                case 60:
                    timezone = "(GMT+09:00)Osaka, Sapporo, Tokyo";
                    break;

                case 61:
                    timezone = "(GMT+09:00)Seoul";
                    break;

                case 62:
                    timezone = "(GMT+09:00)Yakutsk";
                    break;

                case 63:
                    timezone = "(GMT+09:30)Adelaide";
                    break;

                case 64:
                    timezone = "(GMT+09:30)Darwin";
                    break;

                case 65:
                    timezone = "(GMT+10:00)Brisbane";
                    break;

                case 66:
                    timezone = "(GMT+10:00)Canberra, Melbourne, Sydney";
                    break;

                case 67:
                    timezone = "(GMT+10:00)Guam, Port Moresby";
                    break;

                case 68:
                    timezone = "(GMT+10:00)Hobart";
                    break;

                case 69:
                    timezone = "(GMT+10:00)Vladivostok";
                    break;

                case 70:
                    timezone = "(GMT+11:00)Magadan, Solomon Is., New Caledonia";
                    break;

                case 71:
                    timezone = "(GMT+12:00)Auckland, Wellington";
                    break;

                case 72:
                    timezone = "(GMT+12:00)Fiji, Kamchatka, Marshall Is.";
                    break;

                case 73:
                    timezone = "(GMT+13:00)Nuku'alofa";
                    break;

                case 74:
                    timezone = "(GMT) Coordinated Universal Time";
                    break;

                case 75:
                    timezone = "(GMT-04:00)Paraguay,Asuncion";
                    break;
            }
            return timezone;
        }

        //handles the controls Events

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Releases any CoAP session and the serial port before the dialog result closes the
            // form.
            terminateProcess();
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Stops and drops the CoAP wrapper if one is active, then closes the port held by the
        /// Serial helper and disposes its timer; the serial steps run even if no serial operation
        /// took place.
        /// </summary>
        private void terminateProcess()
        {
                       
            if (coapWrap != null)
            {
                coapWrap.terminateProcess();
                if (coapWrap._coapClient != null)
                    coapWrap._coapClient.Shutdown();
                coapWrap = null;
            }
            Serial.closePort(Serial.getSerialPort());
            Serial.disposeTimer();
        }

        /// <summary>
        /// Maps the chosen named zone to the device code kept in index, by string comparison equal
        /// to zero under the current culture. Text that matches no entry leaves index as it was.
        /// Example: '(GMT+05:30)Chennai,Kolkata, Mumbai,New Delhi' sets 47, and
        /// btnGetSettings_Click maps 47 back to India Standard Time.
        /// </summary>
        private void timezoneCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string str = cmbBxTimeZone.Text;
            if (str.CompareTo("(GMT-11:00)Midway Island, Samoa") == 0)
            {
                index = 1;
            }
            else if (str.CompareTo("(GMT-10:00)Hawaii") == 0)
            {
                index = 2;
            }
            else if (str.CompareTo("(GMT-09:00)Alaska") == 0)
            {
                index = 3;
            }
            else if (str.CompareTo("(GMT-08:00)Pacific Time(US & Canada)") == 0)
            {
                index = 4;
            }
            else if (str.CompareTo("(GMT-07:00)Arizona") == 0)
            {
                index = 5;
            }
            else if (str.CompareTo("(GMT-07:00)Chihuahua, La Paz, Mazatlan") == 0)
            {
                index = 6;
            }
            else if (str.CompareTo("(GMT-07:00)Mountain Time(US & Canada)") == 0)
            {
                index = 7;
            }
            else if (str.CompareTo("(GMT-06:00)Central America") == 0)
            {
                index = 8;
            }
            else if (str.CompareTo("(GMT-06:00)Central Time(US & Canada)") == 0)
            {
                index = 9;
            }
            else if (str.CompareTo("(GMT-06:00)Guadalajara, Mexico City, Monterrey") == 0)
            {
                index = 10;
            }
            else if (str.CompareTo("(GMT-06:00)Saskatchewan") == 0)
            {
                index = 11;
            }
            else if (str.CompareTo("(GMT-05:00)Bogota, Lima, Quito, Rio Branco") == 0)
            {
                index = 12;
            }
            else if (str.CompareTo("(GMT-05:00)Eastern Time(US & Canada)") == 0)
            {
                index = 13;
            }
            else if (str.CompareTo("(GMT-05:00)Indiana(East)") == 0)
            {
                index = 14;
            }
            else if (str.CompareTo("(GMT-04:00)Atlantic Time(Canada)") == 0)
            {
                index = 15;
            }
            else if (str.CompareTo("(GMT-04:00)Caracas, La Paz") == 0)
            {
                index = 16;
            }
            else if (str.CompareTo("(GMT-03:00)Santiago") == 0)
            {
                index = 17;
            }
            else if (str.CompareTo("(GMT-03:30)Newfoundland") == 0)
            {
                index = 18;
            }
            else if (str.CompareTo("(GMT-03:00)Brasilia") == 0)
            {
                index = 19;
            }
            else if (str.CompareTo("(GMT-03:00)Beunos Aires, Georgetown") == 0)
            {
                index = 20;
            }
            else if (str.CompareTo("(GMT-02:00)Mid-Atlantic") == 0)
            {
                index = 21;
            }
            else if (str.CompareTo("(GMT-01:00)Azores") == 0)
            {
                index = 22;
            }
            else if (str.CompareTo("(GMT-01:00)Cape Verde Is") == 0)
            {
                index = 23;
            }
            else if (str.CompareTo("(GMT)Casablanca, Monrovia, Reykjavik") == 0)
            {
                index = 24;
            }
            else if (str.CompareTo("(GMT)Greenwich Mean Time:Dublin, Edinburgh, Lisbon,London") == 0)
            {
                index = 25;
            }
            else if (str.CompareTo("(GMT+01:00)Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna") == 0)
            {
                index = 26;
            }
            else if (str.CompareTo("(GMT+01:00)Belgrade, Bratislava, Budapest, Ljubljana, Prague") == 0)
            {
                index = 27;
            }
            else if (str.CompareTo("(GMT+01:00)Brussels, Copenhagen, Madrid, Paris") == 0)
            {
                index = 28;
            }
            else if (str.CompareTo("(GMT+01:00)Sarajevo, Skopje, Warsaw, Zagreb") == 0)
            {
                index = 29;
            }
            else if (str.CompareTo("(GMT+01:00)West Central Africa") == 0)
            {
                index = 30;
            }
            else if (str.CompareTo("(GMT+02:00)Athens, Beirut, Isthanbul") == 0)
            {
                index = 31;
            }
            else if (str.CompareTo("(GMT+02:00)Bucharest") == 0)
            {
                index = 32;
            }
            else if (str.CompareTo("(GMT+02:00)Cairo") == 0)
            {
                index = 33;
            }
            else if (str.CompareTo("(GMT+02:00)Harare, Pretoria") == 0)
            {
                index = 34;
            }
            else if (str.CompareTo("(GMT+02:00)Helsinki, Kyiv, Riga, Sofia, Tallin, Vilnius") == 0)
            {
                index = 35;
            }
            else if (str.CompareTo("(GMT+02:00)Jerusalem") == 0)
            {
                index = 36;
            }
            else if (str.CompareTo("(GMT+03:00)Baghdad") == 0)
            {
                index = 37;
            }
            else if (str.CompareTo("(GMT+03:00)Kuwait, Riyadh") == 0)
            {
                index = 38;
            }
            else if (str.CompareTo("(GMT+03:00)Moscow, St.Petersburg, Volgograd") == 0)
            {
                index = 39;
            }
            else if (str.CompareTo("(GMT+03:00)Nairobi") == 0)
            {
                index = 40;
            }
            else if (str.CompareTo("(GMT+03:30)Tehran") == 0)
            {
                index = 41;
            }
            else if (str.CompareTo("(GMT+04:00)Abu Dhabi, Muscat") == 0)
            {
                index = 42;
            }
            else if (str.CompareTo("(GMT+04:00)Baku") == 0)
            {
                index = 43;
            }
            else if (str.CompareTo("(GMT+04:30)Kabul") == 0)
            {
                index = 44;
            }
            else if (str.CompareTo("(GMT+05:00)Ekaterinburg") == 0)
            {
                index = 45;
            }
            else if (str.CompareTo("(GMT+05:00)Islamabad, Karachi, Tashkent") == 0)
            {
                index = 46;
            }
            else if (str.CompareTo("(GMT+05:30)Chennai,Kolkata, Mumbai,New Delhi") == 0)
            {
                index = 47;
            }
            else if (str.CompareTo("(GMT+05:45)Kathmandu") == 0)
            {
                index = 48;
            }
            else if (str.CompareTo("(GMT+06:00)Almaty Novosibirsk") == 0)
            {
                index = 49;
            }
            else if (str.CompareTo("(GMT+06:00)Astana, Dhaka") == 0)
            {
                index = 50;
            }
            else if (str.CompareTo("(GMT+05:30)Sri Jayawardenepura") == 0)
            {
                index = 51;
            }
            else if (str.CompareTo("(GMT+06:30)Yangon(Rangoon)") == 0)
            {
                index = 52;
            }
            else if (str.CompareTo("(GMT+07:00)Bankok, Hanoi, Jakarta") == 0)
            {
                index = 53;
            }
            else if (str.CompareTo("(GMT+07:00)Krasnoyarsk") == 0)
            {
                index = 54;
            }
            else if (str.CompareTo("(GMT+08:00)Beijing, Chongqing, Hong Kong, Urumqi") == 0)
            {
                index = 55;
            }
            else if (str.CompareTo("(GMT+08:00)Irkutsk, Ulaan Bataar") == 0)
            {
                index = 56;
            }
            else if (str.CompareTo("(GMT+08:00)Kuala Lampur, Singapur") == 0)
            {
                index = 57;
            }
            else if (str.CompareTo("(GMT+08:00)Perth") == 0)
            {
                index = 58;
            }
            else if (str.CompareTo("(GMT+08:00)Taipei") == 0)
            {
                index = 59;
            }
            else if (str.CompareTo("(GMT+09:00)Osaka, Sapporo, Tokyo") == 0)
            {
                index = 60;
            }
            else if (str.CompareTo("(GMT+09:00)Seoul") == 0)
            {
                index = 61;
            }
            else if (str.CompareTo("(GMT+09:00)Yakutsk") == 0)
            {
                index = 62;
            }
            else if (str.CompareTo("(GMT+09:30)Adelaide") == 0)
            {
                index = 63;
            }
            else if (str.CompareTo("(GMT+09:30)Darwin") == 0)
            {
                index = 64;
            }
            else if (str.CompareTo("(GMT+10:00)Brisbane") == 0)
            {
                index = 65;
            }
            else if (str.CompareTo("(GMT+10:00)Canberra, Melbourne, Sydney") == 0)
            {
                index = 66;
            }
            else if (str.CompareTo("(GMT+10:00)Guam, Port Moresby") == 0)
            {
                index = 67;
            }
            else if (str.CompareTo("(GMT+10:00)Hobart") == 0)
            {
                index = 68;
            }
            else if (str.CompareTo("(GMT+10:00)Vladivostok") == 0)
            {
                index = 69;
            }
            else if (str.CompareTo("(GMT+11:00)Magadan, Solomon Is., New Caledonia") == 0)
            {
                index = 70;
            }
            else if (str.CompareTo("(GMT+12:00)Auckland, Wellington") == 0)
            {
                index = 71;
            }
            else if (str.CompareTo("(GMT+12:00)Fiji, Kamchatka, Marshall Is.") == 0)
            {
                index = 72;
            }
            else if (str.CompareTo("(GMT+13:00)Nuku'alofa") == 0)
            {
                index = 73;
            }
            else if (str.CompareTo("(GMT) Coordinated Universal Time") == 0)
            {
                index = 74;
            }
            else if (str.CompareTo("(GMT-04:00)Paraguay,Asuncion") == 0)
            {
                index = 75;
            }
        }

        /// <summary>
        /// At 12 hours the minute is forced to 0 and locked, so the offset never exceeds 12:00; any
        /// other hour unlocks it. Convert.ToInt32 throws if the text is not a number.
        /// </summary>
        private void hourCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(hourCombo.Text) == 12)
            {
                minuteCombo.Text = "0";
                minuteCombo.Enabled = false;
            }
            else
            {
                minuteCombo.Enabled = true;
            }
        }

        /// <summary>
        /// Reconfigures the form for the chosen model. Grid labels and visibility are reset, the
        /// ThreadX or the other time panel is shown, and then per-model cases apply: SYNC211 hides
        /// the zone row and blocks zone setting, SYNC1811 swaps the IP group for the modem group.
        /// setFormSize runs last so heights follow the visibility set here. A name missing from
        /// updatedConvList throws and is shown.
        /// </summary>
        private void cmbDeviceModel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ConverterList con = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbBxDevModels.Text].ToString());
                dgvGetSettings.Rows[0].Cells[0].Value = "Time (HH:MM:SS : mmm)";
                dgvGetSettings.Rows[1].Cells[0].Value = "Date (dd / mm / yyyy)";
                dgvGetSettings.Rows[2].Cells[0].Value = "Time Zone";
                dgvGetSettings.Rows[2].Visible = true;
                // Grid heights in pixels: 109 with the zone row, 23 less when SYNC211 hides it,
                // and 120 in the last branch.
                dgvGetSettings.Height = 109;
                is1811Selected = false;

                groupModemConn.Visible = false;
                groupIPAddrs.Visible = true;
                if (isThreadXBoards(con))
                {
                    pnlOthers.Visible = false;
                    pnlKSGLS.Visible = true;
                }
                else
                {
                    pnlKSGLS.Visible = false;
                    pnlOthers.Visible = true;
                }
                if (con == ConverterList.SYNC211)
                {
                    dgvGetSettings.Rows[2].Visible = false;
                    dgvGetSettings.Height -= 23;
                    tabPageTimeZone.Enabled = false;
                    // For SYNC211 the Set button stays enabled only while it reads as Set Time,
                    // since setButtonSize relabels it for each tab.
                    if (btnSetSettings.Text == Resource.settimezone)
                        btnSetSettings.Enabled = false;
                    else
                        btnSetSettings.Enabled = true;
                }
                else if (con == ConverterList.SYNC1811)
                {
                    groupModemConn.Visible = true;
                    is1811Selected = true;
                    groupIPAddrs.Visible = false;
                    // Labels match what the SYNC1811 readers write: hours, minutes and seconds
                    // without milliseconds, and the date bytes as received.
                    dgvGetSettings.Rows[0].Cells[0].Value = "Time (HH:MM:SS)";
                    dgvGetSettings.Rows[1].Cells[0].Value = "Date (dd / mm / yy)";
                    btnSetSettings.Enabled = true;
                }
                else
                {
                    dgvGetSettings.Rows[2].Visible = true;
                    dgvGetSettings.Height = 120;
                    tabPageTimeZone.Enabled = true;
                    btnSetSettings.Enabled = true;
                }
                setFormSize(con);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// For a configured device the model combo is set to its latest model name and locked,
        /// which fires cmbDeviceModel_SelectedIndexChanged; for non-SYNC1811 devices the address
        /// box is also filled. The catch-all entry only unlocks the model combo. Any other name
        /// throws a not-found message, which the catch shows.
        /// </summary>
        private void cmbDeviceName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string name = cmbBxDevices.Text;
                if (convList.ContainsKey(name))
                {
                    Converter tmp = convList[name];
                    cmbBxDevModels.Enabled = false;
                    cmbBxDevModels.Text = modelVariantMap.getLatestConvName((tmp.converterType).ToString());

                    if (tmp.converterType != ConverterList.SYNC1811)
                    {
                        // These compare with literal captions, while cmbBxIp_SelectedIndexChanged
                        // compares with resource strings; the address is filled here only when the
                        // combo's text equals the literal.
                        if (cmbBxIp.Text == "Use LAN IP")
                            ipConnect.Text = tmp.GetLANIP();
                        if (cmbBxIp.Text == "Use VPN IP")
                            ipConnect.Text = tmp.GetVPNIP();
                    }
                }
                else if (name == Resource.otherdevice)
                {
                    cmbBxDevModels.Enabled = true;
                }
                else
                {
                    throw new Exception(Resource.devicename + " " + name + " " + Resource.notfound);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Refills the address from the selected configured device whenever LAN or VPN is chosen;
        /// with the catch-all device selected the address typed by the user is left alone.
        /// </summary>
        private void cmbBxIp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string name = cmbBxDevices.Text;
                if (convList.ContainsKey(name))
                {
                    Converter tmp = convList[name];
                    if (cmbBxIp.Text == Resource.uselanip)
                        ipConnect.Text = tmp.GetLANIP();
                    if (cmbBxIp.Text == Resource.usevpnip)
                        ipConnect.Text = tmp.GetVPNIP();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void fclsTimezoneConfigurator_Load(object sender, EventArgs e)
        {
            // Drops the selection the grid gives its first cell when the form is shown.
            dgvGetSettings.Rows[0].Cells[0].Selected = false;
        }

        //Handles the Get Button Clicking

        private void btnGetSettings_Click(object sender, System.EventArgs e)
        {

            // Reads time and zone from the device. The model's display name is looked up in
            // updatedConvList and parsed into the enum; SYNC1811 goes to the CoAP or serial reader
            // according to the modem tab and returns, while other models need a nonzero address
            // and use DCCP below.
            ConverterList devModel = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbBxDevModels.Text].ToString());

            if (devModel == ConverterList.SYNC1811)
            {
                int modemSelectedIndex = tabCtrlSettings.SelectedIndex;
                // validateModemParams shows its own message, so a failed check just returns.
                if (!validateModemParams(modemSelectedIndex)) return;
                if (modemSelectedIndex == 0)
                {
                    getDateTimeThrCoAP();
                }
                else
                    getDateTimeThrSerial();

                return;
            }
            else
            {
                // Only an all-zero address is rejected here; other bad addresses surface as a
                // failure in Connect.
                if (GeneralValidation.isIPAddressZero(ipConnect.Text))
                {
                    MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            ConnectionSettings connSetting = new ConnectionSettings(ipConnect.Text, true, true, true, devModel);
            DCCPCommnDefinitions.Time_Zone timeZone = new DCCPCommnDefinitions.Time_Zone();
            DCCPCommnController controller = new DCCPCommnController();
            int time_millSec = 0, time_ms = 0;
            // Each buffer holds two bytes so BitConverter.ToInt16 can read a single copied byte;
            // the second byte stays zero, so on a little-endian machine the result is the byte's
            // value.
            byte[] buff = new byte[2], buff_sec = new byte[2], buff_min = new byte[2],
                 buff_day = new byte[2], buff_mn = new byte[2], buff_year = new byte[2];
            bool isAllow = true;

            try
            {
                // The progress form is shown before Connect; every path out of the try closes it
                // again.
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                controller.Connect(connSetting);
                // For secure connections that check authentication, a cancelled login dialog skips
                // all reads, but the disconnect at the end still runs.
                if (connSetting.IsSecureCommn && connSetting.ChkAuthentication)
                {
                    fclsAuthenticate dialog = new fclsAuthenticate(connSetting);
                    if (dialog.ShowDialog() != DialogResult.OK)
                        isAllow = false;
                }
                if (isAllow)
                {
                    controller.GetDeviceData(connSetting);
                    // The zone query runs only while grid row 2 is displayed. It is hidden for
                    // SYNC211, so that model never asks and timeZone keeps the value it was
                    // constructed with.
                    if (dgvGetSettings.Rows[2].Displayed)
                    {
                        timeZone = controller.GetTimeZoneInfo(connSetting);
                    }
                    // Reply layout as used here: bytes 0-1 a count whose thousands fill the
                    // seconds field and whose remainder fills the milliseconds, byte 2 the hour
                    // field, byte 3 the minute field, byte 5 the day, byte 6 the month and bytes
                    // 7-8 the year; byte 4 is not read. A reply shorter than 9 bytes makes
                    // Array.Copy throw into the catch.
                    byte[] time = controller.GetDateTime(connSetting);
                    string datetime = string.Empty;
                    Array.Copy(time, 0, buff, 0, 2);
                    Array.Copy(time, 2, buff_sec, 0, 1);
                    Array.Copy(time, 3, buff_min, 0, 1);
                    Array.Copy(time, 5, buff_day, 0, 1);
                    Array.Copy(time, 6, buff_mn, 0, 1);
                    Array.Copy(time, 7, buff_year, 0, 2);

                    // Day, month, hour and minute are zero-padded to two digits, so 5 becomes '05'
                    // and the text fits the exact format parsed below; the year is appended
                    // without padding.
                    if (BitConverter.ToInt16(buff_day, 0) < 10)
                    {
                        datetime += "0";
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_day, 0));
                    }
                    else
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_day, 0));
                    datetime += "/";
                    if (BitConverter.ToInt16(buff_mn, 0) < 10)
                    {
                        datetime += "0";
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_mn, 0));
                    }
                    else
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_mn, 0));
                    datetime += "/";
                    datetime += Convert.ToString(BitConverter.ToInt16(buff_year, 0));
                    datetime += " ";
                    if (BitConverter.ToInt16(buff_min, 0) < 10)
                    {
                        datetime += "0";
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_min, 0));
                    }
                    else
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_min, 0));
                    datetime += ":";
                    if (BitConverter.ToInt16(buff_sec, 0) < 10)
                    {
                        datetime += "0";
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_sec, 0));
                    }
                    else
                        datetime += Convert.ToString(BitConverter.ToInt16(buff_sec, 0));
                    datetime += ":";

                    // Worked example: bytes 0-1 holding 12345 give 12 seconds and 345
                    // milliseconds, written '12.345'; a remainder of 7 would be written '007'.
                    time_millSec = BitConverter.ToUInt16(buff, 0);
                    time_ms = time_millSec % 1000;
                    time_millSec /= 1000;
                    if (time_millSec < 10)
                    {
                        datetime += "0";
                        datetime += Convert.ToString(time_millSec);
                    }
                    else
                    {
                        datetime += Convert.ToString(time_millSec);
                    }
                    datetime += ".";
                    if (time_ms < 10)
                    {
                        datetime += "00";
                        datetime += Convert.ToString(time_ms);
                    }
                    else if (time_ms < 100)
                    {
                        datetime += "0";
                        datetime += Convert.ToString(time_ms);
                    }
                    else
                    {
                        datetime += Convert.ToString(time_ms);
                    }
                    // ParseExact with the invariant culture accepts only 'dd/MM/yyyy
                    // HH:mm:ss.fff'. Any other shape, such as a year of fewer than four digits,
                    // throws FormatException into the catch, and the grid keeps its previous
                    // values.
                    DateTimeOffset parsedTime = DateTimeOffset.ParseExact(datetime, "dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);

                    // Maps the device zone index to the Windows zone Id of the places that
                    // getTimeZoneName names for it. Indexes 27 and 29 share an Id.
                    string timeZone_index = string.Empty;
                    switch (timeZone.timezone_index)
                    {
                        case 0:
                            timeZone_index = "Dateline Standard Time";
                            break;

                        case 1:
                            timeZone_index = "UTC-11";
                            break;

                        case 2:
                            timeZone_index = "Hawaiian Standard Time";
                            break;

                        case 3:
                            timeZone_index = "Alaskan Standard Time";
                            break;

                        case 4:
                            timeZone_index = "Pacific Standard Time";
                            break;

                        case 5:
                            timeZone_index = "US Mountain Standard Time";
                            break;

                        case 6:
                            timeZone_index = "Mountain Standard Time (Mexico)";
                            break;

                        case 7:
                            timeZone_index = "Mountain Standard Time";
                            break;

                        case 8:
                            timeZone_index = "Central America Standard Time";
                            break;

                        case 9:
                            timeZone_index = "Central Standard Time";
                            break;

                        case 10:
                            timeZone_index = "Central Standard Time (Mexico)";
                            break;

                        case 11:
                            timeZone_index = "Canada Central Standard Time";
                            break;

                        case 12:
                            timeZone_index = "SA Pacific Standard Time";
                            break;

                        case 13:
                            timeZone_index = "Eastern Standard Time";
                            break;

                        case 14:
                            timeZone_index = "US Eastern Standard Time";
                            break;

                        case 15:
                            timeZone_index = "Atlantic Standard Time";
                            break;

                        case 16:
                            timeZone_index = "SA Western Standard Time";
                            break;

                        case 17:
                            timeZone_index = "Pacific SA Standard Time";
                            break;

                        case 18:
                            timeZone_index = "Newfoundland Standard Time";
                            break;

                        case 19:
                            timeZone_index = "E. South America Standard Time";
                            break;

                        case 20:
                            timeZone_index = "SA Eastern Standard Time";
                            break;

                        case 21:
                            timeZone_index = "UTC-02";
                            break;

                        case 22:
                            timeZone_index = "Azores Standard Time";
                            break;

                        case 23:
                            timeZone_index = "Cape Verde Standard Time";
                            break;

                        case 24:
                            timeZone_index = "Greenwich Standard Time";
                            break;

                        case 25:
                            timeZone_index = "GMT Standard Time";
                            break;

                        case 26:
                            timeZone_index = "W. Europe Standard Time";
                            break;

                        case 27:
                            timeZone_index = "Central European Standard Time";
                            break;

                        case 28:
                            timeZone_index = "Romance Standard Time";
                            break;

                        case 29:
                            timeZone_index = "Central European Standard Time";
                            break;

                        case 30:
                            timeZone_index = "W. Central Africa Standard Time";
                            break;

                        case 31:
                            timeZone_index = "GTB Standard Time";
                            break;

                        case 32:
                            timeZone_index = "E. Europe Standard Time";
                            break;

                        case 33:
                            timeZone_index = "Egypt Standard Time";
                            break;

                        case 34:
                            timeZone_index = "South Africa Standard Time";
                            break;

                        case 35:
                            timeZone_index = "FLE Standard Time";
                            break;

                        case 36:
                            timeZone_index = "Israel Standard Time";
                            break;

                        case 37:
                            timeZone_index = "Arabic Standard Time";
                            break;

                        case 38:
                            timeZone_index = "Arab Standard Time";
                            break;

                        case 39:
                            timeZone_index = "Russian Standard Time";
                            break;

                        case 40:
                            timeZone_index = "E. Africa Standard Time";
                            break;

                        case 41:
                            timeZone_index = "Iran Standard Time";
                            break;

                        case 42:
                            timeZone_index = "Arabian Standard Time";
                            break;

                        case 43:
                            timeZone_index = "Caucasus Standard Time";
                            break;

                        case 44:
                            timeZone_index = "Afghanistan Standard Time";
                            break;

                        case 45:
                            timeZone_index = "Ekaterinburg Standard Time";
                            break;

                        case 46:
                            timeZone_index = "Pakistan Standard Time";
                            break;

                        case 47:
                            timeZone_index = "India Standard Time";
                            break;

                        case 48:
                            timeZone_index = "Nepal Standard Time";
                            break;

                        case 49:
                            timeZone_index = "N. Central Asia Standard Time";
                            break;

                        case 50:
                            timeZone_index = "Central Asia Standard Time";
                            break;

                        case 51:
                            timeZone_index = "Sri Lanka Standard Time";
                            break;

                        case 52:
                            timeZone_index = "Myanmar Standard Time";
                            break;

                        case 53:
                            timeZone_index = "SE Asia Standard Time";
                            break;

                        case 54:
                            timeZone_index = "North Asia Standard Time";
                            break;

                        case 55:
                            timeZone_index = "China Standard Time";
                            break;

                        case 56:
                            timeZone_index = "North Asia East Standard Time";
                            break;

                        case 57:
                            timeZone_index = "Singapore Standard Time";
                            break;

                        case 58:
                            timeZone_index = "W. Australia Standard Time";
                            break;

                        case 59:
                            timeZone_index = "Taipei Standard Time";
                            break;

                        case 60:
                            timeZone_index = "Tokyo Standard Time";
                            break;

                        case 61:
                            timeZone_index = "Korea Standard Time";
                            break;

                        case 62:
                            timeZone_index = "Yakutsk Standard Time";
                            break;

                        case 63:
                            timeZone_index = "Cen. Australia Standard Time";
                            break;

                        case 64:
                            timeZone_index = "AUS Central Standard Time";
                            break;

                        case 65:
                            timeZone_index = "E. Australia Standard Time";
                            break;

                        case 66:
                            timeZone_index = "AUS Eastern Standard Time";
                            break;

                        case 67:
                            timeZone_index = "West Pacific Standard Time";
                            break;

                        case 68:
                            timeZone_index = "Tasmania Standard Time";
                            break;

                        case 69:
                            timeZone_index = "Vladivostok Standard Time";
                            break;

                        case 70:
                            timeZone_index = "Magadan Standard Time";
                            break;

                        case 71:
                            timeZone_index = "New Zealand Standard Time";
                            break;

                        case 72:
                            timeZone_index = "Fiji Standard Time";
                            break;

                        case 73:
                            timeZone_index = "Tonga Standard Time";
                            break;

                        case 74:
                            timeZone_index = "Greenwich Standard Time";
                            break;

                        case 75:
                            timeZone_index = "Paraguay Standard Time";
                            break;

                    }

                    // The device zone is kept in tz1 for displaySelectedTZ. An Id the system does
                    // not know makes FindSystemTimeZoneById throw TimeZoneNotFoundException, which
                    // the catch reports.
                    tz1 = TimeZoneInfo.FindSystemTimeZoneById(timeZone_index);

                    // EditedFormattedValue gives the text shown in row 3 even while its combo is
                    // still being edited. The one special-cased text is rewritten to a bare Id,
                    // and the timZoneList lookup throws KeyNotFoundException for any text that is
                    // not a system display string.
                    string timezoneLocal = Convert.ToString(dgvGetSettings.Rows[3].Cells[1].EditedFormattedValue);
                    if (timezoneLocal == "SE Asia Standard Time(Bankok,Hanoi,Jakarta)")
                    {
                        timezoneLocal = "SE Asia Standard Time";
                    }

                    TimeZoneInfo tz2 = TimeZoneInfo.FindSystemTimeZoneById(timZoneList[timezoneLocal]);
                    // DateTimeOffset.DateTime drops the offset and has Kind Unspecified, which
                    // ConvertTime accepts with tz1 given as the source zone.
                    actDateTime = parsedTime.DateTime;
                    DateTime destinationTime = actDateTime.Value;
                    // Rows 0 and 1 show the device's own clock as read; only row 4 is converted
                    // into the viewer's zone.
                    dgvGetSettings.Rows[0].Cells[1].Value = destinationTime.ToString("HH") + ":" + destinationTime.ToString("mm") + " :" +
                            destinationTime.ToString("ss") + " : " + destinationTime.ToString("fff");
                    dgvGetSettings.Rows[1].Cells[1].Value = destinationTime.ToString("dd") + " / " + destinationTime.ToString("MM") +
                            " / " + destinationTime.ToString("yyyy");
                    // Example: a device in India Standard Time, UTC+05:30, reading 12:00:00 and a
                    // local zone at UTC+01:00 with no daylight saving in effect give 07:30:00 in
                    // row 4.
                    DateTime destinationTime1 = TimeZoneInfo.ConvertTime(actDateTime.Value, tz1, tz2);
                    dgvGetSettings.Rows[4].Cells[1].Value = destinationTime1.ToLongTimeString() + "," + destinationTime1.ToLongDateString();

                    // ThreadX models report their offset as sign, hours and minutes: a zoneInfo[0]
                    // of 0 means minus and any other value plus. Numbers are not padded, so {1, 5,
                    // 30} shows '(GMT+5:30)' and {0, 3, 0} shows '(GMT-3:0)'. Other models show
                    // the named zone for their code.
                    if (isThreadXBoards(devModel))
                    {
                        string s = string.Empty;
                        if (timeZone.zoneInfo[0] == 0)
                        {
                            s = "-";
                        }
                        else
                        {
                            s = "+";
                        }
                        s = "(GMT" + s + timeZone.zoneInfo[1].ToString() + ":" + timeZone.zoneInfo[2].ToString() + ")";
                        dgvGetSettings.Rows[2].Cells[1].Value = s;
                    }
                    else
                    {   
                        dgvGetSettings.Rows[2].Cells[1].Value = getTimeZoneName(timeZone.timezone_index);
                    }

                    controller.DisConnect(connSetting);
                    fclsPrgBar.CloseProgressBarForm();
                }
            }
            catch (Exception ex)
            {
                controller.DisConnect(connSetting);
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Disconnect and closing the progress form run here on every path out of the try,
            // after the success path or the catch has already done the same.
            controller.DisConnect(connSetting);
            fclsPrgBar.CloseProgressBarForm();
        }

        //Handles the Set Button Clicking

        private void btnSetSettings_Click(object sender, System.EventArgs e)
        {
            // Writes time or zone to the device. Non-SYNC1811 models use DCCP and send one of time
            // or zone according to the open tab of their panel; SYNC1811 skips that block and goes
            // to one of four CoAP or serial writers chosen by the modem tab and the time/zone tab.
            ConverterList devModel = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbBxDevModels.Text].ToString());

            if (devModel != ConverterList.SYNC1811)
            {
                if (GeneralValidation.isIPAddressZero(ipConnect.Text))
                {
                    MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (validateForm(devModel))
                {
                    ConnectionSettings connSetting = new ConnectionSettings(ipConnect.Text, true, true, true, devModel);
                    DCCPCommnController controller = new DCCPCommnController();
                    bool isAllow = true;
                    try
                    {
                        fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                        DCCPCommnDefinitions.Time_Zone timeZone = new DCCPCommnDefinitions.Time_Zone();

                        int modeFlag;
                        // Sign, hour and minute start as false, 0 and 0; only the ThreadX zone
                        // branch replaces them, so the non-ThreadX zone write carries only the
                        // named-zone code with a zero offset.
                        long UnixTime = 0, mills = 0;
                        bool modeSign = false;
                        byte modeHour = Convert.ToByte("0");
                        byte modeMin = Convert.ToByte("0");
                        bool is_timeSet = false, is_timeZoneSet = false;

                        controller.Connect(connSetting);
                        if (connSetting.IsSecureCommn && connSetting.ChkAuthentication)
                        {
                            fclsAuthenticate dialog = new fclsAuthenticate(connSetting);
                            if (dialog.ShowDialog() != DialogResult.OK)
                                isAllow = false;
                        }
                        if (isAllow)
                        {

                            controller.GetDeviceData(connSetting);
                            if (isThreadXBoards(devModel) && tabCtrlTimeKSGLS.SelectedIndex == 1)
                            {
                                // For DCCP the sign is true for '+', whereas the SYNC1811 writers
                                // set it true for '-'; each matches how its own reader decodes the
                                // sign.
                                modeSign = signCombo.Text == "+";
                                modeHour = Convert.ToByte(hourCombo.Text);
                                modeMin = Convert.ToByte(minuteCombo.Text);
                                // index comes from the named-zone combo, not from the offset
                                // combos, and is sent alongside the offset.
                                timeZone = new DCCPCommnDefinitions.Time_Zone(modeSign, modeHour, modeMin, Convert.ToByte(index));
                                controller.SetTimeZoneInfo(connSetting, timeZone);
                                is_timeZoneSet = true;

                            }
                            if (!isThreadXBoards(devModel) && tabCtrlOthers.SelectedIndex == 1)
                            {
                                timeZone = new DCCPCommnDefinitions.Time_Zone(modeSign, modeHour, modeMin, Convert.ToByte(index));
                                controller.SetTimeZoneInfo(connSetting, timeZone);
                                is_timeZoneSet = true;
                            }
                            if (isThreadXBoards(devModel) && tabCtrlTimeKSGLS.SelectedIndex == 0)
                            {
                                // The time write sends whole seconds since 1970 UTC, the
                                // millisecond part and the mode flag, all from
                                // getDateTimeInSeconds.
                                UnixTime = getDateTimeInSeconds(devModel, out mills, out modeFlag);
                                controller.SetDateTime(connSetting, UnixTime, mills, modeFlag);
                                is_timeSet = true;
                            }
                            if (!isThreadXBoards(devModel) && tabCtrlOthers.SelectedIndex == 0)
                            {
                                UnixTime = getDateTimeInSeconds(devModel, out mills, out modeFlag);
                                controller.SetDateTime(connSetting, UnixTime, mills, modeFlag);
                                is_timeSet = true;
                            }
                            // The device session ends before any success message is shown, so a
                            // message box never holds the connection open.
                            controller.DisConnect(connSetting);

                            if (is_timeSet)
                            {
                                fclsPrgBar.UpdateProgress(Resource.timesetsuccessfully, 100);
                                fclsPrgBar.CloseProgressBarForm();
                                MessageBox.Show(Resource.timesetsuccessfully, Resource.time, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            if (is_timeZoneSet)
                            {
                                fclsPrgBar.UpdateProgress(Resource.timezonesetsuccessfully, 100);
                                fclsPrgBar.CloseProgressBarForm();
                                MessageBox.Show(Resource.timezonesetsuccessfullythedevicewillgetrestarted, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            controller.loggingFirmware("Successfully set Time at " + connSetting.SelectedDev.ToString() + " : " + connSetting.IPAddress);
                        }
                    }
                    catch (Exception ex)
                    {
                        controller.DisConnect(connSetting);
                        fclsPrgBar.CloseProgressBarForm();
                        controller.loggingFirmware("Failed to set Time at " + connSetting.SelectedDev.ToString() + " : " + connSetting.IPAddress);
                        MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    controller.DisConnect(connSetting);
                    fclsPrgBar.CloseProgressBarForm();
                }
            }
            // Example: the serial tab (1) with the zone tab (1) falls through to the final else
            // and calls setTimeZoneThrSerial; WAN (0) with the time tab (0) calls setTimeThrCoAP.
            if (devModel == ConverterList.SYNC1811)
            {
                int modemSelectedIndex = tabCtrlSettings.SelectedIndex;
                int dateSelectedIndex = tabCtrlTimeKSGLS.SelectedIndex;
                if (!validateModemParams(modemSelectedIndex)) return;

                if (modemSelectedIndex == 0 && dateSelectedIndex == 0)
                    setTimeThrCoAP();
                else if (modemSelectedIndex == 0 && dateSelectedIndex == 1)
                    setTimeZoneThrCoAP();
                else if (modemSelectedIndex == 1 && dateSelectedIndex == 0)
                    setTimeThrSerial();
                else
                    setTimeZoneThrSerial();


            }

        }

        /// <summary>
        /// Sends the time to a SYNC1811 over CoAP as six bytes: day, month, two-digit year, hour,
        /// minute and second, from the picker or the PC's local clock. For 14:05:09 bytes 3 to 5
        /// are 14, 5 and 9. The method returns after handing the request to the wrapper; it neither
        /// polls for a reply nor closes the progress form itself.
        /// </summary>
        private void setTimeThrCoAP()
        {
            try
            {
                string DevIP = string.Empty;
                // An empty address means getDeviceIPAddress has already reported the failure, and
                // no request is made.
                string deviceIPAddress = getDeviceIPAddress();
                btnSetSettings.Enabled = false;
                btnGetSettings.Enabled = false;
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 10);
                if (deviceIPAddress != string.Empty)
                {
                    if (rdBtnKSGLSManualSettings.Checked)
                    {
                        DevIP = DateTimeOffset.Parse(dtPickerKSGLS.Text).ToString("dd:MM:yy:HH:mm:ss");
                    }
                    else
                    {
                        DevIP = System.DateTime.Now.ToString("dd:MM:yy:HH:mm:ss");
                    }
                    // Every separator in the format is ':', so the text splits into six numeric
                    // parts, each below 100, which fit a byte.
                    string[] dt = DevIP.Split(':');

                    if (dt.Length == 6)
                    {
                        byte[] data = new byte[6];
                        for (int i = 0; i < dt.Length; i++)
                        {
                            data[i] = Convert.ToByte(dt[i]);
                        }
                        // A fresh wrapper replaces coapWrap for this request. A SocketException
                        // from SetupClient is reported, and updateUI(true) then releases the
                        // wrapper and re-enables both buttons.
                        coapWrap = new _1811coapWrapper(this, deviceIPAddress, false);
                        try
                        {
                            coapWrap.SetupClient(deviceIPAddress, serverPort, false);
                        }
                        catch (System.Net.Sockets.SocketException)
                        {
                            fclsPrgBar.CloseProgressBarForm();
                            MessageBox.Show("Host Unreachable. Please enter a valid device IP Address.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            updateUI(true);
                            return;
                        }
                        fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 60);
                        // The request carries the set operation, the time path and the six bytes;
                        // the trailing empty string is passed as given.
                        coapWrap.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.DATE_TIME_SET, Operation_Type.DATE_TIME_SET, CellModem_TimeSet_URL, 
                            data, string.Empty));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the SYNC1811 zone over CoAP as three bytes: sign (1 for '-', 0 for '+'), hours and
        /// minutes. Example: '-', 3 and 30 give {1, 3, 30}. Like the time write, the method returns
        /// once the request is handed to the wrapper.
        /// </summary>
        private void setTimeZoneThrCoAP()
        {
            string deviceIPAddress = getDeviceIPAddress();
            if (deviceIPAddress != string.Empty)
            {
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 10);

                coapWrap = new _1811coapWrapper(this, deviceIPAddress, false);// For 1811 Device
                try
                {
                    coapWrap.SetupClient(deviceIPAddress, serverPort, false);
                }
                catch (System.Net.Sockets.SocketException)
                {
                    fclsPrgBar.CloseProgressBarForm();
                    MessageBox.Show("Host Unreachable. Please enter a valid device IP Address.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    updateUI(true);
                    return;
                }

                try
                {
                    btnSetSettings.Enabled = false;
                    btnGetSettings.Enabled = false;
                    bool modeSign = false;
                    byte modeHour = Convert.ToByte("0");
                    byte modeMin = Convert.ToByte("0");
                    // Convert.ToByte of the bool below writes true as 1 and false as 0, matching
                    // how getDateTimeThrCoAP reads byte 6.
                    modeSign = signCombo.Text == "-";
                    modeHour = Convert.ToByte(hourCombo.Text);
                    modeMin = Convert.ToByte(minuteCombo.Text);

                    byte[] TimeZoneSet = new byte[3];
                    TimeZoneSet[0] = Convert.ToByte(modeSign);
                    TimeZoneSet[1] = modeHour;
                    TimeZoneSet[2] = modeMin;
                    fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 60);
                    coapWrap.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.DATE_TIME_SET, Operation_Type.DATE_TIME_SET, CellModem_TimeZoneSet_URL, TimeZoneSet, 
                        string.Empty));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Sends the same six-byte time as setTimeThrCoAP over the Serial tab's port settings, then
        /// waits for the device's reply code: 0 means success and any other value failure. The
        /// finally closes the progress form and re-enables both buttons on every path.
        /// </summary>
        private void setTimeThrSerial()
        {
            try
            {
                try
                {
                    bool isSet = false;
                    byte[] DateTime = null;

                    btnSetSettings.Enabled = false;
                    btnGetSettings.Enabled = false;
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 10);
                    string DevIP = string.Empty;
                    if (rdBtnKSGLSManualSettings.Checked)
                    {
                        DevIP = DateTimeOffset.Parse(dtPickerKSGLS.Text).ToString("dd:MM:yy:HH:mm:ss");
                    }
                    else
                    {
                        DevIP = System.DateTime.Now.ToString("dd:MM:yy:HH:mm:ss");
                    }

                    string[] dt = DevIP.Split(':');

                    // The bytes are built only when the text split into exactly six parts;
                    // otherwise isSet stays false and nothing is sent.
                    if (dt.Length == 6)
                    {
                        DateTime = new byte[6];
                        for (int i = 0; i < dt.Length; i++)
                        {
                            DateTime[i] = Convert.ToByte(dt[i]);
                        }
                        isSet = true;
                    }
                    if (isSet)
                    {
                        fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 60);

                        // initSerialPort takes the port, baud, parity, data bits and stop bits
                        // from the Serial tab; a null port skips the request with no message.
                        SerialPort port = Serial.initSerialPort(cmbPorts.Text, Convert.ToInt32(cmbBaud.Text),
                               cmbParity.Text, Convert.ToInt32(cmbDB.Text), cmbSB.Text, this);

                        if (port != null)
                        {
                            bool isSucceed = Serial.processReqstData(new serialState()
                            {
                                chWriteBuff = DateTime,
                                chReq = Convert.ToByte(reqstState.SET_TIME),
                                nCheckSum = 65535,
                                chDataLen = Convert.ToByte(DateTime.Length)
                            }, port);
                            Thread.Sleep(5);
                            if (isSucceed == true)
                            {
                                // The pending transfer is ended, then responseQueue is polled
                                // every 10 ms on the UI thread; the loop ends only when the
                                // SET_TIME_RESP key appears.
                                Serial.terminateReqst(port);
                                while (!Serial.responseQueue.ContainsKey(reqstState.SET_TIME_RESP))
                                {
                                    Thread.Sleep(10);
                                }
                                // The reply value under that key is the device's result code: 0
                                // shows success, anything else failure.
                                if (Convert.ToByte(Serial.responseQueue[reqstState.SET_TIME_RESP]) == 0)
                                {
                                    MessageBox.Show("Time / Time Zone set successfully.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    MessageBox.Show("Unable to set the Time / Time Zone.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                updateStatusValues(100, "Time / Time Zone Set Successfully");
                            }
                            else
                            {
                                MessageBox.Show("Failed to Set  Time / Time Zone", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            // The port and the helper's timer are released whether or not the
                            // request went out.
                            Serial.closePort(port);
                            Serial.disposeTimer();
                        }
                    }
                }
                catch (Exception)
                {
                    fclsPrgBar.CloseProgressBarForm();
                }

            }
            finally
            {
                fclsPrgBar.CloseProgressBarForm();
                btnSetSettings.Enabled = true;
                btnGetSettings.Enabled = true;
            }
        }

        /// <summary>
        /// Serial counterpart of setTimeZoneThrCoAP: the same three sign, hour and minute bytes go
        /// out as a SET_TIMEZONE request, and the reply code under SET_TIMEZONE_RESP picks the
        /// message. The wait starts without a terminateReqst call, unlike setTimeThrSerial. The
        /// finally re-enables both buttons.
        /// </summary>
        private void setTimeZoneThrSerial()
        {
            try
            {
                try
                {
                    btnSetSettings.Enabled = false;
                    btnGetSettings.Enabled = false;
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 10);
                    bool modeSign = false;
                    byte modeHour = Convert.ToByte("0");
                    byte modeMin = Convert.ToByte("0");
                    modeSign = signCombo.Text == "-";
                    modeHour = Convert.ToByte(hourCombo.Text);
                    modeMin = Convert.ToByte(minuteCombo.Text);

                    byte[] TimeZoneSet = new byte[3];
                    TimeZoneSet[0] = Convert.ToByte(modeSign);
                    TimeZoneSet[1] = modeHour;
                    TimeZoneSet[2] = modeMin;

                    SerialPort port = Serial.initSerialPort(cmbPorts.Text, Convert.ToInt32(cmbBaud.Text),
                           cmbParity.Text, Convert.ToInt32(cmbDB.Text), cmbSB.Text, this);

                    if (port != null)
                    {
                        bool isSucceed = Serial.processReqstData(new serialState()
                        {
                            chWriteBuff = TimeZoneSet,
                            chReq = Convert.ToByte(reqstState.SET_TIMEZONE),
                            nCheckSum = 65535,
                            chDataLen = Convert.ToByte(TimeZoneSet.Length)
                        }, port);

                        Thread.Sleep(5);
                        fclsPrgBar.UpdateProgress("Setting Time/ Time Zone..", 60);
                        if (isSucceed == true)
                        {
                            // Polls every 10 ms on the UI thread; the loop ends only when the
                            // SET_TIMEZONE_RESP key appears.
                            while (!Serial.responseQueue.ContainsKey(reqstState.SET_TIMEZONE_RESP))
                            {
                                Thread.Sleep(10);
                            }
                            if (Convert.ToByte(Serial.responseQueue[reqstState.SET_TIMEZONE_RESP]) == 0)
                            {
                                MessageBox.Show("Time / Time Zone set successfully.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("Unable to set the Time / Time Zone.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            updateStatusValues(100, "Time / Time Zone Set Successfully");
                            Serial.closePort(port);
                            Serial.disposeTimer();
                        }
                        else
                        {
                            MessageBox.Show("Failed to Set  Time / Time Zone", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Serial.closePort(port);
                            Serial.disposeTimer();
                        }
                    }
                }
                catch (Exception)
                {
                    fclsPrgBar.CloseProgressBarForm();
                }
            }
            finally
            {
                fclsPrgBar.CloseProgressBarForm();
                btnSetSettings.Enabled = true;
                btnGetSettings.Enabled = true;
            }
        }

        /// <summary>
        /// Reads a SYNC1811's time and zone over CoAP, blocking the UI thread in 10 ms steps while
        /// the wrapper reports a get in progress. A 9-byte payload fills the grid: bytes 0-2 day,
        /// month and year, 3-5 hour, minute and second, 6 the sign (1 is minus), 7-8 the offset
        /// hours and minutes; any other payload shows 'Failed..' and leaves the grid as it was.
        /// </summary>
        private void getDateTimeThrCoAP()
        {
            try
            {
                string deviceIPAddress = getDeviceIPAddress();
                btnGetSettings.Enabled = false;
                btnSetSettings.Enabled = false;
                if (deviceIPAddress != string.Empty)
                {
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress("Reading Time/ Time Zone..", 10);
                    coapWrap = new _1811coapWrapper(this, deviceIPAddress, false);
                    try
                    {
                        coapWrap.SetupClient(deviceIPAddress, serverPort, false);
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        fclsPrgBar.CloseProgressBarForm();
                        MessageBox.Show("Host Unreachable. Please enter a valid device IP Address.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        updateUI(true);
                        return;
                    }
                    coapWrap.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.DATE_TIME_GET, Operation_Type.DATE_TIME_GET, 
                        CellModem_TimeGet_URL, null, string.Empty));
                    btnGetSettings.Enabled = false;
                    // Busy-waits for the wrapper to clear its flag; the payload is read only after
                    // that.
                    while (coapWrap.isGetOperationExecuting) { Thread.Sleep(10); }
                    fclsPrgBar.UpdateProgress("Reading Time/ Time Zone..", 60);
                    if (coapWrap.payload != null && coapWrap.payload.Value.Length == 9)
                    {
                        byte[] data = coapWrap.payload.Value;
                        // Values are joined unpadded: bytes 3-5 of 14, 5 and 9 show '14:5 :9', and
                        // a sign of 1 with 5 and 30 shows '(GMT-5:30)'.
                        dgvGetSettings.Rows[0].Cells[1].Value = data[3] + ":" + data[4] + " :" + data[5];
                        dgvGetSettings.Rows[1].Cells[1].Value = data[0] + " / " + data[1] + " / " + data[2];
                        string s = string.Empty;
                        if (data[6] == 1)
                        {
                            s = "-";
                        }
                        else
                        {
                            s = "+";
                        }
                        s = "(GMT" + s + data[7].ToString() + ":" + data[8].ToString() + ")";
                        dgvGetSettings.Rows[2].Cells[1].Value = s;
                        fclsPrgBar.UpdateProgress("Completed..", 100);
                    }
                    else
                    {
                        fclsPrgBar.UpdateProgress("Failed..", 60);
                        fclsPrgBar.CloseProgressBarForm();
                    }
                }
                fclsPrgBar.CloseProgressBarForm();
            }
            catch (ThreadAbortException)
            { }
            catch (Exception)
            {
                fclsPrgBar.CloseProgressBarForm();
            }
        }

        /// <summary>
        /// Serial counterpart of getDateTimeThrCoAP: sends a GET_TIME request with one zero data
        /// byte, ends it with terminateReqst, then takes the reply from processReadBuff. The same
        /// 9-byte layout fills the grid; a reply of any other length leaves the grid unchanged and
        /// shows no message. The finally re-enables both buttons.
        /// </summary>
        private void getDateTimeThrSerial()
        {
            try
            {
                try
                {
                    btnGetSettings.Enabled = false;
                    btnSetSettings.Enabled = false;
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress("Reading Time/ Time Zone..", 10);
                    SerialPort port = Serial.initSerialPort(cmbPorts.Text, Convert.ToInt32(cmbBaud.Text),
                           cmbParity.Text, Convert.ToInt32(cmbDB.Text), cmbSB.Text, this);
                    btnGetSettings.Enabled = false;
                    if (port != null)
                    {
                        bool isSucceed = Serial.processReqstData(new serialState()
                        {
                            chWriteBuff = new byte[1],
                            chReq = Convert.ToByte(reqstState.GET_TIME),
                            nCheckSum = 65535,
                            chDataLen = 1
                        }, port);
                        fclsPrgBar.UpdateProgress("Reading Time/ Time Zone..", 60);
                        if (isSucceed == true)
                        {
                            Serial.terminateReqst(port);
                            fclsPrgBar.UpdateProgress("Completed..", 100);
                            byte[] Response = Serial.processReadBuff();
                            if (Response.Length == 9)
                            {
                                dgvGetSettings.Rows[0].Cells[1].Value = Response[3] + ":" + Response[4] + " :" + Response[5];
                                dgvGetSettings.Rows[1].Cells[1].Value = Response[0] + " / " + Response[1] + " / " + Response[2];
                                string s = string.Empty;
                                if (Response[6] == 1)
                                {
                                    s = "-";
                                }
                                else
                                {
                                    s = "+";
                                }
                                s = "(GMT" + s + Response[7].ToString() + ":" + Response[8].ToString() + ")";
                                dgvGetSettings.Rows[2].Cells[1].Value = s;
                                fclsPrgBar.CloseProgressBarForm();
                                updateStatusValues(100, "Time / Time Zone get Successfully");
                                MessageBox.Show("Time /Time Zone get successfully", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            fclsPrgBar.UpdateProgress("Failed..", 60);
                            fclsPrgBar.CloseProgressBarForm();
                            MessageBox.Show("Failed to read Time/Time Zone.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        Serial.closePort(port);
                        Serial.disposeTimer();
                    }
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed to read Time/Time Zone.", "Time / Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                fclsPrgBar.CloseProgressBarForm();
                btnGetSettings.Enabled = true;
                btnSetSettings.Enabled = true;
            }
        }
        //Handles the Tab Checked Events

        private void rdBtnManualSetings_CheckedChanged(object sender, System.EventArgs e)
        {
            // The picker is editable only while manual time is chosen; the system radio needs no
            // handler, because checking it clears this one and fires this handler.
            dtPicker.Enabled = ((RadioButton)sender).Checked;
        }

        private void rdBtnKSGLSManualSettings_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same rule for the picker on the ThreadX panel.
            dtPickerKSGLS.Enabled = ((RadioButton)sender).Checked;
        }

        private void chkBxTimeZone_CheckedChanged(object sender, System.EventArgs e)
        {
            // Lets the named-zone list follow the sender check box.
            cmbBxTimeZone.Enabled = ((CheckBox)sender).Checked;
        }

        private void chkBxTime_CheckedChanged(object sender, System.EventArgs e)
        {
            // Turning time setting off disables both sources and the picker; turning it on
            // restores the picker only if manual time is chosen.
            if (((CheckBox)sender).Checked)
            {
                rdBtnSystemSetings.Enabled = true;
                rdBtnManualSetings.Enabled = true;
                dtPicker.Enabled = rdBtnManualSetings.Checked;
            }
            else
            {
                rdBtnSystemSetings.Enabled = false;
                rdBtnManualSetings.Enabled = false;
                dtPicker.Enabled = false;
            }
        }

        private void chkBxTimeZoneKSGLS_CheckedChanged(object sender, EventArgs e)
        {
            // All three offset combos follow the check box together.
            minuteCombo.Enabled = hourCombo.Enabled = signCombo.Enabled = ((CheckBox)sender).Checked;
        }

        private void chkBxTimeKSGLS_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as chkBxTime_CheckedChanged, for the ThreadX panel's radios and picker.
            if (((CheckBox)sender).Checked)
            {
                rdBtnKSGLSSystemSettings.Enabled = true;
                rdBtnKSGLSManualSettings.Enabled = true;
                dtPickerKSGLS.Enabled = rdBtnKSGLSManualSettings.Checked; 
            }
            else
            {
                rdBtnKSGLSSystemSettings.Enabled = false;
                rdBtnKSGLSManualSettings.Enabled = false;
                dtPickerKSGLS.Enabled = false;
            }
        }

        /// <summary>
        /// Opening the zone tab resets the offset to '+', 0, 0; selecting hour 0 fires
        /// hourCombo_SelectedIndexChanged, which unlocks the minutes. Either tab relabels the Set
        /// button.
        /// </summary>
        private void tabCtrlTimeKSGLS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((TabControl)sender).SelectedIndex == 1)
            {
                signCombo.Text = signCombo.Items[0].ToString();
                hourCombo.Text = hourCombo.Items[0].ToString();
                minuteCombo.Text = minuteCombo.Items[0].ToString();
            }
            setButtonSize(((TabControl)sender).SelectedIndex);
        }

        /// <summary>
        /// Opening the zone tab sets index to 1 without touching the named-zone combo. For SYNC211
        /// the Set button is disabled while it reads as Set Time Zone and enabled on the time tab;
        /// every other model keeps it enabled.
        /// </summary>
        private void tabCtrlOthers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((TabControl)sender).SelectedIndex == 1)
            {
                index = 1;
            }
            setButtonSize(((TabControl)sender).SelectedIndex);
            // The model is recognised by comparing the combo text with SYNC211's latest display
            // name.
            if (cmbBxDevModels.Text == modelVariantMap.getLatestConvName((ConverterList.SYNC211).ToString()))
            {
                if (btnSetSettings.Text == Resource.settimezone)
                    btnSetSettings.Enabled = false;
                else
                    btnSetSettings.Enabled = true;
            }
            else
            {
                btnSetSettings.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the address to contact: the IP box in IP mode, or in host mode the first address
        /// DNS gives for the name. A failed lookup, including one that returns no addresses so that
        /// index 0 throws, shows a message and returns an empty string, which each CoAP caller
        /// treats as no target.
        /// </summary>
        private string getDeviceIPAddress()
        {
            string ipAddress = ipAddrConnect.Text;
            try
            {
                if (rBtnHost.Checked)
                {
                    System.Net.IPAddress[] ipCollection = System.Net.Dns.GetHostAddresses(txtHostName.Text);
                    ipAddress = ipCollection[0].ToString();
                }
            }
            catch (Exception)
            {
                ipAddress = string.Empty;
                MessageBox.Show("Invalid Host Name. Please enter a valid Host Name .", "Invalid Host Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return ipAddress;
        }

        /// <summary>
        /// Override of the template's message hook, shown with this dialog's caption.
        /// </summary>
        public override void showStatusMessage(string statusMsg)
        {
            MessageBox.Show(statusMsg, "Time/Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Override of the template's completion hook. False first shows a connection failure;
        /// either value then releases the CoAP wrapper as terminateProcess does, closes the
        /// progress form and re-enables both buttons. The CoAP methods call it with true after a
        /// SocketException.
        /// </summary>
        public override void updateUI(bool status)
        {
            if (!status)
                MessageBox.Show(" Failed to perform the current operation . \n Not able to connect to the device.", "Time/Time Zone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (coapWrap != null)
            {
                coapWrap.terminateProcess();
                if (coapWrap._coapClient != null)
                    coapWrap._coapClient.Shutdown();
                coapWrap = null;
            }
            fclsPrgBar.CloseProgressBarForm();
            btnSetSettings.Enabled = true;
            btnGetSettings.Enabled = true;
        }
        /// <summary>
        /// Calls terminateProcess while the form closes, ignoring any exception so closing always
        /// proceeds.
        /// </summary>
        private void fclsTimezoneConfigurator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                terminateProcess();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Choosing the Serial tab on a machine with no serial ports warns and switches back to
        /// WAN; that switch fires this handler again with index 0, which does nothing.
        /// </summary>
        private void tabCtrlSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabCtrlSettings.SelectedIndex == 1)
                {
                    if (SerialPort.GetPortNames().Length == 0)
                    {
                        MessageBox.Show("Serial port is not available in your system.!!", "Warning", MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                        tabCtrlSettings.SelectedIndex = 0;
                        return;
                    }
                }
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Shared by the IP and host radios, so it runs both for the button being checked and for
        /// the one being cleared. The branch comes from the sender's caption, not its Checked
        /// state: a caption containing 'IP' enables the address box, any other enables the host
        /// name box. Both branches clear the host name and reset the address to 0.0.0.0.
        /// </summary>
        private void rBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Text.Contains("IP"))
            {
                txtHostName.Text = string.Empty;
                txtHostName.Enabled = false;
                ipAddrConnect.Text = "0.0.0.0";
                ipAddrConnect.Enabled = true;
            }
            else
            {
                txtHostName.Text = string.Empty;
                txtHostName.Enabled = true;
                ipAddrConnect.Text = "0.0.0.0";
                ipAddrConnect.Enabled = false;
            }
        }
        /// <summary>
        /// The grid reuses one combo editing control, so the handler is removed before being added;
        /// otherwise each edit would attach it again and one commit would run it several times.
        /// </summary>
        private void dgvGetSettings_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= dgvComboBox_SelectionChangeCommitted;
                    ((ComboBox)e.Control).SelectionChangeCommitted += dgvComboBox_SelectionChangeCommitted;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs when the user commits a zone in row 3's combo. A failure is shown and the edit
        /// cancelled, so the cell returns to its previous zone.
        /// </summary>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string str = Convert.ToString(dgvGetSettings.CurrentCell.EditedFormattedValue);

                displaySelectedTZ(str);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvGetSettings.CancelEdit();
            }
        }

        /// <summary>
        /// Re-converts the stored device time into the zone now shown in row 3 and rewrites row 4,
        /// without contacting the device. It does nothing until a DCCP read has set actDateTime;
        /// that read sets tz1 in the same step, so both are present together. An unknown zone text
        /// throws KeyNotFoundException, which the caller shows.
        /// </summary>
        private void displaySelectedTZ(string str)
        {
            if (actDateTime != null)
            {
                string timezoneLocal = Convert.ToString(dgvGetSettings.Rows[3].Cells[1].EditedFormattedValue);
                TimeZoneInfo tz2 = TimeZoneInfo.FindSystemTimeZoneById(timZoneList[timezoneLocal]);
                DateTime destinationTime = actDateTime.Value;
                // Same conversion as in btnGetSettings_Click: from the device zone tz1 into the
                // viewer's zone, with the stored time's Unspecified kind.
                DateTime destinationTime1 = TimeZoneInfo.ConvertTime(actDateTime.Value, tz1, tz2);
                dgvGetSettings.Rows[4].Cells[1].Value = destinationTime1.ToLongTimeString() + "," + destinationTime1.ToLongDateString();
            }
        }

        /// <summary>
        /// Maps some device zone codes to Windows zone Ids; codes with no case, such as 0 or 5,
        /// give an empty string.
        /// </summary>
        string getTimeZoneFromIndex(int timezoneIndex)
        {
            string tz_index = string.Empty;
            switch (timezoneIndex)
            {
                case 1:
                    tz_index = "UTC-11";
                    break;

                case 2:
                    tz_index = "Hawaiian Standard Time";
                    break;

                case 3:
                    tz_index = "Alaskan Standard Time";
                    break;

                case 4:
                    tz_index = "Pacific Standard Time";
                    break;

                case 7:
                    tz_index = "Mountain Standard Time";
                    break;

                case 8:
                    tz_index = "Central America Standard Time";
                    break;

                case 18:
                    tz_index = "Newfoundland Standard Time";
                    break;

                case 9:
                    tz_index = "Central Standard Time";
                    break;

                case 10:
                    tz_index = "Central Standard Time (Mexico)";
                    break;

                case 13:
                    tz_index = "Eastern Standard Time";
                    break;

                case 15:
                    tz_index = "Atlantic Standard Time";
                    break;

                case 53:
                    tz_index = "SE Asia Standard Time";
                    break;

                case 24:
                    tz_index = "Greenwich Standard Time";
                    break;

                case 25:
                    tz_index = "GMT Standard Time";
                    break;

                case 26:
                    tz_index = "Central European Standard Time";
                    break;

                case 47:
                    tz_index = "India Standard Time";
                    break;

                case 57:
                    tz_index = "Singapore Standard Time";
                    break;

                case 61:
                    tz_index = "Korea Standard Time";
                    break;

                case 63:
                    tz_index = "Cen. Australia Standard Time";
                    break;

                case 74:
                    tz_index = "Greenwich Standard Time";
                    break;
            }
            return tz_index;
        }
    }
}
