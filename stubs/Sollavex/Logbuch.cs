// Working replacement for the maker's Sollavex/Cadida logging library (Sollavex.Gemeinsam.Logbuch, Cadida.Gemeinsam.Logbuch).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Sollavex.Gemeinsam.Logbuch
{
  /// <summary>Logbuch: schreibt Zeilen in {LogbuchPfad}\{LogbuchDateiname}JJJJMMTT.txt, wenn eingeschaltet. Wirft nie.</summary>
  public static class Fehler
  {
    private static readonly object Sperre = new object();
    private static readonly Stopwatch Laufzeit = Stopwatch.StartNew();

    /// <summary>Soll das Logbuch geschrieben werden.</summary>
    public static bool IstLogbuchSpeichern { get; set; }

    /// <summary>Verzeichnis der Logbuchdateien.</summary>
    public static string LogbuchPfad { get; set; } = Path.GetTempPath();

    /// <summary>Anfang des Namens der Logbuchdateien.</summary>
    public static string LogbuchDateiname { get; set; } = "Logbuch";

    /// <summary>Wie viele Einträge der Aufrufliste geschrieben werden.</summary>
    public static int LogbuchAufruflistenTiefe { get; set; } = 5;

    /// <summary>Die Datei, in die gerade geschrieben wird.</summary>
    public static string Logbuchdatei => Path.Combine(LogbuchPfad ?? "", (LogbuchDateiname ?? "") + DateTime.Now.ToString("yyyyMMdd") + ".txt");

    public static void Info(string text) => Schreibe(text, false, false);

    /// <param name="mitAufrufliste">Die Aufrufliste mitschreiben.</param>
    /// <param name="mitLaufzeit">Die seit dem Start vergangene Zeit mitschreiben.</param>
    public static void Info(string text, bool mitAufrufliste, bool mitLaufzeit) => Schreibe(text, mitAufrufliste, mitLaufzeit);

    public static void Info(Exception ex, bool mitAufrufliste) => Info(null, ex, mitAufrufliste);

    public static void Info(string text, Exception ex, bool mitAufrufliste)
    {
      var sb = new StringBuilder();
      if (!string.IsNullOrEmpty(text)) sb.Append(text).Append(": ");
      for (var e = ex; e != null; e = e.InnerException)
      {
        sb.Append(e.GetType().Name).Append(": ").Append(e.Message);
        if (mitAufrufliste && e.StackTrace != null)
        {
          var zeilen = e.StackTrace.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
          for (int i = 0; i < zeilen.Length && i < LogbuchAufruflistenTiefe; i++) sb.AppendLine().Append("    ").Append(zeilen[i].Trim());
        }
        if (e.InnerException != null) sb.AppendLine().Append("  --> ");
      }
      Schreibe(sb.ToString(), false, false);
    }

    private static void Schreibe(string text, bool mitAufrufliste, bool mitLaufzeit)
    {
      if (!IstLogbuchSpeichern) return;
      try
      {
        var zeile = new StringBuilder(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(' ');
        if (mitLaufzeit) zeile.Append('[').Append(Laufzeit.ElapsedMilliseconds).Append(" ms] ");
        zeile.Append(text);
        if (mitAufrufliste)
        {
          var rahmen = new StackTrace(2, false).GetFrames() ?? new StackFrame[0];
          for (int i = 0; i < rahmen.Length && i < LogbuchAufruflistenTiefe; i++)
            zeile.AppendLine().Append("    bei ").Append(rahmen[i].GetMethod()?.DeclaringType?.FullName).Append('.').Append(rahmen[i].GetMethod()?.Name);
        }
        lock (Sperre)
        {
          Directory.CreateDirectory(LogbuchPfad);
          File.AppendAllText(Logbuchdatei, zeile.AppendLine().ToString(), Encoding.UTF8);
        }
      }
      catch (Exception)
      {
        // Das Logbuch darf das Programm nie stören.
      }
    }
  }
}

namespace Cadida.Gemeinsam.Logbuch
{
  using System;

  /// <summary>Älterer Name des Logbuchs; schreibt in dasselbe Logbuch.</summary>
  public static class Fehler
  {
    public static void Info(string text) => Sollavex.Gemeinsam.Logbuch.Fehler.Info(text);
    public static void Info(string text, Exception ex, bool mitAufrufliste) => Sollavex.Gemeinsam.Logbuch.Fehler.Info(text, ex, mitAufrufliste);
  }
}
