// Plain stand-in for the maker's DWG CAD engine (Sollavex.CAD.EngineDWG.WPF, Sollavex.Test.CAD.EngineDWG.InAndockfensterViaAPIsteuern).
// A CAD system is not rebuilt: the control takes the program's calls (open template, zoom, pan, export, snapshots).
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Sollavex.Gemeinsam.Logbuch;

namespace Sollavex.CAD.EngineDWG.WPF
{
  /// <summary>Ansichtsbefehle der Zeichnung.</summary>
  public class DwgBefehle
  {
    private readonly DokumentDwg _dokument;
    internal DwgBefehle(DokumentDwg dokument) { _dokument = dokument; }

    public void VerschiebenModus() => _dokument.Cursor = System.Windows.Input.Cursors.SizeAll;
    public void ZoomAlles() => _dokument.Maßstab = 1;
    public void ZoomFenster() => _dokument.Maßstab = 1;
    public void ZoomVergrößern() => _dokument.Maßstab *= 1.25;
    public void ZoomVerkleinern() => _dokument.Maßstab /= 1.25;
  }

  /// <summary>Platzhalter der DWG-Zeichenfläche.</summary>
  public class DokumentDwg : Grid, IDisposable
  {
    private readonly ScaleTransform _zoom = new ScaleTransform(1, 1);
    private readonly TextBlock _hinweis = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };

    public DokumentDwg()
    {
      Befehle = new DwgBefehle(this);
      Background = Brushes.White;
      _hinweis.LayoutTransform = _zoom;
      Children.Add(_hinweis);
    }

    public DwgBefehle Befehle { get; }

    internal double Maßstab { get => _zoom.ScaleX; set { _zoom.ScaleX = value; _zoom.ScaleY = value; } }

    public void Initialisiere() => _hinweis.Text = "CAD";

    public void ÖffneDatei(string datei)
    {
      _hinweis.Text = "CAD: " + Path.GetFileName(datei);
    }

    public void Aktiviere() => Visibility = Visibility.Visible;

    public void Dispose() => Children.Clear();

    public static void SchliesseService() => Fehler.Info("CAD-Dienst beendet");

    public static void SpeichereAlsPdf(ref string verzeichnis, string dateiName) => SpeichereAls(ref verzeichnis, dateiName, "PDF|*.pdf");
    public static void SpeichereAlsDwg(ref string verzeichnis, string dateiName) => SpeichereAls(ref verzeichnis, dateiName, "DWG|*.dwg");
    public static void SpeichereAlsDxf(ref string verzeichnis, string dateiName) => SpeichereAls(ref verzeichnis, dateiName, "DXF|*.dxf");

    /// <summary>Fragt nach der Zieldatei; der Platzhalter schreibt keine Zeichnung, er merkt sich das gewählte Verzeichnis.</summary>
    private static void SpeichereAls(ref string verzeichnis, string dateiName, string filter)
    {
      var dialog = new System.Windows.Forms.SaveFileDialog { Filter = filter, InitialDirectory = verzeichnis ?? "", FileName = dateiName ?? "" };
      if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
      verzeichnis = Path.GetDirectoryName(dialog.FileName);
      Fehler.Info("CAD-Export (Platzhalter) nach " + dialog.FileName);
    }

    /// <summary>Bild der Zeichenfläche.</summary>
    public System.Drawing.Bitmap GibBitmap(int breite, int höhe) => new System.Drawing.Bitmap(breite, höhe);

    /// <summary>Vektorkopie der Zeichenfläche.</summary>
    public Grid GibXaml(double maßstab)
    {
      var kopie = new Grid { LayoutTransform = new ScaleTransform(maßstab, maßstab) };
      kopie.Children.Add(new TextBlock { Text = _hinweis.Text });
      return kopie;
    }
  }
}

namespace Sollavex.CAD.EngineDWG.WPF.Klassen { internal static class Platzhalter { } }

namespace Sollavex.Test.CAD.EngineDWG.InAndockfensterViaAPIsteuern
{
  /// <summary>Platzhalter des Entwickler-Beispiels.</summary>
  public class CADsteuernBeispiel
  {
    public void Start() => Fehler.Info("CAD-Beispiel gestartet (Platzhalter)");
  }
}
