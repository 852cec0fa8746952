using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Basis.Allgemein;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Gemeinsam.WPF;
using Sollavex.Gemeinsam.WPF.Applikation;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Projekt;
using IsokorbKST.Properties;
using IsokorbKST.View.Steuerelemente;

namespace IsokorbKST.View
{
  /// <summary>
  /// Interaction-Logik für "Applikation.xaml"
  /// </summary>
  public partial class Applikation : Application, IEinzelApplikation, IProgrammEinstellungen
  {
    /// <summary>
    /// Datum, bis zu dem die Nutzung des Produktes kostenfrei ist.
    /// </summary>
    private readonly DateTime _ablaufDatum = DateTime.MinValue;
    private bool _istErsteAktivierung = true;

    private static DateTime _programmStartZeit;
    private static DateTime _programmEndZeit;
    private static double _begrüßungsbildschirmMindestDauer = 500.0;
    private static double _programmStartDauer = Settings.Default.ProgrammStartDauer;
    private static Begrüßungsbildschirm _begrüßungsBildschirm;

    /// <summary>
    /// Ist das Ablaufdatum gesetzt und erreicht (wie in Application_Activated gerechnet).
    /// </summary>
    public bool IstAbgelaufen => _ablaufDatum != DateTime.MinValue && (_ablaufDatum - DateTime.Now).Days <= 0;

    public Applikation()
    {
      IstSetupStart = false;
    }

    public string ProgrammEinstellungenPfad
    {
      get
      {
        return $"{Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)}\\Allgemeine Garmelix Technik Daten\\Einstellungen_IsoKorb_KST.xml";
      }
    }

    public string BegrenzteNutzbarkeit
    {
      get
      {
        if(_ablaufDatum != DateTime.MinValue)
        {
          return Lokalisation.GebeLaenderspezifischenText("\nDas Produkt kann für Testzwecke bis zum\n") + " genutzt werden.\n" + _ablaufDatum.Date.ToShortDateString();
        }
        else
        {
          return "";
        }
      }
    }

    public bool IstSetupStart { get; set; }

    public string SetupArgumente { get; set; }

    private string _setupSprache { get; set; }

    /// <summary>
    /// Signal, dass das Programm geladen wurde.
    /// Damit wird der Begrüßungsbildschirm beendet, falls  dieser mindestens 0,5 Sekunden angezeigt wurde.
    /// </summary>
    public void ProgrammaufbauFertig()
    {
      try
      {
        // Nur beim ersten Aufruf (noch keine Endzeit gesetzt) soll geprüft werden!
        if(_programmEndZeit == default(DateTime))
        {
          _programmEndZeit = DateTime.Now;
          // Stores the measured start duration so the next launch can decide whether a splash
          // screen is worth showing and can pass it to the splash screen.
          _programmStartDauer = (_programmEndZeit - Applikation._programmStartZeit).TotalMilliseconds;
          Settings.Default.ProgrammStartDauer = _programmStartDauer;

          if(MainWindow.IsLoaded)
          {
            if(_begrüßungsBildschirm != null && _begrüßungsBildschirm.IsVisible)
            {
              if(_begrüßungsBildschirm != null)
              {
                // The splash window belongs to the splash thread, so it has to be closed through
                // that thread's dispatcher.
                _begrüßungsBildschirm.Dispatcher.Invoke(() => { _begrüßungsBildschirm.Schliesse(); });
              }
            }
          }
        }

        // This runs on every call, including calls after the first.
        this.MainWindow.Topmost = false;       // MainFenster IMMER zwischen dem Ladescreen und der Programmstart auf Topmost setzen um kurzes Überlappen zu verhindern
        this.MainWindow.Focus();               // Sofort den Fokus auf das Mainfenster stellen, ansonsten ist der Screen schwarz!
      }
      catch(Exception ex)
      {
        Fehler.Info(ex, true);
      }
    }

    /// <summary>
    ///   Prüft, ob sich bereits die Instanz mit diesem Programm aktiv ist, wenn nicht wird eine neue initialisiert
    ///   und alle eingestellten Einstellungen werden geladen.
    ///   Ansonsten behandelt die Methode eine existierende Instanz .
    /// </summary>
    /// <param name="args">Die Kommandozeilen -Parameter die an diese Instanz gesendet werden sollen</param>
    /// <returns>Bestätigung, dass die Argumente angenommen wurden</returns>
    bool IEinzelApplikation.SignalExternalCommandLineArgs(IList<string> args)
    {
      WerteExternalDosEingabeAus(args);

      return true;
    }

    /// <summary>
    ///   Übergibt den Inhalt des DOS-Eingabeargumente an das MainWindow.
    ///   Kann nicht im OnStartup Event erfolgen, da sich die Funktion SignalExternalCommandLineArgs im anderen Thread befindet.
    /// </summary>
    public void WerteExternalDosEingabeAus(IList<string> args)
    {
      if(this.MainWindow is Hauptfenster mw)
      {
        mw.WerteDosEingabeAus(args.ToArray());
      }
      else
      {
        Fehler.Info("Das Hauptfenster für WerteExternalDosEingabeAus ist nicht initialisiert");
      }
    }

    /// <summary>
    /// Setzt die Sprache, die Unterstützten Sprachen und zu guter Letzt die Einstellungen der App fest
    /// </summary>
    /// <param name="e"></param>
    protected override void OnStartup(StartupEventArgs e)
    {
      Applikation._programmStartZeit = DateTime.Now;

      try
      {
        // Logbucheinstellungen einstellen
        Fehler.IstLogbuchSpeichern = Settings.Default.LogbuchSpeichern;
        Fehler.LogbuchPfad = Settings.Default.LogbuchPfad;
        Fehler.LogbuchAufruflistenTiefe = Settings.Default.LogbuchAufruflistenTiefe;
        Fehler.LogbuchDateiname = "IsokorbKST";

        // Erstellt die .log Datei (Logbuch ist dort wo hier der Pfad existiert), die Anzahl hängt von den Settings ab
        LogCleaner.ClearLog(Fehler.LogbuchPfad, Fehler.LogbuchDateiname, Settings.Default.LogbuchDateienMax);

        // Prüfen, ob das Programm richtig installiert wurde
        Programm.PrüfeObProgrammDateienVollständig(Settings.Default.ProgrammDateien);

        // Must come after the logbook settings, because it writes every argument to the logbook.
        // It also sets IstSetupStart and SetupArgumente, which BehandleErstenStart and
        // SetzeSprache read next.
        WerteDosEingabeAus(e.Args); // muss nach der Fehler.IstLogbuchSpeichern Einstellung stehen
        BehandleErstenStart();      // muss nach der Fehler.IstLogbuchSpeichern Einstellung stehen

        // The order matters: SetzeSprache needs _setupSprache, which BehandleErstenStart has
        // filled in just before.
        SetzeSprache();
        SetzeProjektOrtKultur();
        SetzeEinheitenSystem();

        Fehler.Info("Laufzeitanzeige beginnt hier", false, true);

        var farbe = ActiproSoftware.Windows.Themes.ThemeName.Office2010Black;
        WpfFarbe.Färbe(farbe.ToString(), Color.FromRgb(100, 100, 100), Colors.Silver, Colors.Gray);

        #region Begrüßungsbildschirm

        // The splash screen is shown only when the previous start took longer than 500 ms, and
        // never for a setup start or a debug build. On a first run the stored duration comes from
        // the settings default, so whether the splash appears depends on that value.
        if(!IstSetupStart && !Debuggen.IstDebug && _programmStartDauer > _begrüßungsbildschirmMindestDauer)
        {
          Fehler.Info("Begrüßungsbildschirm wird gezeigt", false, true);

          // The splash screen runs on its own STA thread with its own dispatcher, so it stays
          // responsive while the main thread builds the main window. Every access to it from
          // outside must go through its Dispatcher.
          Thread thread = new Thread(() =>
          {
            SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext(
             System.Windows.Threading.Dispatcher.CurrentDispatcher));

            _begrüßungsBildschirm = new Begrüßungsbildschirm(_programmStartDauer);
            // Closing the splash window ends this thread's dispatcher loop. Without this,
            // Dispatcher.Run would never return and the thread would stay alive until the process
            // ends.
            _begrüßungsBildschirm.Closed += (s, ee) => System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
            _begrüßungsBildschirm.Show();
            System.Windows.Threading.Dispatcher.Run();
          });

          thread.SetApartmentState(ApartmentState.STA);
          // A background thread does not keep the process alive, so shutting down the main
          // application also ends the splash thread.
          thread.IsBackground = true;
          thread.Start();
        }
        else
        {
          string aufruf = "IstSetupStart: " + IstSetupStart.ToString() + " , Debuggen.IstDebug: " + Debuggen.IstDebug.ToString()
            + " , _programmStartDauer > _begrüßungsbildschirmMindestDauer: " + (_programmStartDauer > _begrüßungsbildschirmMindestDauer).ToString()
            + ", _programmStartDauer: " + _programmStartDauer.ToString() + ", _begrüßungsbildschirmMindestDauer: " + _begrüßungsbildschirmMindestDauer.ToString();

          Fehler.Info(aufruf, false, true);
        }

        #endregion

        // The single-instance check comes after the splash thread has started, so a second
        // instance can briefly show its own splash before it shuts down. Shutdown only queues the
        // exit, and the rest of this method still runs.
        if(!SingleInstance<Applikation>.InitializeAsFirstInstance("IsokorbKST_Unique_Key_v3"))
        {
          Shutdown();
        }

        // Auswahl des Textes nach dem klicken auf eine TextBox
        EventManager.RegisterClassHandler(typeof(Anschluss), UIElement.PreviewKeyDownEvent, new KeyEventHandler(Grid_PreviewKeyDown));
        EventManager.RegisterClassHandler(typeof(GeoTraeger), UIElement.PreviewKeyDownEvent, new KeyEventHandler(Grid_PreviewKeyDown));
        EventManager.RegisterClassHandler(typeof(Steuerelemente.Position), UIElement.PreviewKeyDownEvent, new KeyEventHandler(Grid_PreviewKeyDown));
        EventManager.RegisterClassHandler(typeof(Einwirkung), UIElement.PreviewKeyDownEvent, new KeyEventHandler(Grid_PreviewKeyDown));
        EventManager.RegisterClassHandler(typeof(GeoStirnplatte), UIElement.PreviewKeyDownEvent, new KeyEventHandler(Grid_PreviewKeyDown));
        EventManager.RegisterClassHandler(typeof(ProjektEigenschaften), UIElement.PreviewKeyDownEvent, new KeyEventHandler(Grid_PreviewKeyDown));

        // Selects the whole text of any TextBox in the application when it gains focus or is
        // double-clicked, so a new value replaces the old one.
        EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotFocusEvent, new RoutedEventHandler(SelectAllText));
        EventManager.RegisterClassHandler(typeof(TextBox), TextBox.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText));

        base.OnStartup(e);
      }
      catch(FileNotFoundException ex)
      {
        Fehler.Info("Eine benötigte Datei wurde nicht gefunden.", ex, true); // Logbucheintrag mit Exit erstellen
      }
      catch(TypeLoadException ex)
      {
        Fehler.Info("Eine benötigte Datei wurde nicht gefunden.", ex, true); // Logbucheintrag mit Exit erstellen
      }
      catch(Exception ex)
      {
        Fehler.Info(ex, true); // Logbucheintrag mit Exit erstellen
      }
    }

    /// <summary>
    /// Event, welches getriggert wird, wenn das Programm neu geöffnet werden soll
    /// </summary>
    private void Application_Activated(object sender, EventArgs e)
    {
      Fehler.Info("Application_Activated", false, true);

      try
      {
        if(_istErsteAktivierung)
        {
          bool istBekanntesBetriebssystem = false;
          // Accepted versions are 6.1, 6.2 and 10.0. Any other major/minor pair ends the program
          // after a message.
          if(Betriebssystem.MajorVersion == 6 && Betriebssystem.MinorVersion == 1) { istBekanntesBetriebssystem = true; }
          if(Betriebssystem.MajorVersion == 6 && Betriebssystem.MinorVersion == 2) { istBekanntesBetriebssystem = true; }
          if(Betriebssystem.MajorVersion == 10 && Betriebssystem.MinorVersion == 0) { istBekanntesBetriebssystem = true; }

          // With no expiry date (MinValue), tageÜbrig stays at 1 and the expiry check never
          // triggers. Otherwise TimeSpan.Days truncates, so for example 23 hours before the expiry
          // date gives 0, and the program already refuses to run.
          int tageÜbrig = 1;
          if(_ablaufDatum != DateTime.MinValue)
          {
            DateTime jetzt = DateTime.Now;
            tageÜbrig = (_ablaufDatum - jetzt).Days;
          }

          // A setup start exits here as soon as the application is first activated.
          if(IstSetupStart)
          {
            // Setup-Programm startet Update
            Application.Current.Shutdown();
          }
          else if(!istBekanntesBetriebssystem)
          {
            // Betriebssystem wird nicht unterstützt
            MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Die aktuelle Version der Software ist nicht für dieses Betriebssystem gemacht worden."),
              Lokalisation.GebeLaenderspezifischenText("Betriebssystemfehler"), MessageBoxButton.OK, MessageBoxImage.Hand);

            Application.Current.Shutdown();
          }
          else
          {
            // Dies ist der normale Fall
            if(tageÜbrig <= 0)
            {
              MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Die Software kann nicht mehr genutzt werden"),
                Lokalisation.GebeLaenderspezifischenText("Ablaufsperre"), MessageBoxButton.OK, MessageBoxImage.Hand);

              Application.Current.Shutdown();
            }
          }

          _istErsteAktivierung = false;
        }
      }
      catch(Exception ex)
      {
        Fehler.Info(ex, true); // Logbucheintrag mit Exit erstellen
      }
    }

    /// <summary>
    /// Behandelt das StartEvent unabhängig vom XAML
    /// </summary>
    private void Application_Startup(object sender, StartupEventArgs e)
    {
      Fehler.Info("Application_Startup", false, true);

      // Saves the settings before any user interaction, so values written during OnStartup, such
      // as language, location and unit defaults, are persisted even if the program later ends with
      // an error.
      Settings.Default.Save();

      WpfFarbe.FärbeWindowFrame(this, Colors.DarkGray);

      // Sprache des Computers für alle Texte einstellen
      FrameworkElement.LanguageProperty.OverrideMetadata(
         typeof(FrameworkElement),
         new FrameworkPropertyMetadata(
         XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.Name)));
    }

    /// <summary>
    /// Event, welches getriggert wird, wenn die kompilierte Exe geschlossen wird
    /// </summary>
    private void ApplicationExit(object sender, ExitEventArgs e)
    {
      switch(e.ApplicationExitCode)
      {
        // Settings are saved only on exit code 0. Any other exit code discards changes made since
        // the last save.
        case 0:
          Fehler.Info("Programmende:    OK", false, true);
          Settings.Default.Save();
          break;
        case 1:
          Fehler.Info("Programmende:    Übergeben", false, true);
          break;
        default:
          Fehler.Info("Programmende:    Unbekannter Fehlercode: " + e.ApplicationExitCode.ToString(), false, true);
          break;
      }

      Fehler.Info("Programm beendet", false, true);

    }

    /// <summary>
    /// Ein Dispatcher ist für das Rendern der Fenster verantworlich. Nicht unterfangene Ausnahmen direkt nachdem sie aufgetauchen ohne
    /// .net zu schließen. und die nächste mögliche Anfrage bearbeiten.
    /// </summary>
    private void ApplicationDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
      Fehler.Info(e.Exception, true);
    }

    /// <summary>
    /// Behandelt den PreviewKeyDown Event
    /// Funktion des Events : setze Focus auf das nächste Steuerelement
    /// </summary>
    private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      UIElement element = e.OriginalSource as UIElement;
      // Marking the event as handled stops Enter from reaching the focused control, for example a
      // default button or an AcceptsReturn TextBox.
      if(e.Key == Key.Return)
      {
        e.Handled = true;
        element?.MoveFocus(new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
      }
    }

    /// <summary>
    /// Behandelt den PreviewMouseButtonDown Event
    /// Funktion des Events: setze den Focus immer auf das entsprechende Objekt. Dabei wird der Text selektiert.
    /// Dies funktioniert auch mit Textboxen die in einem TabControl verwandt werden.
    /// </summary>
    private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
    {
      // Walks up the visual tree from the clicked element to the nearest enclosing TextBox. If
      // there is none, the click is left untouched.
      DependencyObject parent = e.OriginalSource as UIElement;
      while(parent != null && !(parent is TextBox))
      {
        parent = VisualTreeHelper.GetParent(parent);
      }

      if(parent != null)
      {
        var textBox = (TextBox)parent;
        // The click is swallowed only when it focuses the box. A click in a box that already has
        // focus is passed through so the caret can still be placed.
        if(!textBox.IsKeyboardFocusWithin)
        {
          textBox.Focus();
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Markiert bei PreviewMouseLeftButtonDown den gesamten Text in den dazugehörigen TextBoxen
    /// </summary>
    private void SelectAllText(object sender, RoutedEventArgs e)
    {
      if(e.OriginalSource is TextBox tb)
      {
        tb.SelectAll();
      }
    }

    /// <summary>
    /// Setzt die Sprache für die Applikation auf die in den Einstellungen vorgegebene.
    /// Für einen Neustart der Anwendung definierte Sprache wird entsprechend genutzt.
    /// </summary>
    private void BehandleErstenStart()
    {
      if(IstSetupStart)
      {
        // SetupArgumente collects the values after /S, separated by single spaces. Its first word
        // is used as the language code for a setup start.
        if(!string.IsNullOrEmpty(SetupArgumente))
        {
          string[] args = SetupArgumente.Split();
          if(args.Length > 0)
          {
            _setupSprache = args[0];
          }
        }
      }
    }

    /// <summary>
    /// Setzt die Sprache für das Programm fest
    /// - Lädt die unterstützten Sprachen aus der App-Config in eine Liste.
    /// - Liest die Sprache von der App-Config Datei - oder setzt die Sprache auf die Programmsprache
    /// - Wenn die Sprache direkt übergeben wurde soll diese Sprache verwendet werden.
    /// - Wenn die Sprache nicht unterstützt wird wird die Systemsprache gewählt. Falls diese auch nicht stimmt - dann Standardsprache
    /// </summary>
    private void SetzeSprache()
    {
      // Keys are the 0-based positions in the §-separated list. For example "de§en§fr" gives
      // {0:de, 1:en, 2:fr}, and an empty string gives one entry with an empty value.
      Lokalisation.SprachenUnterstützt = this.LadeSprachenDictionary(Settings.Default.UnterstuetzteSparachen);

      if(IstSetupStart)
      {
        if(!string.IsNullOrEmpty(_setupSprache))
        {
          Settings.Default.Sprachkürzel = _setupSprache;
        }
        else
        {
          Lokalisation.SetzeSpracheVomBetriebssystem();
          Settings.Default.Sprachkürzel = Lokalisation.GibSprachkürzel();

          Fehler.Info("Setup-Start: Sprache unbekannt ==> Betriebssystem");
        }
      }
      else
      {
        string sprachkürzel = Settings.Default.Sprachkürzel;

        // If the stored code is not supported, Lokalisation is left unchanged here.
        if(Lokalisation.IstSpracheUnterstützt(sprachkürzel))
        {
          Lokalisation.SetzeSprache(sprachkürzel);
          Settings.Default.Sprachkürzel = sprachkürzel;
        }
        // Es muss weder etwas falsches noch etwas in Settings (Sprachkürzel) gesetzt werden, da dort die Sprache schon eingestellt ist.
      }
    }

    /// <summary>
    /// Setzt für die Einstellung ProjektOrt_Kultur ein Default, wenn keiner gesetzt ist
    /// </summary>
    private void SetzeProjektOrtKultur()
    {
      string projektOrt_Kultur = Settings.Default.ProjektOrt_Kultur;

      if(string.IsNullOrEmpty(projektOrt_Kultur))
      {
        Settings.Default.ProjektOrt_Kultur = "Dresden, Deutschland";
      }
    }

    /// <summary>
    /// Setzt für die Einstellung EinheitenSystemIndex ein Default, wenn keiner gesetzt ist
    /// </summary>
    private void SetzeEinheitenSystem()
    {
      int einheitenSystemIndex = Settings.Default.EinheitenSystemIndex;

      // -1 marks "not chosen yet", and index 0 becomes the default unit system.
      if(einheitenSystemIndex == -1)
      {
        Settings.Default.EinheitenSystemIndex = 0;
      }
    }

    /// <summary>
    /// Aus den Einstellungen werden die unterstützten Sprachen ausgelesen und in Form
    /// eines Dictionaries zurück gegeben.
    /// </summary>
    /// <param name="unterstuetzteSparachen">Die unterstützten Sprachen, getrennt mit §</param>
    private Dictionary<int, string> LadeSprachenDictionary(string unterstuetzteSparachen)
    {
      int i = 0;
      Dictionary<int, string> ergebnis = new Dictionary<int, string>();
      string[] spliter = new string[] { "§" };

      // StringSplitOptions.None keeps empty entries, so a trailing or doubled § adds an empty
      // language with its own key.
      string[] stufen = unterstuetzteSparachen.Split(spliter, StringSplitOptions.None);
      foreach(var k in stufen)
      {
        ergebnis.Add(i, k);
        i++;
      }

      return ergebnis;
    }

    /// <summary>
    /// Übernimmt die Kommandozeilenargumente aus der Systemkommandozeile
    /// </summary>
    /// <param name="dosArgumente">Die durch OnStartup übergebenen Argumente</param>
    private void WerteDosEingabeAus(IEnumerable<string> dosArgumente)
    {
      Fehler.Info("DosKommandozeile", false, true);

      string tempArgument = "";

      if(dosArgumente != null)
      {
        foreach(var arg in dosArgumente)
        {
          Fehler.Info(arg, false, true);

          // Any switch resets the collecting mode. A value is added to SetupArgumente only while
          // the previous switch was /S, so "/S de x /U" gives "de x".
          if(arg.StartsWith("/"))
          {
            tempArgument = "";
          }
          else
          {
            if(tempArgument == "SU")
            {
              if(!string.IsNullOrEmpty(SetupArgumente))
              {
                SetupArgumente += " ";
              }

              SetupArgumente += arg;
            }
          }

          // The switch check runs after the value handling, so a switch applies to the arguments
          // that follow it. Any non-switch argument also resets tempArgument to "", so only the
          // first value after /S is collected.
          switch(arg.ToUpper())
          {
            case "/S":
              tempArgument = "SU";
              break;
            case "/U":
              tempArgument = "SE";
              // /U marks a setup start. The program then skips the splash screen, takes its
              // language from the setup arguments and exits as soon as it is first activated.
              IstSetupStart = true;
              break;
            default:
              tempArgument = "";
              break;
          }
        }
      }

      Fehler.Info("zzDosKommandozeile", false, true);
    }

    /// <summary>
    /// Zeigt, wenn folgende Bedingungen erfüllt sind eine Warnung, dass die Konfigurationssoftware ausgeführt werden soll:
    /// - Betriebssystemversion Windows 7 oder älter.
    /// </summary>
    private static void ZeigeKonfigurationsWarnung()
    {
      // The condition matches Windows 6.0 and 6.1. The message box runs on its own thread, so it
      // does not block startup.
      if(Betriebssystem.MajorVersion == 6 && Betriebssystem.MinorVersion <= 1)
      {
        Thread thread = new Thread(() =>
        {
          if(Lokalisation.GibBetriebssystemSprache().StartsWith("de"))
          {
            MessageBox.Show(
              "Bitte prüfen Sie die Funktion des Systemstarts für den Isokorb. Wenn dieser nicht funktioniert starten Sie bitte \"IsokorbKST Einstellungen neuladen\" aus dem Startmenü.",
              "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
          }
          else
          {
            MessageBox.Show(
              "Please test Isokorb starting process and in in case of failure try to start in Start menu \"IsokorbKST Settings Reload ",
              "Note", MessageBoxButton.OK, MessageBoxImage.Asterisk);
          }
        });

        thread.Start();
      }
    }
  }
}
