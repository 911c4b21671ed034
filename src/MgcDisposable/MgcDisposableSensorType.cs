/*
 * Sensor kinds of the disposable variant; LEL keeps the value 4 it has in MgcSensorType.
 */
namespace LogParser.Domain.MgcDisposable
{
    public enum MgcDisposableSensorType
    {
        LEL = 4
    }
}
