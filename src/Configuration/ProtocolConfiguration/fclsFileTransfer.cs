/*
 * Builds a new file-transfer element for an IEC 61850 client station and lets the user pick its
 * FhTag from a drop-down. The choices are the disturbance recorder names from the station's SCL
 * file, minus the tags that the station's existing file transfers already use. ValidateElement
 * rejects an empty tag before the base checks run. HandToOwner passes the element to the owning
 * tab.
 */
using System;
using System.Collections.Generic;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.ProtocolConfiguration
{
    /// <summary>
    /// Adds a file-transfer tag to an IEC 61850 client station: the tag is picked from the
    /// disturbance recorder nodes of the station's SCL file that no tag uses yet; the new tag is
    /// handed to the file-transfer tab through AddFileTransfer.
    /// </summary>
    public class fclsFileTransfer : fclsElementDialog
    {
        private fclsFileTransferTab owner;

        /// <summary>
        /// The station must be an IEC61850ClientStation or the cast throws; the new element's
        /// number comes from GetNextFHTagNo.
        /// </summary>
        public fclsFileTransfer(fclsFileTransferTab owner, ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            this.owner = owner;
            IEC61850ClientStation clientStation = (IEC61850ClientStation)station;
            GenericObject fileTransfer = ObjectController.Instance().CreateFileTransfer(station.ProtocolType, station.GetNextFHTagNo());

            // Gathers the tags in use now: with transfers tagged A and B and recorders A, B and C
            // in the file, only C is offered.
            List<string> usedTags = new List<string>();
            foreach (GenericObject child in station.ChildList)
            {
                if (child is IEC61850ClientFileTransfer)
                    usedTags.Add(((Parameter)child.Parameters["FhTag"]).XmlInnerText);
            }
            Parameter tagParam = (Parameter)fileTransfer.Parameters["FhTag"];
            tagParam.DisplayControl = GridViewControlType.COMBOBOX;
            // Cleared so that only the free names computed below are offered.
            tagParam.DisplayList.Clear();
            foreach (string rdre in clientStation.GetAllRDREInFile())
            {
                if (!usedTags.Contains(rdre))
                    tagParam.DisplayList.Add(new ComboBoxRange(rdre, rdre));
            }
            // Only the tag and comments cells are made editable here.
            tagParam.IsCellEnabled = true;
            ((Parameter)fileTransfer.Parameters["Comments"]).IsCellEnabled = true;

            SetElement(protocolConfigCtrlr, station, fileTransfer, false);
        }

        protected override bool ValidateElement()
        {
            // The drop-down offers nothing when every recorder is taken, which leaves the tag
            // empty; such an element is stopped with a warning before the base checks.
            if (string.IsNullOrEmpty(((Parameter)element.Parameters["FhTag"]).XmlInnerText))
            {
                System.Windows.Forms.MessageBox.Show(Resource.rdre, Resource.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            return base.ValidateElement();
        }

        protected override void HandToOwner()
        {
            // Passes the new element to the tab that opened this dialog.
            owner.AddFileTransfer((IEC61850ClientFileTransfer)element);
        }
    }
}
