using System;
using System.Linq;
using Alrinor.Scanning;
using Alrinor.Scanning.Control;
using Alrinor.Scanning.Data;
using Alrinor.Scanning.Measurement;
using Alrinor.Scanning.ScannerAPI.Control;
using Alrinor.Scanning.ScannerAPI.Data;

// The scanner's part, played by the stand-in of stubs/: a scanner named scanner-1 that recorded one setup
// with a small range scan and an image.
var scanner = new Instrument("scanner-1", new SystemInfo { InstrumentType = "P20", SerialNr = "1234567", FirmwareNr = "3.1" });
var project = new Project { Id = Guid.NewGuid(), Name = "Yard", Creator = "P20", Date = DateTime.Now };
var setup = new Setup { Id = Guid.NewGuid(), ProjectId = project.Id, Name = "Setup 1", InstrumentType = "P20", InstrumentSerialNr = "1234567", InstrumentFirmware = "3.1" };
var scan = new RangeScanResult { Id = Guid.NewGuid(), ProjectId = project.Id, SetupId = setup.Id, NumScannedLines = 3 };
for (int line = 0; line < 3; line++)
{
    scan.Lines.Add(new DecompressedLine
    {
        LineIndex = line, NumElevations = 2, LineFace = Face.FaceI, Az = new[] { 0.1f * line, 0.1f * line }, El = new[] { 0f, 0.2f },
        Range = new[] { 5f + line, 5.5f + line }, Intensity = new[] { 0.3f, 0.6f }
    });
}
var image = new ImageScanResult { Id = Guid.NewGuid(), ProjectId = project.Id, SetupId = setup.Id };
image.Images.Add(new ScanImage { Index = 0, InteriorOrientation = new InteriorOrientation { FocalLength = 4.5 } });
setup.Results.Add(scan);
setup.Results.Add(image);
var station = new Station { StationPoint = new StationPoint { Id = Guid.NewGuid(), Name = "Station 1" } };
station.ScanWorlds.Add(setup);
project.Stations.Add(station);
scanner.ScanStore.Projects.Add(project);

// The application's part.
var control = new ScannerControlExtended();
var data = (ScannerDataExtended)control.Connect("scanner-1");
IScannerInfo info = control.ScannerInfo;
Console.WriteLine($"Scanner {info.InstrumentType}, serial {info.SerialNumber}, firmware {info.Firmware}, at {info.Address}");

control.InitProject("Example", data);
foreach (IProject p in data.GetProjects())
{
    Console.WriteLine($"Project {p.Name} by {p.Creator}, {p.NumberOfStations} station(s)");
    foreach (IStation s in data.GetStations(p.Id))
    {
        foreach (IScanWorld world in data.GetScanWorlds(p.Id, s.Id))
        {
            Console.WriteLine($"  Station {s.Name}: scan world {world.Name} with {world.Results.Count} result(s)");
            foreach (IScanResult result in data.GetScanResults(p.Id, world.Id))
            {
                var configuration = new AdvancedConfiguration(true, true, MixedPixelFilter.Medium, true, ColorQuality.Medium);
                foreach (IScanLine line in data.GetScanData(p.Id, world.Id, result.Id, configuration, null))
                {
                    Console.WriteLine($"    Line {line.LineIndex}: X {line.X[0]:F3} Y {line.Y[0]:F3} Z {line.Z[0]:F3}, RGB {line.Red[0]} {line.Green[0]} {line.Blue[0]}");
                }
            }
        }
    }
}
Console.WriteLine($"Progress {data.GetProgress()}");
