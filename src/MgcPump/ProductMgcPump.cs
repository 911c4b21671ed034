/*
 * Defines the Mgc pump product: its product id, its display name, the eight sensor configurations
 * it lists in a fixed order, and how its data-log events are parsed.
 */
using LogParser.Interfaces;

namespace LogParser.Domain.MgcPump
{
    public class ProductMgcPump : ProductBase
    {
        public ProductMgcPump()
            : base(Domain.Product.MgcPump, "Multi Gas Clip Pump", new ISensorConfiguration[] {new MgcPumpUnitSensorConfiguration(),
                                                                                    new Mgc.MgcH2SSensorConfiguration(),
                                                                                    new Mgc.MgcCoSensorConfiguration(),
                                                                                    new Mgc.MgcO2SensorConfiguration(),
                                                                                    new MgcPumpLelSensorConfiguration(),
                                                                                    new Mgc.MgcBatterySensorConfiguration(),
                                                                                    new Mgc.MgcTemperatureSensorConfiguration(),
                                                                                    new MgcPumpSensorConfiguration()})
        {
            // Every listed configuration gets a new pump alarm status, including those shared with
            // the Mgc product, so all of them read codes through MgcPumpAlarmStatus.
            foreach(ISensorConfiguration sensor in this.SensorConfigurations)
                sensor.ReadingAlarmStatus = new MgcPumpAlarmStatus();
        }

        public override IDataLogEvent Parse(byte[] dataBlock, int index)
        {
            // Returns null when the generic event parse fails.
            return MgcPumpDataLogEvent.Parse(dataBlock, index);
        }
    }
}
