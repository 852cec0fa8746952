using System;
using System.IO;
using IsokorbKST.Models;
using IsokorbKST.Properties;
using IsokorbKST.ViewModels;
using Sollavex.Gemeinsam.Logbuch;

// The program keeps its settings and the open project in static state, so tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IsokorbKST.Tests
{
  /// <summary>Richtet die Einstellungen so ein, wie der Programmstart sie setzt, und verbindet die View-Models wie das Hauptfenster.</summary>
  internal class Umgebung
  {
    internal static readonly string Ordner = Path.Combine(Path.GetTempPath(), "IsokorbKST.Tests");

    internal static void Bereite()
    {
      Directory.CreateDirectory(Ordner);
      // Mono's settings provider does not take the values of app.config; these are the ones it holds.
      Settings.Default.ProjektVorlageDatei = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Daten", "Projekt.sxik2");
      Settings.Default["Ablaufdatum"] = DateTime.MinValue;
      Settings.Default.EinheitenSystemIndex = 0;
      Fehler.LogbuchPfad = Ordner;
    }

    internal Umgebung()
    {
      Bereite();
      Model = new Model();
      Model.ErstelleNeuesProjekt();
      var hauptfenster = new HauptfensterViewModel(Model);
      Träger = new TrägerViewModel(Model);
      Stirnplatte = new StirnplatteViewModel(Model);
      Einwirkungen = new EinwirkungenViewModel(Model, hauptfenster);
      Cad = new CADViewModel(Model);
      Projekt = new ProjektViewModel(Model, Cad);
      Optionen = new ProgrammOptionenViewModel(Model);
    }

    /// <summary>Speichert das Projekt, wie das Programm es tut, in eine neue Datei und öffnet diese in einer neuen Umgebung.</summary>
    internal Umgebung SpeichereUndÖffne()
    {
      var pfad = Path.Combine(Ordner, Guid.NewGuid().ToString("N") + ".sxik2");
      Model.SpeichereProjektInXML();
      IsokorbKST.Projekt.Einstellungen.SpeichereUnter(pfad);
      var neu = new Umgebung();
      IsokorbKST.Projekt.Einstellungen.LadeEigenesProjekt(pfad);
      neu.Model.LadeProjektAusXML(pfad);
      return neu;
    }

    internal Model Model { get; }
    internal TrägerViewModel Träger { get; }
    internal StirnplatteViewModel Stirnplatte { get; }
    internal EinwirkungenViewModel Einwirkungen { get; }
    internal CADViewModel Cad { get; }
    internal ProjektViewModel Projekt { get; }
    internal ProgrammOptionenViewModel Optionen { get; }
  }
}
