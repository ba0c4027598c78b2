/*
 * Subclasses the scanner control so that remote connection yields a ScannerDataExtended and
 * project setup draws on that object's ScanStore. CreateScannerDataAndConnectRemote builds and
 * connects the data object, and InitProject later expects that same type.
 */
namespace Alrinor.Scanning.ScannerAPI.Control
{
    using System;
    using Alrinor.Scanning.ScannerAPI.Data;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Full ScannerControl AND OUR public API
    /// </summary>
    public class ScannerControlExtended : ScannerControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IScannerData CreateScannerDataAndConnectRemote()
        {
            ScannerDataExtended scannerDataExtended = new ScannerDataExtended();
            // The connection uses the control's SerialNumber and Address, so callers receive an
            // object that is already connected.
            scannerDataExtended.ConnectRemote(SerialNumber, Address);
            return scannerDataExtended;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitProject(string projectName, IScannerData scannerData)
        {
            Console.WriteLine(@"InitProject: {0}...", projectName);

            var extendedData = scannerData as ScannerDataExtended;
            // Null or any other IScannerData only gets the console message; no project is
            // initialised and no error is raised.
            if (extendedData == null)
            {
                return;
            }

            var scanStore = extendedData.ScanStore;
            // A fixed tag is passed with the project name.
            InitProject(scanStore, projectName, "ScannerAPIExtended");
        }
    }
}
