/*
 * Holds the editing state of a WPF application that works on a list of positions, each a KstMain
 * calculation object: Projekt holds all positions and KSTObject the one being edited. Each Setze
 * method checks its argument, writes it into KSTObject and calls
 * AktualisiereEigenschaftenUndErgebnis. That method copies KSTObject's values back into the
 * private mirror fields the getters return, raises EigenschaftenGeändert when any of them changed,
 * and always raises ErgebnisGeändert. Project header data moves between these fields and
 * Einstellungen.Projekt, whose PositionsListe stores each position as typed key-value tables
 * through SpeicherePosition and LadePosition. A 30-second DispatcherTimer is restarted after every
 * detected change while automatic saving is on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Models.Einheiten;
using IsokorbKST.Projekt;
using Ixlavio.Calculation.Isokorb.KST.Main;

namespace IsokorbKST.Models {
  /// <summary>
  /// One instance owns both the current position (KSTObject) and the position list (Projekt). The
  /// getters only return mirror fields, which are refreshed from KSTObject and are never written
  /// back on their own, so every change to a position has to go through a Setze method or through
  /// KSTObject.
  /// </summary>
  public class Model {
    #region [1] Felder
    /// <summary>
    /// Project header values are not stored in any KstMain. They come from Einstellungen.Projekt
    /// (SetzeProjektEigenschaften) or from the first object of an old file, and
    /// SpeichereProjektInXML writes name, remark, number and user back into Einstellungen.Projekt.
    /// </summary>
    private string _projektName;
    private string _projektBemerkung;
    private string _projektNummer;
    private string _projektNutzer;
    private string _projektDateiName;
    private string _projektDateiDatumErstellt;
    private string _projektDateiDatumGeändert;
    /// <summary>
    /// Initialisiere sets this to a new GUID and pushes it into Einstellungen.Projekt.
    /// SetzeProjektEigenschaften replaces it with the stored value; if that value is null, the
    /// ProjektGUID getter creates a fresh one on the next read.
    /// </summary>
    private string _projektGUID;
    private string _kstMainVersion;
    private string _positionsName;
    private string _positionsBemerkung;
    /// <summary>
    /// Mirrors KSTObject.ItemPosNo; SetzePositionsAnzahl accepts only values above zero.
    /// </summary>
    private int _positionsAnzahl;
    private string _neuePositionName;
    /// <summary>
    /// Both flags are edge triggers. SetzePositionKopieren and SetzePositionLöschen act only when
    /// the argument differs from the flag, and both reset the flag to false afterwards. Because
    /// neither flag is ever left true, only a call with true has an effect.
    /// </summary>
    private bool _positionKopieren;
    private bool _positionLöschen;
    /// <summary>
    /// Index into Projekt of the current position. SetzeIndexAktuellePosition maps -1 to 0 but
    /// checks no other range, so an index at or beyond Projekt.Count makes the collection indexer
    /// in AktuellePositionBearbeiten throw ArgumentOutOfRangeException.
    /// </summary>
    private int _indexAktuellePosition;
    private string _fensterName;
    /// <summary>
    /// True from Initialisiere on. While it is true, every change detected in
    /// AktualisiereEigenschaften restarts _aktivitätsTimer.
    /// </summary>
    private bool _automatischesSpeichern;
    /// <summary>
    /// From here to the Nachweis flags, the fields hold a copy of the current KSTObject's values.
    /// Lists are compared by reference, so a list counts as changed only when KstMain hands out a
    /// different instance, not when the same instance's contents differ.
    /// </summary>
    private List<string> _trägerFormListe;
    private string _trägerForm;
    private bool _istListenTraeger;
    private List<string> _trägerTypListe;
    private string _trägerTyp;
    private List<string> _trägerNameListe;
    private string _trägerName;
    private double _hnTräger;
    private double _höheTräger;
    private double _breiteTräger;
    private double _flangeTräger;
    private double _stegTräger;
    private double _rTräger;
    private double _uTräger;
    private double _höheStirnplatte;
    private double _breiteStirnplatte;
    private double _dickeStirnplatte;
    private double _htStirnplatte;
    private double _hbStirnplatte;
    private List<string> _materialListe;
    private string _material;
    /// <summary>
    /// Used as an index into ProjectEinheitList whenever a KstMain gets its unit. It keeps the
    /// enum's zero default until SetzeProjektEigenschaften or SetzeEinheitenSystem assigns a value,
    /// so the first object built in the constructor uses index 0.
    /// </summary>
    private EinheitenModel.EinheitenSystem _einheitenSystem;
    private bool _hinweisNurQuerkraft;
    private bool _hinweisNurQuerkraftLf2;
    private bool _schwingungNichtGut;
    private bool _nachweisLf1Ok;
    private bool _nachweisLf2Ok;
    private bool _nachweisStirnplatteOk;
    private bool _nachweisMPOk;
    private double _konstruktMomentLf1;
    private double _konstruktMomentLf2;
    private double _momentYLastfall1;
    private double _querkraftZLastfall1;
    private double _normalkraftLastfall1;
    private double _momentZLastfall1;
    private double _querkraftYLastfall1;
    private double _momentXLastfall1;
    private string _lastfall1Name;
    private double _momentYLastfall2;
    private double _querkraftZLastfall2;
    private double _normalkraftLastfall2;
    private double _momentZLastfall2;
    private double _querkraftYLastfall2;
    private double _momentXLastfall2;
    private string _lastfall2Name;
    private bool _erdbeben;
    /// <summary>
    /// Derived from the ItemAnschlussAuto text by SetzeAnschlussTypWennIstManuell; it is true only
    /// for the exact string "Manuell".
    /// </summary>
    private bool _istAnschlussManuell;
    private string _anschlussTyp;
    private List<string> _anordnungsListe;
    private string _anordnungModul;
    private List<int> _spaltenListe;
    private int _spalten ;
    private List<string> _kstTypenListe;
    private string _kstTyp;
    private bool _mitAbgeschnittenemDämmkörper;
    private double _bo1AchsabstandAußen;
    private double _bi1AchsabstandInnen;
    private double _bi2AchsabstandInnen;
    private double _bi3AchsabstandInnen;
    private double _ba1Achsabstand;
    private List<string> _projektOrtListe;
    private string _projektOrt;
    private string _zulassung;
    #endregion
    #region [2] Properties
    /// <summary>
    /// KstMain instanz
    /// </summary>
    public KstMain KSTObject { get; private set; }

    /// <summary>
    /// ProjektName
    /// </summary>
    public string ProjektName {
      get {
        return _projektName;
      }
    }

    /// <summary>
    /// ProjektBemerkung
    /// </summary>
    public string ProjektBemerkung {
      get {
        return _projektBemerkung;
      }
    }

    /// <summary>
    /// ProjektNummer
    /// </summary>
    public string ProjektNummer {
      get {
        return _projektNummer;
      }
    }

    /// <summary>
    /// ProjektNutzer
    /// </summary>
    public string ProjektNutzer {
      get {
        return _projektNutzer;
      }
    }

    /// <summary>
    /// ProjektDateiName
    /// </summary>
    public string ProjektDateiName {
      get {
        return _projektDateiName;
      }
    }

    /// <summary>
    /// ProjektDateiDatumErstellt
    /// </summary>
    public string ProjektDateiDatumErstellt {
      get {
        return _projektDateiDatumErstellt;
      }
    }

    /// <summary>
    /// ProjektDateiDatumGeändert
    /// </summary>
    public string ProjektDateiDatumGeändert {
      get {
        return _projektDateiDatumGeändert;
      }
    }

    /// <summary>
    /// ProjektGUID
    /// </summary>
    public string ProjektGUID {
      // The GUID is created lazily when the field is null, for example after
      // SetzeProjektEigenschaften copied a null from Einstellungen. The new value is kept in the
      // field, so later reads return the same string, but it is not written into
      // Einstellungen.Projekt here.
      get {
        if (_projektGUID == null)
          _projektGUID = Guid.NewGuid().ToString();
        return _projektGUID;
      }
    }

    /// <summary>
    /// KstMainVersion
    /// </summary>
    public string KstMainVersion {
      get {
        return _kstMainVersion;
      }
    }

    /// <summary>
    /// Positionsname
    /// </summary>
    public string Positionsname {
      get {
        return _positionsName;
      }
    }

    /// <summary>
    /// PositionsBemerkung
    /// </summary>
    public string PositionsBemerkung {
      get {
        return _positionsBemerkung;
      }
    }

    /// <summary>
    /// PositionsAnzahl
    /// </summary>
    public int PositionsAnzahl {
      get {
        return _positionsAnzahl;
      }
    }

    /// <summary>
    /// NeuePositionName
    /// </summary>
    public string NeuePositionName {
      get {
        return _neuePositionName;
      }
    }

    /// <summary>
    /// PositionKopieren
    /// </summary>
    public bool PositionKopieren {
      get {
        return _positionKopieren;
      }
    }

    /// <summary>
    /// PositionLöschen
    /// </summary>
    public bool PositionLöschen {
      get {
        return _positionLöschen;
      }
    }

    /// <summary>
    /// IndexAktuellePosition
    /// </summary>
    public int IndexAktuellePosition {
      get {
        return _indexAktuellePosition;
      }
    }

    /// <summary>
    /// Fenstername
    /// </summary>
    public string Fenstername {
      get {
        return _fensterName;
      }
    }

    /// <summary>
    /// AutomatischesSpeichern
    /// </summary>
    public bool AutomatischesSpeichern {
      get {
        return _automatischesSpeichern;
      }
    }

    /// <summary>
    /// NachweisLf1Ok
    /// </summary>
    public bool NachweisLf1Ok {
      get {
        return _nachweisLf1Ok;
      }
    }

    /// <summary>
    /// NachweisLf2Ok
    /// </summary>
    public bool NachweisLf2Ok {
      get => _nachweisLf2Ok;
    }

    /// <summary>
    /// NachweisStirnplatteOk
    /// </summary>
    public bool NachweisStirnplatteOk {
      get => _nachweisStirnplatteOk;
    }

    /// <summary>
    /// NachweisMPOk
    /// </summary>
    public bool NachweisMPOk {
      get => _nachweisMPOk;
    }

    /// <summary>
    /// SchwingungNichtGut
    /// </summary>
    public bool SchwingungNichtGut {
      get {
        return _schwingungNichtGut;
      }
    }

    /// <summary>
    /// Ergebnis
    /// </summary>
    public ObservableCollection<Ergebniselement> Ergebnis { get; private set; }

    /// <summary>
    /// Projekt
    /// </summary>
    public ObservableCollection<KstMain> Projekt { get; private set; }

    /// <summary>
    /// TrägerFormListe
    /// </summary>
    public List<string> TrägerFormListe {
      get {
        return _trägerFormListe;
      }
    }

    /// <summary>
    /// Trägerform
    /// </summary>
    public string Trägerform {
      get {
        return _trägerForm;
      }
    }

    /// <summary>
    /// IstListenTraeger
    /// </summary>
    public bool IstListenTraeger {
      get {
        return _istListenTraeger;
      }
    }

    /// <summary>
    /// TrägerTypListe
    /// </summary>
    public List<string> TrägerTypListe {
      get {
        return _trägerTypListe;
      }
    }

    /// <summary>
    /// TrägerTyp
    /// </summary>
    public string TrägerTyp {
      get {
        return _trägerTyp;
      }
    }

    /// <summary>
    /// TrägerNameListe
    /// </summary>
    public List<string> TrägerNameListe {
      get {
        return _trägerNameListe;
      }
    }

    /// <summary>
    /// TrägerName
    /// </summary>
    public string TrägerName {
      get {
        return _trägerName;
      }
    }

    /// <summary>
    /// HnTräger
    /// </summary>
    public double HnTräger {
      get {
        return _hnTräger;
      }
    }

    /// <summary>
    /// HöheTräger
    /// </summary>
    public double HöheTräger {
      get {
        return _höheTräger;
      }
    }

    /// <summary>
    /// BreiteTräger
    /// </summary>
    public double BreiteTräger {
      get {
        return _breiteTräger;
      }
    }

    /// <summary>
    /// FlangeTräger
    /// </summary>
    public double FlangeTräger {
      get {
        return _flangeTräger;
      }
    }

    /// <summary>
    /// StegTräger
    /// </summary>
    public double StegTräger {
      get {
        return _stegTräger;
      }
    }

    /// <summary>
    /// RTräger
    /// </summary>
    public double RTräger {
      get {
        return _rTräger;
      }
    }

    /// <summary>
    /// UTräger
    /// </summary>
    public double UTräger {
      get {
        return _uTräger;
      }
    }

    /// <summary>
    /// HöheStirnplatte
    /// </summary>
    public double HöheStirnplatte {
      get {
        return _höheStirnplatte;
      }
    }

    /// <summary>
    /// BreiteStirnplatte
    /// </summary>
    public double BreiteStirnplatte {
      get {
        return _breiteStirnplatte;
      }
    }

    /// <summary>
    /// DickeStirnplatte
    /// </summary>
    public double DickeStirnplatte {
      get {
        return _dickeStirnplatte;
      }
    }

    /// <summary>
    /// HtStirnplatte
    /// </summary>
    public double HtStirnplatte {
      get {
        return _htStirnplatte;
      }
    }

    /// <summary>
    /// HbStirnplatte
    /// </summary>
    public double HbStirnplatte {
      get {
        return _hbStirnplatte;
      }
    }

    /// <summary>
    /// MaterialListe
    /// </summary>
    public List<string> MaterialListe {
      get {
        return _materialListe;
      }
    }

    /// <summary>
    /// Material
    /// </summary>
    public string Material {
      get {
        return _material;
      }
    }

    /// <summary>
    /// HinweisNurQuerkraft
    /// </summary>
    public bool HinweisNurQuerkraft {
      get => _hinweisNurQuerkraft;
    }

    /// <summary>
    /// HinweisNurQuerkraftLf2
    /// </summary>
    public bool HinweisNurQuerkraftLf2 {
      get => _hinweisNurQuerkraftLf2;
    }

    /// <summary>
    /// KonstruktMomentLf1
    /// </summary>
    public double KonstruktMomentLf1 { 
      get => _konstruktMomentLf1;
    }

    /// <summary>
    /// KonstruktMomentLf2
    /// </summary>
    public double KonstruktMomentLf2 {
      get => _konstruktMomentLf2;
    }

    /// <summary>
    /// MomentYLastfall1
    /// </summary>
    public double MomentYLastfall1 {
      get {
        return _momentYLastfall1;
      }
    }

    /// <summary>
    /// QuerkraftZLastfall1
    /// </summary>
    public double QuerkraftZLastfall1 {
      get {
        return _querkraftZLastfall1;
      }
    }

    /// <summary>
    /// NormalkraftLastfall1
    /// </summary>
    public double NormalkraftLastfall1 {
      get {
        return _normalkraftLastfall1;
      }
    }

    /// <summary>
    /// MomentZLastfall1
    /// </summary>
    public double MomentZLastfall1 {
      get {
        return _momentZLastfall1;
      }
    }

    /// <summary>
    /// QuerkraftYLastfall1
    /// </summary>
    public double QuerkraftYLastfall1 {
      get {
        return _querkraftYLastfall1;
      }
    }

    /// <summary>
    /// MomentXLastfall1
    /// </summary>
    public double MomentXLastfall1 {
      get {
        return _momentXLastfall1;
      }
    }

    /// <summary>
    /// ItemLoadLf1Name
    /// </summary>
    public string ItemLoadLf1Name {
      get => _lastfall1Name;
    }

    /// <summary>
    /// MomentYLastfall2
    /// </summary>
    public double MomentYLastfall2 {
      get {
        return _momentYLastfall2;
      }
    }

    /// <summary>
    /// QuerkraftZLastfall2
    /// </summary>
    public double QuerkraftZLastfall2 {
      get {
        return _querkraftZLastfall2;
      }
    }

    /// <summary>
    /// NormalkraftLastfall2
    /// </summary>
    public double NormalkraftLastfall2 {
      get {
        return _normalkraftLastfall2;
      }
    }

    /// <summary>
    /// MomentZLastfall2
    /// </summary>
    public double MomentZLastfall2 {
      get {
        return _momentZLastfall2;
      }
    }

    /// <summary>
    /// QuerkraftYLastfall2
    /// </summary>
    public double QuerkraftYLastfall2 {
      get {
        return _querkraftYLastfall2;
      }
    }

    /// <summary>
    /// MomentXLastfall2
    /// </summary>
    public double MomentXLastfall2 {
      get {
        return _momentXLastfall2;
      }
    }

    /// <summary>
    /// ItemLoadLf2Name
    /// </summary>
    public string ItemLoadLf2Name {
      get => _lastfall2Name;
    }

    /// <summary>
    /// Erdbeben
    /// </summary>
    public bool Erdbeben
    {
      get => _erdbeben;
    }

    /// <summary>
    /// IstAnschlussManuell
    /// </summary>
    public bool IstAnschlussManuell {
      get {
        return _istAnschlussManuell;
      }
    }

    /// <summary>
    /// AnschlussTyp
    /// </summary>
    public string AnschlussTyp {
      get {
        return _anschlussTyp;
      }
    }

    /// <summary>
    /// AnordnungsListe
    /// </summary>
    public List<string> AnordnungsListe {
      get {
        return _anordnungsListe;
      }
    }

    /// <summary>
    /// AnordnungModul
    /// </summary>
    public string AnordnungModul {
      get {
        return _anordnungModul;
      }
    }

    /// <summary>
    /// SpaltenListe
    /// </summary>
    public List<int> SpaltenListe {
      get {
        return _spaltenListe;
      }
    }

    /// <summary>
    /// Spalten
    /// </summary>
    public int Spalten {
      get {
        return _spalten;
      }
    }

    /// <summary>
    /// KstTypenListe
    /// </summary>
    public List<string> KstTypenListe {
      get {
        return _kstTypenListe;
      }
    }

    /// <summary>
    /// KstTyp
    /// </summary>
    public string KstTyp {
      get {
        return _kstTyp;
      }
    }

    /// <summary>
    /// MitAbgeschnittenemDämmkörper
    /// </summary>
    public bool MitAbgeschnittenemDämmkörper {
      get {
        return _mitAbgeschnittenemDämmkörper;
      }
    }

    /// <summary>
    /// Bo1AchsabstandAußen
    /// </summary>
    public double Bo1AchsabstandAußen {
      get {
        return _bo1AchsabstandAußen;
      }
    }

    /// <summary>
    /// Bi1AchsabstandInnen
    /// </summary>
    public double Bi1AchsabstandInnen {
      get {
        return _bi1AchsabstandInnen;
      }
    }

    /// <summary>
    /// Bi2AchsabstandInnen
    /// </summary>
    public double Bi2AchsabstandInnen {
      get {
        return _bi2AchsabstandInnen;
      }
    }

    /// <summary>
    /// Bi3AchsabstandInnen
    /// </summary>
    public double Bi3AchsabstandInnen {
      get {
        return _bi3AchsabstandInnen;
      }
    }

    /// <summary>
    /// Ba1Achsabstand
    /// </summary>
    public double Ba1Achsabstand {
      get {
        return _ba1Achsabstand;
      }
    }

    /// <summary>
    /// ProjektOrtListe
    /// </summary>
    public List<string> ProjektOrtListe {
      get {
        return _projektOrtListe;
      }
    }

    /// <summary>
    /// ProjektOrtKulturen
    /// </summary>
    public Dictionary<string, string> ProjektOrtKulturen { get; private set; }

    /// <summary>
    /// ProjektOrt
    /// </summary>
    public string ProjektOrt {
      get {
        return _projektOrt;
      }
    }

    /// <summary>
    /// Zulassung
    /// </summary>
    public string Zulassung {
      get {
        return _zulassung;
      }
    }

    /// <summary>
    /// Aktivitätstimer
    /// </summary>
    internal DispatcherTimer _aktivitätsTimer;

    /// <summary>
    ///  EinheitenModel
    /// </summary>
    public EinheitenModel EinheitenModel {
      get {
        return _einheitenModel;
      }
    }

    /// <summary>
    /// This is created after Initialisiere in the constructor, so nothing reached from
    /// Initialisiere may use it. LadeProjektAusXML and SetzeEinheitenSystem switch its unit system.
    /// </summary>
    private EinheitenModel _einheitenModel;

    /// <summary>
    /// LaenderSprachenModel
    /// </summary>
    public LänderSprachen LaenderSprachenModel {
      get {
        return _laenderSprachenModel;
      }
    }
    /// <summary>
    /// Built once in the constructor from the culture list in the application settings; this class
    /// only exposes it.
    /// </summary>
    private LänderSprachen _laenderSprachenModel;

    /// <summary>
    /// Ergebnis geändert event
    /// </summary>
    public event EventHandler ErgebnisGeändert;

    /// <summary>
    /// Eigenschaften geändert event
    /// </summary>
    public event EventHandler EigenschaftenGeändert;

    /// <summary>
    /// Aktuelle Position ändert event
    /// </summary>
    public event EventHandler AktuellePositionGeändert;
    #endregion [2] Properties

    #region [3] Konstruktor

    /// <summary>
    /// Model.
    /// </summary>
    public Model()
    {
      // Projekt must exist before Initialisiere runs. Initialisiere does not add KSTObject to the
      // list, so after construction Projekt stays empty until ErstelleNeuesProjekt or one of the
      // load methods fills it.
      Projekt = new ObservableCollection<KstMain>();

      // Initialisiere builds ProjektOrtKulturen itself before ErstelleNeuesKSTObjekt looks up the
      // stored culture in it, so the order of those steps inside it must stay.
      Initialisiere();
      // The timer uses ApplicationIdle priority, so its Tick is dispatched only when the UI thread
      // has no higher-priority work. It is enabled at creation with a 30 s interval, so it already
      // runs before any change is made.
      InitialisiereAktivitätsTimer();

      _einheitenModel = new EinheitenModel();
      // The supported cultures are read from the application settings and handed to LänderSprachen
      // unchanged.
      string supportedCultures = Properties.Settings.Default.UnterstuetzteSparachen;
      _laenderSprachenModel = new LänderSprachen(supportedCultures);
    }
    #endregion [3] Konstruktor
    #region [4] Methoden

    /// <summary>
    /// Projekt Wert neu setzen
    /// </summary>
    /// <param name="projekt"></param>
    public void SetzeProjekt(ObservableCollection<KstMain> projekt)
    {
      // Only the collection instance is replaced; KSTObject and _indexAktuellePosition keep their
      // values. A later SetzeIndexAktuellePosition is what moves the current position into the new
      // list, and consumers holding the old collection reference keep seeing the old one.
      Projekt = projekt;
    }

    /// <summary>
    /// Aktivitätstimer initialisieren und konfigurieren
    /// </summary>
    private void InitialisiereAktivitätsTimer()
    {
      // TimerIntervall setzten
      _aktivitätsTimer = new DispatcherTimer(DispatcherPriority.ApplicationIdle)
      {
        Interval = TimeSpan.FromSeconds(30),
        IsEnabled = true
      };
    }

    /// <summary>
    /// Erstellt Name-Kultur Paare in einem Dictionary, basierend auf den Namen und Kulturen aus KstMain.
    /// </summary>
    /// <returns>Dictionary mit (Kultur, Name) Paaren.</returns>
    private Dictionary<string, string> LadeProjektOrtKulturenDictionary() 
    {
      // Builds a map from Kultur to Projektort, the reverse of the list it walks. One scratch
      // KstMain is switched through every place, and its resulting Kultur is read back.
      // Dictionary.Add throws when a second place yields the same Kultur; that exception, like one
      // thrown by the Projektort setter, lands in the catch, so the later place is skipped and the
      // first place per culture wins.
      Dictionary<string, string> dict = new Dictionary<string, string>();
      KstMain kstMainTemp = new KstMain();

      foreach (string projektort in kstMainTemp.ProjektortListe) 
      {
        try
        {
          kstMainTemp.Projektort = projektort;
          dict.Add(kstMainTemp.Kultur, projektort);
        }
        catch(Exception) 
        {
          // The failure is only logged and the loop continues with the next place, so one bad
          // entry never aborts the whole table.
          Fehler.Info("Trying to Set Kultur to: " + projektort + ". Invalid Kultur");
        }
      }

      return dict;

    }

    /// <summary>
    /// Setzt die Kultur im Kernel und die Settings auf den angegebenen Standardwert.
    /// </summary>
    /// <param name="ProjektOrtKultur">Der Standardwert für die Kultur.</param>
    private void SetzeAlsStandardProjektOrtKultur(string ProjektOrtKultur)
    {
      // Writes the culture into the in-memory settings value that Initialisiere reads as its start
      // culture, and into the shared NormTranslator instance. Both then follow the culture of the
      // current place.
      Properties.Settings.Default.ProjektOrt_Kultur = ProjektOrtKultur;
      IsokorbKST.Projekt.NormTranslator.Instance.KulturDesc = ProjektOrtKultur;
    }

    /// <summary>
    /// Initialisiere
    /// </summary>
    private void Initialisiere()
    {
      // Resets everything that belongs to a project. Header strings become empty rather than null,
      // a new GUID is created and pushed into Einstellungen.Projekt, and a fresh KSTObject
      // replaces the current one.
      _projektName = "";
      _projektBemerkung = "";
      _projektNummer = "";
      _projektNutzer = "";
      _projektGUID = Guid.NewGuid().ToString();
      Einstellungen.Projekt.ProjektGUID = ProjektGUID;

      // The last stored culture decides the initial place: ErstelleNeuesKSTObjekt looks it up in
      // ProjektOrtKulturen.
      string ProjektOrtKultur = Properties.Settings.Default.ProjektOrt_Kultur;

      // This table must be built before ErstelleNeuesKSTObjekt on the next line, which reads it.
      ProjektOrtKulturen = LadeProjektOrtKulturenDictionary();
      KSTObject = ErstelleNeuesKSTObjekt(ProjektOrtKultur);
      _projektOrtListe = KSTObject.ProjektortListe; 
      _projektOrt = KSTObject.Projektort;
      // The new object's actual Kultur is written back as the default. If the stored culture had
      // no entry in the table, the settings now hold whatever culture the new object ended up
      // with.
      SetzeAlsStandardProjektOrtKultur(KSTObject.Kultur);

      // From here on, the new KSTObject's start values are copied into the mirror fields that the
      // getters return.
      _neuePositionName = KSTObject.ItemPosName;
      _positionKopieren = false;
      _positionLöschen = false;
      _positionsName = KSTObject.ItemPosName;
      _positionsBemerkung = KSTObject.ItemPosBem;
      _positionsAnzahl = KSTObject.ItemPosNo;
      _automatischesSpeichern = true;
      _trägerFormListe = KSTObject.ItemTraegerFormList;
      _trägerForm = KSTObject.ItemTraegerForm;
      _istListenTraeger = KSTObject.ItemTraegerListBenutzt;
      _trägerTypListe = KSTObject.ItemTraegerTypList;
      _trägerTyp = KSTObject.ItemTraegerTyp;
      _trägerNameListe = KSTObject.ItemTraegerNameList;
      _trägerName = KSTObject.ItemTraegerName;
      _hnTräger = KSTObject.ItemTraegerHn;
      _höheTräger = KSTObject.ItemTraegerHoehe;
      _breiteTräger = KSTObject.ItemTraegerBreite;
      _flangeTräger = KSTObject.ItemTraegerTflange;
      _stegTräger = KSTObject.ItemTraegerTsteg;
      _rTräger = KSTObject.ItemTraegerR;
      _uTräger = KSTObject.ItemTraegerUu;
      _höheStirnplatte = KSTObject.ItemStPlHoehe;
      _breiteStirnplatte = KSTObject.ItemStPlBreite;
      _dickeStirnplatte = KSTObject.ItemStPlDicke;
      _htStirnplatte = KSTObject.ItemStPlHt;
      _hbStirnplatte = KSTObject.ItemPlHb;
      _materialListe = KSTObject.ItemPlMatIdList;     
      // The plate material is forced to this fixed id before the mirror field is filled, so
      // _material holds what KstMain returns after that assignment.
      KSTObject.ItemPlMatId = "SG80H";
      _material = KSTObject.ItemPlMatId;
      _hinweisNurQuerkraft = KSTObject.HinweisNurQuerkraft;
      _hinweisNurQuerkraftLf2 = KSTObject.HinweisNurQuerkraftLf2;
      _konstruktMomentLf1 = KSTObject.KonstrMomentLf1;
      _konstruktMomentLf2 = KSTObject.KonstrMomentLf2;
      _momentYLastfall1 = KSTObject.ItemLoadLf1My;
      _querkraftZLastfall1 = KSTObject.ItemLoadLf1Vz;
      _normalkraftLastfall1 = KSTObject.ItemLoadLf1Nx;
      _momentZLastfall1 = KSTObject.ItemLoadLf1Mz;
      _querkraftYLastfall1 = KSTObject.ItemLoadLf1Vy;
      _momentXLastfall1 = KSTObject.ItemLoadLf1Mx;
      _lastfall1Name = KSTObject.ItemLoadLf1Name;
      _momentYLastfall2 = KSTObject.ItemLoadLf2My;
      _querkraftZLastfall2 = KSTObject.ItemLoadLf2Vz;
      _normalkraftLastfall2 = KSTObject.ItemLoadLf2Nx;
      _momentZLastfall2 = KSTObject.ItemLoadLf2Mz;
      _querkraftYLastfall2 = KSTObject.ItemLoadLf2Vy;
      _momentXLastfall2 = KSTObject.ItemLoadLf2Mx;
      _lastfall2Name = KSTObject.ItemLoadLf2Name;
      _erdbeben = KSTObject.Erdbeben;
      // The connection mode text also decides _istAnschlussManuell through
      // SetzeAnschlussTypWennIstManuell.
      _anschlussTyp = KSTObject.ItemAnschlussAuto;
      SetzeAnschlussTypWennIstManuell(_anschlussTyp);
      _anordnungsListe = KSTObject.ItemAnschlussCodeList;
      _anordnungModul = KSTObject.ItemAnschlussCode;
      _spaltenListe = KSTObject.ItemAnschlussSpalteList;
      _spalten = KSTObject.ItemAnschlussSpalte;
      _kstTypenListe = KSTObject.ItemAnschlussM16Oder22List;
      _kstTyp = KSTObject.ItemAnschlussM16Oder22;
      _mitAbgeschnittenemDämmkörper = KSTObject.ItemAnschlussOhneDaemm;
      _bo1AchsabstandAußen = KSTObject.ItemAnschlussBout1;
      _bi1AchsabstandInnen = KSTObject.ItemAnschlussBin1;
      _bi2AchsabstandInnen = KSTObject.ItemAnschlussBin2;
      _bi3AchsabstandInnen = KSTObject.ItemAnschlussBin3;
      _ba1Achsabstand = KSTObject.ItemAnschlussA1;
      _nachweisLf1Ok = KSTObject.NachweisLf1OK;
      _nachweisLf2Ok = KSTObject.NachweisLf2OK;      
      _nachweisStirnplatteOk = KSTObject.ItemStPlNachweisSTPLOK;    
      _nachweisMPOk = KSTObject.NachweisOk;
      _fensterName = "";
    }

    /// <summary>
    /// Erstellt ein neues Projekt
    /// </summary>
    public void ErstelleNeuesProjekt()
    {
      // Order matters here. The list is emptied first, then Initialisiere creates the new
      // KSTObject, which is then appended as the only position at index 0.
      Projekt.Clear();
      Initialisiere();
      FügePositionZuProjektHinzu();      
      _indexAktuellePosition = 0;
      // Only EigenschaftenGeändert is raised here; ErgebnisGeändert is not.
      SendeEigenschaftenGeändertEvent();
    }

    /// <summary>
    /// Aktualisiere Eigenschaften und Ergebnis
    /// </summary>
    public void AktualisiereEigenschaftenUndErgebnis()
    {
      // AktualisiereEigenschaften pulls KSTObject's values into the mirror fields.
      // AktualisiereErgebnisGrid then always raises ErgebnisGeändert, even when nothing changed.
      AktualisiereEigenschaften();
      AktualisiereErgebnisGrid();
    }
    /// <summary>
    /// SetzeProjektEigenschaften
    /// </summary>
    public void SetzeProjektEigenschaften(string dateiUndPfad)
    {
      // Copies the header out of Einstellungen.Projekt, which must already be filled. This is the
      // counterpart of the header part of SpeichereProjektInXML.
      _projektName = Einstellungen.Projekt.Name;
      _projektBemerkung = Einstellungen.Projekt.Beschreibung;
      _projektNummer = Einstellungen.Projekt.ID;
      _projektNutzer = Einstellungen.Projekt.Nutzer;
      _projektGUID = Einstellungen.Projekt.ProjektGUID;
      _projektDateiName = dateiUndPfad;
      // The stored int is cast to the enum as it is. It must be a valid index into
      // ProjectEinheitList, because LadeProjektAusXML uses it that way.
      _einheitenSystem = (EinheitenModel.EinheitenSystem)Einstellungen.Projekt.EinheitenSystem;

      // The dates are read from the file system. If the path does not exist, both date fields keep
      // their previous values.
      if (System.IO.File.Exists(dateiUndPfad))
      {
        System.IO.FileInfo fileInfo = new System.IO.FileInfo(dateiUndPfad);
        _projektDateiDatumErstellt = fileInfo.CreationTime.ToString(CultureInfo.CurrentCulture);
        _projektDateiDatumGeändert = fileInfo.LastWriteTime.ToString(CultureInfo.CurrentCulture);
      }
    }

    /// <summary>
    /// SetzeProjektEigenschaftenAusAlterDatei
    /// </summary>
    public void SetzeProjektEigenschaftenAusAlterDatei(string dateiUndPfad,KstMain KstPosition)
    {
      // The header values come from the KstProjekt of the first object in an old file. The GUID
      // and the unit system are left as they are.
      _projektName = KstPosition.KstProjekt.ProjektName;
      _projektBemerkung = KstPosition.KstProjekt.ProjektBemerkung;
      _projektNummer = KstPosition.KstProjekt.ProjektNummer;
      _projektNutzer = KstPosition.KstProjekt.ProjektBearbeiter;
      _projektDateiName = dateiUndPfad;
      // Both dates become null here instead of being read from the file system as in
      // SetzeProjektEigenschaften.
      _projektDateiDatumErstellt = null;
      _projektDateiDatumGeändert = null;
    }

    /// <summary>
    /// Aktualisiere Eigenschaften
    /// </summary>
    private void AktualisiereEigenschaften()
    {
      // Each line calls VergleicheEigenschaft before "|| änderung", so every comparison runs. With
      // änderung first, the first change found would short-circuit the rest and leave the later
      // mirror fields stale. Example: if height and width both differ, both calls copy their
      // values and änderung ends true.
      bool änderung = false;

      // Träger
      änderung = VergleicheEigenschaft(ref _hnTräger, KSTObject.ItemTraegerHn);
      änderung = VergleicheEigenschaft(ref _höheTräger, KSTObject.ItemTraegerHoehe)|| änderung;
      änderung = VergleicheEigenschaft(ref _breiteTräger, KSTObject.ItemTraegerBreite) || änderung;
      änderung = VergleicheEigenschaft(ref _flangeTräger, KSTObject.ItemTraegerTflange) || änderung;
      änderung = VergleicheEigenschaft(ref _stegTräger, KSTObject.ItemTraegerTsteg) || änderung;
      änderung = VergleicheEigenschaft(ref _rTräger, KSTObject.ItemTraegerR) || änderung;
      änderung = VergleicheEigenschaft(ref _uTräger, KSTObject.ItemTraegerUu) || änderung;
      änderung = VergleicheEigenschaft(ref _istListenTraeger, KSTObject.ItemTraegerListBenutzt) || änderung;

      // Stirnplatte
      änderung = VergleicheEigenschaft(ref _höheStirnplatte, KSTObject.ItemStPlHoehe) || änderung;
      änderung = VergleicheEigenschaft(ref _breiteStirnplatte, KSTObject.ItemStPlBreite) || änderung;
      änderung = VergleicheEigenschaft(ref _dickeStirnplatte, KSTObject.ItemStPlDicke) || änderung;
      änderung = VergleicheEigenschaft(ref _htStirnplatte, KSTObject.ItemStPlHt) || änderung;
      änderung = VergleicheEigenschaft(ref _hbStirnplatte, KSTObject.ItemPlHb) || änderung;

      // Lasten
      änderung = VergleicheEigenschaft(ref _hinweisNurQuerkraft, KSTObject.HinweisNurQuerkraft) || änderung;
      änderung = VergleicheEigenschaft(ref _hinweisNurQuerkraftLf2, KSTObject.HinweisNurQuerkraftLf2) || änderung;
      änderung = VergleicheEigenschaft(ref _konstruktMomentLf1, KSTObject.KonstrMomentLf1) || änderung;
      änderung = VergleicheEigenschaft(ref _konstruktMomentLf2, KSTObject.KonstrMomentLf2) || änderung;
      änderung = VergleicheEigenschaft(ref _momentYLastfall1, KSTObject.ItemLoadLf1My) || änderung;
      änderung = VergleicheEigenschaft(ref _querkraftZLastfall1, KSTObject.ItemLoadLf1Vz) || änderung;
      änderung = VergleicheEigenschaft(ref _normalkraftLastfall1, KSTObject.ItemLoadLf1Nx) || änderung;
      änderung = VergleicheEigenschaft(ref _momentZLastfall1, KSTObject.ItemLoadLf1Mz) || änderung;
      änderung = VergleicheEigenschaft(ref _querkraftYLastfall1, KSTObject.ItemLoadLf1Vy) || änderung;
      änderung = VergleicheEigenschaft(ref _momentXLastfall1, KSTObject.ItemLoadLf1Mx) || änderung;
      änderung = VergleicheEigenschaft(ref _momentYLastfall2, KSTObject.ItemLoadLf2My) || änderung;
      änderung = VergleicheEigenschaft(ref _querkraftZLastfall2, KSTObject.ItemLoadLf2Vz) || änderung;
      änderung = VergleicheEigenschaft(ref _normalkraftLastfall2, KSTObject.ItemLoadLf2Nx) || änderung;
      änderung = VergleicheEigenschaft(ref _momentZLastfall2, KSTObject.ItemLoadLf2Mz) || änderung;
      änderung = VergleicheEigenschaft(ref _querkraftYLastfall2, KSTObject.ItemLoadLf2Vy) || änderung;
      änderung = VergleicheEigenschaft(ref _momentXLastfall2, KSTObject.ItemLoadLf2Mx) || änderung;
      änderung = VergleicheEigenschaft(ref _lastfall1Name, KSTObject.ItemLoadLf1Name) || änderung;
      änderung = VergleicheEigenschaft(ref _lastfall2Name, KSTObject.ItemLoadLf2Name) || änderung;
      änderung = VergleicheEigenschaft(ref _erdbeben, KSTObject.Erdbeben) || änderung;

      // Anschluss
      if (KSTObject.ItemAnschlussM16Oder22List != null && _kstTypenListe != KSTObject.ItemAnschlussM16Oder22List)
      {
        // Option lists are replaced only when KstMain supplies a different, non-null instance.
        // They do not set änderung, so a list change on its own raises no EigenschaftenGeändert.
        _kstTypenListe = KSTObject.ItemAnschlussM16Oder22List;
      }
      änderung = VergleicheEigenschaft(ref _spalten, KSTObject.ItemAnschlussSpalte) || änderung;
      // The != operator on strings compares content, so a null on either side is handled without
      // an exception.
      if (_kstTyp != KSTObject.ItemAnschlussM16Oder22)
      {
        _kstTyp = KSTObject.ItemAnschlussM16Oder22;
        änderung = true;
      }
      änderung = VergleicheEigenschaft(ref _mitAbgeschnittenemDämmkörper, KSTObject.ItemAnschlussOhneDaemm) || änderung;
      änderung = VergleicheEigenschaft(ref _bo1AchsabstandAußen, KSTObject.ItemAnschlussBout1) || änderung;
      änderung = VergleicheEigenschaft(ref _bi1AchsabstandInnen, KSTObject.ItemAnschlussBin1) || änderung;
      änderung = VergleicheEigenschaft(ref _bi2AchsabstandInnen, KSTObject.ItemAnschlussBin2) || änderung;
      änderung = VergleicheEigenschaft(ref _bi3AchsabstandInnen, KSTObject.ItemAnschlussBin3) || änderung;
      änderung = VergleicheEigenschaft(ref _ba1Achsabstand, KSTObject.ItemAnschlussA1) || änderung;

      // Nachweis, Schwingung, Zeichnung
      änderung = VergleicheEigenschaft(ref _nachweisLf1Ok, KSTObject.NachweisLf1OK) || änderung;
      änderung = VergleicheEigenschaft(ref _nachweisLf2Ok, KSTObject.NachweisLf2OK) || änderung;      
      änderung = VergleicheEigenschaft(ref _nachweisStirnplatteOk, KSTObject.ItemStPlNachweisSTPLOK) || änderung;
      änderung = VergleicheEigenschaft(ref _nachweisMPOk, KSTObject.NachweisOk) || änderung;

      // The form is compared with != for the same reason. The type check below calls Equals on
      // _trägerTyp, so that field must not be null.
      if (_trägerForm != KSTObject.ItemTraegerForm)
      {
        _trägerForm = KSTObject.ItemTraegerForm;
        änderung = true;
      }
      // A new type also pulls in the new name list. _trägerTyp is set first, so the nested
      // AktualisiereEigenschaftenUndErgebnis inside SetzeTrägerNameListe finds it equal and does
      // not enter this branch again.
      if (!_trägerTyp.Equals(KSTObject.ItemTraegerTyp))
      {
        _trägerTyp = KSTObject.ItemTraegerTyp;
        SetzeTrägerNameListe(KSTObject.ItemTraegerNameList);
        änderung = true;
      }
      if (KSTObject.ItemAnschlussCodeList != null && _anordnungsListe != KSTObject.ItemAnschlussCodeList)
      {
        _anordnungsListe = KSTObject.ItemAnschlussCodeList;
      }
      if (KSTObject.ItemAnschlussSpalteList != null && _spaltenListe != KSTObject.ItemAnschlussSpalteList)
      {
        _spaltenListe = KSTObject.ItemAnschlussSpalteList;
      }
      if (KSTObject.ItemTraegerName != null && _trägerName != KSTObject.ItemTraegerName)
      {
        _trägerName = KSTObject.ItemTraegerName;
        änderung = true;
      }
      // The material is taken only when KstMain reports one; a null id leaves the last known value
      // in place.
      if (KSTObject.ItemPlMatId != null && !_material.Equals(KSTObject.ItemPlMatId))
      {
        _material = KSTObject.ItemPlMatId;
        änderung = true;
      }
      // When the mode text changes, the manual flag is derived again from the new text.
      if (!_anschlussTyp.Equals(KSTObject.ItemAnschlussAuto))
      {
        _anschlussTyp = KSTObject.ItemAnschlussAuto;
        SetzeAnschlussTypWennIstManuell(_anschlussTyp);
        änderung = true;
      }
      if (!_anordnungModul.Equals(KSTObject.ItemAnschlussCode))
      {
        _anordnungModul = KSTObject.ItemAnschlussCode;
        änderung = true;
      }
      // List.Equals is reference equality. SetzeTrägerTypListe stores the list before it
      // refreshes, so its nested refresh sees the same instance and does not recurse further.
      // Nested refreshes raise their own events, so one outer call can raise EigenschaftenGeändert
      // and ErgebnisGeändert more than once.
      if (!_trägerTypListe.Equals(KSTObject.ItemTraegerTypList))
      {
        SetzeTrägerTypListe(KSTObject.ItemTraegerTypList);
      }
      // ProjektOrt
      if (!_projektOrt.Equals(KSTObject.Projektort))
      {
        _projektOrt = KSTObject.Projektort;
        änderung = true;
      }

      // Only a detected change notifies listeners and restarts the idle timer.
      if (änderung)
      {
        SendeEigenschaftenGeändertEvent();

        // Timer nach Änderung neu starten, um die Zeit nach letzter Änderung zu messen
        if (_automatischesSpeichern)
        {
          // Stop followed by Start resets the 30 s countdown, so the Tick comes 30 s after the
          // last change, not the first. Example: changes at 0 s and 20 s lead to a Tick at about
          // 50 s.
          _aktivitätsTimer.Stop();
          _aktivitätsTimer.Start();
        }
      }
    }

    /// <summary>
    /// Aktualisiere Ergebnis Grid
    /// </summary>
    public void AktualisiereErgebnisGrid()
    {       
      // Raised on every refresh, with no check for a change.
      SendeErgebnisGeändertEvent();
    }


    /// <summary>
    /// Vergleiche Eigenschaft
    /// </summary>
    /// <typeparam name="T">Typ der Eigenschaft</typeparam>
    /// <param name="ziel">Zu vergleichende Eigenschaft</param>
    /// <param name="quelle">Quelle</param>
    /// <returns>Gibt an, ob eine Veränderung statt gefunden hat</returns>
    private bool VergleicheEigenschaft<T>(ref T ziel, T quelle) where T : struct
    {
      // Uses Equals rather than ==. For double, NaN in both places therefore counts as equal and
      // reports no change, and 0.0 and -0.0 also compare equal. On a difference, the source value
      // is written through the ref into the mirror field and true is returned.
      if (!ziel.Equals(quelle))
      {
        ziel = quelle;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Vergleiche Eigenschaft
    /// </summary>
    /// <param name="ziel">Zu vergleichende Eigenschaft</param>
    /// <param name="quelle">Quelle</param>
    /// <returns>Gibt an, ob eine Veränderung statt gefunden hat</returns>
    private bool VergleicheEigenschaft(ref string ziel, string quelle)
    {
      // The null cases are handled first so that Equals is never called on null. Both null means
      // no change; exactly one null copies the source and reports a change. Otherwise the
      // comparison is ordinal and case-sensitive, so "Auto" and "auto" count as different.
      if (ziel == null && quelle == null)
      {
        return false;
      }
      else if (ziel != null && quelle == null || ziel == null && quelle != null)
      {
        ziel = quelle;
        return true;
      }
      else if (!ziel.Equals(quelle))
      {
        ziel = quelle;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Füge Position zu Projekt hinzu
    /// </summary>
    public void FügePositionZuProjektHinzu()
    {
      // Adds the KSTObject reference itself, not a copy, so later writes through KSTObject change
      // the stored position directly. Calling this twice without a new KSTObject would put the
      // same object into the list twice.
      Projekt.Add(KSTObject);
    }

    /// <summary>
    /// Aktuelle Position bearbeiten
    /// </summary>
    private void AktuellePositionBearbeiten()
    {  if(Projekt.Count != 0) 
      {
        // Switches only when the entry at the index is a different object, checked by reference,
        // so selecting the current position again triggers no refresh. An empty Projekt is skipped
        // so that the index is not used.
        if (KSTObject != Projekt[_indexAktuellePosition])
        {
          KSTObject = Projekt[_indexAktuellePosition];
          // The refresh copies the new position's values into the mirror fields and raises the
          // events, which is how listeners learn of the switch. AktuellePositionGeändert is not
          // raised here.
          AktualisiereEigenschaftenUndErgebnis();
        }
      }
    }

    /// <summary>
    /// ErstelleNeuesKSTObjekt
    /// </summary>
    public KstMain ErstelleNeuesKSTObjekt(string projektOrtKultur)
    {
      // Builds a KstMain whose place is found by culture. TryGetValue leaves projektOrt null when
      // the culture is not in the table, and that null is assigned as it is. The unit comes from
      // the new object's own list at index (int)_einheitenSystem.
      KstMain KSTNeuesObjekt = new KstMain();

      string projektOrt;
      ProjektOrtKulturen.TryGetValue(projektOrtKultur, out projektOrt);
      KSTNeuesObjekt.Projektort = projektOrt;

      KSTNeuesObjekt.ProjectEinheit = KSTNeuesObjekt.ProjectEinheitList[(int)_einheitenSystem];

      return KSTNeuesObjekt;
    }

    /// <summary>
    /// Lade XML Projekt
    /// </summary>
    public void LadeProjektAusXML(string dateiUndPfad)
    {
      // Expects Einstellungen.Projekt to hold a loaded file. Projekt is emptied before reading, so
      // an exception in a later step leaves it only partly filled.
      Projekt.Clear();

      // Einstellungen laden
      SetzeProjektEigenschaften(dateiUndPfad);

      for (int i = 0; i < Einstellungen.Projekt.PositionsListe.Count; i++)
      {
        // KstMain Instanz erstellen
        KstMain KSTNeuesObjekt = new KstMain();
        // Listeners are removed before LadePosition writes the stored values one by one, and they
        // are added back only after the object is in Projekt. Between these steps, the unit is
        // taken from the current KSTObject's ProjectEinheitList at the index read by
        // SetzeProjektEigenschaften.
        KSTNeuesObjekt.EntferneAlleListener();
        // Einheiten
        KSTNeuesObjekt.ProjectEinheit = KSTObject.ProjectEinheitList[(int)_einheitenSystem];

        // Position lesen
        LadePosition(KSTNeuesObjekt, i);

        // Position zu Projekt hinzu
        Projekt.Add(KSTNeuesObjekt);
        KSTNeuesObjekt.FügeAlleListenerHinzu();
      }

      // Einheitensystem wahren
      _einheitenModel.ChangeUnitSystem(_einheitenSystem);
      // Projekt[0] requires at least one stored position; with an empty PositionsListe this
      // indexer throws. The first position's culture becomes the default. The old KSTObject is not
      // in the new list, so SetzeIndexAktuellePosition(0) always switches and refreshes.
      SetzeAlsStandardProjektOrtKultur(Projekt[0].Kultur);
      // Erste Position setzen
      SetzeIndexAktuellePosition(0);
    }

    /// <summary>
    /// LadeProjektAusAlterDatei
    /// </summary>
    public bool LadeProjektAusAlterDatei(string dateiUndPfad)
    {
      // This is try/finally without a catch. An exception from the reader propagates after the
      // finally block; at that point kstMainObjekte is still null, so Projekt stays untouched and
      // no value is returned.
      List<KstMain> kstMainObjekte = null;

      try
      {       
          kstMainObjekte = Ixlavio.Calculation.Isokorb.KST.Main.KSTDateiEinlesen.DateiEinlesen.HoleKstMainObjekteausAlterDatei(dateiUndPfad);
      }
      finally
      {
        // Only a non-empty result replaces the project; a null or empty list leaves everything as
        // it was.
        if (kstMainObjekte != null && kstMainObjekte.Count > 0)
        {
          Projekt.Clear();

          // Einstellungen laden
          SetzeProjektEigenschaftenAusAlterDatei(dateiUndPfad, kstMainObjekte[0]);

          // The loaded objects are added as they come back, without the listener or unit handling
          // that LadeProjektAusXML applies.
          foreach (KstMain kstMain in kstMainObjekte)
          {
            Projekt.Add(kstMain);
          }

          // Erste Position setzen
          SetzeIndexAktuellePosition(0);
        }
      }

      // True exactly when at least one position was loaded and put into Projekt.
      return kstMainObjekte != null && kstMainObjekte.Count > 0;
    }




    /// <summary>
    /// Speichere Projekt in XML
    /// </summary>
    public void SpeichereProjektInXML()
    {

      // Nothing is written when no settings object exists. The position table is rebuilt from
      // scratch, so positions deleted since the last save disappear from it.
      if (Einstellungen.Projekt != null)
      {

        Einstellungen.Projekt.PositionsListe.Clear();


        Einstellungen.Projekt.Name = _projektName;
        Einstellungen.Projekt.Beschreibung = _projektBemerkung;
        Einstellungen.Projekt.ID = _projektNummer;
        Einstellungen.Projekt.Nutzer = _projektNutzer;
        // Only the second output of Programm.Info is used; it is stored with the project as the
        // version string.
        Sollavex.Gemeinsam.Basis.Allgemein.Programm.Info(System.Reflection.Assembly.GetEntryAssembly(), out _, out string v, out _);
        Einstellungen.Projekt.Version = v;
        // The unit system is stored as an int, and SetzeProjektEigenschaften casts it back to the
        // enum.
        Einstellungen.Projekt.EinheitenSystem = (int)_einheitenSystem;

        for (int i = 0; i < Projekt.Count; i++)
        {
          Position posi = new Position();
          // Each position gets its list index as its ID, so the third position gets "2". IDs are
          // created again on every save.
          posi.ID = i.ToString();
          Einstellungen.Projekt.PositionsListe.Add(posi);
          // The Position must already be in PositionsListe, because SpeicherePosition addresses it
          // by the same index.
          SpeicherePosition(i);
        }
      }
    }

    public void SpeicherePosition(int index)
    {
      // Writes one position into its typed tables under fixed keys that LadePosition reads back,
      // so a key renamed here must also be renamed there. Assigning through the indexer adds a
      // missing key or overwrites an existing one.
      Einstellungen.Projekt.PositionsListe[index].Name = Projekt[index].ItemPosName;

      // The place is stored under the ItemProjektort key, although the KstMain property is
      // Projektort.
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemProjektort"] = Projekt[index].Projektort;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenBool["ItemTraegerListBenutzt"] = Projekt[index].ItemTraegerListBenutzt;

      Einstellungen.Projekt.PositionsListe[index].EigenschaftenBool["ItemAnschlussOhneDaemm"] = Projekt[index].ItemAnschlussOhneDaemm;

      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemTraegerHn"] = Projekt[index].ItemTraegerHn;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemTraegerHoehe"] = Projekt[index].ItemTraegerHoehe;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemTraegerBreite"] = Projekt[index].ItemTraegerBreite;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemTraegerTflange"] = Projekt[index].ItemTraegerTflange;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemTraegerTsteg"] = Projekt[index].ItemTraegerTsteg;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemTraegerR"] = Projekt[index].ItemTraegerR;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemTraegerUu"] = Projekt[index].ItemTraegerUu;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf1My"] = Projekt[index].ItemLoadLf1My;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf1Vz"] = Projekt[index].ItemLoadLf1Vz;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf1Nx"] = Projekt[index].ItemLoadLf1Nx;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf1Mz"] = Projekt[index].ItemLoadLf1Mz;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf1Vy"] = Projekt[index].ItemLoadLf1Vy;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf1Mx"] = Projekt[index].ItemLoadLf1Mx;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemLoadLf1Name"] = Projekt[index].ItemLoadLf1Name;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf2My"] = Projekt[index].ItemLoadLf2My;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf2Vz"] = Projekt[index].ItemLoadLf2Vz;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf2Nx"] = Projekt[index].ItemLoadLf2Nx;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf2Mz"] = Projekt[index].ItemLoadLf2Mz;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf2Vy"] = Projekt[index].ItemLoadLf2Vy;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemLoadLf2Mx"] = Projekt[index].ItemLoadLf2Mx;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemLoadLf2Name"] = Projekt[index].ItemLoadLf2Name;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenBool["Erdbeben"] = Projekt[index].Erdbeben;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemAnschlussBout1"] = Projekt[index].ItemAnschlussBout1;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemAnschlussBin1"] = Projekt[index].ItemAnschlussBin1;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemAnschlussBin2"] = Projekt[index].ItemAnschlussBin2;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemAnschlussBin3"] = Projekt[index].ItemAnschlussBin3;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemAnschlussA1"] = Projekt[index].ItemAnschlussA1;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemStPlHoehe"] = Projekt[index].ItemStPlHoehe;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemStPlBreite"] = Projekt[index].ItemStPlBreite;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemStPlDicke"] = Projekt[index].ItemStPlDicke;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemStPlHt"] = Projekt[index].ItemStPlHt;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenDouble["ItemPlHb"] = Projekt[index].ItemPlHb;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenInt["ItemPosNo"] = Projekt[index].ItemPosNo;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenInt["ItemAnschlussSpalte"] = Projekt[index].ItemAnschlussSpalte;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemAnschlussM16Oder22"] = Projekt[index].ItemAnschlussM16Oder22;
      // The position name is stored twice, in Name and under ItemPosName. LadePosition assigns
      // both, with the key value last.
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemPosName"] = Projekt[index].ItemPosName;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemPosBem"] = Projekt[index].ItemPosBem;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ProjectNorm"] = Projekt[index].ProjectNorm;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemTraegerForm"] = Projekt[index].ItemTraegerForm;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemTraegerTyp"] = Projekt[index].ItemTraegerTyp;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemTraegerName"] = Projekt[index].ItemTraegerName;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemAnschlussAuto"] = Projekt[index].ItemAnschlussAuto;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemAnschlussCode"] = Projekt[index].ItemAnschlussCode;
      Einstellungen.Projekt.PositionsListe[index].EigenschaftenString["ItemPlMatId"] = Projekt[index].ItemPlMatId;

    }

    /// <summary>
    /// LadePosition
    /// </summary>
    private void LadePosition(KstMain neuePosition, int index)
    {
      // Reads the stored tables into an existing KstMain. Most keys are read without a check and
      // must be present; only ItemLoadLf1Name, ItemLoadLf2Name and Erdbeben are optional.
      Position Position_Alt = Einstellungen.Projekt.PositionsListe[index];

      // Setze Wert, indem internes Objekt überschrieben wird
      neuePosition.ItemPosName = Position_Alt.Name;
      neuePosition.Projektort = Position_Alt.EigenschaftenString["ItemProjektort"];
      neuePosition.ItemAnschlussOhneDaemm = Position_Alt.EigenschaftenBool["ItemAnschlussOhneDaemm"];
      neuePosition.ItemTraegerListBenutzt = Position_Alt.EigenschaftenBool["ItemTraegerListBenutzt"];
      neuePosition.ItemTraegerHn = Position_Alt.EigenschaftenDouble["ItemTraegerHn"];
      neuePosition.ItemTraegerHoehe = Position_Alt.EigenschaftenDouble["ItemTraegerHoehe"];
      neuePosition.ItemTraegerBreite = Position_Alt.EigenschaftenDouble["ItemTraegerBreite"];
      neuePosition.ItemTraegerTflange = Position_Alt.EigenschaftenDouble["ItemTraegerTflange"];
      neuePosition.ItemTraegerTsteg = Position_Alt.EigenschaftenDouble["ItemTraegerTsteg"];
      neuePosition.ItemTraegerR = Position_Alt.EigenschaftenDouble["ItemTraegerR"];
      neuePosition.ItemTraegerUu = Position_Alt.EigenschaftenDouble["ItemTraegerUu"];
      neuePosition.ItemLoadLf1My = Position_Alt.EigenschaftenDouble["ItemLoadLf1My"];
      neuePosition.ItemLoadLf1Vz = Position_Alt.EigenschaftenDouble["ItemLoadLf1Vz"];
      neuePosition.ItemLoadLf1Nx = Position_Alt.EigenschaftenDouble["ItemLoadLf1Nx"];
      neuePosition.ItemLoadLf1Mz = Position_Alt.EigenschaftenDouble["ItemLoadLf1Mz"];
      neuePosition.ItemLoadLf1Vy = Position_Alt.EigenschaftenDouble["ItemLoadLf1Vy"];
      neuePosition.ItemLoadLf1Mx = Position_Alt.EigenschaftenDouble["ItemLoadLf1Mx"];
      // If the Lf1 name is missing, the KstMain default stays. A missing Lf2 name gets a fixed
      // German default, and a missing Erdbeben entry becomes false.
      if(Position_Alt.EigenschaftenString.ContainsKey("ItemLoadLf1Name")) neuePosition.ItemLoadLf1Name = Position_Alt.EigenschaftenString["ItemLoadLf1Name"];
      neuePosition.ItemLoadLf2My = Position_Alt.EigenschaftenDouble["ItemLoadLf2My"];
      neuePosition.ItemLoadLf2Vz = Position_Alt.EigenschaftenDouble["ItemLoadLf2Vz"];
      neuePosition.ItemLoadLf2Nx = Position_Alt.EigenschaftenDouble["ItemLoadLf2Nx"];
      neuePosition.ItemLoadLf2Mz = Position_Alt.EigenschaftenDouble["ItemLoadLf2Mz"];
      neuePosition.ItemLoadLf2Vy = Position_Alt.EigenschaftenDouble["ItemLoadLf2Vy"];
      neuePosition.ItemLoadLf2Mx = Position_Alt.EigenschaftenDouble["ItemLoadLf2Mx"];
      if(Position_Alt.EigenschaftenString.ContainsKey("ItemLoadLf2Name")) neuePosition.ItemLoadLf2Name = Position_Alt.EigenschaftenString["ItemLoadLf2Name"];
      else neuePosition.ItemLoadLf2Name = "2. Lastfall";
      if (Position_Alt.EigenschaftenBool.ContainsKey("Erdbeben")) neuePosition.Erdbeben = Position_Alt.EigenschaftenBool["Erdbeben"];
      else neuePosition.Erdbeben = false;
      neuePosition.ItemAnschlussBout1 = Position_Alt.EigenschaftenDouble["ItemAnschlussBout1"];
      neuePosition.ItemAnschlussBin1 = Position_Alt.EigenschaftenDouble["ItemAnschlussBin1"];
      neuePosition.ItemAnschlussBin2 = Position_Alt.EigenschaftenDouble["ItemAnschlussBin2"];
      neuePosition.ItemAnschlussBin3 = Position_Alt.EigenschaftenDouble["ItemAnschlussBin3"];
      neuePosition.ItemAnschlussA1 = Position_Alt.EigenschaftenDouble["ItemAnschlussA1"];
      neuePosition.ItemStPlHoehe = Position_Alt.EigenschaftenDouble["ItemStPlHoehe"];
      neuePosition.ItemStPlBreite = Position_Alt.EigenschaftenDouble["ItemStPlBreite"];
      neuePosition.ItemStPlDicke = Position_Alt.EigenschaftenDouble["ItemStPlDicke"];
      neuePosition.ItemStPlHt = Position_Alt.EigenschaftenDouble["ItemStPlHt"];
      neuePosition.ItemPlHb = Position_Alt.EigenschaftenDouble["ItemPlHb"];
      neuePosition.ItemPosNo = Position_Alt.EigenschaftenInt["ItemPosNo"];
      neuePosition.ItemAnschlussSpalte = Position_Alt.EigenschaftenInt["ItemAnschlussSpalte"];
      neuePosition.ItemAnschlussM16Oder22 = Position_Alt.EigenschaftenString["ItemAnschlussM16Oder22"];
      // Overwrites the name that was set from Position.Name at the start of the method.
      neuePosition.ItemPosName = Position_Alt.EigenschaftenString["ItemPosName"];
      neuePosition.ItemPosBem = Position_Alt.EigenschaftenString["ItemPosBem"];
      neuePosition.ProjectNorm = Position_Alt.EigenschaftenString["ProjectNorm"];
      // Form, then type, then name is the order used here. SetzeTrägerForm and SetzeTrägerTyp rely
      // on KstMain changing the dependent type and name choices when form or type is set.
      // Assigning in this order keeps the stored later values.
      neuePosition.ItemTraegerForm = Position_Alt.EigenschaftenString["ItemTraegerForm"];
      neuePosition.ItemTraegerTyp = Position_Alt.EigenschaftenString["ItemTraegerTyp"];
      neuePosition.ItemTraegerName = Position_Alt.EigenschaftenString["ItemTraegerName"];
      neuePosition.ItemPlMatId = Position_Alt.EigenschaftenString["ItemPlMatId"];
      neuePosition.ItemAnschlussAuto = Position_Alt.EigenschaftenString["ItemAnschlussAuto"];
      neuePosition.ItemAnschlussCode = Position_Alt.EigenschaftenString["ItemAnschlussCode"];
    }

    /// <summary>
    /// Setze automatisches speichern
    /// </summary>
    public bool SetzeAutomatischesSpeichern(bool automatischesSpeichern)
    {
      // Returns true only when the setting actually flips. Turning it off stops the timer; turning
      // it on starts it with a full interval.
      if (automatischesSpeichern != _automatischesSpeichern)
      {
        if (!automatischesSpeichern)
        {
          _aktivitätsTimer.Stop();
        }
        else
        {
          _aktivitätsTimer.Start();
        }

        _automatischesSpeichern = automatischesSpeichern;
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// SetzeEinheitenSystem
    /// </summary>
    /// <param name="system"></param>
    public void SetzeEinheitenSystem(EinheitenModel.EinheitenSystem system)
    {
      _einheitenSystem = system;
      // The unit object is picked from KSTObject's list, and that same instance is then handed to
      // every position.
      KSTObject.ProjectEinheit = KSTObject.ProjectEinheitList[(int)_einheitenSystem];

      foreach (KstMain kstMain in Projekt)
      { 
        kstMain.ProjectEinheit = KSTObject.ProjectEinheit;
      }

      // The positions get the new unit first, then EinheitenModel switches, then the refresh reads
      // KSTObject again after the switch.
      _einheitenModel.ChangeUnitSystem(system);
      // Eigenschaften und Ergebnis aktualisieren
      AktualisiereEigenschaftenUndErgebnis();
    }

    /// <summary>
    /// Setzt die Trägerformliste.
    /// </summary>
    /// <param name="trägerFormListe"></param>
    /// <returns></returns>
    public bool SetzeTrägerFormListe(List<string> trägerFormListe)
    {
      // List.Equals compares references: a new list with the same entries counts as a change,
      // while the same instance does not. The list is stored before the refresh runs.
      if (trägerFormListe != null && !trägerFormListe.Equals(_trägerFormListe))
      {
        _trägerFormListe = trägerFormListe;
        //Änderungsprüfung ruft auch die Änderungsprüfung von TrägerNameListe und Material auf.
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setzt den Namen der Trägerform.
    /// </summary>
    /// <param name="trägerForm"></param>
    /// <returns></returns>
    public bool SetzeTrägerForm(string trägerForm)
    {
      // trägerForm must not be null, since Equals is called on it. Only KSTObject is written here;
      // _trägerForm follows through the refresh in AktualisiereEigenschaften.
      if (!trägerForm.Equals(_trägerForm))
      {
        //Setzt link KstObject...
        KSTObject.ItemTraegerForm = trägerForm;
        //...und damit automatisch auch den TrägerTyp (im Kstobject), diese Liste muss zum aktualisieren übergeben werden
        SetzeTrägerTypListe(KSTObject.ItemTraegerTypList);
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setzt die Trägertypliste.
    /// </summary>
    /// <param name="trägerTypListe"></param>
    /// <returns></returns>
    public bool SetzeTrägerTypListe(List<string> trägerTypListe)
    {
      // Equals is called on the field first, so _trägerTypListe must not be null; a null argument
      // returns false. The list is stored before the refresh, so the nested comparison in
      // AktualisiereEigenschaften sees the same instance and stops.
      if (!_trägerTypListe.Equals(trägerTypListe) && trägerTypListe != null)
      {
        _trägerTypListe = trägerTypListe;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setzt, ob ein Listenträger verwendet wird.
    /// </summary>
    /// <param name="istListenTraeger"></param>
    /// <returns></returns>
    public bool SetzeIstListenTräger(bool istListenTraeger)
    {
      // The mirror field is not set here. The refresh reads ItemTraegerListBenutzt back, so the
      // flag ends as whatever KstMain keeps.
      if (!istListenTraeger.Equals(_istListenTraeger))
      {
        KSTObject.ItemTraegerListBenutzt = istListenTraeger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setzt den Trägertyp.
    /// </summary>
    /// <param name="trägerTyp"></param>
    /// <returns></returns>
    public bool SetzeTrägerTyp(string trägerTyp)
    {
      // trägerTyp must not be null. Writing the type to KstMain yields a new name list, which is
      // passed on; the refresh inside SetzeTrägerNameListe runs before the one below.
      if (!trägerTyp.Equals(_trägerTyp))
      {
        //Setzt link KstObject...
        KSTObject.ItemTraegerTyp = trägerTyp;
        //...und damit automatisch auch die Trägernamen (im Kstobject), diese Liste muss zum aktualisieren übergeben werden 
        SetzeTrägerNameListe(KSTObject.ItemTraegerNameList);
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setzt die Trägernamenliste.
    /// </summary>
    /// <param name="trägerNameListe"></param>
    /// <returns></returns>
    public bool SetzeTrägerNameListe(List<string> trägerNameListe)
    {
      // Follows the same reference rule and store-before-refresh order as SetzeTrägerTypListe; a
      // null argument returns false.
      if (!_trägerNameListe.Equals(trägerNameListe) && trägerNameListe != null)
      {
        _trägerNameListe = trägerNameListe;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setzt den Trägernamen.
    /// </summary>
    /// <param name="trägerName"></param>
    /// <returns></returns>
    public bool SetzeTrägerName(string trägerName)
    {
      // trägerName must not be null. Only KSTObject is written; the refresh copies ItemTraegerName
      // into _trägerName when it is not null.
      if (!trägerName.Equals(_trägerName))
      {
        //Setzt link KstObject...
        KSTObject.ItemTraegerName = trägerName;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeHnTräger
    /// </summary>
    /// <param name="hnTräger"></param>
    /// <returns></returns>
    public bool SetzeHnTräger(double hnTräger)
    {
      // Rejects the current value, negatives and NaN, because NaN >= 0 is false. Example: with 200
      // stored, 200 and -5 return false, while 250 is written to the field and to KSTObject.
      // Because the field is set before the refresh, this field shows no change there unless
      // KstMain stores another value. EigenschaftenGeändert then fires only if another mirrored
      // value, such as a Nachweis flag, changed.
      if (!(hnTräger.Equals(_hnTräger)) && hnTräger >= 0)
      {
        _hnTräger = hnTräger;
        KSTObject.ItemTraegerHn = hnTräger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeHöheTräger
    /// </summary>
    /// <param name="höheTräger"></param>
    /// <returns></returns>
    public bool SetzeHöheTräger(double höheTräger)
    {
      // Uses the same guard and order as SetzeHnTräger; 0 is accepted.
      if (!(höheTräger.Equals(_höheTräger)) && höheTräger >= 0)
      {
        _höheTräger = höheTräger;
        KSTObject.ItemTraegerHoehe = höheTräger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeBreiteTräger
    /// </summary>
    /// <param name="breiteTräger"></param>
    /// <returns></returns>
    public bool SetzeBreiteTräger(double breiteTräger)
    {
      // Uses the same guard and order as SetzeHnTräger.
      if (!(breiteTräger.Equals(_breiteTräger)) && breiteTräger >= 0)
      {
        _breiteTräger = breiteTräger;
        KSTObject.ItemTraegerBreite = breiteTräger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeFlangeTräger
    /// </summary>
    /// <param name="flangeTräger"></param>
    /// <returns></returns>
    public bool SetzeFlangeTräger(double flangeTräger)
    {
      // Uses the same guard and order as SetzeHnTräger.
      if (!(flangeTräger.Equals(_flangeTräger)) && flangeTräger >= 0)
      {
        _flangeTräger = flangeTräger;
        KSTObject.ItemTraegerTflange = flangeTräger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setze StegTräger
    /// </summary>
    /// <param name="stegTräger"></param>
    /// <returns></returns>
    public bool SetzeStegTräger(double stegTräger)
    {
      // Uses the same guard and order as SetzeHnTräger.
      if (!(stegTräger.Equals(_stegTräger)) && stegTräger >= 0)
      {
        _stegTräger = stegTräger;
        KSTObject.ItemTraegerTsteg = stegTräger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeRTräger
    /// </summary>
    /// <param name="rTräger"></param>
    /// <returns></returns>
    public bool SetzeRTräger(double rTräger)
    {
      // Uses the same guard and order as SetzeHnTräger.
      if (!(rTräger.Equals(_rTräger)) && rTräger >= 0)
      {
        _rTräger = rTräger;
        KSTObject.ItemTraegerR = rTräger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeUTräger
    /// </summary>
    /// <param name="uTräger"></param>
    /// <returns></returns>
    public bool SetzeUTräger(double uTräger)
    {
      // Uses the same guard and order as SetzeHnTräger.
      if (!(uTräger.Equals(_uTräger)) && uTräger >= 0)
      {
        _uTräger = uTräger;
        KSTObject.ItemTraegerUu = uTräger;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeHöheStirnplatte
    /// </summary>
    /// <param name="höheStirnplatte"></param>
    /// <returns></returns>
    public bool SetzeHöheStirnplatte(double höheStirnplatte)
    {
      // The end plate setters use the same non-negative, changed-only guard as the beam values,
      // with 0 allowed.
      if (!(höheStirnplatte.Equals(_höheStirnplatte)) && höheStirnplatte >= 0)
      {
        _höheStirnplatte = höheStirnplatte;
        KSTObject.ItemStPlHoehe = höheStirnplatte;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeBreiteStirnplatte
    /// </summary>
    /// <param name="breiteStirnplatte"></param>
    /// <returns></returns>
    public bool SetzeBreiteStirnplatte(double breiteStirnplatte)
    {
      // Uses the same guard and order as SetzeHöheStirnplatte.
      if (!(breiteStirnplatte.Equals(_breiteStirnplatte)) && breiteStirnplatte >= 0)
      {
        _breiteStirnplatte = breiteStirnplatte;
        KSTObject.ItemStPlBreite = breiteStirnplatte;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeDickeStirnplatte
    /// </summary>
    /// <param name="dickeStirnplatte"></param>
    /// <returns></returns>
    public bool SetzeDickeStirnplatte(double dickeStirnplatte)
    {
      // Uses the same guard and order as SetzeHöheStirnplatte.
      if (!(dickeStirnplatte.Equals(_dickeStirnplatte)) && dickeStirnplatte >= 0)
      {
        _dickeStirnplatte = dickeStirnplatte;
        KSTObject.ItemStPlDicke = dickeStirnplatte;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setze HtStirnplatte
    /// </summary>
    /// <param name="htStirnplatte"></param>
    /// <returns></returns>
    public bool SetzeHtStirnplatte(double htStirnplatte)
    {
      // Uses the same guard and order as SetzeHöheStirnplatte.
      if (!(htStirnplatte.Equals(_htStirnplatte)) && htStirnplatte >= 0)
      {
        _htStirnplatte = htStirnplatte;
        KSTObject.ItemStPlHt = htStirnplatte;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeHbStirnplatte
    /// </summary>
    /// <param name="hbStirnplatte"></param>
    /// <returns></returns>
    public bool SetzeHbStirnplatte(double hbStirnplatte)
    {
      // Uses the same guard and order as SetzeHöheStirnplatte; the value goes to ItemPlHb.
      if (!(hbStirnplatte.Equals(_hbStirnplatte)) && hbStirnplatte >= 0)
      {
        _hbStirnplatte = hbStirnplatte;
        KSTObject.ItemPlHb = hbStirnplatte;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMaterialListe
    /// </summary>
    /// <param name="materialListe"></param>
    /// <returns></returns>
    public bool SetzeMaterialListe(List<string> materialListe)
    {
      // Uses the same reference rule as SetzeTrägerFormListe.
      if (materialListe != null && !materialListe.Equals(_materialListe))
      {
        _materialListe = materialListe;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMaterial
    /// </summary>
    /// <param name="material"></param>
    /// <returns></returns>
    public bool SetzeMaterial(string material)
    {
      // material must not be null. Here the mirror is written before KSTObject; if KstMain then
      // reports a different id, the refresh takes that one.
      if (!material.Equals(_material))
      {
        //Setzt link KstObject...
        _material = material;
        KSTObject.ItemPlMatId = material;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMomentYLastfall1
    /// </summary>
    /// <param name="momentY"></param>
    /// <returns></returns>
    public bool SetzeMomentYLastfall1(double momentY)
    {
      // Load values have no sign check, so negatives are valid; for example, -12.5 is stored as
      // given. Because Equals is used, NaN against a stored NaN counts as unchanged and returns
      // false.
      if (!momentY.Equals(_momentYLastfall1))
      {
        _momentYLastfall1 = momentY;
        KSTObject.ItemLoadLf1My = momentY;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeQuerkraftZLastfall1
    /// </summary>
    /// <param name="querkraft"></param>
    /// <returns></returns>
    public bool SetzeQuerkraftZLastfall1(double querkraft)
    {
      // Uses the same changed-only rule with no sign check as SetzeMomentYLastfall1.
      if (!querkraft.Equals(_querkraftZLastfall1))
      {
        _querkraftZLastfall1 = querkraft;
        KSTObject.ItemLoadLf1Vz = querkraft;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeNormalkraftLastfall1
    /// </summary>
    /// <param name="normalkraft"></param>
    /// <returns></returns>
    public bool SetzeNormalkraftLastfall1(double normalkraft)
    {
      // Uses the same changed-only rule with no sign check as SetzeMomentYLastfall1.
      if (!normalkraft.Equals(_normalkraftLastfall1))
      {
        _normalkraftLastfall1 = normalkraft;
        KSTObject.ItemLoadLf1Nx = normalkraft;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMomentZLastfall1
    /// </summary>
    /// <param name="momentZ"></param>
    /// <returns></returns>
    public bool SetzeMomentZLastfall1(double momentZ)
    {
      // Uses the same changed-only rule with no sign check as SetzeMomentYLastfall1.
      if (!momentZ.Equals(_momentZLastfall1))
      {
        _momentZLastfall1 = momentZ;
        KSTObject.ItemLoadLf1Mz = momentZ;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeQuerkraftYLastfall1
    /// </summary>
    /// <param name="querkraft"></param>
    /// <returns></returns>
    public bool SetzeQuerkraftYLastfall1(double querkraft)
    {
      // Uses the same changed-only rule with no sign check as SetzeMomentYLastfall1.
      if (!querkraft.Equals(_querkraftYLastfall1))
      {
        _querkraftYLastfall1 = querkraft;
        KSTObject.ItemLoadLf1Vy = querkraft;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMomentXLastfall1
    /// </summary>
    /// <param name="momentX"></param>
    /// <returns></returns>
    public bool SetzeMomentXLastfall1(double momentX)
    {
      // Uses the same changed-only rule with no sign check as SetzeMomentYLastfall1.
      if (!momentX.Equals(_momentXLastfall1))
      {
        _momentXLastfall1 = momentX;
        KSTObject.ItemLoadLf1Mx = momentX;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMomentYLastfall2
    /// </summary>
    /// <param name="momentY"></param>
    /// <returns></returns>
    public bool SetzeMomentYLastfall2(double momentY)
    {
      // The second load case follows the same pattern, writing to the Lf2 properties of KSTObject.
      if (!momentY.Equals(_momentYLastfall2))
      {
        _momentYLastfall2 = momentY;
        KSTObject.ItemLoadLf2My = momentY;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeQuerkraftZLastfall2
    /// </summary>
    /// <param name="querkraft"></param>
    /// <returns></returns>
    public bool SetzeQuerkraftZLastfall2(double querkraft)
    {
      // Uses the same pattern as SetzeMomentYLastfall2.
      if (!querkraft.Equals(_querkraftZLastfall2))
      {
        _querkraftZLastfall2 = querkraft;
        KSTObject.ItemLoadLf2Vz = querkraft;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeNormalkraftLastfall2
    /// </summary>
    /// <param name="normalkraft"></param>
    /// <returns></returns>
    public bool SetzeNormalkraftLastfall2(double normalkraft)
    {
      // Uses the same pattern as SetzeMomentYLastfall2.
      if (!normalkraft.Equals(_normalkraftLastfall2))
      {
        _normalkraftLastfall2 = normalkraft;
        KSTObject.ItemLoadLf2Nx = normalkraft;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMomentZLastfall2
    /// </summary>
    /// <param name="momentZ"></param>
    /// <returns></returns>
    public bool SetzeMomentZLastfall2(double momentZ)
    {
      // Uses the same pattern as SetzeMomentYLastfall2.
      if (!momentZ.Equals(_momentZLastfall2))
      {
        _momentZLastfall2 = momentZ;
        KSTObject.ItemLoadLf2Mz = momentZ;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeQuerkraftYLastfall2
    /// </summary>
    /// <param name="querkraft"></param>
    /// <returns></returns>
    public bool SetzeQuerkraftYLastfall2(double querkraft)
    {
      // Uses the same pattern as SetzeMomentYLastfall2.
      if (!querkraft.Equals(_querkraftYLastfall2))
      {
        _querkraftYLastfall2 = querkraft;
        KSTObject.ItemLoadLf2Vy = querkraft;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMomentXLastfall2
    /// </summary>
    /// <param name="momentX"></param>
    /// <returns></returns>
    public bool SetzeMomentXLastfall2(double momentX)
    {
      // Uses the same pattern as SetzeMomentYLastfall2.
      if (!momentX.Equals(_momentXLastfall2))
      {
        _momentXLastfall2 = momentX;
        KSTObject.ItemLoadLf2Mx = momentX;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeLastfall1Name
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool SetzeLastfall1Name(string value)
    {
      // value must not be null, since Equals is called on it; an empty name is accepted.
      if (!value.Equals(_lastfall1Name))
      {
        _lastfall1Name = value;
        KSTObject.ItemLoadLf1Name = value;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeLastfall2Name
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool SetzeLastfall2Name(string value)
    {
      // Has the same rule as SetzeLastfall1Name: non-null, and empty text is allowed.
      if (!value.Equals(_lastfall2Name))
      {
        _lastfall2Name = value;
        KSTObject.ItemLoadLf2Name = value;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeErdbeben
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool SetzeErdbeben(bool value)
    {
      // Writes both the mirror and KSTObject.Erdbeben before refreshing; it returns false when the
      // flag is already set.
      if (!value.Equals(_erdbeben))
      {
        _erdbeben = value;
        KSTObject.Erdbeben = value;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeIstAnschlussManuell
    /// </summary>
    /// <param name="istManuell"></param>
    public void SetzeIstAnschlussManuell(bool istManuell)
    {
      // Maps the flag onto the two mode texts and writes them through SetzeAnschlussTyp, whose
      // refresh may already derive the flag again. The assignment at the end makes the argument
      // win in either case.
      if (istManuell)
      {
        SetzeAnschlussTyp("Manuell");
      }
      else
      {
        SetzeAnschlussTyp("Auto");
      }
      _istAnschlussManuell = istManuell;
    }

    /// <summary>
    /// SetzeAnschlussTypWennIstManuell
    /// </summary>
    /// <param name="anschlussTyp"></param>
    public void SetzeAnschlussTypWennIstManuell(string anschlussTyp)
    {
      // The comparison is case-sensitive: only "Manuell" yields true, and "Auto" or any other text
      // yields false. null leaves the flag unchanged.
      if (anschlussTyp != null)
      {
        if (anschlussTyp.Equals("Manuell"))
        {
          _istAnschlussManuell = true;
        }
        else
        {
          _istAnschlussManuell = false;
        }
      }
    }

    /// <summary>
    /// SetzeAnschlussTyp
    /// </summary>
    /// <param name="anschlussTyp"></param>
    /// <returns></returns>
    public bool SetzeAnschlussTyp(string anschlussTyp)
    {
      // There is no comparison with the current mode: every non-null value is written and
      // refreshed, and true only means the value was not null.
      if (anschlussTyp != null)
      {
        KSTObject.ItemAnschlussAuto = anschlussTyp;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeAnordnungsListe
    /// </summary>
    /// <param name="anordnungListe"></param>
    /// <returns></returns>
    public bool SetzeAnordnungsListe(List<string> anordnungListe)
    {
      // Uses the same reference rule as SetzeTrägerFormListe.
      if (anordnungListe != null && !anordnungListe.Equals(_anordnungsListe))
      {
        _anordnungsListe = anordnungListe;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeAnordnungModul
    /// </summary>
    /// <param name="anordnungModul"></param>
    /// <returns></returns>
    public bool SetzeAnordnungModul(string anordnungModul)
    {
      // Like SetzeAnschlussTyp, this skips the change check; any non-null code is written,
      // refreshed and reported as true. _anordnungModul follows through the refresh.
      if (anordnungModul != null)
      {
        KSTObject.ItemAnschlussCode = anordnungModul;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeSpaltenListe
    /// </summary>
    /// <param name="spaltenListe"></param>
    /// <returns></returns>
    public bool SetzeSpaltenListe(List<int> spaltenListe)
    {
      // Uses the same reference rule as SetzeTrägerFormListe, here for a List<int>.
      if (spaltenListe != null && !spaltenListe.Equals(_spaltenListe))
      {
        _spaltenListe = spaltenListe;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeSpalten
    /// </summary>
    /// <param name="spalten"></param>
    /// <returns></returns>
    public bool SetzeSpalten(int spalten)
    {
      // The column count must be at least 1; 0, negatives and the current value return false.
      if (spalten > 0 && !spalten.Equals(_spalten))
      {
        _spalten = spalten;
        KSTObject.ItemAnschlussSpalte = spalten;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeKstTypenListe
    /// </summary>
    /// <param name="kstTypenListe"></param>
    /// <returns></returns>
    public bool SetzeKstTypenListe(List<string> kstTypenListe)
    {
      // Uses the same reference rule as SetzeTrägerFormListe.
      if (kstTypenListe != null && !kstTypenListe.Equals(_kstTypenListe))
      {
        _kstTypenListe = kstTypenListe;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeKstTyp
    /// </summary>
    /// <param name="kstTyp"></param>
    /// <returns></returns>
    public bool SetzeKstTyp(string kstTyp)
    {
      // Only the empty string and the current type are refused, compared by content, so null
      // passes through to KSTObject. The mirror field is updated by the refresh.
      if (kstTyp != "" && kstTyp != _kstTyp)
      {
        KSTObject.ItemAnschlussM16Oder22 = kstTyp;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeMitAbgeschnittenemDämmkörper
    /// </summary>
    /// <param name="mitAbgeschnittenemDämmkörper"></param>
    /// <returns></returns>
    public bool SetzeMitAbgeschnittenemDämmkörper(bool mitAbgeschnittenemDämmkörper)
    {
      // The flag is written to ItemAnschlussOhneDaemm, and the refresh reads it back from there
      // into _mitAbgeschnittenemDämmkörper.
      if (mitAbgeschnittenemDämmkörper != _mitAbgeschnittenemDämmkörper)
      {
        KSTObject.ItemAnschlussOhneDaemm = mitAbgeschnittenemDämmkörper;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeBo1AchsabstandAußen
    /// </summary>
    /// <param name="bo1AchsabstandAußen"></param>
    /// <returns></returns>
    public bool SetzeBo1AchsabstandAußen(double bo1AchsabstandAußen)
    {
      // Uses the same non-negative, changed-only guard as SetzeHnTräger, writing to
      // ItemAnschlussBout1.
      if (!(bo1AchsabstandAußen.Equals(_bo1AchsabstandAußen)) && bo1AchsabstandAußen >= 0)
      {
        _bo1AchsabstandAußen = bo1AchsabstandAußen;
        KSTObject.ItemAnschlussBout1 = bo1AchsabstandAußen;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeBi1AchsabstandInnen
    /// </summary>
    /// <param name="bi1AchsabstandInnen"></param>
    /// <returns></returns>
    public bool SetzeBi1AchsabstandInnen(double bi1AchsabstandInnen)
    {
      // Uses the same guard as SetzeBo1AchsabstandAußen.
      if (!(bi1AchsabstandInnen.Equals(_bi1AchsabstandInnen)) && bi1AchsabstandInnen >= 0)
      {
        _bi1AchsabstandInnen = bi1AchsabstandInnen;
        KSTObject.ItemAnschlussBin1 = bi1AchsabstandInnen;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeBi2AchsabstandInnen
    /// </summary>
    /// <param name="bi2AchsabstandInnen"></param>
    /// <returns></returns>
    public bool SetzeBi2AchsabstandInnen(double bi2AchsabstandInnen)
    {
      // Uses the same guard as SetzeBo1AchsabstandAußen.
      if (!(bi2AchsabstandInnen.Equals(_bi2AchsabstandInnen)) && bi2AchsabstandInnen >= 0)
      {
        _bi2AchsabstandInnen = bi2AchsabstandInnen;
        KSTObject.ItemAnschlussBin2 = bi2AchsabstandInnen;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeBi3AchsabstandInnen
    /// </summary>
    /// <param name="bi3AchsabstandInnen"></param>
    /// <returns></returns>
    public bool SetzeBi3AchsabstandInnen(double bi3AchsabstandInnen)
    {
      // Uses the same guard as SetzeBo1AchsabstandAußen.
      if (!(bi3AchsabstandInnen.Equals(_bi3AchsabstandInnen)) && bi3AchsabstandInnen >= 0)
      {
        _bi3AchsabstandInnen = bi3AchsabstandInnen;
        KSTObject.ItemAnschlussBin3 = bi3AchsabstandInnen;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeBa1Achsabstand
    /// </summary>
    /// <param name="ba1Achsabstand"></param>
    /// <returns></returns>
    public bool SetzeBa1Achsabstand(double ba1Achsabstand)
    {
      // Uses the same guard as SetzeBo1AchsabstandAußen, writing to ItemAnschlussA1.
      if (!(ba1Achsabstand.Equals(_ba1Achsabstand)) && ba1Achsabstand >= 0)
      {
        _ba1Achsabstand = ba1Achsabstand;
        KSTObject.ItemAnschlussA1 = ba1Achsabstand;
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }
    /// <summary>
    /// projektOrt must not be null, because Equals is called on it; "" and the current place return
    /// false. The place goes into KSTObject, then into every position. KSTObject's resulting Kultur
    /// then becomes the default, and finally the refresh copies the place into _projektOrt.
    /// </summary>
    public bool SetzeProjektOrt(string projektOrt)
    {
      if (projektOrt != "" && !projektOrt.Equals(_projektOrt))
      {
        KSTObject.Projektort = projektOrt;
        SetzeInJederPositionDenProjektOrt(projektOrt);
        SetzeAlsStandardProjektOrtKultur(KSTObject.Kultur);
        AktualisiereEigenschaftenUndErgebnis();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Projektort der Kst-Objekte wird gleichgeschaltet, da er bei jeder Position neu eingelesen wird
    /// und für die Zeichnungserstellung immer der einer Position verwendet wird.
    /// </summary>
    /// <param name="projektOrt">Projektort, der in allen Positionen gesetzt wird.</param>
    private void SetzeInJederPositionDenProjektOrt(string projektOrt)
    { 
      // KSTObject is normally one of these entries, so it receives the place a second time.
      foreach (KstMain kstMain in Projekt) 
      {
        kstMain.Projektort= projektOrt;
      }
    }

    /// <summary>
    /// Zulassung der Kst-Objekte wird gleichgeschaltet.
    /// </summary>
    /// <param name="zulassung">Zulassung, die in allen Positionen gesetzt wird.</param>
    private void SetzeInJederPositionDieZulassung(string zulassung)
    {
      // Writes the same text into ProjectNorm of each position; SpeicherePosition saves it under
      // the ProjectNorm key.
      foreach (KstMain kstMain in Projekt)
      {
        kstMain.ProjectNorm = zulassung;
      }
    }

    /// <summary>
    /// SetzeProjektName
    /// </summary>
    /// <param name="projektName"></param>
    /// <returns></returns>
    public bool SetzeProjektName(string projektName)
    {
      // The header setters only change the field: nothing is written to KSTObject and no event is
      // raised. Empty text is refused, while null is accepted because null != "" holds. The value
      // reaches Einstellungen only in SpeichereProjektInXML.
      if (projektName != "")
      {
        _projektName = projektName;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setze Positionsname
    /// </summary>
    /// <param name="positionsName"></param>
    /// <returns></returns>
    public bool SetzePositionsname(string positionsName)
    {
      // Only _positionsName changes; KSTObject.ItemPosName, which SpeicherePosition reads, is not
      // written here.
      if (positionsName != "")
      {
        _positionsName = positionsName;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setze PositionsBemerkung
    /// </summary>
    /// <param name="positionsBemerkung"></param>
    /// <returns></returns>
    public bool SetzePositionsBemerkung(string positionsBemerkung)
    {
      // Uses the same empty-text rule as SetzeProjektName, changing only the mirror field.
      if (positionsBemerkung != "")
      {
        _positionsBemerkung = positionsBemerkung;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Setze PositionsAnzahl
    /// </summary>
    /// <param name="positionsAnzahl"></param>
    /// <returns></returns>
    public bool SetzePositionsAnzahl(int positionsAnzahl)
    {
      // Counts below 1 are refused. The value goes to ItemPosNo without a refresh, so no event is
      // raised.
      if (positionsAnzahl > 0)
      {
        _positionsAnzahl = positionsAnzahl;
        KSTObject.ItemPosNo = _positionsAnzahl;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeProjektBemerkung
    /// </summary>
    /// <param name="projektBemerkung"></param>
    /// <returns></returns>
    public bool SetzeProjektBemerkung(string projektBemerkung)
    {
      // Uses the same empty-text rule as SetzeProjektName.
      if (projektBemerkung != "")
      {
        _projektBemerkung = projektBemerkung;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeProjektNummer
    /// </summary>
    /// <param name="projektNummer"></param>
    /// <returns></returns>
    public bool SetzeProjektNummer(string projektNummer)
    {
      // Uses the same empty-text rule as SetzeProjektName.
      if (projektNummer != "")
      {
        _projektNummer = projektNummer;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeProjektNutzer
    /// </summary>
    /// <param name="projektNutzer"></param>
    /// <returns></returns>
    public bool SetzeProjektNutzer(string projektNutzer)
    {
      // Uses the same empty-text rule as SetzeProjektName.
      if (projektNutzer != "")
      {
        _projektNutzer = projektNutzer;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeProjektDateiDatumErstellt
    /// </summary>
    /// <param name="projetkDateiDatumErstellt"></param>
    /// <returns></returns>
    public bool SetzeProjektDateiDatumErstellt(string projetkDateiDatumErstellt)
    {
      // Stores the text as given. SetzeProjektEigenschaften overwrites it from the file system
      // when the file exists.
      if (projetkDateiDatumErstellt != "")
      {
        _projektDateiDatumErstellt = projetkDateiDatumErstellt;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeProjektDateiDatumGeändert
    /// </summary>
    /// <param name="projetkDateiDatumGeändert"></param>
    /// <returns></returns>
    public bool SetzeProjektDateiDatumGeändert(string projetkDateiDatumGeändert)
    {
      // Follows the same rule as SetzeProjektDateiDatumErstellt.
      if (projetkDateiDatumGeändert != "")
      {
        _projektDateiDatumGeändert = projetkDateiDatumGeändert;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeNeuePosition
    /// </summary>
    /// <param name="positionsName"></param>
    /// <returns></returns>
    public bool SetzeNeuePosition(string positionsName)
    {
      // null becomes "", so ItemPosName is never set to null here. The new object takes its unit
      // from its own list and its place from the current position, then becomes KSTObject and is
      // appended. The method always returns true.
      if (positionsName == null)
      {
        positionsName = "";
      }
      _neuePositionName = positionsName;
      KstMain neuePosition = new KstMain();
      neuePosition.ItemPosName = _neuePositionName;
      neuePosition.ProjectEinheit = neuePosition.ProjectEinheitList[(int)_einheitenSystem];
      neuePosition.Projektort = KSTObject.Projektort;
      KSTObject = neuePosition;      
      FügePositionZuProjektHinzu();
      // The mirror fields are not re-read here, and _indexAktuellePosition is not moved to the new
      // last entry. Both follow on the next refresh or SetzeIndexAktuellePosition.
      SendeEigenschaftenGeändertEvent();

      return true;
    }

    /// <summary>
    /// SetzePositionLöschen
    /// </summary>
    /// <param name="positionLöschen"></param>
    /// <returns></returns>
    public bool SetzePositionLöschen(bool positionLöschen)
    {
      if (positionLöschen != _positionLöschen)
      {
        // Removes the entry at the current index. When the list becomes empty, a blank position is
        // created, so Projekt does not stay empty. Otherwise KSTObject still refers to the removed
        // object until another index is selected.
        Projekt.RemoveAt(_indexAktuellePosition);

        if (Projekt.Count == 0)
        {
          SetzeNeuePosition("");
        }

        _positionLöschen = false;
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// SetzeIndexAktuellePosition
    /// </summary>
    /// <param name="indexAktuellePosition"></param>
    /// <returns></returns>
    public bool SetzeIndexAktuellePosition(int indexAktuellePosition)
    {
      // -1 becomes 0, and all other values are taken as given. The method returns true even when
      // AktuellePositionBearbeiten found nothing to switch.
      if (indexAktuellePosition == -1)
      {
        indexAktuellePosition = 0;
      }

      _indexAktuellePosition = indexAktuellePosition;
      // Model auf die aktuelle Position aktualisieren
      AktuellePositionBearbeiten();

      return true;
    }

    /// <summary>
    /// SetzePositionKopieren
    /// </summary>
    /// <param name="positionKopieren"></param>
    /// <returns></returns>
    public bool SetzePositionKopieren(bool positionKopieren)
    {
      if (!positionKopieren.Equals(_positionKopieren))
      {
        try
        {
          _positionKopieren = positionKopieren;

          // The copy is made by the KstMain copy constructor from the current position. It is then
          // given a unique "… Kopie" name, made current and appended.
          KstMain kopierenKSTObject = new KstMain(KSTObject);
          string neuerName = MacheKopiertenNamenGültig(kopierenKSTObject.ItemPosName + " Kopie");
          kopierenKSTObject.ItemPosName = neuerName;
          KSTObject = kopierenKSTObject;

          // Füge die neue Position hinzu
          FügePositionZuProjektHinzu();
          SendeEigenschaftenGeändertEvent();

          _positionKopieren = false;
          return true;
        }
        catch (Exception ex)
        {

          // Any exception in the copy path is shown in a message box with a German text and the
          // localised window title. The flag is reset and false is returned.
          MessageBox.Show("Sie haben versucht die Position zu kopieren!" + Environment.NewLine + ex.Message, Lokalisation.GebeLaenderspezifischenText("WindowTitel"), MessageBoxButton.OK, MessageBoxImage.Hand);
          // Es konnte nicht hinzugefügt werden
          _positionKopieren = false;
          return false;
        }
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// MacheKopiertenNamenGültig
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public string MacheKopiertenNamenGültig(string name)
    {
      // Appends " Kopie" recursively until no position has exactly that name. Example: with
      // positions "A" and "A Kopie", copying "A" passes "A Kopie", which is found once. "A Kopie
      // Kopie" is tried next, found 0 times and returned.
      int x = WieOftVorhanden(name);

      if (x == 0)
      {
        return name;
      }
      else
      {
        return MacheKopiertenNamenGültig(name + " Kopie");
      }
    }

    /// <summary>
    /// WieOftVorhanden
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public int WieOftVorhanden(string name)
    {
      // The == operator on strings compares content ordinally, so names differing only in case
      // count as different. The loop counts all matches, not just the first.
      int zähler = 0;

      foreach (KstMain kstMain in Projekt)
      {
        if (kstMain.ItemPosName == name)
        {
          zähler++;
        }
      }

      return zähler;
    }

    /// <summary>
    /// SetzeFenstername
    /// </summary>
    /// <param name="fenstername"></param>
    public void SetzeFenstername(string fenstername)
    {
      // fenstername must not be null, since Equals is called on it.
      if (!fenstername.Equals(_fensterName))
      {
        _fensterName = fenstername;
      }
    }

    /// <summary>
    /// Sendet Ergebnis geändert event
    /// </summary>
    private void SendeErgebnisGeändertEvent()
    {
      // Nothing happens when no handler is attached. Handlers run synchronously on the calling
      // thread before the calling setter returns.
      ErgebnisGeändert?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Sendet Eigenschaften geändert event
    /// </summary>
    public void SendeEigenschaftenGeändertEvent()
    {
      // This is public, so callers can also raise it without a property change, as
      // SetzeNeuePosition and SetzePositionKopieren do after switching KSTObject.
      EigenschaftenGeändert?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Sendet Aktuelle Position geändert event
    /// </summary>
    public void SendeAktuellePositionGeändertEvent()
    {
      // Raised only when a caller invokes this method; no method in this class calls it.
      AktuellePositionGeändert?.Invoke(this, EventArgs.Empty);
    }
    #endregion [4] Methoden
  }
}
