/*
 * A named flag whose value comes from one bit of a sensor's flag word.
 */
namespace LogParser.Interfaces
{
    public interface IFlagOption
    {
        string Name { get; }
        int Bit { get; }
        bool Value { get; set; }
    }
}
