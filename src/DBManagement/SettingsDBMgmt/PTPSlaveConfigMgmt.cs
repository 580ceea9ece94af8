/*
 * Writes a plain-text PTP slave configuration file into the system temp folder from the parameters
 * of a converter's time-synchronization child, and exposes the written path through
 * slaveConfigFilePath. The constructor decides whether anything is written at all. The writer
 * walks the parameters in XmlIndex order and turns each accepted one into a "ptpengine:key =
 * value" line. isPTPParam supplies the fixed set of keys that are written without an enabled
 * check.
 */
using System;
using System.Linq;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System.IO;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    public class PTPSlaveConfigMgmt
    {
        /// <summary>
        /// defines the name of the slave configuration file
        /// </summary>
        private const string configFileName = "slave_config";

        /// <summary>
        /// gets the path to the slave configuration file
        /// </summary>
        public string slaveConfigFilePath = string.Empty;

        /// <summary>
        /// Converter passed to the constructor; its converter type decides whether a file is
        /// written, and the parameterless writer reads its Parameters directly.
        /// </summary>
        Converter conv = null;
        /// <summary>
        /// Default constructor for PTPSlaveConfigMgmt
        /// </summary>
        /// <param name="converter"> contains the details for which slave configuation to be created</param>
        public PTPSlaveConfigMgmt(Converter converter)
        {
            // When the converter type does not support time synchronization nothing is written and
            // slaveConfigFilePath stays string.Empty, so callers must check it before use.
            conv = converter;
            if (GlobalData.GenericFunctions.SupportTimeSynchronization(conv.converterType))
            {
                createSlaveConfigFile(conv.GetChild(ElementType.TimeSync));
            }
        }


        /// <summary>
        /// creates slave configuration file from the passed parameters
        /// </summary>
        private void createSlaveConfigFile()
        {
            // Follows the same ordering and formatting rules as the overload that takes a
            // time-sync object, but reads the converter's own Parameters.
            try
            {
                string slaveConfigFile = Path.GetTempPath() + configFileName;
                if (File.Exists(slaveConfigFile))
                    File.Delete(slaveConfigFile);

                StreamWriter sw = new StreamWriter(slaveConfigFile, false);
                for (int i = 0; i < conv.Parameters.Values.Count; i++)
                {
                    foreach (Parameter param in conv.Parameters.Values)
                    {
                        if (param.XmlIndex == i && param.XmlNodeName != string.Empty)
                        {
                            if ((param.Key == "PTPINTERFACE") && (param.IsCellEnabled == true))
                            {
                                sw.WriteLine("ptpengine:interface = " + param.CellValue);
                            }
                            else if ((param.Key == "ip_mode") && (param.IsCellEnabled == true))
                            {
                                sw.WriteLine("ptpengine:" + param.Key + " = " + param.CellValue);
                            }
                            else if (isPTPParam(param))
                            {
                                if (param.CellValue.Equals("Yes"))
                                {
                                    sw.WriteLine("ptpengine:" + param.Key + " = Y " );
                                }
                                else if (param.CellValue.Equals("No"))
                                {
                                    sw.WriteLine("ptpengine:" + param.Key + " = N ");
                                }
                                else
                                    sw.WriteLine("ptpengine:" + param.Key + " = " + param.CellValue);
                            }
                        }

                    }
                }
                sw.WriteLine();
                sw.Close();
                slaveConfigFilePath = slaveConfigFile;
            }
            catch (Exception)
            {
            }
        }

        private void createSlaveConfigFile(GenericObject timeSYNC)
        {
            // Any exception is caught and dropped, so a failed write leaves slaveConfigFilePath
            // unchanged instead of surfacing an error.
            try
            {
                // GetTempPath ends with a directory separator, so plain concatenation names a file
                // slave_config directly in the temp folder; deleting it and opening with append
                // false replaces the whole file on each call.
                string slaveConfigFile = Path.GetTempPath() + configFileName;
                if (File.Exists(slaveConfigFile))
                    File.Delete(slaveConfigFile);

                StreamWriter sw = new StreamWriter(slaveConfigFile, false);
                // The outer loop fixes an index i and the inner loop scans every parameter for
                // XmlIndex == i, so lines come out sorted by XmlIndex: four parameters indexed 2,
                // 0, 3, 1 are written as 0, 1, 2, 3. A parameter whose XmlIndex is negative or not
                // below the count, or whose XmlNodeName is empty, is never written, and two
                // parameters sharing an index are both written in dictionary order.
                for (int i = 0; i < timeSYNC.Parameters.Values.Count; i++)
                {
                    foreach (Parameter param in timeSYNC.Parameters.Values)
                    {
                        if (param.XmlIndex == i && param.XmlNodeName != string.Empty)
                        {
                            // Only this key is renamed: an enabled PTPINTERFACE with value eth0
                            // becomes "ptpengine:interface = eth0". When disabled it falls through
                            // to isPTPParam, which does not list it, so no line is written;
                            // ip_mode below behaves the same way.
                            if ((param.Key == "PTPINTERFACE") && (param.IsCellEnabled == true))
                            {
                                sw.WriteLine("ptpengine:interface = " + param.CellValue);
                            }
                            else if ((param.Key == "ip_mode") && (param.IsCellEnabled == true))
                            {
                                sw.WriteLine("ptpengine:" + param.Key + " = " + param.CellValue);
                            }
                            else if (isPTPParam(param))
                            {
                                // Listed keys are written whether or not the cell is enabled; Yes
                                // and No become Y and N followed by a space, and any other value
                                // is copied as is, so domain 0 gives "ptpengine:domain = 0".
                                if (param.CellValue.Equals("Yes"))
                                {
                                    sw.WriteLine("ptpengine:" + param.Key + " = Y ");
                                }
                                else if (param.CellValue.Equals("No"))
                                {
                                    sw.WriteLine("ptpengine:" + param.Key + " = N ");
                                }
                                else
                                    sw.WriteLine("ptpengine:" + param.Key + " = " + param.CellValue);
                            }
                        }

                    }
                }
                // The path is published only after Close has run, so a non-empty
                // slaveConfigFilePath points to a completed file.
                sw.WriteLine();
                sw.Close();
                slaveConfigFilePath = slaveConfigFile;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Exact, case-sensitive match of the key against a fixed list; any other key, including
        /// PTPINTERFACE and ip_mode, returns false.
        /// </summary>
        private bool isPTPParam(Parameter param)
        {
            if ((param.Key == "preset") ||
                (param.Key == "unicast_address") ||
                (param.Key == "delay_mechanism") ||
                (param.Key == "domain") ||
                (param.Key == "slave_only") ||
                (param.Key == "inbound_latency") ||
                (param.Key == "outbound_latency") ||
                (param.Key == "always_respect_utc_offset") ||
                (param.Key == "log_announce_interval") ||
                (param.Key == "log_sync_interval") ||
                (param.Key == "log_delayreq_interval_initial") ||
                (param.Key == "log_delayreq_interval") ||
                (param.Key == "log_peer_delayreq_interval") ||
                (param.Key == "foreignrecord_capacity") ||
                (param.Key == "ptp_allan_variance") ||
                (param.Key == "ptp_clock_accuracy") ||
                (param.Key == "utc_offset_valid") ||
                (param.Key == "time_traceable") ||
                (param.Key == "frequency_traceable") ||
                (param.Key == "ptp_timescale") ||
                (param.Key == "ptp_timesource") ||
                (param.Key == "vlag_tagvalue") ||
                (param.Key == "max_offset") ||
                (param.Key == "max_syn_wait_time") ||
                (param.Key == "time_valid_interval") ||
                (param.Key == "transport") ||
                (param.Key == "utc_offset"))
            {
                return true;
            }
            return false;
        }

    }
}
