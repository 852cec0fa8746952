// Plain stand-in for the usage analytics service (IniAnalytics): it records the start in the log and sends nothing.
using System.Reflection;
using Sollavex.Gemeinsam.Logbuch;

/// <summary>Nutzungsstatistik.</summary>
public static class IniAnalytics
{
  /// <summary>Meldet den Start der Nutzungsstatistik für die Assembly.</summary>
  public static void Start(Assembly assembly, bool aktiv)
  {
    Fehler.Info("Nutzungsstatistik gestartet: " + assembly?.GetName().Name + " (aktiv: " + aktiv + ")");
  }
}
