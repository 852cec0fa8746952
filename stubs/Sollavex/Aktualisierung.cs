// Working replacement for the maker's download library (Sollavex.Programm.Aktualisierung.DateiDownloader), on .NET's WebClient.
using System;
using System.ComponentModel;
using System.Net;

namespace Sollavex.Programm.Aktualisierung.DateiDownloader
{
  public enum AbgeschlossenheitsZustand { ErfolgreichAbgeschlossen, UnvollständigAbgeschlossen, Abgebrochen }

  public class DateiLadenFortschrittsÄnderungArgs : EventArgs
  {
    public DateiLadenFortschrittsÄnderungArgs(long empfangen, long gesamt, int prozent) { BytesEmpfangen = empfangen; BytesGesamtZuEmpfangen = gesamt; ProgressPercentage = prozent; }
    public long BytesEmpfangen { get; }
    public long BytesGesamtZuEmpfangen { get; }
    public int ProgressPercentage { get; }
  }

  public class DateiLadenAbgeschlossenArgs : EventArgs
  {
    public DateiLadenAbgeschlossenArgs(AbgeschlossenheitsZustand zustand, Exception fehler) { Zustand = zustand; Fehler = fehler; }
    public AbgeschlossenheitsZustand Zustand { get; }
    public Exception Fehler { get; }
  }

  /// <summary>Lädt eine Datei im Hintergrund; die Ereignisse kommen im Thread des Aufrufers.</summary>
  public interface IDateiDownloader
  {
    int MaximaleAnzahlVersuchen { get; set; }
    void LadeDateiAsync(Uri quelle, string ziel);
    void BrecheLadenAbAsync();
    event EventHandler<DateiLadenFortschrittsÄnderungArgs> DateiLadenFortschrittsÄnderung;
    event EventHandler<DateiLadenAbgeschlossenArgs> DateiLadenAbgeschlossen;
  }

  /// <summary>Lädt mit dem WebClient; bei einem Fehler wird bis zu <see cref="MaximaleAnzahlVersuchen"/> Mal neu versucht.</summary>
  public class DateiDownloader : IDateiDownloader
  {
    private WebClient _client;
    private int _versuch;

    public int MaximaleAnzahlVersuchen { get; set; } = 1;

    public event EventHandler<DateiLadenFortschrittsÄnderungArgs> DateiLadenFortschrittsÄnderung;
    public event EventHandler<DateiLadenAbgeschlossenArgs> DateiLadenAbgeschlossen;

    public void LadeDateiAsync(Uri quelle, string ziel)
    {
      _versuch = 1;
      Starte(quelle, ziel);
    }

    private void Starte(Uri quelle, string ziel)
    {
      _client?.Dispose();
      _client = new WebClient();
      _client.DownloadProgressChanged += (s, e) =>
        DateiLadenFortschrittsÄnderung?.Invoke(this, new DateiLadenFortschrittsÄnderungArgs(e.BytesReceived, e.TotalBytesToReceive, e.ProgressPercentage));
      _client.DownloadFileCompleted += (s, e) => Abgeschlossen(e, quelle, ziel);
      _client.DownloadFileAsync(quelle, ziel);
    }

    private void Abgeschlossen(AsyncCompletedEventArgs e, Uri quelle, string ziel)
    {
      if (e.Cancelled)
        DateiLadenAbgeschlossen?.Invoke(this, new DateiLadenAbgeschlossenArgs(AbgeschlossenheitsZustand.Abgebrochen, e.Error));
      else if (e.Error == null)
        DateiLadenAbgeschlossen?.Invoke(this, new DateiLadenAbgeschlossenArgs(AbgeschlossenheitsZustand.ErfolgreichAbgeschlossen, null));
      else if (_versuch++ < MaximaleAnzahlVersuchen)
        Starte(quelle, ziel);
      else
        DateiLadenAbgeschlossen?.Invoke(this, new DateiLadenAbgeschlossenArgs(AbgeschlossenheitsZustand.UnvollständigAbgeschlossen, e.Error));
    }

    public void BrecheLadenAbAsync() => _client?.CancelAsync();
  }
}
