using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// General Common Validation which returns Boolean value
    /// </summary>
    public class GeneralValidation
    {

        /// <summary>
        /// check the given string contains digits only 
        /// </summary>
        /// <param name="value">string type entry</param>
        /// <returns>boolean flag</returns>
        public static bool IsNumber(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;

            // Only one leading minus is stripped, so "-12" passes and "--12" or "1-2" fail. A lone
            // "-" becomes empty, skips the loop and returns true.
            if (value.IndexOf("-") == 0)
                value = value.Remove(0, 1);

            foreach (char character in value)
            {
                // Char.IsDigit also accepts Unicode decimal digits from other scripts, not only
                // '0' to '9'.
                if (!Char.IsDigit(character))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// check the given string is an floating point type value
        /// </summary>
        /// <param name="value">string type entry</param>
        /// <returns>boolean flag</returns>
        public static bool IsFloat(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            float finalValue;
            if (!float.TryParse(value, out finalValue))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check the given value is a double value
        /// </summary>
        /// <param name="value">string type</param>
        /// <returns>boolean flag</returns>
        public static bool IsDouble(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            double finalValue;
            if (!double.TryParse(value, out finalValue))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check the given value is an 64 bit integer
        /// </summary>
        /// <param name="value">string type</param>
        /// <returns>boolean flag</returns>
        public static bool IsInt64(string value)
        {
            // IsNumber has already limited the text to an optional minus and digits, so the
            // conversion can only fail on overflow; for example "9223372036854775808" exceeds
            // Int64.MaxValue and is rejected here.
            if (IsNumber(value))
            {
                try
                {
                    Int64 num = Convert.ToInt64(value);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check weather the ip-address is a valid Ip address
        /// </summary>
        /// <param name="ipAddress">String type Ip address</param>
        /// <returns>False if ipaddress does nor contains 4 octects</returns>
        public static bool isValidIPAddress(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress))
                return false;

            string[] ipaddr = ipAddress.Split('.');

            //Not Valid IP if number of Octects in not 4
            if (ipaddr.Length != 4)
                return false;

            try
            {
                foreach (string digit in ipaddr)
                {
                    //Not Valid IP if any of the octaet digits> 3 digits
                    if (digit.Length > 3)
                        return false;

                    //Not Valid IP if any of the octaet digits is not string
                    int octetValue = Convert.ToInt32(digit);
                    // Convert.ToInt32 accepts leading signs and surrounding whitespace, so an
                    // octet such as "+1" or " 1" still fits the three-character limit and passes.
                    // An empty octet, as in "1..2.3", converts to... Convert.ToInt32 throws
                    // FormatException on empty text, caught below.
                    if (octetValue < 0 || octetValue > 255)//Not Valid IP if any of the octaet digits is not in the range 0 to 255
                        return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check the given ip address is a valid IPv6 address
        /// </summary>
        /// <param name="ipAddress">string type ip address</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidIPV6(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress))
                return false;

            // The text is split on dots and must give exactly six groups of 0 to 255, for example
            // "1.2.3.4.5.6"; colon-separated text never passes this check.
            string[] ipaddr = ipAddress.Split('.');

            //Not Valid IP if number of Octects in not 6
            if (ipaddr.Length != 6)
                return false;

            try
            {
                foreach (string digit in ipaddr)
                {
                    //Not Valid IP if any of the octaet digits> 3 digits
                    if (digit.Length > 3)
                        return false;

                    //Not Valid IP if any of the octaet digits is not string
                    int octetValue = Convert.ToInt32(digit);
                    if (octetValue < 0 || octetValue > 255)//Not Valid IP if any of the octaet digits is not in the range 0 to 255
                        return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check the given ip address contains zeroes
        /// </summary>
        /// <param name="ipAddress">ip address</param>
        /// <returns>returns boolean flag</returns>
        public static bool isIPAddressZero(string ipAddress)
        {
            if (!string.IsNullOrEmpty(ipAddress) && ipAddress == "0.0.0.0")
                return true;
            return false;
        }

        /// <summary>
        /// check weather the string is a valid name or not
        /// </summary>
        /// <param name="name">string variable</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidName(string name)
        {
            string strInvalidField = ",:/\\\'\".$&*<>|@";

            // Names must hold 1 to 25 characters.
            if (string.IsNullOrEmpty(name) || name.Length > 25)
            {
                return false;
            }

            foreach (Char character in name)
            {
                // Separators include the plain space, so a name with a space is rejected; currency
                // and math symbols are caught by IsSymbol as well as by the explicit list.
                if (Char.IsControl(character) || Char.IsSymbol(character) || Char.IsSeparator(character) || strInvalidField.IndexOf(character) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        //CR 87 - SQL Database name input Restricts characters in DB setting window
        /// <summary>
        /// check the given string is a valid Database
        /// </summary>
        /// <param name="name">string type entry</param>
        /// <param name="nameType">int</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidDBName(string name, int nameType)
        {
            string strInvalidField = "$~^,`|\\\'\"<>";

            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Type 1 forbids space and other separators; every other value of nameType allows
            // them, so "My DB" passes only when nameType is not 1.
            if (nameType == 1)
            {
                foreach (Char character in name)
                {
                    if (Char.IsControl(character) || Char.IsSymbol(character) || Char.IsSeparator(character) || strInvalidField.IndexOf(character) >= 0)
                    {
                        return false;
                    }
                }
            }
            else
            {
                foreach (Char character in name)
                {
                    if (Char.IsControl(character) || Char.IsSymbol(character) || strInvalidField.IndexOf(character) >= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// check the given password is a valid password or not
        /// </summary>
        /// <param name="password">string type entry</param>
        /// <returns>boolean flag value</returns>
        public static bool IsValidPassword(string password)
        {
            string strInvalidField = ":/\\\'\".$&*<>|@";

            // Passwords must hold 4 to 10 characters; the comma is allowed here, unlike in
            // IsValidName.
            if (string.IsNullOrEmpty(password) || password.Length > 10 || password.Length < 4)
            {
                return false;
            }

            foreach (Char character in password)
            {
                if (Char.IsControl(character) || Char.IsSymbol(character) || Char.IsSeparator(character) || strInvalidField.IndexOf(character) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        //CR 87 - SQL Database name input Restricts characters in DB setting window
        /// <summary>
        /// check the given string is a valid DB password
        /// </summary>
        /// <param name="password">string type entry</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidDBPassword(string password)
        {
            string strInvalidField = "$~^,`|\\\'\"<>";

            // Database passwords must hold 4 to 15 characters and use the database list of
            // forbidden characters.
            if (string.IsNullOrEmpty(password) || password.Length > 15 || password.Length < 4)
            {
                return false;
            }

            foreach (Char character in password)
            {
                if (Char.IsControl(character) || Char.IsSymbol(character) || Char.IsSeparator(character) || strInvalidField.IndexOf(character) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// check the given string is a valid MAC address
        /// </summary>
        /// <param name="macAddress">string type MAC address</param>
        /// <returns>boolean type value</returns>
        public static bool IsValidMACAdress(string macAddress)
        {
            // Six colon-separated pairs of upper-case hex digits, for example "00:1A:2B:3C:4D:5E";
            // lower case fails. A null argument throws ArgumentNullException from Regex.IsMatch.
            string strRegex = @"^[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}$";
            return Regex.IsMatch(macAddress, strRegex);
        }
        /// <summary>
        /// check the given string is a valid Ip address string
        /// </summary>
        /// <param name="ipaddr">string type ip address</param>
        /// <returns>boolean type flag</returns>
        public static bool isValidIPString(string ipaddr)
        {
            string strRegex = @"^[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}$";
            return Regex.IsMatch(ipaddr, strRegex);
        }


        /// <summary>
        /// check the given MAC address is a valid MAC Address
        /// </summary>
        /// <param name="macAddress">string value</param>
        /// <returns>boolean type value</returns>
        public static bool IsValidMACAddr(string macAddress)
        {
            // Eight colon-separated upper-case hex pairs, two more than IsValidMACAdress.
            string strRegex = @"^[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}:[0-9A-F]{2}$";
            return Regex.IsMatch(macAddress, strRegex);
        }

        /// <summary>
        /// check the given Application ID is a valid ID or not
        /// </summary>
        /// <param name="applnID">string type</param>
        /// <returns>boolean type flag value</returns>
        public static bool IsValidApplicationID(string applnID)
        {
            if (string.IsNullOrEmpty(applnID))
            {
                return false;
            }
            // 1 to 4 upper-case hex digits, for example "0A1F"; lower-case letters are rejected.
            if (applnID.Length < 1 || applnID.Length > 4)
            {
                return false;
            }

            foreach (Char character in applnID)
            {
                if (!Char.IsDigit(character) && (character < 'A' || character > 'F'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// check the given priority is a valid priority
        /// </summary>
        /// <param name="priority">string value</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidVLANPriority(string priority)
        {
            if (string.IsNullOrEmpty(priority))
            {
                return false;
            }

            if (priority.Length != 1)
            {
                return false;
            }

            // Only one digit from 0 to 7 is accepted, which gives the eight priority levels.
            if (priority[0] < '0' || priority[0] > '7')
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check the given VLAN id is a valid VLAN ID
        /// </summary>
        /// <param name="vLanID">string value</param>
        /// <returns>boolean type flag value</returns>
        public static bool IsValidVLANID(string vLanID)
        {
            if (string.IsNullOrEmpty(vLanID))
            {
                return false;
            }

            // 1 to 3 characters, each a digit or upper-case A to F; the numeric value is not
            // range-checked, so "FFF" passes.
            if (vLanID.Length < 1 || vLanID.Length > 3)
            {
                return false;
            }

            foreach (Char character in vLanID)
            {
                if (!Char.IsDigit(character) && (character < 'A' || character > 'F'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// check the given string is a valid PSEL or not
        /// </summary>
        /// <param name="value">string value</param>
        /// <returns>boolean flag</returns>
        public static bool IsValidPSEL(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            string strRegex;
            // Eight hex digits may be written together or as four space-separated pairs, for
            // example "0A0B0C0D" or "0A 0B 0C 0D" (8 + 3 spaces = 11).
            if (value.Length == 8)
            {
                strRegex = @"^[0-9A-F]{8}$";
                return Regex.IsMatch(value, strRegex);

            }
            else if (value.Length == 11)
            {
                strRegex = @"^[0-9A-F]{2} [0-9A-F]{2} [0-9A-F]{2} [0-9A-F]{2}$";
                return Regex.IsMatch(value, strRegex);
            }

            return false;
        }

        /// <summary>
        /// check the given string is a valid SSEL or not
        /// </summary>
        /// <param name="value">string variable</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidSSEL(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            string strRegex;
            // Four hex digits together or as two space-separated pairs, for example "0A0B" or "0A
            // 0B".
            if (value.Length == 4)
            {
                strRegex = @"^[0-9A-F]{4}$";
                return Regex.IsMatch(value, strRegex);
            }
            else if (value.Length == 5)
            {
                strRegex = @"^[0-9A-F]{2} [0-9A-F]{2}$";
                return Regex.IsMatch(value, strRegex);
            }

            return false;
        }

        /// <summary>
        /// check the given string is a valid TSEL or not
        /// </summary>
        /// <param name="value">string variable</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidTSEL(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            string strRegex;
            // Same two forms as SSEL: "0A0B" or "0A 0B".
            if (value.Length == 4)
            {
                strRegex = @"^[0-9A-F]{4}$";
                return Regex.IsMatch(value, strRegex);
            }
            else if (value.Length == 5)
            {
                strRegex = @"^[0-9A-F]{2} [0-9A-F]{2}$";
                return Regex.IsMatch(value, strRegex);
            }
            return false;
        }

        /// <summary>
        /// Checks if the string entered contains digit only or contains "+" operator forcountry code, this is accepted
        /// </summary>
        /// <param name="phNumber">phone weather phone number is valid</param>
        /// <returns>boolean value</returns>
        public static bool IsValidPhoneNumber(string phNumber)
        {


            // A single leading plus is allowed for the country code. Null throws here, and empty
            // text or a lone "+" returns true because the loop never runs.
            if (phNumber.IndexOf("+") == 0)
                phNumber = phNumber.Remove(0, 1);


            foreach (char character in phNumber)
            {
                if (!Char.IsDigit(character))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if the string entered contains 10 digits, optionally preceded by "+"
        /// </summary>
        /// <param name="mobNumber">string type variable</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidMobileNumber(string mobNumber)
        {

            if (mobNumber.IndexOf("+") == 0)
                mobNumber = mobNumber.Remove(0, 1);


            foreach (char character in mobNumber)
            {
                if (!Char.IsDigit(character))
                {
                    return false;
                }
            }
            // The length is checked after the plus is removed, so "+9876543210" and "9876543210"
            // both pass with exactly ten digits.
            if (mobNumber.Length != 10)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check the given string is an Alpha numberic string or not 
        /// </summary>
        /// <param name="strToCheck">string type string</param>
        /// <returns>boolean type flag</returns>
        public static bool IsAlphaNumeric(string strToCheck)
        {
            Regex objAlphaNumericPattern;
            // Returns true when the text contains a character outside letters, digits, dot and
            // underscore, so true means the text fails the alphanumeric rule.
            objAlphaNumericPattern = new Regex("[^a-zA-Z0-9._]");
            return objAlphaNumericPattern.IsMatch(strToCheck);
        }

        /// <summary>
        /// check the given string is an Alpha numberic string or not for CIP portion
        /// </summary>
        /// <param name="strToCheck">string type string</param>
        /// <returns>boolean type flag</returns>
        public static bool IsAlphaNumericForCIP(string strToCheck)
        {
            Regex objAlphaNumericPattern;
            // Returns true when any character is not a letter or digit; true means the text is not
            // alphanumeric.
            objAlphaNumericPattern = new Regex("[^a-zA-Z0-9]");
            return objAlphaNumericPattern.IsMatch(strToCheck);
        }

        /// <summary>
        /// check the given string is a valid Email address or not
        /// </summary>
        /// <param name="Email">string type Email</param>
        /// <returns>boolean type flag</returns>
        public static bool IsEmail(string Email)
        {
            string EmailPattern = "" +
              @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
              @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))" +
              @"([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            Regex re = new Regex(EmailPattern);
            if (re.IsMatch(Email))
                return true;
            else
                return false;
        }

        /// <summary>
        /// check the given string is a special character or not
        /// </summary>
        /// <param name="character">string variable</param>
        /// <returns>boolean type flag</returns>
        public static bool IsSpecialCharacter(string character)
        {
            // Returns true when the text has any character other than letters, digits and space;
            // empty text matches the pattern and returns false.
            Regex objNotAlphaNumericPattern = new Regex("^[a-zA-Z0-9 ]*$");
            if (!objNotAlphaNumericPattern.IsMatch(character))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// check the given update key is a valid update key or not 
        /// </summary>
        /// <param name="updateKey">string type update key</param>
        /// <returns>boolean flag</returns>
        public static bool IsValidUpdateKey(string updateKey)
        {
            // Sixteen upper-case hex bytes, each written as "0x" plus two digits and separated by
            // single spaces, for example "0x0A 0x1B ..."; a trailing space fails.
            string strRegex = @"^0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} " +
            @"0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2} 0x[0-9A-F]{2}$";

            return Regex.IsMatch(updateKey, strRegex);
        }

        /// <summary>
        /// check the given string is a valid Link key 
        /// </summary>
        /// <param name="updateKey">string type Link key</param>
        /// <returns>btype a boolean value</returns>
        public static bool IsValidLinkKey(string updateKey)
        {
            // flag stays true only while every pair seen so far is "00"; flag1 holds the last
            // parse result.
            string subString = string.Empty;
            bool flag = true;
            bool flag1 = true;
            if (updateKey.Length % 2 != 0)
                return false;
            for (int i = 0; i < updateKey.Length; i += 2)
            {
                // Reads the key as two-character pairs; an odd length has already returned
                // false before the loop. Null also throws.
                subString = updateKey.Substring(i, 2);
                if (subString != "00")
                    flag = false;
                long v;
                // HexNumber accepts upper or lower case hex digits but no "0x" prefix, so each
                // pair must be two plain hex digits; "0A" passes, "0G" ends the check with false.
                flag1 = long.TryParse(subString, System.Globalization.NumberStyles.HexNumber, null, out v);
                if (!flag1) { return false; }
            }
            // A key made only of "00" pairs is rejected, so "0000" fails while "0001" passes. An
            // empty string never enters the loop, leaves flag true and is rejected too.
            if (flag)
                return false;

            return flag1;
            
        }

        /// <summary>
        /// check the given string is a valid logic name or not
        /// </summary>
        /// <param name="strToCheck">String</param>
        /// <returns>a boolean value</returns>
        public static bool IsLogicName(string strToCheck)
        {
            Regex objAlphaNumericPattern;
            // The pattern needs a letter or underscore first, then letters, digits or underscores,
            // with no double underscore anywhere.
            objAlphaNumericPattern = new Regex("^(?!.*__.*)[a-zA-Z_][a-zA-Z0-9_]*$");
            // Null throws here; the length limit is 30 characters.
            if (strToCheck.Length > 30)
            {
                return false;
            }
            else if (strToCheck.Contains("_Q") || strToCheck.Contains("_T"))
            {
                return false;
            }
            else if (strToCheck.EndsWith("_"))
            {
                return false;
            }
            return objAlphaNumericPattern.IsMatch(strToCheck);
        }

        /// <summary>
        /// check the given string is a valid meter location details or not
        /// </summary>
        /// <param name="strToCheck">string type data</param>
        /// <returns>boolean type value</returns>
        public static bool IsValidMeterLocDetails(string strToCheck)
        {

            // Returns true when at least one character is not whitespace; empty or all-blank text
            // returns false.
            foreach (Char character in strToCheck)
            {
                if (!Char.IsWhiteSpace(character))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// check the given ip address is a valid IPV6 address
        /// </summary>
        /// <param name="ipAddr">string type</param>
        /// <returns>boolean value</returns>
        public static bool isValidIPV6Address(string ipAddr)
        {
            if (string.IsNullOrEmpty(ipAddr))
                return false;
            IPAddress ip;
            if (IPAddress.TryParse(ipAddr, out ip))
            {
                return (ip.AddressFamily == AddressFamily.InterNetworkV6);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// check the given ip address is a valid IPV4 address
        /// </summary>
        /// <param name="ipAddr">string type</param>
        /// <returns>boolean type flag</returns>
        public static bool isValidIPV4Address(string ipAddr)
        {
            if (string.IsNullOrEmpty(ipAddr))
                return false;
            IPAddress ip;
            if (IPAddress.TryParse(ipAddr, out ip))
            {
                return (ip.AddressFamily == AddressFamily.InterNetwork);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// check the given time stamp is a valid time stamp
        /// </summary>
        /// <param name="timeStamp">string type time stamp</param>
        /// <returns>boolean type flag</returns>
        public static bool IsValidTimestamp(string timeStamp)
        {
            if (string.IsNullOrEmpty(timeStamp))
                return false;
            // The time must be "hour:minute", with hour 0 to 23 and minute 0 to 59; "7:5" passes
            // and "24:00" fails.
            string[] ipaddr = timeStamp.Split(':');

            //Not Valid if not in hour:minute form
            if (ipaddr.Length != 2)
                return false;

            try
            {
                int hour = Convert.ToInt32(ipaddr[0]);
                if (hour < 0 || hour > 23)//Time should be Valid
                    return false;
                int octetValue = Convert.ToInt32(ipaddr[1]);
                if (octetValue < 0 || octetValue > 59)//Mins should be Valid
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Is valid addrees string ip address
        /// </summary>
        /// <param name="ipAddr"></param>
        /// <param name="version">host name type to check against</param>
        /// <returns>a boolean value</returns>
        public static  bool isValidAddress (string ipAddr, UriHostNameType version)
        {
            if (version == UriHostNameType.IPv4)
            {
                IPAddress ipa = IPAddress.Loopback;
                bool parsed = IPAddress.TryParse(ipAddr, out ipa);
                if (parsed == true)
                {
                    // CheckHostName is stricter than TryParse: short forms such as "1" parse as an
                    // address but are not reported as IPv4 host names, so they are rejected.
                    if (System.Uri.CheckHostName(ipAddr) == UriHostNameType.IPv4)             
                    {                
                        return true;                
                    }            
                    return false;        
                
                }

            }
            else if (version == UriHostNameType.IPv6)
            {
                IPAddress ipa = IPAddress.Loopback;
                bool parsed = IPAddress.TryParse(ipAddr, out ipa);
                if (parsed == true)
                {
                    if (System.Uri.CheckHostName(ipAddr) == UriHostNameType.IPv6)
                    {
                        return true;
                    }
                    return false;
                }

            }
            else if (version == UriHostNameType.Dns)
            {
                // A DNS host name passes only when it has no underscore.
                if (System.Uri.CheckHostName(ipAddr) == UriHostNameType.Dns)
                {
                    if ( !ipAddr.Contains("_"))
                    {
                        return true;
                    }
                  
                }
                return false;
            }

            // IPv4 or IPv6 text that does not parse, and any other host name type, ends here as
            // false.
            return false;
        }

    }
}
