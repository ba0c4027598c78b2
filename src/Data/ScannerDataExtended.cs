namespace Alrinor.Scanning.ScannerAPI.Data
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Alrinor.Scanning.Measurement;

    public class ScannerDataExtended : IScannerData
    {
        private static readonly TraceSource TraceSource = new TraceSource("ScannerAPIExtended");

        private readonly ScannerDataCyclone _scannerDataCyclone;

        private string _scanImageBasePath;
        private int _processProgress;

        // Colorizer
        //
        private ScanImageCtrl.Colorizer _colorizer;
        private bool _colorizerNeedsInit;
        private Guid _projectId;
        private Guid _scanWorldId;
        private ColorQuality _colorQuality;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScannerDataExtended()
        {
            TraceSource.TraceInformation("ScannerDataExtended");

            _scannerDataCyclone = new ScannerDataCyclone("F48878BF-09DA-4CC5-BED3-95290F72CE02");

            _colorizerNeedsInit = false;
        }


        /// <summary>
        /// OUR public API.
        /// </summary>
        public Scanning.Data.IScanStore ScanStore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _scannerDataCyclone.ScanStore; }
        }

        #region OUR extended functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<IScanLine> GetScanData(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey)
        {
            TraceSource.TraceInformation("GetScanData");

            _processProgress = 0;

            var canColorize = CanColorizePoints(projectId, scanWorldId);
            var needRebuild = NeedRebuildColorizer(projectId, scanWorldId, advancedConfiguration);

            if (canColorize && needRebuild)
            {
                RebuildColorizer(projectId, scanWorldId, advancedConfiguration);
            }

            // We want ONE complete progress at 100!
            //
            var initialProgress = _processProgress;
            var remainingProgress = 100 - _processProgress;
            var numLines = GetNumLines(projectId, scanWorldId, resultId);

            var decLines = GetDecompressedAndFilteredLines(projectId, scanWorldId, resultId, advancedConfiguration, responseKey);

            if (canColorize && advancedConfiguration.ColorizePoints)
            {
                var counter = 0;

                foreach (var line in decLines)
                {
                    if (!(line is ExtendedScanLineImpl l))
                    {
                        continue;
                    }

                    l.Red = new byte[line.NumPoints];
                    l.Green = new byte[line.NumPoints];
                    l.Blue = new byte[line.NumPoints];
                    l.HasColors = true;

                    byte red = 0;
                    byte green = 0;
                    byte blue = 0;

                    for (int i = 0; i < line.NumPoints; i++)
                    {
                        if (line.Intensity[i] <= -1f)
                        {
                            continue;
                        }

                        _colorizer.ColorPoint(line.X[i], line.Y[i], line.Z[i], ref red, ref green, ref blue);

                        if (red == 0 && green == 0 && blue == 0)
                        {
                            var intensity = line.Intensity[i];

                            if (intensity < 0)
                            {
                                intensity = Math.Abs(intensity);
                            }

                            var gray = Convert.ToByte(intensity * byte.MaxValue);

                            if (gray == 0)
                            {
                                gray = 1;
                            }

                            red = gray;
                            green = gray;
                            blue = gray;
                        }

                        l.Red[i] = red;
                        l.Green[i] = green;
                        l.Blue[i] = blue;
                    }

                    counter++;
                    _processProgress = (remainingProgress * counter) / numLines + initialProgress;

                    yield return line;
                }
            }
            else
            {
                int i = 0;
                foreach (var line in decLines)
                {
                    i++;
                    _processProgress = 100 * i / numLines;

                    yield return line;
                }
            }
        }        

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<IScanLine> GetDecompressedAndFilteredLines(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey)
        {
            var lines = _scannerDataCyclone.GetFilteredLines(projectId, scanWorldId, resultId, advancedConfiguration, responseKey);

            if (lines == null)
            {
                yield break;
            }

            foreach (var line in lines)
            {
                yield return new ExtendedScanLineImpl(line);
            }
        }

        /// <summary>
        /// See if a) global settings changed or b) data in god scanner api changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool NeedRebuildColorizer(Guid projectId, Guid scanWorldId, IAdvancedConfiguration advancedConfiguration)
        {
            if (!advancedConfiguration.ColorizePoints)
            {
                // nevermind
                //
                return false;
            }

            if (_colorizer == null)
            {
                // need rebuild
                //
                return true;
            }

            return _colorizerNeedsInit ||
                   projectId != _projectId ||
                   scanWorldId != _scanWorldId ||
                   advancedConfiguration.ColorQuality != _colorQuality;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RebuildColorizer(Guid projectId, Guid scanWorldId, IAdvancedConfiguration advancedConfiguration)
        {
            _colorizer = new ScanImageCtrl.Colorizer();

            var major = 0;
            var minor = 0;
            var scanImageVersion = _colorizer.GetScanImageVersion(ref major, ref minor);
            Console.WriteLine("ScanImage version: {0}, major: {1}, minor: {2}", scanImageVersion, major, minor);

            var sw = new Stopwatch();
            Console.Write(@"Init...");
            sw.Start();

            ScanImageCtrl.Colorizer.ProgressDelegate applyColorsProgressDelegate = ApplyColorsProgress;

            try
            {
                _colorizer.ProgressEvent += applyColorsProgressDelegate;
                var imageDimension = advancedConfiguration.ColorQuality == ColorQuality.Best ? 4096 : 2048;
                _colorizer.Init(this._scanImageBasePath, projectId.ToString(), scanWorldId.ToString(), imageDimension, advancedConfiguration.AllowHardwareAcceleration);
            }
            finally
            {
                _colorizer.ProgressEvent -= applyColorsProgressDelegate;
            }

            RememberThoseArguments(projectId, scanWorldId, advancedConfiguration);

            sw.Stop();

            Console.WriteLine("Elapsed {0:F2}min", sw.Elapsed.TotalMinutes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RememberThoseArguments(Guid projectId, Guid scanWorldId, IAdvancedConfiguration advancedConfiguration)
        {
            _colorizerNeedsInit = false;

            _projectId = projectId;
            _scanWorldId = scanWorldId;
            _colorQuality = advancedConfiguration.ColorQuality;
        }

        #endregion

        #region DELEGATE EVERYTHING

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Connect(string basePath)
        {
            TraceSource.TraceInformation("Connect");

            if (_scanImageBasePath != basePath)
            {
                _scanImageBasePath = basePath;
                _colorizerNeedsInit = true;
            }

            return _scannerDataCyclone.Connect(basePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConnectRemote(string serialNumber, string address)
        {
            TraceSource.TraceInformation("ConnectRemote");

            if (_scanImageBasePath != serialNumber)
            {
                _scanImageBasePath = serialNumber;
                _colorizerNeedsInit = true;
            }

            _scannerDataCyclone.ConnectRemote(address);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetChallengeForAuthentication()
        {
            TraceSource.TraceInformation("GetChallengeForAuthentication");

            return _scannerDataCyclone.GetChallengeForAuthentication();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartLocalDataServer()
        {
            TraceSource.TraceInformation("StartLocalDataServer");

            return _scannerDataCyclone.StartLocalDataServer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopLocalDataServer()
        {
            TraceSource.TraceInformation("StopLocalDataServer");

            _scannerDataCyclone.StopLocalDataServer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDistanceFromScan(Guid projectId, Guid scanWorldId, Guid resultId, double az, double el)
        {
            TraceSource.TraceInformation("GetDistanceFromScan");

            return _scannerDataCyclone.GetDistanceFromScan(projectId, scanWorldId, resultId, az, el);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Windows.Media.Imaging.BitmapImage GetPreview(IScanResult scanResult, int imageWidth, int imageHeight)
        {
            TraceSource.TraceInformation("GetPreview");

            return _scannerDataCyclone.GetPreview(scanResult, imageWidth, imageHeight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Windows.Media.Imaging.BitmapImage GetPreview(ITargetResult targetResult, Face face)
        {
            TraceSource.TraceInformation("GetPreview");

            return _scannerDataCyclone.GetPreview(targetResult, face);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Windows.Media.Imaging.BitmapImage GetPreview(IImageResult imgResult, int index, int imageWidth, int imageHeight)
        {
            TraceSource.TraceInformation("GetPreview");

            return _scannerDataCyclone.GetPreview(imgResult, index, imageWidth, imageHeight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IScanResult> GetScanResults(Guid projectId, Guid scanWorldId)
        {
            TraceSource.TraceInformation("GetScanResults");

            return _scannerDataCyclone.GetScanResults(projectId, scanWorldId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ITargetResult> GetTargetResults(Guid projectId, Guid scanWorldId)
        {
            TraceSource.TraceInformation("GetTargetResults");

            return _scannerDataCyclone.GetTargetResults(projectId, scanWorldId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ITargetResult> GetTargetResults(Guid projectId, Guid scanWorldId, bool applyScaleFactor)
        {
            TraceSource.TraceInformation("GetTargetResults");

            return _scannerDataCyclone.GetTargetResults(projectId, scanWorldId, applyScaleFactor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SortedList<int, ITargetData> GetTargetData(Guid projectId, Guid scanWorldId, Guid resultId, bool isFaceTwo, string responseKey)
        {
            TraceSource.TraceInformation("GetTargetData");

            return _scannerDataCyclone.GetTargetData(projectId, scanWorldId, resultId, isFaceTwo, responseKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SortedList<int, ITargetData> GetTargetData(Guid projectId, Guid scanWorldId, Guid resultId, bool isFaceTwo, string responseKey, bool applyScaleFactor)
        {
            TraceSource.TraceInformation("GetTargetData");

            return _scannerDataCyclone.GetTargetData(projectId, scanWorldId, resultId, isFaceTwo, responseKey, applyScaleFactor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IImageResult> GetImageResults(Guid projectId, Guid scanWorldId)
        {
            TraceSource.TraceInformation("GetImageResults");

            return _scannerDataCyclone.GetImageResults(projectId, scanWorldId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<IImageData> GetImageData(Guid projectId, Guid scanWorldId, Guid resultId)
        {
            TraceSource.TraceInformation("GetImageData");

            return _scannerDataCyclone.GetImageData(projectId, scanWorldId, resultId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IProject> GetProjects()
        {
            TraceSource.TraceInformation("GetProjects");

            return _scannerDataCyclone.GetProjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CopyProject(Guid id, string exportPath, bool overwrite)
        {
            TraceSource.TraceInformation("CopyProject");

            return _scannerDataCyclone.CopyProject(id, exportPath, overwrite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteProject(Guid id)
        {
            TraceSource.TraceInformation("DeleteProject");

            _scannerDataCyclone.DeleteProject(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IStation> GetStations(Guid projectId)
        {
            TraceSource.TraceInformation("GetStations");

            return _scannerDataCyclone.GetStations(projectId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IScanWorld> GetScanWorlds(Guid projectId, Guid stationId)
        {
            TraceSource.TraceInformation("GetScanWorlds");

            return _scannerDataCyclone.GetScanWorlds(projectId, stationId);
        }

        /// <summary>
        /// Extended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetProgress()
        {
            return _processProgress;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ITargetType> GetPredefinedTargetTypes(IScannerInfo scannerInfo)
        {
            TraceSource.TraceInformation("GetPredefinedTargetTypes");
            return _scannerDataCyclone.GetPredefinedTargetTypes(scannerInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetNumLines(Guid projectId, Guid scanWorldId, Guid resultId)
        {
            var scanResults = _scannerDataCyclone.GetScanResults(projectId, scanWorldId);
            var scanResult = scanResults.FirstOrDefault(r => r.Id == resultId);

            if (scanResult == null)
            {
                return 0;
            }

            return scanResult.NumScannedLines;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanColorizePoints(Guid projectId, Guid scanWorldId)
        {
            TraceSource.TraceInformation("CanColorizePoints");

            var scans = _scannerDataCyclone.GetScanResults(projectId, scanWorldId).Count;
            var images = _scannerDataCyclone.GetImageResults(projectId, scanWorldId).Count;

            return scans > 0 && images > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyColorsProgress(double step)
        {
            int percent = (int)(step * 50);
            if (_processProgress != percent)
            {
                Console.WriteLine(@"Progress {0}", percent);
            }

            _processProgress = percent;
        }

        #endregion
    }
}
