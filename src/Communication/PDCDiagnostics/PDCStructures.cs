namespace EasyConnect.Communication.PDCDiagnostics {
    /// <summary>
    /// One channel of the PDC, as the channel list reply gives it (a 2-byte channel ID).
    /// </summary>
    class channelDetails {
        public ushort channelID;

        public channelDetails(ushort channelID) {
            this.channelID = channelID;
        }

        public override string ToString() {
            return channelID.ToString();
        }
    }

    /// <summary>
    /// The database settings that lead the channel list reply: ID code format, NTP timestamp,
    /// time quality limit and time quality error threshold. The default holds zeros.
    /// </summary>
    class DatabaseDetails {
        public byte IDCodeFormat;
        public int ntpTimestamp;
        public byte TimeQualitylimit;
        public int TimeQualityErrorThreshold;

        public DatabaseDetails() { }

        public DatabaseDetails(byte IDCodeFormat, int ntpTimestamp, byte TimeQualitylimit, int TimeQualityErrorThreshold) {
            this.IDCodeFormat = IDCodeFormat;
            this.ntpTimestamp = ntpTimestamp;
            this.TimeQualitylimit = TimeQualitylimit;
            this.TimeQualityErrorThreshold = TimeQualityErrorThreshold;
        }
    }

    /// <summary>
    /// One output stream of a channel (a 1-byte stream ID).
    /// </summary>
    class OutputDetails {
        public byte outputStreamID;

        public OutputDetails(byte outputStreamID) {
            this.outputStreamID = outputStreamID;
        }

        public override string ToString() {
            return outputStreamID.ToString();
        }
    }
}
