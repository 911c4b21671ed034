/*
 * Values of an event record's status byte (byte 1): none, passed or failed.
 */
namespace LogParser.Domain
{
    public enum EventStatus
    {
        None = 0,
        Passed = 1,
        Failed = 2
    }
}
