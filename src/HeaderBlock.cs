/*
 * Turns the leading text lines of a log file into a read-only record of product name, firmware
 * version, serial, user ID, log time and consumed byte count. Parse(byte[]) finds where the header
 * ends in the raw bytes, decodes that span as UTF-8 and splits it into lines. It hands them, with
 * the byte count, to the line-based Parse, which maps product-name aliases, validates and trims
 * the fields and parses the timestamp.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LogParser.Exceptions;
using LogParser.Utilities;

namespace LogParser.Domain
{
    public class HeaderBlock
    {
        public HeaderBlock(string productName, string firmwareVersion, string serial, string userId, DateTime logDateTime, int bytesRead)
        {
            ProductName = productName;
            FirmwareVersion = firmwareVersion;
            Serial = serial;
            UserId = userId;
            LogDateTime = logDateTime;
            BytesRead = bytesRead;
        }

        public const int EXPECTED_HEADER_LINES = 4;
        /// <summary>
        /// Checked against the name after alias mapping but before trimming, so surrounding spaces
        /// count toward the limit.
        /// </summary>
        private const int MAX_PRODUCT_NAME_LENGTH = 128;
        public string ProductName { get; private set; }
        public string FirmwareVersion { get; private set; }
        public string Serial { get; private set; }
        public string UserId { get; private set; }
        public DateTime LogDateTime { get; private set; }
        /// <summary>
        /// Set by Parse(byte[]) to the header's byte length plus one newline sequence, which is the
        /// offset just past the header in the source array.
        /// </summary>
        public int BytesRead { get; private set; }

        public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        protected static HeaderBlock Parse(IList<string> headerLines, int bytesRead)
        {
            // This check sits outside the try, so a wrong line count surfaces as a plain
            // ArgumentException rather than the wrapped header exception.
            if (headerLines.Count() != EXPECTED_HEADER_LINES)
            {
                throw new ArgumentException("Header does not contain enough lines.");
            }

            // Modifies the incoming product name.
            string productName = headerLines[0].Equals("MGC Disposable") || headerLines[0].Equals("Multi Gas Clip Simple") || headerLines[0].Equals("Multi Gas Clip Simple+")
                ? "MGC Simple"
                : headerLines[0];
            string firmwareVersion = headerLines[1];
            // Splits on the first space only: "SN01 user 7" gives serial "SN01" and user ID "user
            // 7", and a line with no space gives an empty user ID.
            string[] serialAndUserId = headerLines[2].Split(new[] { ' ' }, 2);
            string serial = serialAndUserId[0];
            string userId = serialAndUserId.Length == 2
                ? serialAndUserId[1]
                : String.Empty;
            string dateTime = headerLines[3];

            try
            {
                // These checks see untrimmed values, so a field of only spaces passes here and
                // becomes empty after the trims below.
                if (String.IsNullOrEmpty(productName))
                {
                    throw new ArgumentException("Product Name is empty.");
                }
                if (productName.Length > MAX_PRODUCT_NAME_LENGTH)
                {
                    throw new ArgumentException("Product Name is too long.");
                }
                if (String.IsNullOrEmpty(firmwareVersion))
                {
                    throw new ArgumentException("Firmware Version is empty.");
                }
                if (String.IsNullOrEmpty(serial))
                {
                    throw new ArgumentException("Serial is empty.");
                }
                if (String.IsNullOrEmpty(dateTime))
                {
                    throw new ArgumentException("Date/Time is empty.");
                }

                productName = productName.Trim();
                firmwareVersion = firmwareVersion.Trim();
                serial = serial.Trim();
                userId = userId.Trim();

                DateTime parsedDateTime;
                if (!DateTime.TryParseExact(dateTime.Trim(), DATE_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDateTime))
                {
                    throw new ArgumentException(String.Format("Unable to parse the Date/Time: {0}.", dateTime.Trim()));
                }

                return new HeaderBlock(productName, firmwareVersion, serial, userId, parsedDateTime, bytesRead);
            }
            catch (Exception ex)
            {
                // Every failure inside the try, including the checks above, is rethrown as
                // FileHeaderParsingException with the original as the inner exception.
                throw new FileHeaderParsingException("Unable to parse log file headerType.", ex);
            }
        }

        /// <summary>
        /// Environment.NewLine depends on the platform, so the byte sequence searched for does too.
        /// </summary>
        static readonly byte[] _newLine = Encoding.UTF8.GetBytes(Environment.NewLine);

        public static HeaderBlock Parse(byte[] data)
        {
            // IndexOfArray gets the newline bytes, start 0 and the header line count. It returns
            // -1 on failure, and any other result is used as the header's length in bytes.
            int dataLength = data.IndexOfArray(_newLine, 0, EXPECTED_HEADER_LINES);
            if (dataLength == -1)
            {
                throw new Exception("Unable to parse log file headerType.");
            }
            byte[] header = new byte[dataLength];
            Buffer.BlockCopy(data, 0, header, 0, header.Length);

            // Splitting on each newline character with empty entries removed drops blank lines and
            // stray CR or LF, so the count check sees only non-empty lines.
            return Parse(Encoding.UTF8.GetString(header).Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries), dataLength + _newLine.Length);
        }

        /// <summary>
        /// Writes four lines in Parse's order, but the serial line carries no user ID, so reparsing
        /// this text yields an empty user ID.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(ProductName);
            sb.AppendLine(FirmwareVersion);
            sb.AppendLine(Serial);
            sb.Append(LogDateTime.ToString(DATE_TIME_FORMAT));
            return sb.ToString();
        }
    }
}
