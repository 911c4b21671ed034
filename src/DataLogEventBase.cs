using System;
using LogParser.Interfaces;

namespace LogParser.Domain
{
    /// <summary>
    /// An event record: byte 0 holds the sensor number in its high four bits and the event type
    /// code in its low four, byte 1 the event status, bytes 2-3 the event data (low byte first),
    /// which only some event types carry.
    /// </summary>
    public abstract class DataLogEventBase : IDataLogEvent
    {
        private const int MAX_LENGTH = 4;
        private const int MIN_LENGTH = 2;

        public int SensorNum { get; private set; }

        public int EventTypeCode { get; private set; }

        public EventStatus EventStatus { get; private set; }

        public ushort EventData { get; private set; }

        public bool HasEventData { get; protected set; }

        public int Length { get; protected set; }

        public byte[] OriginalBytes { get; protected set; }

        public bool IsRestricted { get; protected set; }

        /// <summary>
        /// Returns false when fewer than two bytes remain at index. Otherwise copies up to four
        /// bytes; the product's event class cuts a record without data to two.
        /// </summary>
        protected bool ParseGeneric(byte[] dataBlock, int index)
        {
            int remaining = dataBlock.Length - index;
            if (remaining < MIN_LENGTH)
            {
                return false;
            }

            Length = Math.Min(remaining, MAX_LENGTH);
            OriginalBytes = new byte[Length];
            Buffer.BlockCopy(dataBlock, index, OriginalBytes, 0, Length);

            SensorNum = OriginalBytes[0] >> 4;
            EventTypeCode = OriginalBytes[0] & 0x0F;
            EventStatus = (EventStatus)OriginalBytes[1];
            HasEventData = Length == MAX_LENGTH;
            if (HasEventData)
            {
                EventData = (ushort)(OriginalBytes[2] | (OriginalBytes[3] << 8));
            }
            return true;
        }

        public abstract string ToString(bool showRestricted);
    }
}
