/*
 * Supplies a ScannerControl that creates a ScannerDataCyclone with the key given at construction,
 * connects it to the remote Address and returns it.
 */
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Data;

namespace Alrinor.Scanning.ScannerAPI.Control
{
	public class ScannerControlCyclone : ScannerControl
	{
		private string key;

		public ScannerControlCyclone(string key)
		{
			this.key = key;
		}

		protected override IScannerData CreateScannerDataAndConnectRemote()
		{
			ScannerDataCyclone scannerDataCyclone = new ScannerDataCyclone(key);
			scannerDataCyclone.ConnectRemote(Address);
			return scannerDataCyclone;
		}
	}
}
