/*
 * These tests check program options. The language lists must keep the order of the setting, and a
 * language change must raise its event and set the culture. Automatic saving must switch the
 * backup timer, and the update list must be read back from an XML file.
 */
using System.IO;
using System.Linq;
using IsokorbKST.Properties;
using IsokorbKST.Wertelisten;
using Sollavex.Gemeinsam.WPF.Sprache;
using Xunit;

namespace IsokorbKST.Tests
{
  /// <summary>Programmoptionen: Sprache, automatisches Speichern und die Liste der Aktualisierungen.</summary>
  public class ProgrammTests
  {
    [Fact]
    public void SprachlistenFolgenDerEinstellungInIhrerReihenfolge()
    {
      var u = new Umgebung();
      // The setting holds culture names separated by '§', and twelve of them are expected.
      var kürzel = Settings.Default.UnterstuetzteSparachen.Split('§');

      Assert.Equal(12, kürzel.Length);
      Assert.Equal(kürzel, u.Optionen.LaenderSprachenListe.Select(k => k.CultureInfo.Name));
      // The options view and the project view both offer the same languages in the same order.
      Assert.Equal(kürzel, u.Projekt.LaenderSprachenListe.Select(k => k.CultureInfo.Name));
    }

    [Fact]
    public void SprachwechselMeldetSichBeiDenAbhängigenTeilen()
    {
      var u = new Umgebung();
      var gemeldet = false;
      u.Optionen.SpracheGeändert += (s, e) => gemeldet = true;

      try
      {
        Lokalisation.SetzeSprache("fr-FR");
        // Setting the language alone does not raise SpracheGeändert; the call to
        // SprachEigenschaftGeändert does.
        u.Optionen.SprachEigenschaftGeändert();

        Assert.True(gemeldet);
        Assert.Equal("fr-FR", Lokalisation.GibSprachkürzel());
        Assert.Equal("fr-FR", System.Globalization.CultureInfo.CurrentCulture.Name);
        // Norm-Platzhalter werden übersetzt; einer ohne Eintrag entfällt.
        Assert.Equal(@"Rd: \displaystyle Rd, .",
          IsokorbKST.Projekt.NormPlaceholderTranslator.TranslateAllNormPlaceholder("Rd: <norm:Rd>, <norm:Fehlt>."));
      }
      finally
      {
        // The language is static, so it is reset here to keep later tests on German.
        Lokalisation.SetzeSprache("de-DE");
      }
    }

    [Fact]
    public void AutomatischesSpeichernSchaltetDenSicherungstimer()
    {
      var u = new Umgebung();

      u.Optionen.AutomatischesSpeichern = false;
      // The timer is read directly from the model's field.
      Assert.False(u.Model._aktivitätsTimer.IsEnabled);

      u.Optionen.AutomatischesSpeichern = true;
      Assert.True(u.Model._aktivitätsTimer.IsEnabled);
    }

    [Fact]
    public void AktualisierungslisteNenntDieVerfügbarenVersionen()
    {
      // Only the settings are prepared, because no model is needed.
      Umgebung.Bereite();
      var liste = new Aktualisierung();
      liste.InstallationsDateiListe.InstallationsDatei.Add(new InstallationsDatei { VersionNummer = 51 });
      // The highest version, 57, is the entry that carries a value list, so it must survive
      // serialisation.
      liste.InstallationsDateiListe.InstallationsDatei.Add(new InstallationsDatei { VersionNummer = 57, WerteListe = new WerteListe() });
      var pfad = Path.Combine(Umgebung.Ordner, "InstallationsListe.xml");
      new Serialisierung().Speichere(pfad, liste);

      // Assigning the file name makes Einstellungen.Aktualisierung read from the file just
      // written.
      Einstellungen.DateiName = pfad;

      Assert.Equal(57, Einstellungen.Aktualisierung.InstallationsDateiListe.InstallationsDatei.Max(d => d.VersionNummer));
    }
  }
}
