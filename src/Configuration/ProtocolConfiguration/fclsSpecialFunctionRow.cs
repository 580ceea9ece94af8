using System;
using System.Collections.Generic;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies a special function: the function, the point it is attached to and what
    /// triggers it. The point is picked from the configured profile rows, written as
    /// C(channel)N(station)R(row)O(offset) like the loaded ones; the function is saved under that
    /// point's row, and a new one is registered by its point and handed to the special-function
    /// panel through AddSFRow.
    /// </summary>
    public class fclsSpecialFunctionRow : fclsElementDialog
    {
        private fclsSpecialFunctionPanel owner;
        private Dictionary<string, Row> pointRows = new Dictionary<string, Row>();

        public fclsSpecialFunctionRow(fclsSpecialFunctionPanel owner, ProtocolConfigCtrlr protocolConfigCtrlr, Row currRow)
        {
            this.owner = owner;
            GenericObject specialFn = ObjectController.Instance().CreateSpecialFunctionsRow(owner.devCntrlr.DevID);
            FillPoints(protocolConfigCtrlr, (Parameter)specialFn.Parameters[SpecialFunction.P_OFFSETNUM]);
            SetElement(protocolConfigCtrlr, currRow, specialFn, false);
        }

        public fclsSpecialFunctionRow(fclsSpecialFunctionPanel owner, ProtocolConfigCtrlr protocolConfigCtrlr, SpecialFunction specialFn)
        {
            this.owner = owner;
            FillPoints(protocolConfigCtrlr, (Parameter)specialFn.Parameters[SpecialFunction.P_OFFSETNUM]);
            SetElement(protocolConfigCtrlr, specialFn.Parent, specialFn, true);
        }

        /// <summary>
        /// Offers every point of every profile row, the Global and Logic Engine masters left out
        /// as in the configured-row count.
        /// </summary>
        private void FillPoints(ProtocolConfigCtrlr protocolConfigCtrlr, Parameter offsetParam)
        {
            offsetParam.DisplayControl = GridViewControlType.COMBOBOX;
            offsetParam.DisplayList.Clear();
            offsetParam.IsCellEnabled = true;
            foreach (Station station in protocolConfigCtrlr.GetAllStations())
            {
                if (station.ProtocolType == ProtocolList.getProtocol("GlobalMaster")
                    || station.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                    continue;
                Channel channel = station.Parent as Channel;
                if (channel == null)
                    continue;
                foreach (GenericObject child in station.ChildList)
                {
                    if (child.ElementType != ElementType.ProfileRow || !(child is Row))
                        continue;
                    Row row = (Row)child;
                    int nPoints = 1;
                    if (row.Parameters.ContainsKey("NPOINTS"))
                        int.TryParse(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText, out nPoints);
                    for (int offset = 0; offset < nPoints; offset++)
                    {
                        string point = "C" + channel.ChannelNo + "N" + station.StationNo + "R" + row.RowNumber + "O" + offset;
                        pointRows[point] = row;
                        offsetParam.DisplayList.Add(new ComboBoxRange(point, point));
                    }
                }
            }
        }

        protected override bool ValidateElement()
        {
            string point = ((Parameter)element.Parameters[SpecialFunction.P_OFFSETNUM]).CellValue;
            if (string.IsNullOrEmpty(point) || !pointRows.ContainsKey(point))
            {
                System.Windows.Forms.MessageBox.Show(Resource.pleaseconfigureatleastonepointtoconfigurespecialfunctions, Resource.specialfunction,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            parentObj = pointRows[point];
            return base.ValidateElement();
        }

        protected override void HandToOwner()
        {
            string point = ((Parameter)element.Parameters[SpecialFunction.P_OFFSETNUM]).CellValue;
            owner.devCntrlr.addedSpFunctions[point] = (SpecialFunction)element;
            owner.AddSFRow((SpecialFunction)element);
        }
    }
}
