/*
 * An event record: its byte length, its raw bytes and its text, which may include or hide
 * restricted records.
 */
namespace LogParser.Interfaces
{
    public interface IDataLogEvent
    {
        int Length { get; }
        byte[] OriginalBytes { get; }
        string ToString(bool showRestricted);
    }
}
