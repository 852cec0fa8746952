/*
 * These tests cover the project file and related stored data. A project saved with two positions
 * must reopen with its project name and entered values intact. An unreadable old file must leave
 * the open project untouched. Log cleanup must keep two of the prefixed files, and usage data must
 * be written as JSON to the temp folder.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using IsokorbKST.Projekt;
using Ixlavio.Calculation.Isokorb.KST.Main;
using Newtonsoft.Json.Linq;
using Sollavex.Gemeinsam.Logbuch;
using Xunit;

namespace IsokorbKST.Tests
{
  /// <summary>Projektdatei, zuletzt geöffnete Dateien, Logbuch und Hochladen der Nutzungsdaten.</summary>
  public class ProjektDateiTests
  {
    /// <summary>
    /// Each call returns a new name, so the path never points to an existing file.
    /// </summary>
    private static string Datei(string name) => Path.Combine(Umgebung.Ordner, Guid.NewGuid().ToString("N") + name);

    [Fact]
    public void GespeichertesProjektKommtMitSeinenPositionenZurück()
    {
      var u = new Umgebung();
      u.Model.SetzeProjektName("Halle 3");
      u.Model.KSTObject.ItemPosName = "Pos A";
      // A non-list girder keeps the entered height of 333 instead of taking one from a profile
      // list.
      u.Model.SetzeIstListenTräger(false);
      u.Model.SetzeHöheTräger(333);
      u.Model.SetzeDickeStirnplatte(28);
      u.Model.SetzeNeuePosition("Pos B");
      // The load goes to the second position because it is current after SetzeNeuePosition.
      u.Model.SetzeQuerkraftZLastfall2(42);

      var neu = u.SpeichereUndÖffne();

      Assert.Equal("Halle 3", neu.Model.ProjektName);
      Assert.Equal(new[] { "Pos A", "Pos B" }, neu.Model.Projekt.Select(p => p.ItemPosName));
      Assert.False(neu.Model.Projekt[0].ItemTraegerListBenutzt);
      Assert.Equal(333, neu.Model.Projekt[0].ItemTraegerHoehe);
      Assert.Equal(28, neu.Model.Projekt[0].ItemStPlDicke);
      Assert.Equal(42, neu.Model.Projekt[1].ItemLoadLf2Vz);
    }

    [Fact]
    public void AlteDateiOhneLesbarePositionenLässtDasProjektStehen()
    {
      var u = new Umgebung();
      u.Model.KSTObject.ItemPosName = "Pos A";

      // The file does not exist, so the load reports false and the current position stays.
      Assert.False(u.Model.LadeProjektAusAlterDatei(Datei(".is3")));

      Assert.Equal("Pos A", u.Model.Projekt.Single().ItemPosName);
    }

    [Fact]
    public void LogbuchbereinigungLässtNurDieNeuestenDateien()
    {
      // A new folder ensures that only this test's log files are counted.
      var ordner = Path.Combine(Umgebung.Ordner, Guid.NewGuid().ToString("N"));
      Fehler.IstLogbuchSpeichern = true;
      Fehler.LogbuchPfad = ordner;
      foreach (var name in new[] { "IsokorbKST_a", "IsokorbKST_b", "IsokorbKST_c", "Anderes" })
      {
        Fehler.LogbuchDateiname = name;
        Fehler.Info("Eintrag");
      }
      // Writing is switched off so later tests do not log into this folder.
      Fehler.IstLogbuchSpeichern = false;

      // Of the three files starting with "IsokorbKST", two are kept, and "Anderes" is untouched,
      // so 2 + 1 = 3 files remain.
      LogCleaner.ClearLog(ordner, "IsokorbKST", 2);

      Assert.Equal(3, Directory.GetFiles(ordner).Length);
      Assert.Equal(2, Directory.GetFiles(ordner, "IsokorbKST*.txt").Length);
    }

    [Fact]
    public void NutzungsdatenWerdenAlsJsonAbgelegt()
    {
      Umgebung.Bereite();
      // Files present before the call are excluded, so only the newly written upload is parsed.
      var vorher = Directory.GetFiles(Path.GetTempPath()).ToList();

      Einstellungen.Blob(new ObservableCollection<KstMain>(), true, "Test");

      var upload = Directory.GetFiles(Path.GetTempPath()).Except(vorher).Select(f => JObject.Parse(File.ReadAllText(f)))
        .Single(j => j.Properties().Any(p => p.Value.ToString() == "Test"));
      Assert.NotNull(upload["PositionsListe"]);
      // The settings are embedded as well, shown by the property named UnterstuetzteSparachen.
      Assert.Contains(upload.Descendants().OfType<JProperty>(), p => p.Name == "UnterstuetzteSparachen");
    }
  }
}
