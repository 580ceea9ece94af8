/*
 * Gathers the values a DCCP operation needs into one object. Each constructor fills only the
 * subset for one kind of use: connection settings with display texts and custom firmwares, device
 * update or license data, saving to a directory, serial port settings, or a host name. Fields a
 * constructor does not set keep their declared values: null, string.Empty, the enum default, or
 * true for isDownloadContinue.
 */
using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// class to hold common values shared across the DCCP namespace.
    /// </summary>
   public class CommonValues
   {
       /// <summary>
       /// Used with connection settings. It sets deviceModel and the three text values, and stores
       /// the caller's custom firmware dictionary by reference.
       /// </summary>
       public CommonValues(ConnectionSettings consett, string textK, string textG, string textD, ConverterList devMod, Dictionary<string,string> custmFrmwares)
       {
           connectionSet = consett;
           textKSGL = textK;
           textGPC = textG;
           textDCCP = textD;
           deviceModel = devMod;
           customFirmwares = custmFrmwares;
       }

       /// <summary>
       /// These six file names start as string.Empty, and no constructor sets them.
       /// </summary>
       internal string IEC61850Server_DATAMAPFILE = string.Empty;
       internal string ICCP_ICCPCON = string.Empty;
       internal string ICCP_OSICON = string.Empty;
       internal string IEC61850Server_SCLFILE = string.Empty;
       internal string DBconfigFile = string.Empty;
       internal string DataLogConfigFile = string.Empty;
       


       /// <summary>
       /// Device-operation variant. It matches the overload that takes ipType, except that
       /// IPAddressType stays null and downloadLogList is not created.
       /// </summary>
       public CommonValues(string ipAddr, ConverterList devModel,ConverterList selDev, string devName, Converter conv, string devID, Dictionary<string, bool> CheckedItems, string cFile, string LFilePath, string UPackagePath, string selectedFile, string IedName)
       {
           ipAddress = ipAddr;
           converter = conv;
           deviceID = devID;
           deviceModel = devModel;
           selectedDevice = selDev;
           this.CheckedItems = CheckedItems;
           configFile = cFile;
           LicenseFilePath = LFilePath;
           UpdatePackagePath = UPackagePath;
           deviceName = devName;
           this.selectedFile = selectedFile;
           IEDName = IedName;
       }

       /// <summary>
       /// deviceModel and selectedDevice both take selDev here.
       /// </summary>
       public CommonValues(ConnectionSettings consett, string ipAddr, ConverterList selDev, 
           string devName, Dictionary<string, bool> CheckedItems, string SavetoDirPath)
       {
           connectionSet = consett;
           ipAddress = ipAddr;
           selectedDevice = selDev;
           deviceModel = selDev;
           this.CheckedItems = CheckedItems;
           deviceName = devName;
           SaveToDirectoryPath = SavetoDirPath;
       }

       /// <summary>
       /// Sets only the connection settings, address, checked items and target directory;
       /// deviceModel and selectedDevice keep the enum's default value.
       /// </summary>
       public CommonValues(ConnectionSettings consett, string ipAddr,  
           Dictionary<string, bool> CheckedItems, string SavetoDirPath)
       {
           connectionSet = consett;
           ipAddress = ipAddr;
           this.CheckedItems = CheckedItems;
           SaveToDirectoryPath = SavetoDirPath;
       }
       

       /// <summary>
       /// The only constructor that creates downloadLogList, starting it empty; with every other
       /// constructor it stays null.
       /// </summary>
       public CommonValues(string ipAddr, ConverterList devModel, ConverterList selDev, string devName, Converter conv, string devID, Dictionary<string, bool> CheckedItems, string cFile, string LFilePath, string UPackagePath, string selectedFile, string IedName, string ipType)
       {
           ipAddress = ipAddr;
           converter = conv;
           deviceID = devID;
           deviceModel = devModel;
           selectedDevice = selDev;
           this.CheckedItems = CheckedItems;
           configFile = cFile;
           LicenseFilePath = LFilePath;
           UpdatePackagePath = UPackagePath;
           deviceName = devName;
           this.selectedFile = selectedFile;
           IEDName = IedName;
           IPAddressType = ipType;
           downloadLogList = new List<HSBDownloadLog>();
       }

       /// <summary>
       /// The serial values are stored as strings without parsing, and the file path goes into
       /// selectedFile.
       /// </summary>
       public CommonValues(string port, string baud, string parity, string db, string sb, string filepath, string devName)
       {
           comport = port;
           parityVal = parity;
           DB = db;
           SB = sb;
           baudrate = baud;
           selectedFile = filepath;
           deviceName = devName;
       }

       /// <summary>
       /// Host variant; the file path also goes into selectedFile, and the serial fields stay null.
       /// </summary>
       public CommonValues(string ip, string host, string filepath, string devName)
       {
           ipAddress = ip;
           hostname = host;
           selectedFile = filepath;
           deviceName = devName;
       }

       internal ConnectionSettings connectionSet;
       internal string textKSGL;
       internal string textGPC;
       internal string textDCCP;
       internal ConverterList deviceModel;

       internal Converter converter;
       internal string deviceID;
       internal Dictionary<string, bool> CheckedItems;
       internal string configFile;
       internal string LicenseFilePath;
       internal string UpdatePackagePath;
       internal string IEDName;
       internal ConverterList selectedDevice;
       internal string deviceName;
       internal string selectedFile;

       //Upload
       internal string ipAddress;
       internal string SaveToDirectoryPath;
       /// <summary>
       /// Starts true, and no constructor changes it.
       /// </summary>
       internal bool isDownloadContinue = true;

       internal List<HSBDownloadLog> downloadLogList;
       internal string IPAddressType;

       internal Dictionary<string, string> customFirmwares;

       internal string parityVal;
       internal string DB;
       internal string SB;
       internal string comport;
       internal string baudrate;

       //HOST
       internal string hostname;
   }

   
}
