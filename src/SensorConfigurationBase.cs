using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain
{
    /// <summary>
    /// A sensor's options and readings; a product holds one instance of each as a prototype, and
    /// ParseOptions and ParseReadings fill a fresh one.
    /// </summary>
    public abstract class SensorConfigurationBase : ISensorConfiguration
    {
        protected SensorConfigurationBase(int sensorType, string name, IAlarmStatus readingAlarmStatus, bool isAlarmable, bool isGasSensor, bool isBattery, string units, string rawUnits, string sensitivityUnits)
        {
            SensorType = sensorType;
            Name = name;
            ReadingAlarmStatus = readingAlarmStatus;
            IsAlarmable = isAlarmable;
            IsGasSensor = isGasSensor;
            IsBattery = isBattery;
            Units = units;
            RawUnits = rawUnits;
            SensitivityUnits = sensitivityUnits;
            FlagOptions = new List<IFlagOption>();
            NumericOptions = new List<INumericOption>();
            Readings = new List<IReading>();
        }

        public int SensorType { get; private set; }

        public string Name { get; private set; }

        public IAlarmStatus ReadingAlarmStatus { get; set; }

        public bool IsAlarmable { get; private set; }

        public bool IsGasSensor { get; private set; }

        public bool IsBattery { get; private set; }

        public string Units { get; private set; }

        public string RawUnits { get; private set; }

        public string SensitivityUnits { get; private set; }

        public IList<IFlagOption> FlagOptions { get; private set; }

        public IList<INumericOption> NumericOptions { get; private set; }

        public IList<IReading> Readings { get; private set; }

        public abstract int OptionsLength { get; }

        public abstract int ReadingsLength { get; }

        public abstract ISensorConfiguration ParseOptions(byte[] data);

        public abstract ISensorConfiguration ParseReadings(byte[] data);

        protected void SetFlagOptions(List<IFlagOption> flagOptions)
        {
            FlagOptions = flagOptions;
        }

        protected void SetNumericOptions(List<INumericOption> numericOptions)
        {
            NumericOptions = numericOptions;
        }

        protected void AddNumericOptions(List<INumericOption> numericOptions)
        {
            foreach (INumericOption numericOption in numericOptions)
            {
                NumericOptions.Add(numericOption);
            }
        }

        protected void SetReadings(List<IReading> readings)
        {
            Readings = readings;
        }

        /// <summary>
        /// Bytes 0-1 are the flag word, each flag its Bit of it; the numeric option with Index i
        /// is the unsigned value at bytes 2+2i and 3+2i.
        /// </summary>
        protected ISensorConfiguration ParseOptions(SensorConfigurationBase sensor, byte[] data)
        {
            int flags = ReadUInt16(data, 0);
            foreach (IFlagOption flagOption in sensor.FlagOptions)
            {
                flagOption.Value = ((flags >> flagOption.Bit) & 1) == 1;
            }
            foreach (INumericOption numericOption in sensor.NumericOptions)
            {
                numericOption.Value = ReadUInt16(data, 2 + 2 * numericOption.Index);
            }
            return sensor;
        }

        /// <summary>
        /// Byte 0 is the alarm status, parsed by this instance's status so that a product's status
        /// reaches every parsed sensor; the reading with Index i is the signed value at bytes 1+2i
        /// and 2+2i, scaled down by the decimal digits of its Format.
        /// </summary>
        protected ISensorConfiguration ParseReadings(SensorConfigurationBase sensor, byte[] data)
        {
            sensor.ReadingAlarmStatus = ReadingAlarmStatus.Parse(data[0]);
            foreach (IReading reading in sensor.Readings)
            {
                string format = ((Reading)reading).Format;
                int point = format.IndexOf('.');
                int decimals = point < 0 ? 0 : format.Length - point - 1;
                reading.Value = (short)ReadUInt16(data, 1 + 2 * reading.Index) / Math.Pow(10, decimals);
            }
            return sensor;
        }

        private static int ReadUInt16(byte[] data, int index)
        {
            return data[index] | (data[index + 1] << 8);
        }
    }
}
