using System;

namespace LogParser.Exceptions
{
    /// <summary>
    /// Thrown when the text header of a log file cannot be parsed; the reason is the inner exception.
    /// </summary>
    public class FileHeaderParsingException : Exception
    {
        public FileHeaderParsingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
