// Stand-in for the maker's scanner control (Alrinor.Scanning.Control), which cannot be had here:
// a scanner on the network is an in-memory instrument registered under its address, holding its own data.
using System.Collections.Concurrent;
using System.ServiceModel;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.Control
{
    public class SystemInfo
    {
        public string InstrumentType { get; set; }
        public string SerialNr { get; set; }
        public string FirmwareNr { get; set; }
    }

    public class Instrument
    {
        private static readonly ConcurrentDictionary<string, Instrument> instruments = new ConcurrentDictionary<string, Instrument>();

        public Instrument(string address, SystemInfo systemInfo)
        {
            SystemInfo = systemInfo;
            instruments[address] = this;
        }

        public SystemInfo SystemInfo { get; }

        public ScanStore ScanStore { get; } = new ScanStore();

        public static Instrument Connect(string address)
        {
            if (!instruments.TryGetValue(address, out Instrument instrument))
            {
                throw new EndpointNotFoundException("No scanner answers at " + address);
            }
            return instrument;
        }
    }
}
