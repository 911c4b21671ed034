/*
 * Registers the MGC product with its display name and seven sensor configurations in the array
 * order shown, and hands data-log event parsing to MgcDataLogEvent.
 */
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class ProductMgc : ProductBase
    {
        // Required by IL2CPP.
        public ProductMgc() : base(LogParser.Domain.Product.Mgc, "Multi Gas Clip", new ISensorConfiguration[]
        {
            new MgcUnitSensorConfiguration(),
            new MgcH2SSensorConfiguration(),
            new MgcCoSensorConfiguration(),
            new MgcO2SensorConfiguration(),
            new MgcLelSensorConfiguration(),
            new MgcBatterySensorConfiguration(),
            new MgcTemperatureSensorConfiguration(),
        }) { }

        /// <summary>
        /// Returns null whenever MgcDataLogEvent.Parse rejects the block at index.
        /// </summary>
        public override IDataLogEvent Parse(byte[] dataBlock, int index)
        {
            return MgcDataLogEvent.Parse(dataBlock, index);
        }
    }
}
