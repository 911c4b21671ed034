/*
 * Describes the LEL sensor of the Mgc pump product. It is set up like the disposable LEL
 * configuration but with the pump sensor type enum: three flag options, the standard numeric
 * options, one %LEL reading, 18 option bytes and 3 reading bytes. Both Parse methods reject other
 * lengths with ArgumentException and return the base overload's result for a fresh default
 * instance.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.MgcPump
{
    public class MgcPumpLelSensorConfiguration : SensorConfigurationBase
    {
        const MgcPumpSensorType SENSOR_TYPE = MgcPumpSensorType.LEL;
        const string SENSOR_NAME = "LEL";
        const int OPTIONS_LENGTH = 18;
        const int READINGS_LENGTH = 3;

        /// <summary>
        /// The alarm status passed here is the plain Mgc type, although ProductMgcPump later sets
        /// ReadingAlarmStatus on every configuration to a pump status.
        /// </summary>
        public MgcPumpLelSensorConfiguration()
            : base(Convert.ToInt32(SENSOR_TYPE), SENSOR_NAME, new Mgc.MgcAlarmStatus(), true, true, false, "%LEL", "mv", "uV/%CH4")
        {
            FlagOption f00 = new FlagOption("Sensor" + System.Environment.NewLine + "Disabled", 0);
            FlagOption f02 = new FlagOption("Digital", 15, true);
            FlagOption f03 = new FlagOption("MSHA Mode", 5, true);
            SetFlagOptions(new List<IFlagOption>() { f00, f02, f03 });

            SetNumericOptions(NumericOption.GenerateStandardSensorNumericOptions());




            Reading r00 = new Reading(0, "%LEL", "0.0");
            SetReadings(new List<IReading>() { r00 });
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
            // A null array throws NullReferenceException at this check.
            if (data.Length != OPTIONS_LENGTH)
                throw new System.ArgumentException();

            MgcPumpLelSensorConfiguration sensor = new MgcPumpLelSensorConfiguration();
            return ParseOptions(sensor, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
                throw new System.ArgumentException();

            MgcPumpLelSensorConfiguration sensor = new MgcPumpLelSensorConfiguration();
            return ParseReadings(sensor, data);
        }
    }
}
