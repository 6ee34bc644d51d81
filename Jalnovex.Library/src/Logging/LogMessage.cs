namespace Jalnovex.Library.Logging
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One log entry, as sinks store it and as the log service carries it over the wire.
    /// UtcTimestamp is a UTC file time.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LogMessage
    {
        [DataMember]
        public LogCategory Category { get; set; }

        [DataMember]
        public long UtcTimestamp { get; set; }

        [DataMember]
        public string ThreadId { get; set; }

        [DataMember]
        public string SourceProcess { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Message { get; set; }

        public string UtcTimestampAsString
        {
            get { return CxUtcTimestamp.ToString(UtcTimestamp); }
        }

        /// <summary>
        /// One tab-separated line in the column order of FileLogSink's header: timestamp,
        /// microseconds within its millisecond, thread, process, source, type and message.
        /// </summary>
        public string Serialize()
        {
            return string.Join("\t", UtcTimestampAsString, ((UtcTimestamp / 10) % 1000).ToString("000"),
                ThreadId, SourceProcess, Source, Type, Message);
        }
    }
}
