/*
 * A named numeric option read from a fixed two-byte slot of a sensor's options block.
 */
namespace LogParser.Interfaces
{
    public interface INumericOption
    {
        string Name { get; }
        int Index { get; }
        int Value { get; set; }
    }
}
