/*
 * Static helpers that check user-entered converter settings, convert between hex text, bytes and
 * characters, and build binary memory images for a device. fillParamFile and fillLicFile both
 * write into a shared memDict: a dictionary keyed by a four-digit hex row address that steps by 16
 * ("0000", "0010", …), where each row maps a single hex column digit "0"–"F" to a hex byte string.
 * writeAddr and the loops in fillLicFile place bytes into it, moving to the next row after column
 * F. Both fill methods then write memDict.Count rows of 16 bytes each to a binary file, so memDict
 * must already hold every row from "0000" upward with all 16 columns. The CSV helpers create and
 * rewrite a parameter table whose first field is the name and whose fourth field is the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Text;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using EasyConnect.EasyConnectObjects;
namespace EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration
{
    class dataHandler
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger("");
        //Method to convert a Hex String to Byte Array
        public static byte[] StringToByteArray(String hex)
        {
            // Each even index starts a two-character slice that is parsed as one hex byte, so
            // "0A1B" gives {0x0A, 0x1B}. An empty string gives an empty array. An odd length makes
            // the last Substring throw, and non-hex characters make Convert.ToByte throw.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        //To check whether input is a valid long integer.(max value is 4 byte)
        public static bool isValidNumber(string value)
        {
            bool result = true;
            long l;
            // Anything that fits in a long, with an optional sign, passes this check. Callers that
            // need a narrower range test it afterwards, as validateParams does for PAN ID and
            // Channel ID.
            if (!long.TryParse(value, out l))
            {
                return false;
            }
            return result;
        }

        //Method to convert a string of ASCII hex pairs to text
        public static string GetStringFromAsciiHex(string input)
        {
            // Each output byte needs two hex characters, so an odd length is rejected before any
            // parsing. For example, "4142" becomes bytes 0x41 0x42 and returns "AB".
            // Encoding.ASCII turns bytes above 0x7F into '?'.
            if (input.Length % 2 != 0)
                throw new ArgumentException("input");
            byte[] bytes = new byte[input.Length / 2];
            for (int i = 0; i < input.Length; i += 2)
            {
                string hexPair = input.Substring(i, 2);
                bytes[i / 2] = Convert.ToByte(hexPair, 16);
            }
            return Encoding.ASCII.GetString(bytes);
        }

        //Method to CRC for a HEX string
        public static string getCRC(string str1, bool isHEX)
        {
            // Spaces are removed first, so "00 01" is hashed the same as "0001".
            string hexString = str1.Replace(" ", "");
            if (!isHEX)
            {
                // With isHEX false, text that parses as a number is taken as decimal and rewritten
                // as hex. Text that does not parse falls through unchanged and is hashed as hex.
                if (dataHandler.isValidNumber(hexString))
                {
                    // Convert.ToInt32 throws OverflowException for values that fit a long but not
                    // an int. For example, "255" becomes "FF" and "10" becomes "A", and the
                    // padding below turns "A" into "0A" so StringToByteArray gets whole bytes.
                    hexString = Convert.ToInt32(hexString).ToString("X");
                    if (hexString.Length % 2 != 0)
                    {
                        hexString = "0" + hexString;
                    }
                }
            }
            byte[] str = StringToByteArray(hexString);
            // CRC-16 over the raw bytes with seed 0xBEEF. The result is padded to four hex digits,
            // so a CRC of 0x00AB comes back as "00AB" and is written
            // as two bytes.
            ushort crc = Crc16.crc16_data(str, 0xBEEF);
            string crcVal = crc.ToString("X4");
            if (crcVal.Length % 2 != 0)
            {
                crcVal = "0" + crcVal;
            }
            return crcVal;
        }

        //To check whether input is a valid MAC address
        public static bool checkMACAddress(string input)
        {
            // Matches exactly eight colon-separated two-digit hex bytes, such as
            // "00:11:22:33:44:55:66:77", in either letter case. Six-byte addresses and dash
            // separators fail.
            Regex checker = new Regex(@"^[0-9a-fA-F]{2}(((:[0-9a-fA-F]{2}){7})|((:[0-9a-fA-F]{2}){7}))$");
            if (checker.IsMatch(input))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //To increment the MAC ID by 1 and return
        public static string incrementMAC(string currentMAC)
        {
            // The input must have eight colon-separated parts, as checkMACAddress requires, or the
            // rebuild loop below indexes past the array. The increment carries across bytes, so
            // "…:00:FF" becomes "…:01:00".
            string macIncrementedValue = string.Empty;
            string[] arrMAC = currentMAC.Split(':');
            macIncrement(arrMAC, 7);
            macIncrementedValue = arrMAC[0].ToString();
            for (int i = 1; i < 8; i++)
            {
                macIncrementedValue = macIncrementedValue + ":" + arrMAC[i];
            }
            return macIncrementedValue;
        }

        //Main MAC Increment Method
        public static string[] macIncrement(string[] val, int index)
        {
            long result = 0;
            // val[index] is read as hex. A part that does not parse leaves result at 0, so that
            // byte becomes "01". The array is changed in place, and the same array is returned.
            long.TryParse(val[index], System.Globalization.NumberStyles.HexNumber, null, out result);
            result++;
            string output = result.ToString("X");
            // Reaching 0x100 means the byte overflowed. It is reset to "00" and one is carried
            // into the byte to its left by recursion. If every byte is "FF", the carry reaches
            // index -1 and throws IndexOutOfRangeException.
            if (output == "100")
            {
                val[index] = "00";
                macIncrement(val, index - 1);
            }
            else
            {
                // Single-digit results are padded so every part stays two characters: "09" + 1
                // gives "A", which is stored as "0A".
                if (output.Length == 1)
                {
                    output = "0" + output;
                }
                val[index] = output;
            }
            return val;
        }

        /// <summary>
        /// Wraps the program and its arguments in single quotes, adding the arguments after a space
        /// only when there are any. For example, ("tool.exe", "-r") gives "'tool.exe -r'" for the
        /// error text in readFromChipset.
        /// </summary>
        public static String Format(string filename, string arguments)
        {
            return "'" + filename + ((string.IsNullOrEmpty(arguments)) ? string.Empty : " " + arguments) + "'";
        }

        /// <summary>
        /// Reverses the byte order of the first eight hex characters: "12345678" becomes
        /// "78563412". Shorter input throws, and anything after the eighth character is dropped.
        /// </summary>
        public static string Reverse(string text)
        {
            //Convert to little Endian
            string littleEndianValue = text.Substring(6, 2) + text.Substring(4, 2) + text.Substring(2, 2) + text.Substring(0, 2);
            return littleEndianValue;
        }

        /// <summary>
        /// Swaps the two bytes of a four-digit hex string so 16-bit values are stored low byte
        /// first. For example, 43981 → "ABCD" → "CDAB", which writeAddr then stores as CD followed
        /// by AB.
        /// </summary>
        public static string Reverse4(string text)
        {
            //Convert to little Endian
            string littleEndianValue = text.Substring(2, 2) + text.Substring(0, 2);
            return littleEndianValue;
        }

        //To check whether the LinkKey entered by the user is valid.
        public static bool IsValidUpdateKey(string updateKey)
        {
            string hexpair = string.Empty;
            bool isZeroString = true;
            bool result = true;
            // The key is read two characters at a time, so an odd length makes the last Substring
            // throw. An empty string skips the loop and is rejected below because isZeroString
            // stays true.
            for (int index = 0; index < updateKey.Length; index = index + 2)
            {
                hexpair = updateKey.Substring(index, 2);
                if (hexpair != "00")
                {
                    isZeroString = false;
                }
                long n;
                // The first pair that is not hex ends the check with false, before the all-zero
                // test is reached.
                result = long.TryParse(hexpair, System.Globalization.NumberStyles.HexNumber, null, out n);

                if (result == false)
                {
                    return false;
                }
            }

            //return error if the value enetered entirely consists of zeros.
            if (isZeroString)
            {
                return false;
            }
            else
            {
                return result;
            }
        }

        //To validate the parameters entered by the user
        public static bool validateParams(string paramName, string value)
        {
            // Each failed check shows an error box and returns false at once. Parameter names not
            // handled below pass unchanged as true.
            bool result = true;
            switch (paramName)
            {
                case "Link Key":
                    {
                        // Only this local copy loses its spaces; the caller's string keeps them.
                        // Thirty-two hex digits make 16 bytes, as in the default "00 01 … 0E 01"
                        // row written by createCSVFile.
                        value = value.Replace(" ", string.Empty);
                        if (value.Length != 32)
                        {
                            result = false;
                            KryptonMessageBox.Show("Enter a valid 16 byte Link Key.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return result;
                        }
                        result = dataHandler.IsValidUpdateKey(value);
                        if (result == false)
                        {
                            KryptonMessageBox.Show("Enter a valid 16 byte Link Key.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return result;
                        }
                        break;
                    }
                case "PAN ID":
                    {
                        if (!dataHandler.isValidNumber(value))
                        {
                            KryptonMessageBox.Show("Enter valid integer value(1 – 65534) for PAN ID.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // isValidNumber has already passed, so Convert.ToInt64 cannot throw here.
                        // The value is then held to 1–65534.
                        result = Convert.ToInt64(value) >= 1 && Convert.ToInt64(value) <= 65534;
                        if (result == false)
                        {
                            KryptonMessageBox.Show("Enter integer value(1 – 65534) for PAN ID.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return result;
                        }
                        break;
                    }
                case "Channel ID":
                    {
                        if (!dataHandler.isValidNumber(value))
                        {
                            KryptonMessageBox.Show("Enter valid integer value(0 – 8) for Channel ID.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // Same two-step check as PAN ID, with the range 0–8.
                        result = Convert.ToInt64(value) >= 0 && Convert.ToInt64(value) <= 8;
                        if (result == false)
                        {
                            KryptonMessageBox.Show("Enter integer value(0 – 8) for Channel ID.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return result;
                        }
                        break;
                    }
            }

            // This check matches any name that contains the phrase, which is why it runs outside
            // the switch. The length is counted in characters, and fillParamFile writes one byte
            // per character for these names.
            if (paramName.Contains("Secret for Association"))
            {
                if (value.Length > 12)
                {
                    result = false;
                    KryptonMessageBox.Show("A maximum of 12 characters supported for Secret.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return result;
                }
            }
            return result;
        }

        //To validate the values of Firmware.bin,Bootloader.bin and config file used by the user.
        public static bool validateValues(string folderPath)
        {
            // firmware.bin must be directly in folderPath. bootloader.bin is looked for first in
            // the "437" subfolder and then in "436". A missing file stops the check with an error
            // box before any size is read.
            bool result = true;
            string fwFileName = folderPath + @"\firmware.bin";
            if (!File.Exists(fwFileName))
            {
                result = false;
                KryptonMessageBox.Show("No file named firmware.bin in the selected location.Please select the correct location.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return result;
            }

            FileInfo fwFileInfo = new FileInfo(fwFileName);
            long fwLength = fwFileInfo.Length;

            string blFileName = folderPath + @"\437\bootloader.bin";
            string blFileName1 = folderPath + @"\436\bootloader.bin";
            long blLength;
            if (!File.Exists(blFileName))
            {
                if (!File.Exists(blFileName1))
                {
                    result = false;
                    KryptonMessageBox.Show("No file named bootLoader.bin in the selected location.Please select the correct location.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return result;
                }
                FileInfo blFileInfo = new FileInfo(blFileName1);
                blLength = blFileInfo.Length;
            }
            else
            {
                FileInfo blFileInfo = new FileInfo(blFileName);
                blLength = blFileInfo.Length;
            }

            // Both sizes are logged before the limits are checked, so the log shows the sizes even
            // when validation fails.
            logToFile("Firmware file size in bytes is " + fwLength.ToString());
            logToFile("Bootloader file size in bytes is " + blLength.ToString());

            // The firmware limit is 262144 bytes (256 × 1024) and the bootloader limit is 4096.
            // The firmware is checked first, so when both are too large only the firmware message
            // appears.
            if (fwLength > 262144)
            {
                result = false;
                KryptonMessageBox.Show("Firware File size cannot exceed 256K.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return result;
            }
            else if (blLength > 4096)
            {
                result = false;
                KryptonMessageBox.Show("Bootloader File size cannot exceed 4K.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return result;
            }
            return result;
        }

        public static void logToFile(string logEntry)
        {
            // An entry of one character is logged as an empty line, and a null entry throws.
            if (logEntry.Length > 1)
            {
                log.Info(logEntry);
            }
            else
            {
                log.Info("");
            }
        }

        //To create an empty csv file with the initial set of values.
        public static void createCSVFile(string filePath)
        {
            // An existing file is left as it is. Each row holds name, address, size and value, and
            // saveFile later replaces the fourth field.
            if (!File.Exists(filePath))
            {
                List<string[]> outputCSV = new List<string[]>();
                //add Mac ID to List
                outputCSV.Add(new string[] { "Start MAC", "00:00:00:00:00:00:00:01", "FF:FF:FF:FF:FF:FF:FF:FF", "100" });
                //Add PAN ID to list.
                outputCSV.Add(new string[] { "PAN ID", "0x08081808", "2", "43981" });
                //Add Serial ID to list.
                outputCSV.Add(new string[] { "Serial Number", "0x0808180E", "4", "0" });
                //Add Link Key to the list
                outputCSV.Add(new string[] { "Link Key", "0x08081812", "32", "00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 01" });
                //Add Channel ID to list.
                outputCSV.Add(new string[] { "Channel ID", "0x08081824", "1", "1" });

                // File.Create makes the empty file, and its handle is closed at once so
                // AppendAllText can open it again. Fields are joined with commas and are not
                // quoted, so no default value may contain a comma.
                File.Create(filePath).Close();
                //write to csv
                string delimiter = ",";
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < outputCSV.Count; i++)
                {
                    builder.AppendLine(string.Join(delimiter, outputCSV[i]));
                }
                File.AppendAllText(filePath, builder.ToString());
            }
        }

        //Used to get the hex memory location value using the input given.
        public static string getMemoryLocation(int num)
        {
            // Each step of num moves the address by 12. For example, num = 2 gives 0x08081C60 + 24
            // = 0x08081C78. "X" formatting drops the leading zero ("8081C78"), and the "0X0"
            // prefix puts it back, giving "0X08081C78".
            int addrMemLocations = 0X08081C60;
            addrMemLocations += (12 * num);
            string memLocExternal = addrMemLocations.ToString("X");
            return "0X0" + memLocExternal;
        }

        //Used to get the hex value for the next location.
        public static string getNextMemoryLocation(string hexNumber, int num)
        {
            //1. Remove the 0x, and convert to an integer.
            string tempVal = hexNumber.ToUpper().Replace("0X", string.Empty);
            // ToUpper lets both "0x" and "0X" prefixes be removed. A string that fails to parse
            // leaves result at 0, so the output is just num in hex.
            int result = 0;
            int.TryParse(tempVal, System.Globalization.NumberStyles.HexNumber, null, out result);

            //2. add the given number.
            result += num;

            // For example, "0x08081808" with num 4 gives 0x0808180C. This is formatted as
            // "808180C" and returned as "0X0808180C".
            string memLocExternal = result.ToString("X");
            return "0X0" + memLocExternal;
        }

        //Used to get the hex value for the next location.
        public static string getNextMemoryLocation(string hexNumber, string stringNum)
        {
            //1. Remove the 0x, and convert to an integer.
            string tempVal = hexNumber.ToUpper().Replace("0X", string.Empty);
            string stringVal = stringNum.ToUpper().Replace("0X", string.Empty);
            int result = 0;
            int.TryParse(tempVal, System.Globalization.NumberStyles.HexNumber, null, out result);
            int val = 0;
            // Unlike the int overload, the offset is parsed as hex too, so "10" adds sixteen. For
            // example, "0x08081808" plus "0x10" returns "0X08081818". An offset that fails to
            // parse adds 0.
            int.TryParse(stringVal, System.Globalization.NumberStyles.HexNumber, null, out val);

            //2. add the given number.
            result += val;

            string memLocExternal = result.ToString("X");
            return "0X0" + memLocExternal;
        }

        #region Read From ChipSet...O
        //Function to read the current params from the chipset and return the output of the operation
        public static string readFromChipset(string prFileName, string prArgs)
        {
            // Runs the program hidden and without the shell, which is required for redirecting its
            // output. The caller gets back the complete standard output as text.
            Process process = new Process();
            process.StartInfo.FileName = prFileName;
            process.StartInfo.Arguments = prArgs;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.UseShellExecute = false; // Do not use OS shell
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.RedirectStandardOutput = true;
            var stdOutput = new StringBuilder();
            process.OutputDataReceived += (sender, args) => stdOutput.Append(args.Data);
            string stdOut = string.Empty;
            string stdErr = null;
            try
            {
                process.Start();
                using (var outp = process.StandardOutput)
                {
                    // Standard output is read to the end before standard error is read. The
                    // returned text is exactly this stdOut string.
                    stdOut = outp.ReadToEnd();
                }
                // Output containing this phrase is turned into an exception even though the
                // process itself started without error.
                if (stdOut.Contains("Unable to connect"))
                    throw new Exception("Unable to connect to ST Link.\nPlease make sure the device is connected and not being used by any other ST Link application.");
                stdOutput.Append(stdOut);
                stdErr = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return stdOut;
            }
            catch (Exception e)
            {
                // Every failure, including a failed Start and the connection message above, is
                // rethrown with the quoted command line in front and the original exception kept
                // as InnerException.
                throw new Exception("Error while executing " + Format(prFileName, prArgs) + ": " + e.Message, e);
            }
        }
        #endregion

        #region Param File
        //To create the param file with the values entered by the user.
        public static void fillParamFile(string filePath, string macInput, List<Dictionary<string, string>> listDict, API_TYPE apiType, Dictionary<string, Dictionary<string, string>> memDict)
        {
            // listDict must hold three dictionaries in this order: parameter name to address,
            // values written for every API type, and values whose handling depends on apiType.
            // Every key looked up below must exist in the address dictionary, or a
            // KeyNotFoundException stops the write before the file is touched.
            Dictionary<string, string> memLocationDict = listDict[0];
            Dictionary<string, string> outputDict = listDict[1];
            Dictionary<string, string> inputDict = listDict[2];
            // With separators removed, the MAC must keep at least 16 hex digits. The first eight
            // go to MACMSB and the next eight to MACLSB.
            macInput = macInput.Replace(" ", "").Replace(":", "").Replace("-", "");

            int hexVal = int.Parse(memLocationDict["MACMSB"].Substring(2), System.Globalization.NumberStyles.HexNumber);
            string numToStart = memLocationDict["MACMSB"].Substring(memLocationDict["MACMSB"].Length - 1).ToUpper();
            // Splits an address string into a row prefix and a starting column. For example,
            // "0x6A4" becomes "006A4"; the last digit "4" is the column and "006A" is passed on.
            // writeAddr then turns "006A" into row "06A0".
            string HexVal = memLocationDict["MACMSB"].Replace("x", "0").Substring(0, memLocationDict["MACMSB"].Length - 1);
            string first = macInput.Substring(0, 8);
            writeAddr(HexVal, numToStart, first, 0, memDict);

            hexVal = int.Parse(memLocationDict["MACLSB"].Substring(2), System.Globalization.NumberStyles.HexNumber);
            numToStart = memLocationDict["MACLSB"].Substring(memLocationDict["MACLSB"].Length - 1).ToUpper();
            HexVal = memLocationDict["MACLSB"].Replace("x", "0").Substring(0, memLocationDict["MACLSB"].Length - 1);
            string second = macInput.Substring(8, 8);
            writeAddr(HexVal, numToStart, second, 0, memDict);

            foreach (KeyValuePair<string, string> item in outputDict)
            {
                hexVal = int.Parse(memLocationDict[item.Key].Substring(2), System.Globalization.NumberStyles.HexNumber);
                numToStart = memLocationDict[item.Key].Substring(memLocationDict[item.Key].Length - 1).ToUpper();
                HexVal = memLocationDict[item.Key].Replace("x", "0").Substring(0, memLocationDict[item.Key].Length - 1);
                string hexString;
                int value;
                switch (item.Key)
                {
                    // The key is written as 16 hex bytes. Its CRC then goes to row 06A0, starting
                    // at column 4. A 32-digit key never fits in a long, so getCRC hashes it as hex
                    // even though isHEX is false.
                    case "LINKKEY":
                        hexString = item.Value.Replace(" ", "");
                        writeAddr(HexVal, numToStart, hexString, 0, memDict);
                        string linkKeyCRC = getCRC(hexString, false);
                        writeAddr("06A", "4", linkKeyCRC, 0, memDict);
                        break;
                    case "PANID":
                    case "PANSIZE":
                    case "BCASTINTRVL":
                    case "BCASTDINTRVL":
                    case "CHMASKBCAST":
                    case "CHMASKUCAST":
                        // These values are read as decimal and stored as two bytes, low byte
                        // first. Values above 65535 format to more than four hex digits, and
                        // Reverse4 only looks at the first four.
                        value = Convert.ToInt32(item.Value.Replace(" ", ""));
                        writeAddr(HexVal, numToStart, Reverse4(value.ToString("X4")), 0, memDict);

                        #region Calc MAC Csum for PanID
                        // The PAN ID CRC covers the same low-byte-first bytes that were just
                        // written, for example CD AB for 43981. It is stored at row 06A0, column
                        // 8.
                        if (item.Key == "PANID")
                        {
                            string CRCh = dataHandler.getCRC(Reverse4(value.ToString("X4")), true);
                            writeAddr("06A", "8", CRCh, 0, memDict);
                        }
                        #endregion
                        break;
                    case "NETNAME":
                        hexString = item.Value;
                        // Write type 1 stores one byte per character code, so the name is written
                        // as text rather than parsed as hex.
                        writeAddr(HexVal, numToStart, hexString, 1, memDict);
                        break;
                    case "CHNNO":
                        // The channel text is written as hex pairs. Its CRC goes to row 06A0,
                        // column C, and getCRC reads the text as decimal when it parses as a
                        // number, so "08" is hashed as the single byte 08.
                        writeAddr(HexVal, numToStart, item.Value.Replace(" ", ""), 0, memDict);
                        string hexVal1 = getCRC(item.Value.Replace(" ", ""), false);
                        writeAddr("06A", "C", hexVal1, 0, memDict);
                        break;
                    // The serial number is read from the dictionary but nothing is written for it.
                    case "Serial Number":
                        break;
                    default:
                        writeAddr(HexVal, numToStart, item.Value.Replace(" ", ""), 0, memDict);
                        break;
                }
            }

            //Write info based on the API Selected.
            if (apiType == API_TYPE.API)
            {
                //inputDict
                foreach (KeyValuePair<string, string> item in inputDict)
                {
                    // For the API type, only the association secrets are taken from inputDict.
                    // They are stored as character codes like NETNAME, and any other entries are
                    // ignored.
                    if (item.Key.Contains("Secret for Association"))
                    {
                        hexVal = int.Parse(memLocationDict[item.Key].Substring(2), System.Globalization.NumberStyles.HexNumber);
                        numToStart = memLocationDict[item.Key].Substring(memLocationDict[item.Key].Length - 1).ToUpper();
                        HexVal = memLocationDict[item.Key].Replace("x", "0").Substring(0, memLocationDict[item.Key].Length - 1);
                        string hexString = item.Value;
                        writeAddr(HexVal, numToStart, hexString, 1, memDict);
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<string, string> item in inputDict)
                {
                    hexVal = int.Parse(memLocationDict[item.Key].Substring(2), System.Globalization.NumberStyles.HexNumber);
                    numToStart = memLocationDict[item.Key].Substring(memLocationDict[item.Key].Length - 1).ToUpper();
                    HexVal = memLocationDict[item.Key].Replace("x", "0").Substring(0, memLocationDict[item.Key].Length - 1);
                    switch (item.Key)
                    {
                        case "RESPTIMEOUT":
                        case "BYPASSRSPTO":
                        case "LISTENPORT":
                            // Like PAN ID, these are decimal values stored as two bytes, low byte
                            // first.
                            int value = Convert.ToInt32(item.Value.Replace(" ", ""));
                            writeAddr(HexVal, numToStart, Reverse4(value.ToString("X4")), 0, memDict);
                            break;
                        case "PASSWD":
                        case "SLAVEPASSWD":
                            string hexString = item.Value;
                            writeAddr(HexVal, numToStart, hexString, 1, memDict);
                            break;
                        default:
                            writeAddr(HexVal, numToStart, item.Value.Replace(" ", ""), 0, memDict);
                            break;
                    }
                }
            }

            // This fixed byte is written after every parameter, so it overrides anything an
            // earlier write put at row 03F0, column 4.
            numToStart = "4";
            string AddrPosition = "03F";
            writeAddr(AddrPosition, numToStart, "67", 0, memDict);

            // File.OpenWrite starts at offset 0. Row i is looked up by its key (i × 16 in four hex
            // digits), so rows are written in address order however memDict was filled.
            using (var fs = File.OpenWrite(filePath))
            using (var bw = new BinaryWriter(fs))
            {
                string str = string.Empty;
                for (int i = 0; i < memDict.Count; i++)
                {
                    str = string.Empty;
                    for (int j = 0; j < 16; j++)
                    {
                        str = memDict[(i * 16).ToString("X4")][j.ToString("X")];
                        // Cells still holding "\0" become zero bytes. Every other cell must be a
                        // hex byte string such as "A", which becomes 0x0A.
                        if (str == "\0")
                        {
                            bw.Write((byte)int.Parse("0", System.Globalization.NumberStyles.HexNumber));
                        }
                        else
                            bw.Write((byte)int.Parse(str, System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
        }

        public static void writeAddr(string loc, string startAddr, string val, int writeType, Dictionary<string, Dictionary<string, string>> memDict)
        {
            int data;
            // The caller passes the row without its last digit. Appending "0" completes it, and a
            // five-character result loses its first character, so "006A" becomes "006A0" and then
            // "06A0", while "03F" becomes "03F0".
            loc = loc + "0";
            if (loc.Length > 4)
                loc = loc.Substring(1, loc.Length - 1);
            int count = val.Length / 2;
            if (writeType == 1)
                count = val.Length;
            // Write type 1 stores each character's UTF-16 code in hex, so "AB" becomes "41" and
            // "42". Other write types parse val two hex digits at a time, and count = Length / 2
            // means an odd trailing digit is not written.
            if (writeType == 1)
            {
                foreach (char c in val.ToCharArray())
                {
                    data = System.Convert.ToInt32(c);
                    // Values are stored without padding ("A", not "0A"). Both serializers parse
                    // them back as hex, so either form produces the same byte.
                    memDict[loc][startAddr] = string.Format("{0:X}", data);
                    startAddr = (int.Parse(startAddr, System.Globalization.NumberStyles.HexNumber) + 1).ToString("X");
                    // After column F the write moves to the same column 0 of the next row (row +
                    // 16). For example, a 16-byte key starting at column 4 fills 12 bytes of one
                    // row and 4 of the next, and that next row must already exist in memDict.
                    if (startAddr == "10")
                    {
                        loc = (int.Parse(loc, System.Globalization.NumberStyles.HexNumber) + 16).ToString("X4");
                        startAddr = "0";
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    data = int.Parse(val.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                    memDict[loc][startAddr] = data.ToString("X");
                    startAddr = (int.Parse(startAddr, System.Globalization.NumberStyles.HexNumber) + 1).ToString("X");
                    if (startAddr == "10")
                    {
                        loc = (int.Parse(loc, System.Globalization.NumberStyles.HexNumber) + 16).ToString("X4");
                        startAddr = "0";
                    }
                }
            }
        }
        #endregion

        #region License File
        /// <summary>
        /// Nothing is written, and the file is left alone, when convObj is null or its SERIALNUM
        /// parameter is empty.
        /// </summary>
        public static void fillLicFile(GenericObject convObj, devLicenseController devLicCtlr, Dictionary<string, Dictionary<string, string>> memDict, string filePath)
        {
            if (convObj != null)
            {
                string serialNumber = ((EasyConnect.EasyConnectObjects.Parameter)convObj.Parameters["SERIALNUM"]).XmlInnerText;
                if (!string.IsNullOrEmpty(serialNumber))
                {

                    //Result of the following function is the path to join.zip.
                    string devFilePath = devLicCtlr.getDeviceLicnse(serialNumber, "<LICENSE_PASSWORD>", 4);

                    //Extract files contained in join.zip to the temp folder.
                    string tempFolder = Path.GetTempPath() + Path.GetRandomFileName();
                    // The random name makes a clash unlikely. Any folder that already exists is
                    // still removed so the extraction starts empty.
                    if (Directory.Exists(tempFolder))
                        Directory.Delete(tempFolder, true);
                    Directory.CreateDirectory(tempFolder);


                    GenericFunctions.ExtractZipFolder(devFilePath, tempFolder);

                    //Now that all the files have been extracted, extract the cert from the pkcs12 format and convert it to PEM format.
                    LicenseHandler LH = new LicenseHandler();
                    string pkeyPEMFile = LH.getPEMFile(tempFolder + "\\license.p12", "<LICENSE_PASSWORD>");
                    string pkeyIntPEMFile = LH.getPEMFile(tempFolder + "\\VeldarioIntermediate.p12", "<LICENSE_PASSWORD>");
                    // The two PEM files are renamed to .bin, and their paths are updated to the
                    // new names before being read. Their bytes are copied into memDict unchanged.
                    File.Move(pkeyPEMFile, Path.ChangeExtension(pkeyPEMFile, ".bin"));
                    File.Move(pkeyIntPEMFile, Path.ChangeExtension(pkeyIntPEMFile, ".bin"));
                    pkeyPEMFile = Path.ChangeExtension(pkeyPEMFile, ".bin");
                    pkeyIntPEMFile = Path.ChangeExtension(pkeyIntPEMFile, ".bin");

                    byte[] bArr = File.ReadAllBytes(pkeyPEMFile);
                    byte[] bArrInt = File.ReadAllBytes(pkeyIntPEMFile);

                    //Intermediate cert length will be written here.
                    string hexLoc = "0800";
                    string hexNum = "0";
                    // The intermediate certificate's length goes into row 0800, columns 0–1, low
                    // byte first. For example, 1234 bytes → "04D2" → "D204" → D2 then 04.
                    string hexPos = Reverse4(bArrInt.Length.ToString("X4"));
                    for (int i = 0; i < hexPos.Length / 2; i++)
                    {
                        string data = int.Parse(hexPos.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber).ToString("X");
                        memDict[hexLoc][hexNum] = data.ToString();
                        hexNum = (int.Parse(hexNum, System.Globalization.NumberStyles.HexNumber) + 1).ToString("X");
                        if (hexNum == "10")
                        {
                            hexLoc = (int.Parse(hexLoc, System.Globalization.NumberStyles.HexNumber) + 16).ToString("X4");
                            hexNum = "0";
                        }
                    }
                    //Current location will be as follows and the order of writing is 08000410.
                    hexNum = "4";
                    for (int i = 0; i < bArrInt.Length; i++)
                    {
                        string data = bArrInt[i].ToString("X");
                        memDict[hexLoc][hexNum] = data.ToString();
                        hexNum = (int.Parse(hexNum, System.Globalization.NumberStyles.HexNumber) + 1).ToString("X");
                        if (hexNum == "10")
                        {
                            hexLoc = (int.Parse(hexLoc, System.Globalization.NumberStyles.HexNumber) + 16).ToString("X4");
                            hexNum = "0";
                        }
                    }

                    //Following code is to write the length to be read and the content after that.
                    hexLoc = "1000";
                    hexNum = "0";
                    hexPos = Reverse4(bArr.Length.ToString("X4"));
                    for (int i = 0; i < hexPos.Length / 2; i++)
                    {
                        string data = int.Parse(hexPos.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber).ToString("X");
                        memDict[hexLoc][hexNum] = data.ToString();
                        hexNum = (int.Parse(hexNum, System.Globalization.NumberStyles.HexNumber) + 1).ToString("X");
                        if (hexNum == "10")
                        {
                            hexLoc = (int.Parse(hexLoc, System.Globalization.NumberStyles.HexNumber) + 16).ToString("X4");
                            hexNum = "0";
                        }
                    }
                    //Current location will be as follows and the order of writing is 08000410.
                    hexNum = "4";
                    for (int i = 0; i < bArr.Length; i++)
                    {
                        string data = bArr[i].ToString("X");
                        memDict[hexLoc][hexNum] = data.ToString();
                        hexNum = (int.Parse(hexNum, System.Globalization.NumberStyles.HexNumber) + 1).ToString("X");
                        if (hexNum == "10")
                        {
                            hexLoc = (int.Parse(hexLoc, System.Globalization.NumberStyles.HexNumber) + 16).ToString("X4");
                            hexNum = "0";
                        }
                    }
                    // Written the same way as in fillParamFile: memDict.Count rows of 16 bytes
                    // each, from offset 0, with "\0" cells written as zero.
                    using (var fs = File.OpenWrite(filePath))
                    using (var bw = new BinaryWriter(fs))
                    {
                        string str = string.Empty;
                        for (int i = 0; i < memDict.Count; i++)
                        {
                            str = string.Empty;
                            for (int j = 0; j < 16; j++)
                            {
                                str = memDict[(i * 16).ToString("X4")][j.ToString("X")];
                                if (str == "\0")
                                {
                                    bw.Write((byte)int.Parse("0", System.Globalization.NumberStyles.HexNumber));
                                }
                                else
                                    bw.Write((byte)int.Parse(str, System.Globalization.NumberStyles.HexNumber));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region saveFile
        //Commit the value of the new config to the csv file.
        public static void saveFile(string filePath, DataGridView dgvParams, List<string[]> csvValues)
        {
            List<string> outputCSV = new List<string>();
            //Update the new values to the csvValues signifying that it should be comitted to output csv file.
            foreach (DataGridViewRow dr in dgvParams.Rows)
            {
                // Each grid row updates only the first csvValues entry whose name matches its
                // first cell, copying grid column 3 into field 3. Grid rows with no match are
                // ignored. The caller's list is changed in place, and a null cell value throws.
                for (int i = 0; i < csvValues.Count; i++)
                {
                    if (csvValues[i][0] == dr.Cells[0].Value.ToString())
                    {
                        csvValues[i][3] = dr.Cells[3].Value.ToString();
                        break;
                    }
                }
            }

            //write to csv
            //Clear the file first
            var stream = File.Open(filePath, FileMode.Open);
            stream.SetLength(0);
            stream.Close();
            string delimiter = ",";
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < csvValues.Count; i++)
            {
                builder.AppendLine(string.Join(delimiter, csvValues[i]));
            }
            File.AppendAllText(filePath, builder.ToString());
        }
        #endregion
    }
}
