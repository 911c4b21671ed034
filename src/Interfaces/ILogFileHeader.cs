/*
 * A kind of log file, identified by a one-letter code and a description.
 */
namespace LogParser.Interfaces
{
    public interface ILogFileHeader
    {
        char Code { get; }
        string Description { get; }
    }
}
