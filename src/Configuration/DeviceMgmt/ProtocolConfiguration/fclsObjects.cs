/*
 * Builds the element that the shared element dialog edits, then hands the finished element back to
 * the objects tab. A new SAP entry is numbered by the parent object's GetNextSAPNo. A new object
 * is numbered by the station's GetNextObjectNo, is given the count of the station's association
 * children, and has its SNAME parameter preset to the station's next short name. The second
 * constructor edits an existing element under its own parent, or under the station when it has
 * none. HandToOwner chooses the tab method by the element's runtime type.
 */
using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds a DLMS slave object under the station or a SAP entry under an object, or modifies a
    /// SAP entry; a new one is handed to the objects tab through AddObject or AddCaptureSAPObject.
    /// </summary>
    public class fclsObjects : fclsElementDialog
    {
        private fclsObjectsTab owner;

        public fclsObjects(fclsObjectsTab owner, ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject parent, ElementType elementType)
        {
            this.owner = owner;
            GenericObject newElement;
            if (elementType == ElementType.Sap)
            {
                newElement = ObjectController.Instance().CreateSAPObject(parent.ProtocolType, ((DLMSSlaveObjects)parent).GetNextSAPNo());
            }
            else
            {
                Station station = (Station)parent;
                // Only direct children of type Association are counted, so a station without any
                // passes 0 to CreateObject.
                int noOfAssociations = 0;
                foreach (GenericObject child in station.ChildList)
                {
                    if (child.ElementType == ElementType.Association)
                        noOfAssociations++;
                }
                newElement = ObjectController.Instance().CreateObject(station, station.ProtocolType, station.GetNextObjectNo(), noOfAssociations);
                ((Parameter)newElement.Parameters["SNAME"]).CellValue = ((Parameter)newElement.Parameters["SNAME"]).XmlInnerText = ((DLMSSlaveStation)station).GetNextShortName();
            }
            // The last argument is false here for a new element and true in the other constructor
            // for an existing one.
            SetElement(protocolConfigCtrlr, parent, newElement, false);
        }

        public fclsObjects(fclsObjectsTab owner, ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject station, GenericObject element)
        {
            this.owner = owner;
            // An element without a parent is placed under the station that was passed in.
            SetElement(protocolConfigCtrlr, element.Parent ?? station, element, true);
        }

        protected override void HandToOwner()
        {
            // Anything that is not a DLMSSlaveObjects, such as a SAP entry, goes to
            // AddCaptureSAPObject.
            if (element is DLMSSlaveObjects)
                owner.AddObject((DLMSSlaveObjects)element);
            else
                owner.AddCaptureSAPObject(element);
        }
    }
}
