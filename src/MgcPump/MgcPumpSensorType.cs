/*
 * Pump product sensor kinds; they match MgcSensorType except that value 7 is Pump.
 */
namespace LogParser.Domain.MgcPump
{
    public enum MgcPumpSensorType
    {
        Device,
        H2S,
        CO,
        O2,
        LEL,
        Battery,
        Temperature,
        Pump
    }
}
