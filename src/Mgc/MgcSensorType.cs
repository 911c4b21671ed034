/*
 * Mgc sensor kinds; each value indexes a product's SensorConfigurations array.
 */
namespace LogParser.Domain.Mgc
{
    public enum MgcSensorType
    {
        Device,
        H2S,
        CO,
        O2,
        LEL,
        Battery,
        Temperature,
        Misc
    }
}
