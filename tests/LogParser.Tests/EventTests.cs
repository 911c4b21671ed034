/*
 * Tests that each product's Parse walks a block of two- and four-byte event records and gives the
 * expected texts. Walk mirrors the example program's loop, but it starts at 0 because the block
 * holds no header.
 */
using System.Collections.Generic;
using LogParser.Domain;
using LogParser.Domain.Mgc;
using LogParser.Domain.MgcPump;
using LogParser.Interfaces;
using Xunit;

namespace LogParser.Tests
{
    public class EventTests
    {
        private static List<IDataLogEvent> Walk(ProductBase product, byte[] block)
        {
            List<IDataLogEvent> events = new List<IDataLogEvent>();
            int index = 0;
            IDataLogEvent dataLogEvent;
            while ((dataLogEvent = product.Parse(block, index)) != null)
            {
                events.Add(dataLogEvent);
                index += dataLogEvent.Length;
            }
            return events;
        }

        [Fact]
        public void ProductMgc_WalksTwoAndFourByteRecordsAndHidesRestrictedOnes()
        {
            // The first two records are cut to two bytes and the next three keep four, which uses
            // 16 bytes; the lone trailing 0x30 is below the two-byte minimum, so Parse returns
            // null and the walk stops at five.
            byte[] block = { 0x14, 0x01, 0x74, 0x00, 0x7A, 0x00, 0x02, 0x10, 0x7B, 0x00, 0x81, 0x20, 0x79, 0x00, 0x1C, 0xF6, 0x30 };
            List<IDataLogEvent> events = Walk(new ProductMgc(), block);

            Assert.Equal(5, events.Count);
            Assert.Equal("H2S Bump Test Passed", events[0].ToString());
            Assert.Equal(new byte[] { 0x74, 0x00 }, events[1].OriginalBytes);
            Assert.Equal("Beeper Test", events[1].ToString());
            Assert.EndsWith("(1.0.18)", events[2].ToString());
            Assert.EndsWith(" 1.1.1", events[3].ToString());
            Assert.Equal("Event: CO Self test Pulse FAIL", events[4].ToString());
            // This record is restricted, so hiding restricted records turns its text empty.
            Assert.Equal(string.Empty, events[4].ToString(false));
        }

        [Fact]
        public void ProductMgcPump_UsesThePumpTextsUpToATwoByteRecordAtTheEnd()
        {
            // 0x73, 0x02 is sensor 7, type 3, status 2 (Failed), kept at two bytes; the final
            // 0x04, 0x00 is the last two bytes, so it is read without event data.
            byte[] block = { 0x73, 0x02, 0x0B, 0x00, 0x81, 0x20, 0x04, 0x00 };
            List<IDataLogEvent> events = Walk(new ProductMgcPump(), block);

            Assert.Equal(3, events.Count);
            Assert.Equal("Pump Test Failed", events[0].ToString());
            Assert.StartsWith("Firmware Changed", events[1].ToString());
            Assert.EndsWith(" 1.1.1", events[1].ToString());
            Assert.Equal("Beeper Test", events[2].ToString());
        }
    }
}
