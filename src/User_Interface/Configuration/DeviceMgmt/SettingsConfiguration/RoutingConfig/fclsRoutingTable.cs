/*
 * Reads a device's routing table, shows it in a grid, and writes route add and delete command
 * files that are sent back to the device. Construction connects through the DCCP controller, signs
 * in when the connection settings ask for it, and turns each raw route record into a RoutingObject
 * whose parameters hold display strings. Only routes that are not the default gateway get a grid
 * row, but routingTableList keeps every loaded or added route and backs the duplicate check. The
 * two save methods each open their own connection, write one route command line per object to a
 * temp file, and download that file to a fixed path on the device. The grid must exist before any
 * route is added, so the constructor builds the controls before loading.
 */
#region USED NAMESPACES

using System;
using System.Text;
using System.Net;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using EasyConnect.Communication;
using EasyConnect.Communication.DCCP;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;

#endregion

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig
{
    public partial class fclsRoutingTable : System.Windows.Forms.Form
    {
        #region DATA MEMBERS

        /// <summary>
        /// Scratch object that loadRoutingTable replaces for each route record it reads. It always
        /// points at the last route parsed.
        /// </summary>
        private RoutingObject routingObj;
        /// <summary>
        /// Device model passed to every ConnectionSettings and RoutingObject this form creates.
        /// </summary>
        public ConverterList devModel;
        /// <summary>
        /// ipAddr is set by the constructor and addresses every connection. Only dstFile gets the
        /// empty-string initializer.
        /// </summary>
        private string ipAddr, dstFile = string.Empty;
        /// <summary>
        /// Every route read from the device plus every route passed to addRoute, including
        /// default-gateway routes that have no grid row. checkForDuplocateRoute compares against
        /// this list.
        /// </summary>
        private List<RoutingObject> routingTableList = new List<RoutingObject>();
        /// <summary>
        /// Collects the stored routes handed to modifyRoute. Nothing in this class removes entries
        /// from it.
        /// </summary>
        private List<RoutingObject> modifiedRouteList = new List<RoutingObject>();
        private Button btnAdd;
        private Button btnDelete;
        private Button btnModify;
        private Button btnSave;
        private Panel pnlBtns;
        private DataGridView dgvRoutes;
        private GroupBox groupBox1;
        private IContainer components = null;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Public entry point. It forwards to the private constructor with no authentication and
        /// empty credentials.
        /// </summary>
        public fclsRoutingTable(ConverterList devmodel, string ip)
            : this(devmodel, ip, false, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Stores the connection and sign-in values first, because loadRoutingTable reads them. It
        /// then builds the controls, because addRoute needs dgvRoutes.
        /// </summary>
        private fclsRoutingTable(ConverterList devmodel, string ip, bool isAuthenticated, string userName, string password)
        {
            this.devModel = devmodel;
            this.ipAddr = ip;
            this.isAuthenticated = isAuthenticated;
            this.userName = userName;
            this.password = password;
            InitializeComponent();
            // The empty-table notice appears only when loading succeeded and no row was added. A
            // table holding nothing but default-gateway routes also counts as empty here.
            if (loadRoutingTable() && dgvRoutes.RowCount == 0)
                MessageBox.Show("Routing table is empty .", "No entry found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion

        #region PUBLIC MEMEBER FUNCTIONS

        /// <summary>
        /// Loads the routing table.
        /// </summary>
        /// <returns></returns>
        private bool loadRoutingTable()
        {
            // Starts true so that unsecured connections skip sign-in and go straight to reading. A
            // failed sign-in or any exception turns it false.
            bool retVal = true;
            ConnectionSettings commnSettings = new ConnectionSettings(this.ipAddr, true, true, true, this.devModel);
            DCCPCommnController commnController = new DCCPCommnController();
            try
            {
                commnController.Connect(commnSettings);
                // Sign-in runs only when the settings report both secure communication and an
                // authentication check. A false result skips the device-data and route reads
                // below.
                if (commnSettings.IsSecureCommn && commnSettings.ChkAuthentication)
                    retVal = signIn(commnController, commnSettings);

                if (retVal)
                {
                    // Device data is fetched before the routing configuration, using the same
                    // settings object.
                    commnController.GetDeviceData(commnSettings);
                }

                if (retVal)
                {
                    List<DCCPCommnDefinitions.RoutingInfo> routeList = new List<DCCPCommnDefinitions.RoutingInfo>();
                    commnController.getRoutingConfiguration(commnSettings, out routeList);
                    Console.WriteLine("");

                    // Each record's byte and number fields become the strings the grid and the
                    // command files use. IP, netmask and gateway go through convertToIPStr, so an
                    // unparsable value shows as 0.0.0.0.
                    foreach (DCCPCommnDefinitions.RoutingInfo route in routeList)
                    {
                        routingObj = new RoutingObject(this.devModel);
                        ASCIIEncoding encoding = new ASCIIEncoding();
                        bool isReversable = false;
                        string strHex = string.Empty;

                        // The interface name is ASCII bytes cut at the first NUL. The bytes must
                        // contain a NUL; otherwise IndexOf returns -1, Substring throws, and the
                        // catch reports the whole load as failed.
                        strHex = encoding.GetString(route.ifName);
                        strHex = strHex.Substring(0, strHex.IndexOf('\0'));
                        if (!string.IsNullOrEmpty(strHex))
                            ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Device"])).CellValue = strHex;


                        // The endian flag must be read before the addresses, because isReversable
                        // controls their byte order. A value of 1 reverses the bytes; any other
                        // value keeps them as they are.
                        strHex = route.endian.ToString();
                        if (!string.IsNullOrEmpty(strHex))
                        {
                            ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Endian"])).CellValue = strHex;
                            if (int.Parse(strHex) == 1)
                                isReversable = true;
                        }




                        // The address bytes are ASCII hex text that convertToIPStr parses, for
                        // example "0100A8C0" becoming 192.168.0.1.
                        strHex = encoding.GetString(route.ip);
                        if (!string.IsNullOrEmpty(strHex.ToString()))
                        {
                            ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["IP"])).CellValue = convertToIPStr(strHex, isReversable);
                            Console.WriteLine("IP Address : " + ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["IP"])).CellValue);

                        }
                        strHex = encoding.GetString(route.netmask);
                        if (!string.IsNullOrEmpty(strHex.ToString()))
                        {
                            ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Netmask"])).CellValue = convertToIPStr(strHex, isReversable);
                        }

                        strHex = route.target.ToString();
                        if (!string.IsNullOrEmpty(strHex))
                        {
                            // A numeric target of 0 means Host; every other value means Network.
                            // The save methods test for the exact string "Host".
                            if(strHex == "0")
                                ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Target"])).CellValue = "Host";
                            else
                                ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Target"])).CellValue = "Network";
                        }

                        strHex = route.isDefGw.ToString();
                        if (!string.IsNullOrEmpty(strHex))
                        {
                            // A flag of 0 maps to "No" and anything else to "Yes". The filter
                            // after the loop shows only "No" routes.
                            if (strHex == "0")
                                ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["DefaultGateway"])).CellValue = "No";
                            else
                                ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["DefaultGateway"])).CellValue = "Yes";

                        }

                        strHex = encoding.GetString(route.gateway);
                        if (!string.IsNullOrEmpty(strHex.ToString()))
                        {
                            ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Gateway"])).CellValue = convertToIPStr(strHex, isReversable);
                        }

                        // Metric is stored as its decimal text. The save methods emit it whenever
                        // it is not an empty string.
                        strHex = route.metric.ToString();
                        if (!string.IsNullOrEmpty(strHex))
                        {
                            ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Metric"])).CellValue = strHex;
                        }

                        strHex = route.reject.ToString();
                        if (!string.IsNullOrEmpty(strHex))
                        {
                            // A reject flag of 0 becomes "No" and anything else becomes "Yes".
                            // saveDeleteRouteFile uses this exact string to decide whether to
                            // write the device.
                            if (strHex == "0")
                                ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Reject"])).CellValue = "No";
                            else
                                ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Reject"])).CellValue = "Yes";
                        }

                        strHex = route.editable.ToString();
                        if (!string.IsNullOrEmpty(strHex))
                        {
                            ((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Editable"])).CellValue = strHex;
                            Console.WriteLine(((EasyConnect.EasyConnectObjects.Parameter)(routingObj.Parameters["Editable"])).CellValue??"");
                        }

                        // Every parsed route joins the list, whether or not it later gets a grid
                        // row.
                        routingTableList.Add(routingObj);
                    }
                    // Only non-default-gateway routes get a row. They are already in
                    // routingTableList, so addRoute's Contains check keeps them from being added
                    // twice.
                    for (int i = 0; i < routingTableList.Count; i++)
                    {
                        RoutingObject route = routingTableList[i];
                        Parameter defaultRoute = (Parameter)route.Parameters[RoutingObject.DefaultGatewaykey];
                        if(defaultRoute.CellValue.Equals("No"))
                            addRoute(route);

                    }
                }
                // The connection is closed on the success path, in the catch and again in finally.
                // Each route must therefore tolerate being disconnected more than once.
                commnController.DisConnect(commnSettings);
            }
            catch (Exception ex)
            {
                // Any exception, including one from parsing a record, ends the load. The routes
                // parsed before it stay in routingTableList and the grid.
                commnController.DisConnect(commnSettings);
                retVal = false;
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                commnController.DisConnect(commnSettings);
            }
            return retVal;
        }

        /// <summary>
        /// Adds the route.
        /// </summary>
        /// <param name="route">The route.</param>
        public void addRoute(RoutingObject route)
        {
            Console.WriteLine("IP :"+((EasyConnect.EasyConnectObjects.Parameter)(route.Parameters["IP"])).CellValue);
            // Columns are built only on the first call, from the first route's parameters. Every
            // later route must use the same keys to fill matching cells.
            if (dgvRoutes.Columns.Count == 0)
            {
                // The outer index walks RowColIndex values 0 to Count-1, so columns appear in
                // RowColIndex order. A parameter whose index is outside that range is never
                // placed.
                for (int i = 0; i < route.Parameters.Count; i++)
                {
                    foreach (object param in route.Parameters.Values)
                    {
                        Parameter dgParam = (Parameter)param;
                        if (dgParam.RowColIndex == i)
                        {
                            // Only these seven keys become columns. Endian, DefaultGateway,
                            // Editable and Source stay off the grid but remain in the route
                            // object.
                            if (dgParam.Key.Equals("Device") || dgParam.Key.Equals("Target") || dgParam.Key.Equals("IP") || dgParam.Key.Equals("Netmask")
                                            || dgParam.Key.Equals("Gateway") || dgParam.Key.Equals("Metric") || dgParam.Key.Equals("Reject"))
                            {
                                dgvRoutes.Columns.Add(dgParam.Key, dgParam.HeaderText);
                            }
                        }
                    }
                }
            }

            int index = dgvRoutes.Rows.Add();
            dgvRoutes.Rows[index].Tag = route;
            foreach (object param in route.Parameters.Values)
            {
                Parameter dgParam = (Parameter)param;
                // Parameters without a matching column are skipped. Cells are addressed by key,
                // not by position.
                if (dgvRoutes.Columns.Contains(dgParam.Key))
                {
                    dgvRoutes.Rows[index].Cells[dgParam.Key].Value = dgParam.CellValue;
                }
            }
            // Contains uses reference equality unless RoutingObject overrides Equals. A different
            // object with the same values is still added.
            if (!routingTableList.Contains(route))
                routingTableList.Add(route);
        }

        /// <summary>
        /// Modifies the route.
        /// </summary>
        /// <param name="modifedRoute">The modifed route.</param>
        /// <param name="storedRoute">The stored route.</param>
        public void modifyRoute(RoutingObject modifedRoute, RoutingObject storedRoute)
        {
            // SelectedRows[0] requires at least one selected row. The grid uses full-row
            // selection, so this is the highlighted route.
            int selectedRow = dgvRoutes.SelectedRows[0].Index;
            if (selectedRow != -1)
            {
                foreach (Parameter param in modifedRoute.Parameters.Values)
                {
                    if (dgvRoutes.Columns.Contains(param.Key))
                    {
                        dgvRoutes.Rows[selectedRow].Cells[param.Key].Value = param.CellValue;
                    }
                }
            }
            // A null storedRoute updates only the grid and queues nothing.
            if (storedRoute != null)
            {
                modifiedRouteList.Add(storedRoute);
            }
        }

        /// <summary>
        /// Checks for duplocate route.
        /// </summary>
        /// <param name="routeObt">The route object.</param>
        /// <returns></returns>
        public bool checkForDuplocateRoute(RoutingObject routeObt)
        {
            bool isDuplicateRoute = false;

            Parameter newRouteTarget = (Parameter)routeObt.Parameters["Target"];
            Parameter newRouteIP = (Parameter)routeObt.Parameters["IP"];
            Parameter newRouteNetmask = (Parameter)routeObt.Parameters["Netmask"];
            Parameter newRouteGateway = (Parameter)routeObt.Parameters["Gateway"];
            Parameter newRouteSrc = (Parameter)routeObt.Parameters["Source"];
            Parameter newRouteMetric = (Parameter)routeObt.Parameters["Metric"];
            Parameter newRouteDevice = (Parameter)routeObt.Parameters["Device"];
            Parameter newRouteRej = (Parameter)routeObt.Parameters["Reject"];

            foreach (RoutingObject route in routingTableList)
            {
                Parameter curTarget = (Parameter)route.Parameters["Target"];
                Parameter curIP = (Parameter)route.Parameters["IP"];
                Parameter curNetmask = (Parameter)route.Parameters["Netmask"];
                Parameter curGateway = (Parameter)route.Parameters["Gateway"];
                Parameter curSrc = (Parameter)route.Parameters["Source"];
                Parameter curMetric = (Parameter)route.Parameters["Metric"];
                Parameter curDevice = (Parameter)route.Parameters["Device"];
                Parameter curRej = (Parameter)route.Parameters["Reject"];

                // Every comparison is an ordinal string Equals, so "1" and "01" count as different
                // metrics. Source is read but is not one of the compared fields.
                if (newRouteTarget.CellValue.Equals(curTarget.CellValue) &&
                    newRouteIP.CellValue.Equals(curIP.CellValue) &&
                    newRouteNetmask.CellValue.Equals(curNetmask.CellValue) &&
                    newRouteGateway.CellValue.Equals(curGateway.CellValue) &&
                    newRouteMetric.CellValue.Equals(curMetric.CellValue) &&
                    newRouteDevice.CellValue.Equals(curDevice.CellValue) &&
                    newRouteRej.CellValue.Equals(curRej.CellValue))
                {
                    isDuplicateRoute = true;                    
                }
                if (isDuplicateRoute)
                {
                    break;
                }
            }
            return isDuplicateRoute;
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isReversable">if set to <c>true</c> [is reversable].</param>
        /// <returns></returns>
        private string convertToIPStr(string value, bool isReversable)
        {
            string ipStr = "0.0.0.0";
            try
            {
                Int32 hexAddress = Int32.Parse(value, NumberStyles.HexNumber);
                byte[] addrBytes = BitConverter.GetBytes(hexAddress);
                if (isReversable)
                    Array.Reverse(addrBytes);
                // IPAddress takes the first octet from the lowest byte, which is why the
                // unreversed bytes give the address in reading order.
                IPAddress myIP = new IPAddress(BitConverter.ToUInt32(addrBytes, 0));
                ipStr = myIP.ToString();
            }
            catch (Exception)
            {
 
            }
            return ipStr;
        }

        /// <summary>
        /// Saves the add route file.
        /// </summary>
        /// <param name="routeAddList">The route add list.</param>
        private void saveAddRouteFile(List<RoutingObject> routeAddList)
        {
            // The temp file has a fixed name, so each save replaces the previous file.
            string tmpFilePath = Path.GetTempPath() + @"route_add_file";
            if (File.Exists(tmpFilePath)) File.Delete(tmpFilePath);

            ConnectionSettings commnSettings = new ConnectionSettings(this.ipAddr, true, true, true, this.devModel);
            DCCPCommnController commnController = new DCCPCommnController();
            try
            {
                bool retVal = true;
                commnController.Connect(commnSettings);
                // The same sign-in gate as in loading applies. When sign-in fails, no file is
                // written or sent.
                if (commnSettings.IsSecureCommn && commnSettings.ChkAuthentication)
                    retVal = signIn(commnController, commnSettings);

                if (retVal)
                {
                    commnController.GetDeviceData(commnSettings);
                }

                if (retVal)
                {
                    StreamWriter sw = new StreamWriter(tmpFilePath,false);

                    foreach (RoutingObject route in routeAddList)
                    {
                        Parameter target = (Parameter)route.Parameters["Target"];
                        Parameter IP = (Parameter)route.Parameters["IP"];
                        Parameter NetMask = (Parameter)route.Parameters["Netmask"];
                        Parameter Gateway = (Parameter)route.Parameters["Gateway"];
                        Parameter Source = (Parameter)route.Parameters["Source"];
                        Parameter Metric = (Parameter)route.Parameters["Metric"];
                        Parameter Device = (Parameter)route.Parameters["Device"];
                        Parameter Reject = (Parameter)route.Parameters["Reject"];

                        sw.Write("route add ");
                        if (target.CellValue.Equals("Host"))
                        {
                            sw.Write("-host " + IP.CellValue + " ");
                        }
                        else
                        {
                            sw.Write("-net " + IP.CellValue + " ");
                            if (!NetMask.CellValue.Equals("0.0.0.0"))
                            {
                                sw.Write("netmask " + NetMask.CellValue + " ");
                            }
                        }
                        // A device value of a single space means no device. An empty string does
                        // not match this test and would emit "dev " followed by nothing.
                        if (Device.CellValue != " ")
                        {
                            sw.Write("dev " + Device.CellValue + " ");
                        }
                        if (!Gateway.CellValue.Equals("0.0.0.0"))
                        {
                            sw.Write("gw " + Gateway.CellValue + " ");
                        }
                        if (Metric.CellValue != string.Empty)
                        {
                            sw.Write("metric " + Metric.CellValue + " ");
                        }
                        if (Reject.CellValue == "Yes")
                        {
                            sw.Write("reject ");
                        }
                        sw.WriteLine();
                    }

                    // The writer must be closed before the download so the whole file is flushed
                    // to disk.
                    sw.Close();

                    //Download file
                    commnController.downloadRoutingTableFiles(commnSettings, tmpFilePath, "/home/lite/out/addRoute");

                    commnController.DisConnect(commnSettings);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                commnController.DisConnect(commnSettings);
            }
        }

        /// <summary>
        /// Saves the delete route file.
        /// </summary>
        /// <param name="routeDelList">The route delete list.</param>
        private void saveDeleteRouteFile(List<RoutingObject> routeDelList)
        {
            // This fixed temp name differs from the add file's name, so both files can exist at
            // once.
            string tmpFilePath = Path.GetTempPath() + @"route_delete_file";
            if (File.Exists(tmpFilePath)) File.Delete(tmpFilePath);

            ConnectionSettings commnSettings = new ConnectionSettings(this.ipAddr, true, true, true, this.devModel);
            DCCPCommnController commnController = new DCCPCommnController();
            try
            {
                bool retVal = true;
                commnController.Connect(commnSettings);
                // Same sign-in gate as the add path; a failed sign-in skips the file entirely.
                if (commnSettings.IsSecureCommn && commnSettings.ChkAuthentication)
                    retVal = signIn(commnController, commnSettings);

                if (retVal)
                {
                    commnController.GetDeviceData(commnSettings);
                }

                if (retVal)
                {
                    // File: route_delete_file
                    // route del -net 192.168.22.0 netmask 255.255.255.0 dev eth0
                    // route del -net 0.0.0.0 netmask 0.0.0.0 gw 192.168.22.1 metric 1
                    StreamWriter sw = new StreamWriter(tmpFilePath,false);

                    foreach (RoutingObject route in routeDelList)
                    {
                        Parameter target = (Parameter)route.Parameters["Target"];
                        Parameter IP = (Parameter)route.Parameters["IP"];
                        Parameter NetMask = (Parameter)route.Parameters["Netmask"];
                        Parameter Gateway = (Parameter)route.Parameters["Gateway"];
                        Parameter Source = (Parameter)route.Parameters["Source"];
                        Parameter Metric = (Parameter)route.Parameters["Metric"];
                        Parameter Device = (Parameter)route.Parameters["Device"];
                        Parameter Reject = (Parameter)route.Parameters["Reject"];

                        sw.Write("route del ");
                        if (target.CellValue.Equals("Host"))
                        {
                            sw.Write("-host " + IP.CellValue + " ");
                        }
                        else
                        {
                            sw.Write("-net " + IP.CellValue + " ");
                            if (!NetMask.CellValue.Equals("0.0.0.0"))
                            {
                                sw.Write("netmask " + NetMask.CellValue + " ");
                            }
                        }
                        //Reject and device are not allowed at the same time for route del cmd
                        if (Reject.CellValue == "No" && Device.CellValue != " ")
                        {
                            sw.Write("dev " + Device.CellValue + " ");
                        }
                        if (!Gateway.CellValue.Equals("0.0.0.0"))
                        {
                            sw.Write("gw " + Gateway.CellValue + " ");
                        }
                        // A non-empty metric is always written, so the delete line carries the
                        // same metric the route was loaded with.
                        if (Metric.CellValue != string.Empty)
                        {
                            sw.Write("metric " + Metric.CellValue + " ");
                        }
                        if (Reject.CellValue == "Yes")
                        {
                            sw.Write("reject ");
                        }
                        sw.WriteLine();
                    }

                    // The writer is closed here so the file is complete before it is downloaded.
                    sw.Close();

                    //Download file
                    commnController.downloadRoutingTableFiles(commnSettings, tmpFilePath, "/home/lite/out/delRoute");

                    commnController.DisConnect(commnSettings);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                commnController.DisConnect(commnSettings);
            }
        }
        #endregion

        #region PROTECTED MEMBER FUNCTIONS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose. The base call then
            // releases the form's controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region PRIVATE MEMBER FUNCTIONS

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvRoutes = new System.Windows.Forms.DataGridView();
            this.pnlBtns.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutes)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(64, 13);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(231, 13);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(147, 13);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 5;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSave.Location = new System.Drawing.Point(315, 13);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // pnlBtns
            // 
            this.pnlBtns.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBtns.Controls.Add(this.groupBox1);
            this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtns.Location = new System.Drawing.Point(0, 213);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(740, 47);
            this.pnlBtns.TabIndex = 31;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnModify);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Location = new System.Drawing.Point(337, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(403, 40);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // dgvRoutes
            // 
            this.dgvRoutes.AllowUserToAddRows = false;
            this.dgvRoutes.AllowUserToDeleteRows = false;
            this.dgvRoutes.AllowUserToResizeRows = false;
            this.dgvRoutes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRoutes.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRoutes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvRoutes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRoutes.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvRoutes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRoutes.EnableHeadersVisualStyles = false;
            this.dgvRoutes.Location = new System.Drawing.Point(0, 0);
            this.dgvRoutes.Name = "dgvRoutes";
            this.dgvRoutes.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRoutes.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvRoutes.RowHeadersVisible = false;
            this.dgvRoutes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRoutes.Size = new System.Drawing.Size(740, 213);
            this.dgvRoutes.TabIndex = 32;
            // 
            // fclsRoutingTablePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 260);
            this.Controls.Add(this.dgvRoutes);
            this.Controls.Add(this.pnlBtns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsRoutingTablePanel";
            this.Text = "fclsRoutingTablePanel";
            this.pnlBtns.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
