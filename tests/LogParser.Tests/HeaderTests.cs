/*
 * Tests of the text header parser. Four newline-ended lines give the product name, the firmware
 * version, the serial followed by the user, and the date/time, and BytesRead ends right after
 * them; bad fields come wrapped in FileHeaderParsingException.
 */
using System;
using System.Linq;
using System.Text;
using LogParser.Domain;
using LogParser.Exceptions;
using Xunit;

namespace LogParser.Tests
{
    public class HeaderTests
    {
        private static byte[] Log(string header)
        {
            // Appends one two-byte record so that data follows the header, which BytesRead must
            // not count.
            return Encoding.UTF8.GetBytes(header).Concat(new byte[] { 0x14, 0x01 }).ToArray();
        }

        [Fact]
        public void Parse_ReadsTheFourLinesAndStopsBeforeTheRecords()
        {
            string text = "Multi Gas Clip\n1.2.3\nSN1234 Jo Doe\n2026-03-05 14:07:09\n";
            HeaderBlock header = HeaderBlock.Parse(Log(text));

            Assert.Equal("Multi Gas Clip", header.ProductName);
            Assert.Equal("1.2.3", header.FirmwareVersion);
            Assert.Equal("SN1234", header.Serial);
            Assert.Equal("Jo Doe", header.UserId);
            Assert.Equal(new DateTime(2026, 3, 5, 14, 7, 9), header.LogDateTime);
            // The text is all ASCII, so its character count equals its UTF-8 byte count.
            Assert.Equal(text.Length, header.BytesRead);
            // A header naming MGC Disposable is reported under the product name "MGC Simple".
            Assert.Equal("MGC Simple", HeaderBlock.Parse(Log("MGC Disposable\n1.2.3\nSN1\n2026-03-05 14:07:09\n")).ProductName);
        }

        [Theory]
        [InlineData("Multi Gas Clip\n1.2.3\n Jo\n2026-03-05 14:07:09\n", "Serial is empty.")]
        [InlineData("Multi Gas Clip\n1.2.3\nSN1\n2026/03/05 14:07:09\n", "Unable to parse the Date/Time: 2026/03/05 14:07:09.")]
        public void Parse_WrapsTheReasonInFileHeaderParsingException(string text, string reason)
        {
            // A third line with a leading space gives an empty serial, and a slash-separated date
            // does not parse; each reason is the inner exception's message.
            FileHeaderParsingException ex = Assert.Throws<FileHeaderParsingException>(() => HeaderBlock.Parse(Log(text)));
            Assert.Equal(reason, ex.InnerException.Message);
        }

        [Fact]
        public void LogFileHeaderTypeFactory_GivesEachLogKindItsCode()
        {
            Assert.Equal('B', LogFileHeaderTypeFactory.BumpEventLogHeader.Code);
            Assert.Equal('C', LogFileHeaderTypeFactory.CalibrationLogHeader.Code);
            Assert.Equal('D', LogFileHeaderTypeFactory.DataLogHeader.Code);
            Assert.Equal('E', LogFileHeaderTypeFactory.EventLogHeader.Code);
            Assert.Equal("Config log", LogFileHeaderTypeFactory.ConfigLogHeader.Description);
            Assert.Equal('X', LogFileHeaderTypeFactory.ConfigLogHeader.Code);
        }
    }
}
