/*
 * Tests of option and reading parsing through the products' prototype sensors, picked by
 * MgcSensorType value as an index into SensorConfigurations. They cover flag bits, numeric option
 * slots, signed and scaled readings, alarm status text for both products, and the
 * ArgumentException the tests expect for blocks that are too short.
 */
using System;
using System.Linq;
using LogParser.Domain;
using LogParser.Domain.Mgc;
using LogParser.Domain.MgcDisposable;
using LogParser.Domain.MgcPump;
using LogParser.Interfaces;
using Xunit;

namespace LogParser.Tests
{
    public class SensorTests
    {
        private static ISensorConfiguration Sensor(ProductBase product, MgcSensorType type)
        {
            // This also serves the pump product, because both sensor enums share values 0-6.
            return product.SensorConfigurations[(int)type];
        }

        private static bool[] FlagValues(ISensorConfiguration sensor)
        {
            return sensor.FlagOptions.Select(flag => flag.Value).ToArray();
        }

        [Fact]
        public void UnitOptions_ReadTheFlagWordAndTheLanguage()
        {
            ISensorConfiguration unit = Sensor(new ProductMgc(), MgcSensorType.Device);
            // Flag word 0x1201 sets bits 0, 9 and 12; bytes 2-3 give option value 1, which names
            // French.
            ISensorConfiguration parsed = unit.ParseOptions(new byte[] { 0x01, 0x12, 0x01, 0x00 });

            Assert.Equal(new[] { true, true, false, false, false, false, false, true, false, false }, FlagValues(parsed));
            Assert.Equal("ACGIH", parsed.FlagOptions[7].ToString());
            Assert.Equal("French", parsed.NumericOptions[0].ToString());
            // Three bytes are one short of the flag word plus the language slot at bytes 2-3.
            Assert.Throws<ArgumentException>(() => unit.ParseOptions(new byte[3]));
        }

        [Fact]
        public void CoOptions_FillTheStandardAndTwaStelOptionsByIndex()
        {
            // 26 bytes hold the two-byte flag word plus twelve two-byte options, the 8 standard
            // ones and the 4 TWA/STEL ones.
            byte[] data = new byte[26];
            data[0] = 0x01;
            data[2] = 10;
            data[24] = 0x2C;
            data[25] = 0x01;
            ISensorConfiguration parsed = Sensor(new ProductMgc(), MgcSensorType.CO).ParseOptions(data);

            Assert.True(parsed.FlagOptions[0].Value);
            Assert.Equal(12, parsed.NumericOptions.Count);
            Assert.Equal("Low Alarm", parsed.NumericOptions[0].Name);
            Assert.Equal(10, parsed.NumericOptions[0].Value);
            Assert.Equal("STEL Period", parsed.NumericOptions[11].Name);
            Assert.Equal(300, parsed.NumericOptions[11].Value);
        }

        [Fact]
        public void DisposableLelOptions_ReadDigitalAtBit15AndMshaModeAtBit5()
        {
            // 0x20 in the low byte sets bit 5 and 0x80 in the high byte sets bit 15; the first
            // flag's bit stays clear.
            byte[] data = new byte[18];
            data[0] = 0x20;
            data[1] = 0x80;
            ISensorConfiguration parsed = new MgcDisposableLelSensorConfiguration().ParseOptions(data);

            Assert.Equal(new[] { false, true, true }, FlagValues(parsed));
        }

        [Fact]
        public void CoReadings_GiveTheStatusAndThreeReadings()
        {
            ISensorConfiguration co = Sensor(new ProductMgc(), MgcSensorType.CO);
            // Status byte 10 gives the high-alarm text; each reading is a little-endian pair at
            // 1+2i: 0x0019 = 25, then 3, then 7.
            ISensorConfiguration parsed = co.ParseReadings(new byte[] { 0x0A, 0x19, 0x00, 0x03, 0x00, 0x07, 0x00 });

            Assert.Equal("HIGH Alarm", parsed.ReadingAlarmStatus.ToString());
            Assert.Equal(new[] { "25 ppm", "3 ppm TWA", "7 ppm STEL" }, parsed.Readings.Select(reading => reading.ToString()).ToArray());
            // Six bytes are one short of the status byte plus three two-byte readings.
            Assert.Throws<ArgumentException>(() => co.ParseReadings(new byte[6]));
        }

        /// <summary>
        /// 0x007D = 125 with one decimal place gives 12.5; 0x0E80 = 3712 with three gives 3.712;
        /// 0xFFFB read as a signed short is -5.
        /// </summary>
        [Theory]
        [InlineData(MgcSensorType.LEL, new byte[] { 0x00, 0x7D, 0x00 }, "12.5 %LEL")]
        [InlineData(MgcSensorType.Battery, new byte[] { 0x00, 0x80, 0x0E }, "3.712 Volts")]
        [InlineData(MgcSensorType.Temperature, new byte[] { 0x00, 0xFB, 0xFF }, "-5 deg C")]
        public void Readings_AreSignedAndScaledByTheirFormat(MgcSensorType type, byte[] data, string expected)
        {
            ISensorConfiguration parsed = Sensor(new ProductMgc(), type).ParseReadings(data);

            Assert.Equal(expected, parsed.Readings[0].ToString());
        }

        /// <summary>
        /// Codes 1, 4 and 10 read the same in both products; code 4 gives empty text and is not an
        /// alarm.
        /// </summary>
        [Theory]
        [InlineData(1, "Spanning", false)]
        [InlineData(4, "", false)]
        [InlineData(10, "HIGH Alarm", true)]
        public void AlarmStatus_OfBothProducts_GivesTextAndIsAlarm(byte code, string text, bool isAlarm)
        {
            foreach (ProductBase product in new ProductBase[] { new ProductMgc(), new ProductMgcPump() })
            {
                // Only the status byte is passed; the device sensor's ParseReadings accepts that
                // one-byte block.
                IAlarmStatus status = Sensor(product, MgcSensorType.Device).ParseReadings(new[] { code }).ReadingAlarmStatus;

                Assert.Equal(text, status.ToString());
                Assert.Equal(isAlarm, status.IsAlarm());
            }
        }

        [Fact]
        public void PumpProduct_GivesEverySensorThePumpAlarmStatus()
        {
            // Status 13 is Testing only in the pump enum; each product passes its own status type
            // to its sensors, so the Mgc H2S sensor prints nothing for 13.
            byte[] data = { 13, 0, 0, 0, 0, 0, 0 };
            IAlarmStatus pumpStatus = Sensor(new ProductMgcPump(), MgcSensorType.H2S).ParseReadings(data).ReadingAlarmStatus;
            IAlarmStatus mgcStatus = Sensor(new ProductMgc(), MgcSensorType.H2S).ParseReadings(data).ReadingAlarmStatus;

            Assert.IsType<MgcPumpAlarmStatus>(pumpStatus);
            Assert.Equal("Testing", pumpStatus.ToString());
            Assert.False(pumpStatus.IsAlarm());
            Assert.Equal(string.Empty, mgcStatus.ToString());
        }
    }
}
