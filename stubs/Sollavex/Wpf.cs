// Working replacement for the maker's Sollavex WPF helpers (Sollavex.Gemeinsam.WPF.*, Sollavex.Textformat.WPF, Cadida.Gemeinsam.WPF.Konverter).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;

namespace Sollavex.Gemeinsam.WPF
{
  /// <summary>Hilfen für Werkzeugleisten.</summary>
  public static class ToolBar
  {
    /// <summary>Blendet den Überlauf-Knopf und den Griff der Leiste aus.</summary>
    public static void VersteckeOverflow(System.Windows.Controls.ToolBar leiste)
    {
      leiste.ApplyTemplate();
      if (leiste.Template?.FindName("OverflowGrid", leiste) is FrameworkElement überlauf) überlauf.Visibility = Visibility.Collapsed;
      if (leiste.Template?.FindName("MainPanelBorder", leiste) is FrameworkElement rand) rand.Margin = new Thickness(0);
    }
  }

  /// <summary>Öffnet Verweise.</summary>
  public static class Hyperlink
  {
    public static void HyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
      e.Handled = true;
    }
  }

  /// <summary>Farben des Programms.</summary>
  public static class WpfFarbe
  {
    /// <summary>Setzt das Farbschema und die Akzentfarben als Ressourcen der Anwendung.</summary>
    public static void Färbe(string schema, Color hintergrund, Color akzent1, Color akzent2)
    {
      var ressourcen = Application.Current?.Resources;
      if (ressourcen == null) return;
      ressourcen["Farbschema"] = schema;
      ressourcen["HintergrundFarbe"] = new SolidColorBrush(hintergrund);
      ressourcen["AkzentFarbe1"] = new SolidColorBrush(akzent1);
      ressourcen["AkzentFarbe2"] = new SolidColorBrush(akzent2);
    }

    /// <summary>Färbt den Rahmen aller Fenster der Anwendung.</summary>
    public static void FärbeWindowFrame(Application anwendung, Color farbe)
    {
      var pinsel = new SolidColorBrush(farbe);
      anwendung.Resources["FensterRahmenFarbe"] = pinsel;
      foreach (Window fenster in anwendung.Windows) fenster.BorderBrush = pinsel;
    }
  }

  /// <summary>Befehl, der eine Aktion ausführt.</summary>
  public class RelayKommando : ICommand
  {
    private readonly Action<object> _aktion;

    public RelayKommando(Action<object> aktion) { _aktion = aktion; }

    public event EventHandler CanExecuteChanged { add { } remove { } }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => _aktion(parameter);
  }
}

namespace Sollavex.Gemeinsam.WPF.Applikation
{
  /// <summary>Eine Anwendung, die nur einmal läuft.</summary>
  public interface IEinzelApplikation
  {
    /// <summary>Nimmt die Argumente eines zweiten Starts entgegen.</summary>
    bool SignalExternalCommandLineArgs(IList<string> args);
  }

  /// <summary>Wo die Anwendung ihre Einstellungen ablegt.</summary>
  public interface IProgrammEinstellungen
  {
    string ProgrammEinstellungenPfad { get; }
  }

  /// <summary>Erste-Instanz-Prüfung; ein zweiter Start reicht seine Argumente an die erste Instanz weiter.</summary>
  public static class SingleInstance<TApplication> where TApplication : Application, IEinzelApplikation
  {
    private static Mutex _mutex;

    /// <returns>true für die erste Instanz.</returns>
    public static bool InitializeAsFirstInstance(string schlüssel)
    {
      var name = schlüssel + Environment.UserName;
      _mutex = new Mutex(true, name, out bool erste);
      var argumente = Environment.GetCommandLineArgs().Skip(1).ToList();
      if (erste)
      {
        var app = (TApplication)Application.Current;
        new Thread(() => Höre(name, app)) { IsBackground = true }.Start();
      }
      else
      {
        try
        {
          using (var client = new NamedPipeClientStream(".", name, PipeDirection.Out))
          {
            client.Connect(3000);
            using (var schreiber = new StreamWriter(client)) foreach (var a in argumente) schreiber.WriteLine(a);
          }
        }
        catch (Exception) { }
      }
      return erste;
    }

    private static void Höre(string name, TApplication app)
    {
      while (true)
      {
        try
        {
          using (var server = new NamedPipeServerStream(name, PipeDirection.In))
          {
            server.WaitForConnection();
            var argumente = new List<string>();
            using (var leser = new StreamReader(server))
              for (var zeile = leser.ReadLine(); zeile != null; zeile = leser.ReadLine()) argumente.Add(zeile);
            app.Dispatcher.BeginInvoke(new Action(() => app.SignalExternalCommandLineArgs(argumente)));
          }
        }
        catch (Exception) { return; }
      }
    }
  }
}

namespace Sollavex.Gemeinsam.WPF.Konverter
{
  /// <summary>Prüft Eingaben von Kommazahlen.</summary>
  public static class KonverterDouble
  {
    private static readonly Regex Zahl = new Regex(@"^-?\d*([.,]\d*)?$");

    /// <summary>Bleibt der Text mit dem getippten Zeichen eine (angefangene) Kommazahl.</summary>
    public static bool IstGültigesDoubleWertZeichen(string text, string zeichen) => Zahl.IsMatch((text ?? "") + (zeichen ?? ""));

    /// <summary>Kehrt das Vorzeichen des Feldinhalts um.</summary>
    /// <returns>true, wenn das Minuszeichen damit behandelt ist.</returns>
    public static bool Vorzeichenwechseln(TextBox feld)
    {
      var text = feld.Text ?? "";
      feld.Text = text.StartsWith("-") ? text.Substring(1) : "-" + text;
      feld.CaretIndex = feld.Text.Length;
      return true;
    }
  }
}

namespace Cadida.Gemeinsam.WPF.Konverter
{
  /// <summary>Älterer Name der Eingabeprüfung.</summary>
  public static class KonverterDouble
  {
    public static bool IstGültigesDoubleWertZeichen(string text, string zeichen) => Sollavex.Gemeinsam.WPF.Konverter.KonverterDouble.IstGültigesDoubleWertZeichen(text, zeichen);
  }

  /// <summary>Prüft Eingaben ganzer Zahlen.</summary>
  public static class Konverter
  {
    public static bool IstGültigerIntegerWert(string zeichen) => !string.IsNullOrEmpty(zeichen) && zeichen.All(char.IsDigit);
  }
}

namespace Sollavex.Gemeinsam.WPF.Bilder { internal static class Platzhalter { } }
namespace Sollavex.Gemeinsam.WPF.Dialoge { internal static class Platzhalter { } }
namespace Sollavex.Gemeinsam.WPF.Klassen.Steuerelemente { internal static class Platzhalter { } }
namespace Sollavex.Gemeinsam.WPF.Steuerelemente { internal static class Platzhalter { } }
namespace Sollavex.Gemeinsam.WPF.ViewsVM { internal static class Platzhalter { } }

namespace Sollavex.Textformat.WPF
{
  /// <summary>Einfache Auszeichnung (&lt;b&gt;, &lt;i&gt;, &lt;sub&gt;, &lt;sup&gt;, &lt;br&gt;) als WPF-Text.</summary>
  public static class HTMLformat
  {
    private static readonly Regex Marke = new Regex(@"<(/?)(b|i|sub|sup|br)\s*/?>", RegexOptions.IgnoreCase);

    /// <summary>Ersetzt den Inhalt des Textblocks durch den formatierten Text.</summary>
    public static void WriteIntoTextBlock(this TextBlock block, string text)
    {
      block.Inlines.Clear();
      bool fett = false, kursiv = false, tief = false, hoch = false;
      int pos = 0;
      text ??= "";
      foreach (Match m in Marke.Matches(text))
      {
        Füge(block, text.Substring(pos, m.Index - pos), fett, kursiv, tief, hoch);
        pos = m.Index + m.Length;
        var an = m.Groups[1].Value.Length == 0;
        switch (m.Groups[2].Value.ToLowerInvariant())
        {
          case "b": fett = an; break;
          case "i": kursiv = an; break;
          case "sub": tief = an; break;
          case "sup": hoch = an; break;
          case "br": block.Inlines.Add(new LineBreak()); break;
        }
      }
      Füge(block, text.Substring(pos), fett, kursiv, tief, hoch);
    }

    private static void Füge(TextBlock block, string text, bool fett, bool kursiv, bool tief, bool hoch)
    {
      if (text.Length == 0) return;
      var lauf = new Run(text);
      if (fett) lauf.FontWeight = FontWeights.Bold;
      if (kursiv) lauf.FontStyle = FontStyles.Italic;
      if (tief) lauf.BaselineAlignment = BaselineAlignment.Subscript;
      if (hoch) lauf.BaselineAlignment = BaselineAlignment.Superscript;
      if (tief || hoch) lauf.FontSize = block.FontSize * 0.75;
      block.Inlines.Add(lauf);
    }

    /// <summary>Setzt den formatierten Text als Kopf der Spalte.</summary>
    public static void SetGridColumnHeader(this DataGrid tabelle, int spalte, string text)
    {
      if (spalte < 0 || spalte >= tabelle.Columns.Count) return;
      var block = new TextBlock();
      block.WriteIntoTextBlock(text);
      tabelle.Columns[spalte].Header = block;
    }
  }
}
