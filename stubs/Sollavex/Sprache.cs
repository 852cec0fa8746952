// Working replacement for the maker's Sollavex/Cadida language library (Sollavex.Gemeinsam.WPF.Sprache, Cadida.Gemeinsam.WPF.Sprache).
// It keeps the language state; no translation tables exist, so the key is the text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Sollavex.Gemeinsam.WPF.Sprache
{
  /// <summary>Sprachzustand des Programms: unterstützte Sprachen, aktuelle Sprache, Texte.</summary>
  public static class Lokalisation
  {
    private static string _sprachkürzel = "de-DE";

    /// <summary>Namen von Übersetzungsschlüsseln.</summary>
    public static class Alias
    {
      public const string IsKST_Exzentrizitaet = "IsKST_Exzentrizitaet";
      public const string IsKST_Schubtragsbreite = "IsKST_Schubtragsbreite";
      public const string Einwirkung_Lastfall2_Erdbeben = "lb.description_dlcase_final_f";
      public const string Einwirkung_Lastfall2_Normalfall = "lb.description_dlcase_final";
    }

    /// <summary>Die unterstützten Sprachen: Index der Auswahlliste → Sprachkürzel.</summary>
    public static Dictionary<int, string> SprachenUnterstützt { get; set; } = new Dictionary<int, string>();

    public static bool IstSpracheUnterstützt(string sprachkürzel) => GibIndexDerUnterstütztenSprache(sprachkürzel) >= 0;

    /// <summary>Index der Sprache in <see cref="SprachenUnterstützt"/>, -1 wenn nicht unterstützt.</summary>
    public static int GibIndexDerUnterstütztenSprache(string sprachkürzel)
    {
      foreach (var paar in SprachenUnterstützt)
        if (string.Equals(paar.Value, sprachkürzel, StringComparison.OrdinalIgnoreCase)) return paar.Key;
      return -1;
    }

    /// <summary>Wechselt die aktuelle Sprache; sie wird die aktuelle Kultur und UI-Kultur.</summary>
    public static void SetzeSprache(string sprachkürzel)
    {
      if (string.IsNullOrEmpty(sprachkürzel)) return;
      var kultur = new CultureInfo(sprachkürzel);
      _sprachkürzel = kultur.Name;
      CultureInfo.CurrentCulture = kultur;
      CultureInfo.CurrentUICulture = kultur;
    }

    /// <summary>Wählt die Sprache des Betriebssystems, wenn unterstützt, sonst die erste unterstützte.</summary>
    public static void SetzeSpracheVomBetriebssystem()
    {
      var system = GibBetriebssystemSprache();
      if (IstSpracheUnterstützt(system)) SetzeSprache(system);
      else if (SprachenUnterstützt.Count > 0) SetzeSprache(SprachenUnterstützt.OrderBy(p => p.Key).First().Value);
    }

    public static string GibSprachkürzel() => _sprachkürzel;

    public static string GibBetriebssystemSprache() => CultureInfo.InstalledUICulture.Name;

    /// <summary>Text zum Schlüssel in der aktuellen Sprache.</summary>
    public static string GebeLaenderspezifischenText(string schlüssel) => ÜbersetzeTextInGegebeneKultur(schlüssel, null);

    public static string GibText(string schlüssel) => GebeLaenderspezifischenText(schlüssel);

    /// <summary>Text zum Schlüssel in der gegebenen Kultur; ohne Übersetzungstabelle ist der Schlüssel der Text.</summary>
    public static string ÜbersetzeTextInGegebeneKultur(string schlüssel, CultureInfo kultur) => schlüssel ?? "";

    /// <param name="schlüsselWennUnbekannt">Den Schlüssel zurückgeben, wenn kein Text bekannt ist.</param>
    public static string ÜbersetzeTextInGegebeneKultur(string schlüssel, CultureInfo kultur, bool schlüsselWennUnbekannt) => ÜbersetzeTextInGegebeneKultur(schlüssel, kultur);
  }

  /// <summary>Eine Sprache der Auswahllisten.</summary>
  public class KulturInfo
  {
    public KulturInfo(CultureInfo kultur) { CultureInfo = kultur; }
    public CultureInfo CultureInfo { get; }
    public string Name => CultureInfo.NativeName;
    public override string ToString() => Name;
  }

  /// <summary>Die Sprachen aus der Einstellung der unterstützten Sprachen (getrennt mit §), in deren Reihenfolge.</summary>
  public class LänderSprachen
  {
    public LänderSprachen(string unterstützteSprachen)
    {
      KulturenListe = (unterstützteSprachen ?? "").Split('§').Where(s => s.Trim().Length > 0).Select(s => new KulturInfo(new CultureInfo(s.Trim()))).ToList();
    }

    public List<KulturInfo> KulturenListe { get; }
  }
}

namespace Cadida.Gemeinsam.WPF.Sprache
{
  using System.Globalization;

  /// <summary>Älterer Name der Lokalisation; teilt ihren Zustand.</summary>
  public static class Lokalisation
  {
    public static string GebeLaenderspezifischenText(string schlüssel) => Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.GebeLaenderspezifischenText(schlüssel);
    public static string ÜbersetzeTextInGegebeneKultur(string schlüssel, CultureInfo kultur) => Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.ÜbersetzeTextInGegebeneKultur(schlüssel, kultur);
  }
}
