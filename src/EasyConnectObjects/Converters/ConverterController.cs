/*
 * Maps a converter type to a new object of the matching converter class, through one shared
 * controller instance. Callers get the controller from Instance and then call CreateConverter with
 * a parent object, an enum value and a device ID. The chosen class's constructor does the rest of
 * the setup; in the converter classes shown here, that includes joining the parent's child list.
 * Several enum names lead to the same class, so aliases such as SYNC1000 and SYNC1000S2R1 give
 * identical kinds of object. A name with no matching case yields null.
 */
using EasyConnect.GlobalData;
using System;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// This file is created to encapsulate the functions related to each converter
    /// </summary>
    class ConverterController
    {
        /// <summary>
        /// Holds the single controller and stays null until the first call to Instance.
        /// </summary>
        private static ConverterController instance;

        /// <summary>
        /// Creates the controller on the first call and returns that same object on every later
        /// call, so all callers share one instance.
        /// </summary>
        public static ConverterController Instance()
        {
            if (instance == null)
            {
                instance = new ConverterController();
            }
            return instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain a controller.
        /// </summary>
        private ConverterController()
        {

        }

        /// <summary>
        /// Creates Converter Object
        /// </summary>
        /// <param name="parent">Parent Object</param>
        /// <param name="converterType">Converter Type</param>
        /// <param name="deviceID">Device ID</param>
        /// <returns>Converter Object</returns>
        public Converter CreateConverter(GenericObject parent, ConverterList converterType, string deviceID)
        {
            // Stays null when no case matches, and that null is what the caller receives for an
            // unlisted type.
            Converter converter = null;
            // Matches on the enum member's name, not its numeric value. A case label only works
            // while it spells an existing member name exactly; if a member is renamed, its branch
            // can no longer match and the call returns null.
            switch(converterType.ToString())
            {
                // Each branch passes parent and deviceID straight through; the converter
                // constructors use deviceID to build the element key.
                case "KSGL_S":
                    converter = new ConverterKSGLS(parent, deviceID);
                    break;
                case "KSGL_M":
                    converter = new ConverterKSGLM(parent, deviceID);
                    break;
                case "KSGLS1R1OEM":
                    converter = new ConverterKSGLS1R1OEM(parent, deviceID);
                    break;
                case "KSGLS2R1OEM":
                    converter = new ConverterKSGLS2R1OEM(parent, deviceID);
                    break;
                case "KSGL_P":
                    converter = new ConverterKSGLP(parent, deviceID);
                    break;
                case "KPG16":
                    converter = new ConverterKPG16(parent, deviceID);
                    break;
                // Stacked labels share one constructor: both SYNC1000S2R1 and SYNC1000 build a
                // SYNC1000S2R1 object. The same pattern groups the other aliases below.
                case "SYNC1000S2R1":
                case "SYNC1000":
                    converter = new SYNC1000S2R1(parent, deviceID);
                    break;
                case "SYNC2000S4R2":
                case "SYNC2021":
                    converter = new SYNC2000S4R2(parent, deviceID);
                    break;
                case "SYNC2000":
                case "SYNC2000S6R1":
                    converter = new SYNC2000S6R1(parent, deviceID);
                    break;
                case "SYNC2000S2R1":
                    converter = new SYNC2000S2R1(parent, deviceID);
                    break;
                case "SYNC2000S6F1":
                    converter = new SYNC2000S6F1(parent, deviceID);
                    break;
                case "SYNC3000S16F2":
                    converter = new SYNC3000S16F2(parent, deviceID);
                    break;
                case "SYNC3000S8R2":
                    converter = new SYNC3000S8R2(parent, deviceID);
                    break;
                case "SYNC3000S16R2":
                    converter = new SYNC3000S16R2(parent, deviceID);
                    break;
                case "SYNC3000S16R4":
                case "SYNC2041":
                    converter = new SYNC3000S16R4(parent, deviceID);
                    break;
                case "SYNC2000S2R1OEM":
                case "SYNCS2R1OEM":
                case "SYNC221":
                    converter = new SYNC2000S2R1OEM(parent, deviceID);
                    break;
                case "SYNC2000S4R1OEM":
                case "SYNCS4R1OEM":
                case "SYNC241":
                    converter = new SYNC2000S4R1OEM(parent, deviceID);
                    break;
                case "SYNC2000S4R2OEM":
                case "SYNC261":
                    converter = new SYNC2000S4R2OEM(parent, deviceID);
                    break;
                // Here the label and the class name differ: SYNC4000KPDCX builds a SYNC4111
                // object.
                case "SYNC4000KPDCX":
                    converter = new SYNC4111(parent, deviceID);
                    break;
                case "SYNC3000S12R6X":
                case "SYNC2051":
                    converter = new SYNC3000S12R6X(parent, deviceID);
                    break;
                case "SYNC2100S6R1":
                    converter = new SYNC2100S6R1(parent, deviceID);
                    break;
                case "SYNC3000S8R3":
                case "SYNC2031":
                    converter = new SYNC3000S8R3(parent, deviceID);
                    break;
                // Three names, SYNC4000, SYNC4000CCG and SYNC2061, all lead to the SYNC4000 class.
                case "SYNC4000":
                case "SYNC4000CCG":
                case "SYNC2061":
                    converter = new SYNC4000(parent, deviceID);
                    break;

                case "SYNC2000S1R1OEM":
                case "SYNCS1R1OEM":
                case "SYNC211":
                    converter = new SYNC2000S1R1OEM(parent, deviceID);
                    break;
                case "SYNC1711":
                    converter = new SYNC1711(parent, deviceID);
                    break;
                // SYNC3022 also answers to SYNC3000S12R6. SYNC3000S12R6X, SYNC3000S12R6PDC and
                // SYNC3000S12R6M2MGateway each have their own class, so the exact spelling decides
                // the result.
                case "SYNC3022":
                case "SYNC3000S12R6":
                    converter = new SYNC3022(parent, deviceID);
                    break;
                case "SYNC2101":
                    converter = new SYNC2101(parent, deviceID);
                    break;
                case "SYNC2101M1":
                    converter = new SYNC2101M1(parent, deviceID);
                    break;
                case "SYNC2101M2":
                    converter = new SYNC2101M2(parent, deviceID);
                    break;
                case "SYNC2101M6":
                    converter = new SYNC2101M6(parent, deviceID);
                    break;
                case "SYNC2101M7":
                    converter = new SYNC2101M7(parent, deviceID);
                    break;
                case "SYNC2111M2":
                    converter = new SYNC2111M2(parent, deviceID);
                    break;
                case "SYNC2111M3":
                    converter = new SYNC2111M3(parent, deviceID);
                    break;
                case "SYNC2111":
                    converter = new SYNC2111(parent, deviceID);
                    break;
                case "SYNC2121":
                    converter = new SYNC2121(parent, deviceID);
                    break;
                case "SYNC3000S12R4F1":
                    converter = new SYNC3000S12R4F1(parent, deviceID);
                    break;
                case "SYNC3000S12R2F2":
                    converter = new SYNC3000S12R2F2(parent, deviceID);
                    break;
                case "SYNC3000S12R4":
                    converter = new SYNC3000S12R4(parent, deviceID);
                    break;
                case "SYNC3000S12R2":
                    converter = new SYNC3000S12R2(parent, deviceID);
                    break;
                case "SYNC3000S12R6PDC":
                    converter = new SYNC3000S12R6PDC(parent, deviceID);
                    break;
                case "SYNC3000S12R6M2MGateway":
                    converter = new SYNC3000S12R6M2MGateway(parent, deviceID);
                    break;
                case "SYNC4021M2MGateway":
                    converter = new SYNC4021M2MGateway(parent, deviceID);
                    break;
                case "SYNC4000PDC":
                    converter = new SYNC4000PDC(parent, deviceID);
                    break;

                case "SYNC4000Cloud":
                    converter = new SYNC4000Cloud(parent, deviceID);
                    break;
                case "SYNC1811":
                    converter = new SYNC1811(parent, deviceID);
                    break;
                case "SYNC1911":
                    converter = new SYNC1911(parent, deviceID);
                    break;
                case "SYNC941":
                    converter = new SYNC941(parent, deviceID);
                    break;
                case "SYNC943":
                    converter = new SYNC943(parent, deviceID);
                    break;
                // The TestServer name builds an object of the testserver class.
                case "TestServer":
                    converter = new testserver(parent, deviceID);
                    break;

            }
            // Returns the new converter or null. Converters whose constructors add themselves to
            // parent's ChildList are already attached by the time they are returned.
            return converter;
        }
    }
}
