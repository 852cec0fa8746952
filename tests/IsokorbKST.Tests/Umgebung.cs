using System;
using System.IO;
using IsokorbKST.Properties;
using Sollavex.Gemeinsam.Logbuch;

namespace IsokorbKST.Tests
{
  /// <summary>Richtet die Einstellungen so ein, wie das Programm sie beim Start hat.</summary>
  internal static class Umgebung
  {
    internal static readonly string Ordner = Path.Combine(Path.GetTempPath(), "IsokorbKST.Tests");

    internal static void Bereite()
    {
      Directory.CreateDirectory(Ordner);
      Settings.Default.ProjektVorlageDatei = Path.Combine(Path.GetDirectoryName(typeof(Umgebung).Assembly.Location), "Daten", "Projekt.sxik2");
      Fehler.LogbuchPfad = Ordner;
    }
  }
}
