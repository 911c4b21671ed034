/*
 * A sensor reading with its slot index, units and scaled value.
 */
namespace LogParser.Interfaces
{
    public interface IReading
    {
        int Index { get; }
        string Units { get; }
        double Value { get; set; }
    }
}
