/*
 * Turns one PMU or PDC record from a diagnostics reply into display strings. Both constructors
 * store the raw numeric fields and derive the ID, status, stream-inclusion, delay-percentage and
 * communication-status strings, using a status of -1 to mark a PDC. The constructor that also
 * takes a 13-entry statistics list builds latency, frame, error and last-report texts from fixed
 * positions in that list. getStatusString expands the status bits into one line per flag.
 */
using System;
using System.Collections.Generic;

namespace EasyConnect.Communication.PDCDiagnostics {
    /// <summary>
    /// Raw values sit in the lowercase fields and display text in the capitalized ones.
    /// </summary>
    class PMUDetails {
        /// <summary>
        /// Stored unsigned, so a short of -1 from the wire becomes 65535 here and in ChannelID.
        /// </summary>
        public ushort channelID;
        public ushort pmuID;
        public byte commnStatus;
        public float delayedFramesPerc;
        /// <summary>
        /// Signed so that -1 can flag a PDC entry; other values are treated as status bit fields.
        /// </summary>
        public short status;
        public byte streamStatus;
        
        public string ChannelID;
        public string PmuID;
        public string CommnStatus;
        public string DelayedFramesPerc;
        public string Status;
        public string StreamStatus;
        /// <summary>
        /// Must hold at least 13 entries in the order the reply parser adds them; with fewer, the
        /// indexing in the constructor throws.
        /// </summary>
        public List<string> Details;
        public string lastReportTime;
        public string frameStatistics;
        public string Latency;
        public string actualFrameRate;
        public string Errors;
        public bool IsPDC;

        /// <summary>
        /// Status receives the PDC ID from the reply parser, and commnStatus the communication
        /// status code.
        /// </summary>
        public PMUDetails(short channelID, short pmuID, byte commnStatus, float delayedFramesPerc, short status, byte streamStatus,List<string> remainingValues) {
            this.channelID = (ushort)channelID;
            this.pmuID = (ushort)pmuID;
            this.commnStatus = commnStatus;
            this.delayedFramesPerc = delayedFramesPerc;
            this.status = status;
            this.streamStatus = streamStatus;
            this.ChannelID = Convert.ToString(this.channelID);
            this.PmuID = Convert.ToString(this.pmuID);
            this.StreamStatus = string.Empty;
            this.IsPDC = false;
            //Add statistics values to list
            this.Details = remainingValues;
            
            // Store statisitcs date to strign values to PMU Details Class
            // Latency
            this.Latency = "Min : " + this.Details[5] + "\n"
                         + "Max : " + this.Details[6] + "\n"
                         + "Avg : " + this.Details[7];
            // Frame Statistics
            this.frameStatistics = Resource.missingframes + " " + this.Details[3] + " \n"
                                 + Resource.framesintime + " " + this.Details[2] + " \n"
                                 + Resource.dataframes + " " + this.Details[4];
            // Frame Rate
            this.actualFrameRate = this.Details[8];

            // Check if last reported time is available
            if (!this.Details[0].Equals("NA")) {
                // Details[0] is DateTime text whose last ':' comes before the two seconds digits,
                // so +3 lands right after them. E.g. 10:15:42 AM with Details[1] of 350 becomes
                // 10:15:42:350 AM.
                int last = this.Details[0].LastIndexOf(':') + 3;
                this.lastReportTime = this.Details[0].Insert(last, (":" + this.Details[1]));
            } else {
                this.lastReportTime = "NA";
            }

            // check if the PMU details are of a PDC
            if (this.status == -1) {
                // A PDC has no status bits, so Status stays empty and the Errors text shows only
                // the CRC count.
                this.IsPDC = true;
                this.Status = string.Empty;
            } else {
                this.IsPDC = false;
                this.Status = getStatusString(this.status);
            }

            // Store the Errors String
            if (this.IsPDC){
                // The three other counters are shown as NA for a PDC even if the list holds
                // values.
                this.Errors = "CRC Errors : " + this.Details[9] + "\n"
                              + Resource.dataqualityerror + " : NA \n"
                              + Resource.timequalityerror + " : NA \n"
                              + Resource.errordevice + " : NA";                                                              
            }
            else {
                this.Errors = "CRC Errors : " + this.Details[9] + "\n"
                              + Resource.dataqualityerror + " : " + this.Details[10] + "\n"
                              + Resource.timequalityerror + " : " + this.Details[11] + "\n"
                              + Resource.errordevice + " : " + this.Details[12];
            }

            // To check if the output stream is included
            this.StreamStatus = Convert.ToBoolean(streamStatus & 2) ? Resource.includedintheoutputstream : Resource.notincludedintheoutputstream;

            // To check if the delayedFramesPercent is a number
            if (!float.IsNaN(delayedFramesPerc))
                this.DelayedFramesPerc = string.Format("{0:0.0000}", delayedFramesPerc) + "%";
            else
                this.DelayedFramesPerc = Resource.notapplicable;

            // Store the updated communication status
            switch (commnStatus) {
                // Cases 2 and 3 also overwrite Status, including the empty Status of a PDC,
                // because this switch runs after Status is set. Codes 0 and 1 both mean data
                // receiving.
                case (byte)0:
                    CommnStatus = Resource.datareceiving;
                    break;
                case (byte)1:
                    CommnStatus = Resource.datareceiving;
                    break;
                case (byte)2:
                    CommnStatus = Resource.datanotreceived;
                    this.Status = Resource.notavailable;
                    break;
                case (byte)3:
                    CommnStatus = Resource.forcedoff;
                    this.Status = Resource.datanotreceived;
                    break;
                case (byte)4:
                    CommnStatus = Resource.datanotreceivedintime;
                    break;
                default:
                    // Unknown codes are shown as their number, e.g. 7 as the text 7.
                    CommnStatus = Convert.ToString(commnStatus);
                    break;
            }            
        }

        /// <summary>
        /// Same derivations without statistics: Details and the latency, frame, error and
        /// last-report strings stay null. Code 2 reads offline rather than data not received, and
        /// there is no case for 4.
        /// </summary>
        public PMUDetails(short channelID, short pmuID, byte commnStatus, float delayedFramesPerc, short status, byte streamStatus) {
            this.channelID = (ushort)channelID;
            this.pmuID = (ushort)pmuID;
            this.commnStatus = commnStatus;
            this.delayedFramesPerc = delayedFramesPerc;
            this.status = status;
            this.streamStatus = streamStatus;
            this.ChannelID = Convert.ToString(this.channelID);
            this.PmuID = Convert.ToString(this.pmuID);
            this.StreamStatus = string.Empty;
            this.IsPDC = false;

            // check if the PMU details are of a PDC
            if (this.status == -1) {
                this.IsPDC = true;
                this.Status = string.Empty;
            } else {
                this.IsPDC = false;
                this.Status = getStatusString(this.status);
            }

            // To check if the output stream is included
            this.StreamStatus = Convert.ToBoolean(streamStatus & 2) ? Resource.includedintheoutputstream : Resource.notincludedintheoutputstream;

            // To check if the delayedFramesPercent is a number
            if (!float.IsNaN(delayedFramesPerc))
                this.DelayedFramesPerc = string.Format("{0:0.0000}", delayedFramesPerc) + "%";
            else
                this.DelayedFramesPerc = Resource.notapplicable;

            // Store the updated communication status
            switch (commnStatus) {
                case (byte)0:
                    CommnStatus = Resource.datareceiving;
                    break;
                case (byte)1:
                    CommnStatus = Resource.datareceiving;
                    break;
                case (byte)2:
                    CommnStatus = Resource.offline;
                    this.Status = Resource.notavailable;
                    break;
                case (byte)3:
                    CommnStatus = Resource.forcedoff;
                    this.Status = Resource.datanotreceived;
                    break;
                default:
                    CommnStatus = Convert.ToString(commnStatus);
                    break;
            }
        }

        /// <summary>
        /// Convert the status bit string into a formatted string
        /// </summary>
        /// <param name="status">Status bits</param>
        /// <returns>Formatted status string</returns>
        private string getStatusString(short status) {
            // Code to get Status string
            string statusStr = "Value(Hex) : " + String.Format("{0:X}", status);
            // status widens to int with sign extension, so bit 15 is still tested correctly when
            // the short is negative, e.g. 0x8200 sets this flag.
            statusStr += (Convert.ToBoolean(status & 32768) ? ":\n" + Resource.datainvalidorpmuisintestmode : ":\n" + Resource.dataisvalid);
            statusStr += (Convert.ToBoolean(status & 16384) ? ":\n" + Resource.pmuerror : ":\n" + Resource.pmuisok);
            statusStr += (Convert.ToBoolean(status & 8192) ? ":\n" + Resource.pmulostsync : ":\n" + Resource.pmuinsync);
            statusStr += (Convert.ToBoolean(status & 4096) ? ":\n" + Resource.datasortingbyarrival : ":\n" + Resource.datasortingbytimestamp);
            // A clear bit 10 adds only a space, so no separate line appears for it; every other
            // flag adds a line either way.
            statusStr += (Convert.ToBoolean(status & 1024) ? ":\n" + Resource.configurationchanged : " ");
            // Example: 0x8200 gives Value(Hex) : 8200, then invalid or test mode, PMU OK, in sync,
            // sorting by timestamp, a space, and data modified yes.
            statusStr += (Convert.ToBoolean(status & 512) ? ":\n" + Resource.datamodifiedyes : "\n" + Resource.datamodifiedno);

            return statusStr;
        }

    }
}
