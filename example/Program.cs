/*
 * Command-line entry point that reads a whole log file, parses its text header and prints it with
 * the user, then finds the product whose Name equals the header's product name. It walks the event
 * records after the header, starting at header.BytesRead and moving on by each event's Length,
 * until the product's Parse returns null. It returns 1 for a wrong argument count, a header that
 * fails to parse or an unknown product, else 0.
 */
using System;
using System.IO;
using LogParser.Domain;
using LogParser.Domain.Mgc;
using LogParser.Domain.MgcPump;
using LogParser.Interfaces;

namespace LogParser.Example
{
    /// <summary>
    /// Reads a log file, prints its header and the text of each of its event records.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: dotnet run --project example -- FILE");
                return 1;
            }

            byte[] data = File.ReadAllBytes(args[0]);
            HeaderBlock header;
            try
            {
                header = HeaderBlock.Parse(data);
            }
            catch (Exception ex)
            {
                // The header parser puts the actual reason in the inner exception, so both
                // messages are printed.
                Console.WriteLine(ex.InnerException == null ? ex.Message : ex.Message + " " + ex.InnerException.Message);
                return 1;
            }
            Console.WriteLine(header);
            Console.WriteLine("User: " + header.UserId);

            ProductBase product = null;
            // There is no break, so if both names matched, the later candidate would be kept.
            foreach (ProductBase candidate in new ProductBase[] { new ProductMgc(), new ProductMgcPump() })
            {
                if (candidate.Name == header.ProductName)
                {
                    product = candidate;
                }
            }
            if (product == null)
            {
                Console.WriteLine("Unknown product: " + header.ProductName);
                return 1;
            }

            int index = header.BytesRead;
            IDataLogEvent dataLogEvent;
            while ((dataLogEvent = product.Parse(data, index)) != null)
            {
                Console.WriteLine(dataLogEvent.ToString());
                index += dataLogEvent.Length;
            }
            return 0;
        }
    }
}
