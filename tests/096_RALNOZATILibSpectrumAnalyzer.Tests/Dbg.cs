using System;
using System.Linq;
using System.Reflection;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;
namespace RALNOZATILibSpectrumAnalyzer.Tests {
public class Probe : MarshalByRefObject {
  public string Run(string f) {
    try { Assembly.LoadFrom(f).GetExportedTypes(); return "ok"; }
    catch (ReflectionTypeLoadException e) { return string.Join("\n", e.LoaderExceptions.Select(x => x.GetType().Name + ": " + x.Message).Distinct().Take(5)); }
    catch (Exception e) { return e.ToString(); }
  }
}
public class Dbg {
  [Fact] public void D() {
    var t = new OlderInterfaceDriverTests();
    string r = "";
    var steps = new Action[] { () => t.N9912AReadsThePreamplifierState("1", true), () => t.N9912AReadsThePreamplifierState("0", false), () => t.N9912AReadsThePreamplifierState("ON", true), () => t.N9912AReadsThePreamplifierState("OFF", false), t.MT8820SwitchesToWcdmaAndMeasuresTheOccupiedBandwidth, t.N9912AEntersSpectrumModeAndMeasuresChannelPower, t.MT8820SelectsNoStandardButWcdma, () => new SpectrumAnalyzerTests().RefusesAMarkerOffsetItCannotSearch(), () => new SpectrumAnalyzerTests().RefusesAMarkerOffsetItCannotSearch(), t.NI5665FindsTheGeneratorsToneAndItsChannelPower };
    for (int i = 0; i < steps.Length; i++) {
      System.IO.File.WriteAllText("/tmp/sa096/dbg.txt", r + "start " + i); try { steps[i](); r += "s" + i + " ok\n"; } catch (Exception e) { r += "s" + i + " " + e.Message + "\n"; }
      var dom = AppDomain.CreateDomain("x");
      var p = (Probe)dom.CreateInstanceFrom(typeof(Probe).Assembly.Location, typeof(Probe).FullName).Unwrap();
      r += i + ": " + p.Run(System.IO.Path.Combine(Bench.Folder, "096_ralnozatilibspectrumanalyzer.dll")) + "\n";
      AppDomain.Unload(dom); System.IO.File.WriteAllText("/tmp/sa096/dbg.txt", r);
    }
    System.IO.File.WriteAllText("/tmp/sa096/dbg.txt", r);
  }
}}
