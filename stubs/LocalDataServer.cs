// Stand-in for the maker's local data server (Alrinor.Scanning.Data), which cannot be had here:
// one in-memory scan store per folder, kept for the process; it is reached only while the server runs.
using System.Collections.Concurrent;

namespace Alrinor.Scanning.Data
{
    public static class LocalDataServer
    {
        private static readonly ConcurrentDictionary<string, ScanStore> stores = new ConcurrentDictionary<string, ScanStore>();
        private static readonly object gate = new object();
        private static bool running;

        public static bool Start()
        {
            lock (gate)
            {
                if (running)
                {
                    return false;
                }
                running = true;
                return true;
            }
        }

        public static void Stop()
        {
            lock (gate)
            {
                running = false;
            }
        }

        public static ScanStore Connect(string basePath)
        {
            lock (gate)
            {
                return running ? Store(basePath) : null;
            }
        }

        internal static ScanStore Store(string basePath)
        {
            return stores.GetOrAdd(basePath, path => new ScanStore());
        }
    }
}
