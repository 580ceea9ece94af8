/*
 * Builds element keys by joining fields with '$' and parses fields back out of them by splitting
 * on the same character. Every CreateKey overload draws its number from one static counter, so
 * keys made by different overloads share a single numbering. A Configuration key resets that
 * counter first. The parsers read field 0 (element type) or field 1 (converter or protocol), and
 * fall back to a NULL value whenever parsing throws.
 */
using System;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// This class creates element keys and parses information out of them
    /// </summary>
    public class KeyGenerator
    {
        /// <summary>
        /// Shared by all CreateKey overloads and post-incremented, so each key takes the current
        /// value and the next key gets one more.
        /// </summary>
        static long keyIndex = 1;

        private const char sepDollar = '$';
        private const char sepHash = '#';

        private const string Device = "Device";

        public static string CreateKey(ElementType elementType)
        {
            string elementKey = string.Empty;

            switch (elementType)
            {
                // No more Keys for Functions
                case ElementType.Configuration:
                    // The reset means every Configuration key is "Configuration$1", and the key
                    // created after it gets 2.
                    keyIndex = 1;
                    elementKey = Convert.ToString(elementType) + sepDollar + keyIndex++;
                    break;


                case ElementType.Devices:
                case ElementType.NetworkDesign:
                // Any other element type matches no case, so the result is an empty string and the
                // counter is left unchanged.
                case ElementType.SpecialFunction:

                    elementKey = Convert.ToString(elementType) + sepDollar + keyIndex++;
                    break;
            }
            return (elementKey);
        }


        public static string CreateKey(ElementType elementType, ConverterList converterType, string deviceID)
        {
            string elementKey = string.Empty;
            switch (elementType)
            {
                case ElementType.Converter:

                    // Example: with the counter at 5 and deviceID "D1", this gives
                    // "Converter$<converterType>$5$D1". Other element types give an empty string.
                    elementKey = Convert.ToString(elementType) + sepDollar + converterType + sepDollar + keyIndex++ + sepDollar + deviceID;
                    break;

                case ElementType.TestServer:

                    elementKey = Convert.ToString(elementType) + sepDollar + "TestServer" + sepDollar + keyIndex++ + sepDollar + deviceID;
                    break;
            }
            return (elementKey);
        }

        public static string CreateKey(ElementType elementType, string deviceID)
        {
            string elementKey = string.Empty;

            // There is no middle field here, so field 1 holds the counter, unlike converter and
            // protocol keys.
            elementKey = Convert.ToString(elementType) + sepDollar + keyIndex++ + sepDollar + deviceID;
            return (elementKey);
        }

        /// <summary>
        /// Parse the DeviceID from the given Device Key
        /// </summary>
        /// <param name="elemKey">Device Key</param>
        /// <returns>Returns the DeviceID Parsed from the given key. Returns an empty string if given key is not a device key</returns>
        public static string GetDeviceID(string elemKey)
        {
            string deviceID = string.Empty;

            try
            {
                // A null key throws inside the try and yields an empty string. Only keys
                // containing "Device#" are read.
                if (elemKey.Contains(Device + sepHash))
                {
                    // Takes the text after the last '$'. For example, "Devices$7$Device#3" gives
                    // "Device#3".
                    deviceID = elemKey.Substring(elemKey.LastIndexOf(sepDollar) + 1);
                }
            }
            catch (Exception)
            {
                deviceID = string.Empty;
            }
            return deviceID;
        }

        public static string CreateKey(ElementType elementType, string protocolType, string deviceID)
        {
            string elementKey = string.Empty;

            elementKey = Convert.ToString(elementType) + sepDollar + Convert.ToString(protocolType) + sepDollar + keyIndex++ + sepDollar + deviceID;
            return (elementKey);
        }

        public static ConverterList GetConverter(string converterKey)
        {
            ConverterList retVal = ConverterList.NULL;

            try
            {
                string[] tmpKey = converterKey.Split(new char[] { KeyGenerator.sepDollar });
                // Field 1 is the converter type in converter keys. A missing field, an unknown
                // name or a null key throws, and the catch turns that into NULL.
                retVal = (ConverterList)Enum.Parse(typeof(ConverterList), tmpKey[1]);
            }
            catch (Exception)
            {
                retVal = ConverterList.NULL;
            }

            return (retVal);
        }

        public static string GetProtocol(string elementKey)
        {
            string retVal = ProtocolList.getProtocol("NULL").ToString();

            try
            {
                string[] tmpKey = elementKey.Split(new char[] { KeyGenerator.sepDollar });
                // The second '$'-separated field is passed through. If there is no such field, the
                // catch returns the NULL protocol.
                retVal = ProtocolList.getProtocol(tmpKey[1]);
            }
            catch (Exception)
            {
                retVal = ProtocolList.getProtocol("NULL").ToString();
            }

            return (retVal);
        }

        public static ElementType GetElementType(string elementKey)
        {
            ElementType elementType = ElementType.NULL;

            try
            {
                string[] tmpKey = elementKey.Split(new char[] { KeyGenerator.sepDollar });
                // Field 0 is the enum name as written by Convert.ToString. The match is
                // case-sensitive, so an unknown or differently cased name becomes NULL.
                elementType = (ElementType)Enum.Parse(typeof(ElementType), tmpKey[0]);
            }
            catch (Exception)
            {
                elementType = ElementType.NULL;
            }

            return (elementType);
        }
    }
}
