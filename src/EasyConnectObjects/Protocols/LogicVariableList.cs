/*
 * Builds one parameter per user variable reported by the parent converter. Each parameter takes
 * its attributes from a variable name and its row number.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System.Collections.Generic;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class LogicVariableList: GenericObject
    {
        /// <summary>
        /// Replaced in the constructor by the converter's dictionary, which has to be set before
        /// InitializeParameters runs.
        /// </summary>
        private Dictionary<string, int> useraddress = new Dictionary<string, int>();
        public LogicVariableList(Converter parent)
        {
            ElementType = ElementType.LogicVariableList;
            useraddress = parent.generateUserVariableName();
            InitializeParameters();
        }
        public override void InitializeParameters()
        {
            Parameter param;

            int count = 0;
            foreach (KeyValuePair<string,int> ky in useraddress)
            {
                param = new Parameter();
                // count is read before it is incremented, so the first entry gets XmlIndex 0 but
                // key LV1 and inner text 1.
                param.XmlIndex = count++;
                param.Key  = "LV" + count;
                param.CellValue = string.Empty;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.XmlInnerText = (count).ToString();
                if (ky.Key.Contains("_"))
                {
                    // Only the character right after the last underscore picks the attribute:
                    // "Pump_Q" gives Q, "Tank_Temp" gives T, and "A_x" or a name without an
                    // underscore gives V.
                    if (ky.Key[(ky.Key.LastIndexOf('_')+1)] == 'Q')
                    {
                        param.XmlAttributes.Add("Q", ky.Key.ToString());
                    }
                    else if (ky.Key[(ky.Key.LastIndexOf('_')+1)] == 'T')
                    {
                        param.XmlAttributes.Add("T", ky.Key.ToString());
                    }
                    else
                    {
                        param.XmlAttributes.Add("V", ky.Key.ToString());
                    }
                }
                else
                {
                    param.XmlAttributes.Add("V", ky.Key.ToString());
                }

                // The dictionary value becomes the Row attribute.
                param.XmlAttributes.Add("Row", ky.Value.ToString());
                
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);
            }
        }
    }
}
