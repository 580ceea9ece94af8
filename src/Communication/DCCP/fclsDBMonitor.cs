/*
 * Runs a modeless monitor of the device's sync database. Start connects, asks for sign-in when the
 * link needs it, and sends START. It then reads the points once at once and again on every timer
 * tick. Stop, or closing the form, sends STOP and disconnects. conSett is the shared state: it is
 * non-null exactly while a session is open. Every button and tick handler goes through run, which
 * turns any exception into a status message, a closed link and a stopped form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// Sync DB monitor: starts the device's database monitor and reads its points every few
    /// seconds (one line a point, fields parted by tabs) until stopped. Opened modeless; while it
    /// is open the other device commands wait (CheckForTrafficMonitor).
    /// </summary>
    public class fclsDBMonitor : Form
    {
        private readonly Converter converter;
        private readonly DeviceController devCtrller;
        /// <summary>
        /// One controller serves every session the form opens; only the connection settings are
        /// made anew on each Start.
        /// </summary>
        private readonly DCCPCommnController dccpCtrlr = new DCCPCommnController();
        /// <summary>
        /// Null whenever no session is open; readDB and the closing handler test it before using
        /// the link.
        /// </summary>
        private ConnectionSettings conSett;
        internal TextBox txtIPAddress;
        internal Button btnStart;
        internal Button btnStop;
        internal Button btnRefresh;
        internal DataGridView dgvDB;
        internal Label lblStatus;
        internal Timer tmrRead;

        public fclsDBMonitor(Converter converter, DeviceController devCtrller)
        {
            this.converter = converter;
            this.devCtrller = devCtrller;
            txtIPAddress = new TextBox { Location = new Point(80, 12), Width = 140, Text = converter != null ? converter.GetLANIP() : string.Empty };
            btnStart = new Button { Text = "Start", Location = new Point(230, 10) };
            btnStop = new Button { Text = "Stop", Location = new Point(310, 10), Enabled = false };
            btnRefresh = new Button { Text = "Refresh", Location = new Point(390, 10), Enabled = false };
            dgvDB = new DataGridView { Location = new Point(12, 45), Size = new Size(560, 280), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            foreach (string col in new[] { "Point", "Value", "Quality", "Time" })
                dgvDB.Columns.Add(col, col);
            lblStatus = new Label { Location = new Point(12, 332), Size = new Size(560, 20) };
            // A read every 2000 ms, that is, every two seconds while running.
            tmrRead = new Timer { Interval = 2000 };
            btnStart.Click += (s, e) => run(() => start());
            btnStop.Click += (s, e) => run(() => stop());
            btnRefresh.Click += (s, e) => run(() => send(SYNCDB_FUNCTION_CODES.REFRESH));
            tmrRead.Tick += (s, e) => run(() => readDB());
            // On close, STOP is sent as a best effort and its failure is ignored, so the
            // disconnect still runs.
            FormClosing += (s, e) => { tmrRead.Stop(); if (conSett != null) { try { send(SYNCDB_FUNCTION_CODES.STOP); } catch (Exception) { } dccpCtrlr.DisConnect(conSett); } };
            Controls.AddRange(new Control[] { new Label { Text = "IP address", Location = new Point(12, 15), AutoSize = true }, txtIPAddress, btnStart, btnStop, btnRefresh, dgvDB, lblStatus });
            Text = "Sync DB monitor";
            ClientSize = new Size(585, 360);
        }

        /// <summary>
        /// Wraps every handler so that a failed command leaves a clean stopped state: the timer is
        /// halted, the link is closed, conSett is cleared and the Start button comes back.
        /// </summary>
        private void run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                tmrRead.Stop();
                lblStatus.Text = ex.Message;
                if (conSett != null)
                    dccpCtrlr.DisConnect(conSett);
                conSett = null;
                setRunning(false);
            }
        }

        /// <summary>
        /// The IP box is locked while running because the open session was built from its text.
        /// </summary>
        private void setRunning(bool running)
        {
            btnStart.Enabled = !running;
            btnStop.Enabled = btnRefresh.Enabled = running;
            txtIPAddress.Enabled = !running;
        }

        /// <summary>
        /// The function code goes out as the four bytes of an int, in the byte order of the
        /// machine, under the SYNCDB monitor button ID.
        /// </summary>
        private byte[] send(SYNCDB_FUNCTION_CODES code)
        {
            return dccpCtrlr.SendCommand(conSett, ButtonID.VELDARIO_SYNCDB_MONITOR, BitConverter.GetBytes((int)code));
        }

        private void start()
        {
            // The model is ConverterList.NULL when the form has no converter.
            conSett = new ConnectionSettings(txtIPAddress.Text, true, converter != null, true, converter != null ? converter.converterType : ConverterList.NULL);
            dccpCtrlr.Connect(conSett);
            if (conSett.IsSecureCommn && conSett.ChkAuthentication)
            {
                GeneralForms.fclsAuthenticate auth = new GeneralForms.fclsAuthenticate(conSett);
                // A cancelled sign-in closes the link and leaves the buttons in the stopped state.
                if (auth.ShowDialog() != DialogResult.OK)
                {
                    dccpCtrlr.DisConnect(conSett);
                    conSett = null;
                    return;
                }
            }
            // Device data is read before START, the same order RunOnDevice keeps.
            dccpCtrlr.GetDeviceData(conSett);
            send(SYNCDB_FUNCTION_CODES.START);
            setRunning(true);
            // The first read happens at once instead of waiting for the first tick two seconds
            // later.
            readDB();
            tmrRead.Start();
        }

        private void stop()
        {
            tmrRead.Stop();
            send(SYNCDB_FUNCTION_CODES.STOP);
            dccpCtrlr.DisConnect(conSett);
            conSett = null;
            setRunning(false);
            lblStatus.Text = "Stopped.";
        }

        private void readDB()
        {
            // Guards against a tick that arrives after Stop has cleared the session.
            if (conSett == null)
                return;
            // The reply is ASCII text with NUL padding trimmed; for example,
            // "P1\t5\tGood\t12:00\r\n" becomes one row: P1, 5, Good, 12:00.
            string text = Encoding.ASCII.GetString(send(SYNCDB_FUNCTION_CODES.READ_DB)).TrimEnd('\0');
            dgvDB.Rows.Clear();
            // Empty lines are dropped, and each line's trailing carriage return is removed before
            // it is split on tabs.
            foreach (string line in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                dgvDB.Rows.Add(line.TrimEnd('\r').Split('\t'));
            lblStatus.Text = "Read at " + DateTime.Now.ToLongTimeString();
        }
    }
}
