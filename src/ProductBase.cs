using LogParser.Interfaces;

namespace LogParser.Domain
{
    /// <summary>
    /// A detector product: its sensor configurations and the parser of its event records. Name is
    /// the product name that a log file's header carries.
    /// </summary>
    public abstract class ProductBase
    {
        protected ProductBase(Product product, string name, ISensorConfiguration[] sensorConfigurations)
        {
            Product = product;
            Name = name;
            SensorConfigurations = sensorConfigurations;
        }

        public Product Product { get; private set; }

        public string Name { get; private set; }

        public ISensorConfiguration[] SensorConfigurations { get; private set; }

        public abstract IDataLogEvent Parse(byte[] dataBlock, int index);
    }
}
