/*
 * Describes the device-level ("Unit") configuration of the Mgc pump: nine flag options and a
 * language option, with 4-byte option blocks, 1-byte reading blocks and the pump alarm status.
 * Each Parse call checks the length, then returns the base overload's result for a fresh default
 * instance. The receiver is left unchanged.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.MgcPump
{
    public class MgcPumpUnitSensorConfiguration : SensorConfigurationBase
    {
        const MgcPumpSensorType SENSOR_TYPE = MgcPumpSensorType.Device;
        const string SENSOR_NAME = "Unit";
        const int OPTIONS_LENGTH = 4; 
        const int READINGS_LENGTH = 1;


        public MgcPumpUnitSensorConfiguration()
            : base(Convert.ToInt32(SENSOR_TYPE), SENSOR_NAME, new MgcPumpAlarmStatus(), true, false, false, String.Empty, String.Empty, String.Empty)
        {
            // Compared with the Mgc unit, the flags drop "MSHA HW" (9) and "Off Lock" (5) and add
            // "Pump Test" (6). The rest keep the same numbers, which here run in rising order.
            FlagOption f00 = new FlagOption("SAFE", 00);
            FlagOption f01 = new FlagOption("Dock" + System.Environment.NewLine + "Lock", 01);
            FlagOption f02 = new FlagOption("Self-test" + System.Environment.NewLine + "Lock", 03);
            FlagOption f03 = new FlagOption("Maintenance" + System.Environment.NewLine + "Notification", 04);
            FlagOption f04 = new FlagOption("Pump" + System.Environment.NewLine + "Test", 06);
            FlagOption f05 = new FlagOption("LEL by-vol" + System.Environment.NewLine + "Display", 07);
            // As in the Mgc unit, this is the only flag with two extra strings.
            FlagOption f06 = new FlagOption("TWA" + System.Environment.NewLine + "method", 12, "OSHA", "ACGIH");
            FlagOption f07 = new FlagOption("Auto-zero", 13);
            FlagOption f08 = new FlagOption("Latching" + System.Environment.NewLine + "Alarms", 15);
            SetFlagOptions(new List<IFlagOption>() { f00, f01, f02, f03, f04, f05, f06, f07, f08 });

            // Uses the language enum from the Mgc namespace.
            EnumOption<Mgc.MgcLanguages> n0 = new EnumOption<Mgc.MgcLanguages>("Language", 0, false);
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
            // Any other length, and a null array, throw before a new instance is made.
            if (data.Length != OPTIONS_LENGTH)
                throw new System.ArgumentException();

            MgcPumpUnitSensorConfiguration sensor = new MgcPumpUnitSensorConfiguration();

            return ParseOptions(sensor, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
                throw new System.ArgumentException();

            MgcPumpUnitSensorConfiguration sensor = new MgcPumpUnitSensorConfiguration();
            return ParseReadings(sensor, data);
        }
    }
}
