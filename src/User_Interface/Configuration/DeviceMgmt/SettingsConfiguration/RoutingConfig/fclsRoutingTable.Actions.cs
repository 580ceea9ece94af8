using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EasyConnect.Communication.DCCP;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig
{
    /// <summary>
    /// The routing table as a dialog: the routes read from the device, edited through the routing
    /// pop-up, and sent back as route delete and add files on Save.
    /// </summary>
    public partial class fclsRoutingTable
    {
        private readonly List<RoutingObject> addedRouteList = new List<RoutingObject>();
        private readonly List<RoutingObject> deletedRouteList = new List<RoutingObject>();
        // The sign-in the connect form made, which the table's own connections reuse.
        private bool isAuthenticated;
        private string userName, password;

        public fclsRoutingTable(fclsRoutingConnect connectForm, ConverterList devmodel, string ip,
            bool isAuthenticated, string userName, string password)
            : this(devmodel, ip, isAuthenticated, userName, password)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "Routing Table";
            this.StartPosition = FormStartPosition.CenterScreen;
            btnAdd.Click += btnAdd_Click;
            btnModify.Click += btnModify_Click;
            btnDelete.Click += btnDelete_Click;
            btnSave.Click += btnSave_Click;
        }

        /// <summary>
        /// Signs a new connection of the table in: with the credentials of the connect form when it
        /// signed in, else through the sign-in dialog. False when the dialog is cancelled.
        /// </summary>
        private bool signIn(DCCPCommnController commnController, ConnectionSettings commnSettings)
        {
            if (isAuthenticated)
            {
                commnController.CheckForAuthentication(commnSettings, new DCCPCommnDefinitions.Authentication(0,
                    Encoding.ASCII.GetBytes(userName), Encoding.ASCII.GetBytes(password), 0, 0), false);
                return true;
            }
            return new fclsAuthenticate(commnSettings).ShowDialog() == DialogResult.OK;
        }

        private RoutingObject SelectedRoute()
        {
            return dgvRoutes.SelectedRows.Count == 0 ? null : (RoutingObject)dgvRoutes.SelectedRows[0].Tag;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int before = routingTableList.Count;
            new fclsRoutingPopUp(this).ShowDialog();
            // addRoute appends each route the pop-up accepts.
            for (int i = before; i < routingTableList.Count; i++)
                addedRouteList.Add(routingTableList[i]);
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            RoutingObject route = SelectedRoute();
            if (route != null)
                new fclsRoutingPopUp(this, ref route).ShowDialog();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RoutingObject route = SelectedRoute();
            if (route == null)
                return;
            ((Parameter)route.Parameters["Status"]).CellValue = "Deleted";
            routingTableList.Remove(route);
            // A route added in this session was never sent, so it is only dropped.
            if (!addedRouteList.Remove(route))
                deletedRouteList.Add(route);
            dgvRoutes.Rows.Remove(dgvRoutes.SelectedRows[0]);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A modified route is deleted in its stored form and added again in its new form.
            List<RoutingObject> deleteList = new List<RoutingObject>(deletedRouteList);
            deleteList.AddRange(modifiedRouteList);
            List<RoutingObject> addList = new List<RoutingObject>(addedRouteList);
            foreach (RoutingObject route in routingTableList)
                if (((Parameter)route.Parameters["Status"]).CellValue == "Modified" && !addList.Contains(route))
                    addList.Add(route);
            if (deleteList.Count > 0)
                saveDeleteRouteFile(deleteList);
            if (addList.Count > 0)
                saveAddRouteFile(addList);
            deletedRouteList.Clear();
            modifiedRouteList.Clear();
            addedRouteList.Clear();
            this.Close();
        }
    }
}
