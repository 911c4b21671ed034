/*
 * Describes the Mgc device-level ("Unit") configuration: ten named flag options, a language
 * option, 4-byte option blocks and 1-byte reading blocks. Each Parse call first checks the length.
 * It then builds a fresh instance with these defaults and hands it, with the bytes, to the
 * matching base overload, whose result is returned. The receiver itself is left as it was.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcUnitSensorConfiguration : SensorConfigurationBase
    {

        const MgcSensorType SENSOR_TYPE = MgcSensorType.Device;
        const string SENSOR_NAME = "Unit";
        const int OPTIONS_LENGTH = 4; 
        const int READINGS_LENGTH = 1;

        public MgcUnitSensorConfiguration()
            : base(Convert.ToInt32(SENSOR_TYPE), SENSOR_NAME, new MgcAlarmStatus(), true, false, false, String.Empty, String.Empty, String.Empty)
        {
            // The second arguments are not in list order: this first entry uses 9, and the others
            // rise from 0 to 15. The numbers 2, 6, 8, 10, 11 and 14 are not used.
            // Environment.NewLine splits a label over two lines.
            FlagOption f00 = new FlagOption("MSHA" + System.Environment.NewLine + "HW", 9);
            FlagOption f01 = new FlagOption("SAFE", 00);
            FlagOption f02 = new FlagOption("Dock" + System.Environment.NewLine + "Lock", 01);
            FlagOption f03 = new FlagOption("Self-test" + System.Environment.NewLine + "Lock", 03);
            FlagOption f04 = new FlagOption("Maintenance" + System.Environment.NewLine + "Notification", 04);
            FlagOption f05 = new FlagOption("Off" + System.Environment.NewLine + "Lock", 05);
            FlagOption f06 = new FlagOption("LEL by-vol" + System.Environment.NewLine + "Display", 07);
            // This is the only flag given two extra strings besides its label and number.
            FlagOption f07 = new FlagOption("TWA" + System.Environment.NewLine + "method", 12, "OSHA", "ACGIH");
            FlagOption f08 = new FlagOption("Auto-zero", 13);
            FlagOption f09 = new FlagOption("Latching" + System.Environment.NewLine + "Alarms", 15);
            SetFlagOptions(new List<IFlagOption>() { f00, f01, f02, f03, f04, f05, f06, f07, f08, f09 });

            // The language option is the only numeric option this unit defines.
            EnumOption<MgcLanguages> n0 = new EnumOption<MgcLanguages>("Language", 0, false);
            SetNumericOptions(new List<INumericOption>() { n0 });
        }

        public override int OptionsLength
        {
            get { return OPTIONS_LENGTH; }
        }

        public override int ReadingsLength
        {
            get { return READINGS_LENGTH; }
        }

        public override ISensorConfiguration ParseOptions(byte[] data)
        {
            // A null array throws NullReferenceException on this check rather than
            // ArgumentException.
            if (data.Length != OPTIONS_LENGTH)
                throw new System.ArgumentException();

            MgcUnitSensorConfiguration sensor = new MgcUnitSensorConfiguration();
            return ParseOptions(sensor, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            // The reading block for the unit is a single byte; any other length is rejected before
            // an instance is built.
            if (data.Length != READINGS_LENGTH)
                throw new System.ArgumentException();

            MgcUnitSensorConfiguration sensor = new MgcUnitSensorConfiguration();
            return ParseReadings(sensor, data);
        }
    }
}
