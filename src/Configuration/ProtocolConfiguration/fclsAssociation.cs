using System;
using System.Collections.Generic;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.ProtocolConfiguration
{
    /// <summary>
    /// Adds an association to a DLMS slave station; it is handed to the association tab through
    /// AddAssociation.
    /// </summary>
    public class fclsAssociation : fclsElementDialog
    {
        private fclsAssociationTab owner;

        public fclsAssociation(fclsAssociationTab owner, ProtocolConfigCtrlr protocolConfigCtrlr, Station station, ElementType elementType)
        {
            this.owner = owner;
            int noOfAssociations = 1;
            foreach (GenericObject child in station.ChildList)
            {
                if (child.ElementType == ElementType.Association)
                    noOfAssociations++;
            }
            GenericObject association = ObjectController.Instance().CreateAssociation(station.ProtocolType, station.GetNextAssociationNo(), noOfAssociations);
            // A new association takes its own short name and the association type of association 1.
            ((Parameter)association.Parameters["SNAME"]).CellValue = ((Parameter)association.Parameters["SNAME"]).XmlInnerText = ((DLMSSlaveStation)station).GetNextShortName();
            ((Parameter)association.Parameters["ASNTYPE"]).CellValue = "LN";
            ((Parameter)association.Parameters["ASNTYPE"]).XmlInnerText = "1";
            ((Parameter)association.Parameters["APCON"]).CellValue = "LN_NO_CIPHERING";
            ((Parameter)association.Parameters["APCON"]).XmlInnerText = "1";
            SetElement(protocolConfigCtrlr, station, association, false);
        }

        protected override void HandToOwner()
        {
            // Every object of the station gets the access rights of the new association, as the
            // delete path takes them away again.
            string strAssoc = "PERM" + ((DLMSSlaveAssociation)element).AsociationNo.ToString();
            foreach (GenericObject objChild in ((Station)parentObj).ChildList)
            {
                if (objChild.ElementType == ElementType.Object)
                {
                    ((DLMSSlaveObjects)objChild).AddPermForAddedAssociation((DLMSSlaveObjects)objChild, strAssoc);
                    protocolConfigCtrlr.SaveElement(objChild.Parent, objChild, true);
                }
            }
            // The station's association count is written back, as the delete path does.
            List<Parameter> affectedParameters;
            protocolConfigCtrlr.ModifyParameter(parentObj.Elementkey, (Parameter)parentObj.Parameters["NASCN"], ((DLMSSlaveStation)parentObj).noOfAssociations.ToString(), out affectedParameters, UpdateType.MODIFY);
            owner.AddAssociation((DLMSSlaveAssociation)element);
        }
    }
}
