// Plain stand-in for the Ixlavio design kernel (Ixlavio.Calculation.Isokorb.KST.*): the real design rules are not rebuilt.
// It still computes every result from the current inputs: the loads are shared over the module grid, each module is
// checked against the capacity of its size (M16/M22), and the end plate against the largest tension.
using System;
using System.Collections.Generic;
using System.Linq;
using ModulDaten = Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.KstModulData;

namespace Ixlavio.Calculation.Isokorb.KST.GirderData
{
  internal static class Platzhalter { }
}

namespace Ixlavio.Calculation.Isokorb.KST.Allgemein
{
  internal static class Platzhalter { }
}

namespace Ixlavio.Calculation.Isokorb.KST.Common.Monodrawing
{
  internal static class Platzhalter { }
}

namespace Ixlavio.Calculation.Isokorb.KST.Main
{
  /// <summary>Ansicht der Zeichnung.</summary>
  public enum Ansicht { Vorn, Seitlich, Oben }

  /// <summary>Einstellungen des Projektortes.</summary>
  public class LandesEinstellungen
  {
    /// <summary>Ist am Projektort ein Erdbebenlastfall vorgesehen.</summary>
    public bool Erdbeben { get; set; }
  }

  /// <summary>Kopfdaten eines Projekts.</summary>
  public class KstProjekt
  {
    public string ProjektName { get; set; } = "";
    public string ProjektBemerkung { get; set; } = "";
    public string ProjektNummer { get; set; } = "";
    public string ProjektBearbeiter { get; set; } = "";
    public LandesEinstellungen LandesEinstellungen { get; } = new LandesEinstellungen();
  }

  /// <summary>Ergebnisse der Module.</summary>
  public class KstModulParameter
  {
    /// <summary>Kräfte, Tragfähigkeiten und Nachweise eines Moduls in einem Lastfall.</summary>
    public class KstModulData
    {
      public string ModId { get; set; } = "";
      public string ModName { get; set; } = "";
      public string ModNameMitTragstufeAlt { get; set; } = "";
      public int RowNo { get; set; }
      public string NameBauwerk { get; set; } = "";
      public double NEd { get; set; }
      public double NAg { get; set; }
      public double Ms { get; set; }
      public double Msg { get; set; }
      public double Qy { get; set; }
      public double Qyg { get; set; }
      public double Qz { get; set; }
      public double Qzg { get; set; }
      /// <summary>Ausnutzung des Moduls als Text.</summary>
      public string NachweisMod { get; set; } = "";
      public bool NachweisMod_OK { get; set; }
      public bool NimmtQuerkraftAuf { get; set; }
      public bool Einzelmodul1HatBlockNr { get; set; }
      public bool Einzelmodul2HatBlockNr { get; set; }
      public double AufnehmbareVertikalkraftEinpressDuebelzug { get; set; }
      public double AufnehmbareVertikalkraftEinpressDuebeldruck { get; set; }
      public double StabkraftZug { get; set; }
      public double DruckkraftDruck { get; set; }
      public double FaktorKonsoleDruckkraft { get; set; }
      public double xSensor { get; set; }
      public double ySensor { get; set; }
      public double NachweisAzn { get; set; }
      public double NachweisVertStabkrafte { get; set; }
      public double AufnehmbareQuerkraftEinzelmodul1Kopf1 { get; set; }
      public double AufnehmbareQuerkraftEinzelmodul2Kopf1 { get; set; }
      public double NachweisKonsoleSchubtragfaehigkeit { get; set; }
    }
  }

  /// <summary>Eine Position: Träger, Stirnplatte, zwei Lastfälle, Anschluss und deren Ergebnisse.</summary>
  public class KstMain
  {
    private class Ort
    {
      public string Name, Kultur, Email, Zulassung;
      public bool Erdbeben;
    }

    private static readonly Ort[] Orte =
    {
      new Ort { Name = "Deutschland", Kultur = "de-DE", Email = "support-de@vendor.example", Zulassung = "Zulassung_DE.pdf" },
      new Ort { Name = "Frankreich", Kultur = "fr-FR", Email = "support-fr@vendor.example", Zulassung = "Zulassung_FR.pdf" },
      new Ort { Name = "Italien", Kultur = "it-IT", Email = "support-it@vendor.example", Zulassung = "Zulassung_IT.pdf", Erdbeben = true },
      new Ort { Name = "Türkei", Kultur = "tr-TR", Email = "support-tr@vendor.example", Zulassung = "Zulassung_TR.pdf", Erdbeben = true },
      new Ort { Name = "Luxemburg", Kultur = "fr-LU", Email = "support-lu@vendor.example", Zulassung = "Zulassung_LU.pdf" },
      new Ort { Name = "Rumänien", Kultur = "ro-RO", Email = "support-ro@vendor.example", Zulassung = "Zulassung_RO.pdf", Erdbeben = true },
    };

    /// <summary>Trägerkatalog: Form → Typ → Name → (h, b, tf, tw, r).</summary>
    private static readonly Dictionary<string, string[]> Formen = new Dictionary<string, string[]>
    {
      { "TW_D", new[] { "HEA", "HEB" } }, { "TWS_D", new[] { "IPE" } }, { "TWU_D", new[] { "HEM" } },
      { "UPE_D", new[] { "UPE" } }, { "UPE_G", new[] { "UPE" } },
    };

    private static readonly Dictionary<string, Dictionary<string, double[]>> Profile = new Dictionary<string, Dictionary<string, double[]>>
    {
      { "HEA", new Dictionary<string, double[]> { { "HEA 200", new[] { 190, 200, 10, 6.5, 18 } }, { "HEA 240", new[] { 230, 240, 12, 7.5, 21 } }, { "HEA 300", new[] { 290, 300, 14, 8.5, 27 } } } },
      { "HEB", new Dictionary<string, double[]> { { "HEB 200", new[] { 200, 200, 15, 9.0, 18 } }, { "HEB 240", new[] { 240, 240, 17, 10.0, 21 } }, { "HEB 300", new[] { 300, 300, 19, 11.0, 27 } } } },
      { "IPE", new Dictionary<string, double[]> { { "IPE 300", new[] { 300, 150, 10.7, 7.1, 15 } }, { "IPE 360", new[] { 360, 170, 12.7, 8.0, 18 } }, { "IPE 400", new[] { 400, 180, 13.5, 8.6, 21 } } } },
      { "HEM", new Dictionary<string, double[]> { { "HEM 200", new[] { 220, 206, 25, 15.0, 18 } }, { "HEM 240", new[] { 270, 248, 32, 18.0, 21 } } } },
      { "UPE", new Dictionary<string, double[]> { { "UPE 200", new[] { 200, 80, 11, 6.0, 13 } }, { "UPE 240", new[] { 240, 90, 12, 7.0, 15 } }, { "UPE 300", new[] { 300, 100, 15, 9.5, 15 } } } },
    };

    private static readonly Dictionary<string, double> Streckgrenzen = new Dictionary<string, double> { { "S235JR", 235 }, { "S355J2", 355 }, { "SG80H", 440 } };

    /// <summary>Tragfähigkeiten je Modulgröße: Zug, Druck, Querkraft [kN].</summary>
    private static readonly Dictionary<string, double[]> Tragfähigkeiten = new Dictionary<string, double[]> { { "M16", new[] { 60.0, 90, 30 } }, { "M22", new[] { 110.0, 160, 55 } } };

    /// <summary>Dicke des Dämmkörpers [m], Hebel der Querkraft bis zur Platte.</summary>
    private const double Dämmdicke = 0.08;

    /// <summary>Hebel des konstruktiven Moments bei reiner Querkraft [m].</summary>
    private const double KonstruktiverHebel = 0.1;

    private static readonly Dictionary<string, List<string>> TypListen = Formen.ToDictionary(p => p.Key, p => p.Value.ToList());
    private static readonly Dictionary<string, List<string>> NamenListen = Profile.ToDictionary(p => p.Key, p => p.Value.Keys.ToList());

    private readonly List<string> _projektortListe = Orte.Select(o => o.Name).ToList();
    private readonly List<string> _einheitListe = new List<string> { "metrisch", "imperial" };
    private readonly List<string> _formListe = Formen.Keys.ToList();
    private readonly List<string> _materialListe = Streckgrenzen.Keys.ToList();
    private readonly List<string> _codeListe = new List<string> { "Z|Q", "Q|Q", "Z|Z|Q", "Z|Q|Q" };
    private readonly List<int> _spaltenListe = new List<int> { 1, 2, 3 };
    private readonly List<string> _m16Oder22Liste = new List<string> { "M16", "M22" };
    private readonly List<List<ModulDaten>> _ergebnisLf1 = new List<List<ModulDaten>>();
    private readonly List<List<ModulDaten>> _ergebnisLf2 = new List<List<ModulDaten>>();
    private readonly List<List<ModulDaten>> _modulParameter = new List<List<ModulDaten>>();
    private readonly List<string> _hinweise = new List<string>();

    private Ort _ort = Orte[0];
    private bool _lauscher = true;
    private bool _geändert = true;

    private string _form = "TW_D", _typ = "HEA", _name = "HEA 300", _plMat = "SG80H", _auto = "Auto", _code = "Z|Q", _m16Oder22 = "M16";
    private bool _listeBenutzt = true, _ohneDämm, _erdbeben;
    private int _spalte = 1;
    private double _hn = 290, _h = 290, _b = 300, _tf = 14, _tw = 8.5, _r = 27, _uu;
    private double _stPlH = 400, _stPlB = 320, _stPlT = 25, _stPlHt = 50, _plHb = 50;
    private double _bout1 = 50, _bin1 = 100, _bin2 = 100, _bin3 = 100, _a1 = 150;
    private readonly double[] _lf1 = new double[6], _lf2 = new double[6];

    // Ergebnisse
    private bool _nachweisLf1, _nachweisLf2, _nachweisStPl, _nurQuerkraft1, _nurQuerkraft2;
    private double _konstr1, _konstr2, _ausnutzung1, _ausnutzung2, _nMax, _sigma1, _sigma2, _vRd1, _vRd2, _sigmaNaht, _phi;

    public KstMain() { }

    /// <summary>Kopie einer Position mit allen Eingaben.</summary>
    public KstMain(KstMain quelle)
    {
      _ort = quelle._ort;
      KstProjekt.LandesEinstellungen.Erdbeben = quelle.KstProjekt.LandesEinstellungen.Erdbeben;
      ProjectEinheit = quelle.ProjectEinheit;
      ProjectNorm = quelle.ProjectNorm;
      ItemPosName = quelle.ItemPosName;
      ItemPosBem = quelle.ItemPosBem;
      ItemPosNo = quelle.ItemPosNo;
      _form = quelle._form; _typ = quelle._typ; _name = quelle._name; _listeBenutzt = quelle._listeBenutzt;
      _hn = quelle._hn; _h = quelle._h; _b = quelle._b; _tf = quelle._tf; _tw = quelle._tw; _r = quelle._r; _uu = quelle._uu;
      _stPlH = quelle._stPlH; _stPlB = quelle._stPlB; _stPlT = quelle._stPlT; _stPlHt = quelle._stPlHt; _plHb = quelle._plHb; _plMat = quelle._plMat;
      Array.Copy(quelle._lf1, _lf1, 6);
      Array.Copy(quelle._lf2, _lf2, 6);
      ItemLoadLf1Name = quelle.ItemLoadLf1Name;
      ItemLoadLf2Name = quelle.ItemLoadLf2Name;
      _erdbeben = quelle._erdbeben;
      _auto = quelle._auto; _code = quelle._code; _spalte = quelle._spalte; _m16Oder22 = quelle._m16Oder22; _ohneDämm = quelle._ohneDämm;
      _bout1 = quelle._bout1; _bin1 = quelle._bin1; _bin2 = quelle._bin2; _bin3 = quelle._bin3; _a1 = quelle._a1;
    }

    private void Setze<T>(ref T feld, T wert)
    {
      feld = wert;
      _geändert = true;
    }

    #region Projekt, Ort, Einheiten

    public List<string> ProjektortListe => _projektortListe;

    /// <summary>Projektort; ein unbekannter Ort (auch null) lässt den bisherigen stehen.</summary>
    public string Projektort
    {
      get => _ort.Name;
      set
      {
        var ort = Orte.FirstOrDefault(o => o.Name == value);
        if (ort == null) return;
        Setze(ref _ort, ort);
        KstProjekt.LandesEinstellungen.Erdbeben = ort.Erdbeben;
      }
    }

    public string Kultur => _ort.Kultur;
    public string Email => _ort.Email;
    public string PdfZulassung => _ort.Zulassung;
    public string UrlGarmelix => "produkte/kst";
    public string UrlTi => "produkte/kst/technische-informationen";
    public string Programmversion => typeof(KstMain).Assembly.GetName().Version.ToString();
    public bool AltenNamenAnzeigen => false;
    public KstProjekt KstProjekt { get; } = new KstProjekt();

    public List<string> ProjectEinheitList => _einheitListe;
    public string ProjectEinheit { get; set; } = "metrisch";
    public string ProjectNorm { get; set; } = "EN 1993-1-8";

    #endregion

    #region Position

    public string ItemPosName { get; set; } = "Position 1";
    public string ItemPosBem { get; set; } = "";
    public int ItemPosNo { get; set; } = 1;

    #endregion

    #region Träger

    public List<string> ItemTraegerFormList => _formListe;

    /// <summary>Trägerform; setzt Typ und Name auf den ersten des Katalogs.</summary>
    public string ItemTraegerForm
    {
      get => _form;
      set
      {
        if (value == null || !Formen.ContainsKey(value)) return;
        Setze(ref _form, value);
        if (_lauscher) ItemTraegerTyp = Formen[value][0];
      }
    }

    public bool ItemTraegerListBenutzt { get => _listeBenutzt; set => Setze(ref _listeBenutzt, value); }

    public List<string> ItemTraegerTypList => TypListen[_form];

    public string ItemTraegerTyp
    {
      get => _typ;
      set
      {
        if (value == null || !Profile.ContainsKey(value)) return;
        Setze(ref _typ, value);
        if (_lauscher) ItemTraegerName = NamenListen[value][0];
      }
    }

    public List<string> ItemTraegerNameList => NamenListen[_typ];

    /// <summary>Profilname; bei Listenträgern übernimmt er die Maße aus dem Katalog.</summary>
    public string ItemTraegerName
    {
      get => _name;
      set
      {
        if (value == null) return;
        Setze(ref _name, value);
        if (_lauscher && _listeBenutzt && Profile[_typ].TryGetValue(value, out var maße))
        {
          _h = maße[0]; _b = maße[1]; _tf = maße[2]; _tw = maße[3]; _r = maße[4]; _hn = maße[0];
        }
      }
    }

    public double ItemTraegerHn { get => _hn; set => Setze(ref _hn, value); }
    public double ItemTraegerHoehe { get => _h; set => Setze(ref _h, value); }
    public double ItemTraegerBreite { get => _b; set => Setze(ref _b, value); }
    public double ItemTraegerTflange { get => _tf; set => Setze(ref _tf, value); }
    public double ItemTraegerTsteg { get => _tw; set => Setze(ref _tw, value); }
    public double ItemTraegerR { get => _r; set => Setze(ref _r, value); }
    public double ItemTraegerUu { get => _uu; set => Setze(ref _uu, value); }

    #endregion

    #region Stirnplatte

    public double ItemStPlHoehe { get => _stPlH; set => Setze(ref _stPlH, value); }
    public double ItemStPlBreite { get => _stPlB; set => Setze(ref _stPlB, value); }
    public double ItemStPlDicke { get => _stPlT; set => Setze(ref _stPlT, value); }
    public double ItemStPlHt { get => _stPlHt; set => Setze(ref _stPlHt, value); }
    public double ItemPlHb { get => _plHb; set => Setze(ref _plHb, value); }
    public List<string> ItemPlMatIdList => _materialListe;
    public string ItemPlMatId { get => _plMat; set { if (value != null && Streckgrenzen.ContainsKey(value)) Setze(ref _plMat, value); } }
    public bool StplStatus => _stPlH > 0 && _stPlB > 0 && _stPlT > 0;

    #endregion

    #region Einwirkungen [kNm, kN]

    public double ItemLoadLf1My { get => _lf1[0]; set => Setze(ref _lf1[0], value); }
    public double ItemLoadLf1Vz { get => _lf1[1]; set => Setze(ref _lf1[1], value); }
    public double ItemLoadLf1Nx { get => _lf1[2]; set => Setze(ref _lf1[2], value); }
    public double ItemLoadLf1Mz { get => _lf1[3]; set => Setze(ref _lf1[3], value); }
    public double ItemLoadLf1Vy { get => _lf1[4]; set => Setze(ref _lf1[4], value); }
    public double ItemLoadLf1Mx { get => _lf1[5]; set => Setze(ref _lf1[5], value); }
    public string ItemLoadLf1Name { get; set; } = "1. Lastfall";
    public double ItemLoadLf2My { get => _lf2[0]; set => Setze(ref _lf2[0], value); }
    public double ItemLoadLf2Vz { get => _lf2[1]; set => Setze(ref _lf2[1], value); }
    public double ItemLoadLf2Nx { get => _lf2[2]; set => Setze(ref _lf2[2], value); }
    public double ItemLoadLf2Mz { get => _lf2[3]; set => Setze(ref _lf2[3], value); }
    public double ItemLoadLf2Vy { get => _lf2[4]; set => Setze(ref _lf2[4], value); }
    public double ItemLoadLf2Mx { get => _lf2[5]; set => Setze(ref _lf2[5], value); }
    public string ItemLoadLf2Name { get; set; } = "2. Lastfall";
    public bool Erdbeben { get => _erdbeben; set => Setze(ref _erdbeben, value); }

    #endregion

    #region Anschluss

    /// <summary>"Auto": Anordnung und Spalten wählt der Kern; "Manuell": wie eingegeben.</summary>
    public string ItemAnschlussAuto { get => _auto; set { if (value == "Auto" || value == "Manuell") Setze(ref _auto, value); } }
    public List<string> ItemAnschlussCodeList => _codeListe;
    public string ItemAnschlussCode { get { Berechne(); return _code; } set { if (_codeListe.Contains(value)) Setze(ref _code, value); } }
    public List<int> ItemAnschlussSpalteList => _spaltenListe;
    public int ItemAnschlussSpalte { get { Berechne(); return _spalte; } set { if (_spaltenListe.Contains(value)) Setze(ref _spalte, value); } }
    public List<string> ItemAnschlussM16Oder22List => _m16Oder22Liste;
    public string ItemAnschlussM16Oder22 { get => _m16Oder22; set { if (value != null && Tragfähigkeiten.ContainsKey(value)) Setze(ref _m16Oder22, value); } }
    public bool ItemAnschlussOhneDaemm { get => _ohneDämm; set => Setze(ref _ohneDämm, value); }
    public double ItemAnschlussBout1 { get => _bout1; set => Setze(ref _bout1, value); }
    public double ItemAnschlussBin1 { get => _bin1; set => Setze(ref _bin1, value); }
    public double ItemAnschlussBin2 { get => _bin2; set => Setze(ref _bin2, value); }
    public double ItemAnschlussBin3 { get => _bin3; set => Setze(ref _bin3, value); }
    public double ItemAnschlussA1 { get => _a1; set => Setze(ref _a1, value); }

    #endregion

    #region Ergebnisse

    public bool HinweisNurQuerkraft { get { Berechne(); return _nurQuerkraft1; } }
    public bool HinweisNurQuerkraftLf2 { get { Berechne(); return _nurQuerkraft2; } }
    public double KonstrMomentLf1 { get { Berechne(); return _konstr1; } }
    public double KonstrMomentLf2 { get { Berechne(); return _konstr2; } }
    public bool NachweisLf1OK { get { Berechne(); return _nachweisLf1; } }
    public bool NachweisLf2OK { get { Berechne(); return _nachweisLf2; } }
    public bool ItemStPlNachweisSTPLOK { get { Berechne(); return _nachweisStPl; } }
    public bool NachweisOk { get { Berechne(); return _nachweisLf1 && _nachweisLf2 && _nachweisStPl; } }
    public double GesamtAusnutzungLf1 { get { Berechne(); return _ausnutzung1; } }
    public double GesamtAusnutzungLf2 { get { Berechne(); return _ausnutzung2; } }
    public bool Lf1Vorhanden => _lf1.Any(w => w != 0);
    public bool Lf2Vorhanden => _lf2.Any(w => w != 0);

    /// <summary>Größte Zugkraft eines Moduls [kN].</summary>
    public double ItemStPl_Beschreibungszeile { get { Berechne(); return _nMax; } }
    /// <summary>Biegespannung der Platte an der Zugreihe [N/mm²].</summary>
    public double ItemStPl_ds_Mid1 { get { Berechne(); return _sigma1; } }
    /// <summary>Biegespannung der Platte in Plattenmitte [N/mm²].</summary>
    public double ItemStPl_ds_Mid2 { get { Berechne(); return _sigma2; } }
    public double ItemStPl_VertAufnahmevermoegen1 { get { Berechne(); return _vRd1; } }
    public double ItemStPl_VertAufnahmevermoegen2 { get { Berechne(); return _vRd2; } }
    public double ItemStPl_dsFil_top { get { Berechne(); return _sigmaNaht; } }
    public double ItemStPl_Phis { get { Berechne(); return _phi; } }

    public IEnumerable<string> AusdruckHinweise { get { Berechne(); return _hinweise; } }

    private int Reihen => _code.Split('|').Length;
    private int AnzahlModule { get { Berechne(); return Reihen * _spalte; } }
    private int AnzahlQuerkraftModule { get { Berechne(); return _code.Split('|').Count(t => t == "Q") * _spalte; } }
    public string StrAnzahlModule => AnzahlModule.ToString();
    public string StrModulGewinde => _m16Oder22;
    public double ModulBreite => _m16Oder22 == "M16" ? 60 : 80;
    public string StrModulhöhe => _m16Oder22 == "M16" ? "120" : "160";
    public double ModulTiefe => _ohneDämm ? 60 : 80;
    public double GSAbstand => _a1;

    /// <summary>Zugmodule (Stückliste).</summary>
    public int AnzahlSn => AnzahlModule - AnzahlQuerkraftModule;
    public string BestellbezeichnungSn => "KST-ZST " + _m16Oder22;
    /// <summary>Querkraftmodule (Stückliste).</summary>
    public int AnzahlSv => AnzahlQuerkraftModule;
    public string BestellbezeichnungSv => "KST-QST " + _m16Oder22;
    /// <summary>Druckstücke 20/30 für M16, 30/45 für M22; nicht bei abgeschnittenem Dämmkörper.</summary>
    public int Anzahl20erDZST => !_ohneDämm && _m16Oder22 == "M16" ? AnzahlModule : 0;
    public int Anzahl30erDZST => !_ohneDämm && _m16Oder22 == "M22" ? AnzahlModule : 0;

    public List<List<ModulDaten>> GetAnschlussErgLf1Liste() { Berechne(); return _ergebnisLf1; }
    public List<List<ModulDaten>> GetAnschlussErgLf2Liste() { Berechne(); return _ergebnisLf2; }
    public List<List<ModulDaten>> KstModulParameter() { Berechne(); return _modulParameter; }

    #endregion

    #region Steuerung

    /// <summary>Name des zuletzt gezeichneten Fensters.</summary>
    public string LetzteZeichnung { get; private set; }

    public void ZeichneCAD(string fensterName) => LetzteZeichnung = fensterName;

    public void ZeichneCAD(string fensterName, Ansicht ansicht) => LetzteZeichnung = fensterName + ":" + ansicht;

    public void StartCAD() => LetzteZeichnung = "Start";

    /// <summary>Abhängige Eingaben (Typ aus Form, Maße aus Profil) werden bis <see cref="FügeAlleListenerHinzu"/> nicht nachgeführt.</summary>
    public void EntferneAlleListener() => _lauscher = false;

    public void FügeAlleListenerHinzu()
    {
      _lauscher = true;
      _geändert = true;
    }

    #endregion

    #region Berechnung

    private void Berechne()
    {
      if (!_geändert) return;
      _geändert = false;

      if (_auto == "Auto")
      {
        // Die erste Anordnung und Spaltenzahl, bei der beide Lastfälle halten; sonst die größte.
        var wahl = _codeListe.SelectMany(c => _spaltenListe.Select(s => (c, s))).ToList();
        var treffer = wahl.FirstOrDefault(w => Hält(w.c, w.s, _lf1) && Hält(w.c, w.s, _lf2));
        (_code, _spalte) = treffer.c != null ? treffer : wahl.Last();
      }

      _nurQuerkraft1 = NurQuerkraft(_lf1);
      _nurQuerkraft2 = NurQuerkraft(_lf2);
      _konstr1 = _nurQuerkraft1 ? _lf1[1] * KonstruktiverHebel : 0;
      _konstr2 = _nurQuerkraft2 ? _lf2[1] * KonstruktiverHebel : 0;

      Fülle(_ergebnisLf1, Module(_code, _spalte, _lf1));
      Fülle(_ergebnisLf2, Module(_code, _spalte, _lf2));
      _nachweisLf1 = _ergebnisLf1.All(r => r.All(m => m.NachweisMod_OK));
      _nachweisLf2 = _ergebnisLf2.All(r => r.All(m => m.NachweisMod_OK));
      _ausnutzung1 = Lf1Vorhanden ? _ergebnisLf1.SelectMany(r => r).Max(m => Ausnutzung(m)) : 0;
      _ausnutzung2 = Lf2Vorhanden ? _ergebnisLf2.SelectMany(r => r).Max(m => Ausnutzung(m)) : 0;

      // Parameter je Modul: die Hüllkurve beider Lastfälle.
      Fülle(_modulParameter, _ergebnisLf1.Select((reihe, r) => reihe.Select((m, s) =>
        Ausnutzung(m) >= Ausnutzung(_ergebnisLf2[r][s]) ? m : _ergebnisLf2[r][s]).ToList()).ToList());

      BerechneStirnplatte();

      _hinweise.Clear();
      if (_nurQuerkraft1 || _nurQuerkraft2) _hinweise.Add("Hinweis.NurQuerkraft");
      if (!_nachweisLf1 || !_nachweisLf2) _hinweise.Add("Hinweis.ModulNichtNachgewiesen");
      if (!_nachweisStPl) _hinweise.Add("Hinweis.StirnplatteNichtNachgewiesen");
    }

    private static void Fülle(List<List<ModulDaten>> ziel, List<List<ModulDaten>> quelle)
    {
      ziel.Clear();
      ziel.AddRange(quelle);
    }

    private static bool NurQuerkraft(double[] last) => (last[1] != 0 || last[4] != 0) && last[0] == 0 && last[2] == 0 && last[3] == 0 && last[5] == 0;

    private bool Hält(string code, int spalten, double[] last) => Module(code, spalten, last).All(r => r.All(m => m.NachweisMod_OK));

    private static double Ausnutzung(ModulDaten m) => double.Parse(m.NachweisMod, System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Verteilt die Schnittgrößen auf das Modulraster: Normalkraft und Momente über die Hebelarme der Reihen und Spalten,
    /// Querkräfte gleichmäßig auf die Querkraftmodule, das Torsionsmoment auf alle Module.
    /// </summary>
    private List<List<ModulDaten>> Module(string code, int spalten, double[] last)
    {
      var arten = code.Split('|');
      int reihen = arten.Length, anzahl = reihen * spalten, querkraftModule = arten.Count(a => a == "Q") * spalten;
      var kapazität = Tragfähigkeiten[_m16Oder22];
      double my = last[0], vz = last[1], nx = last[2], mz = last[3], vy = last[4], mx = last[5];
      if (NurQuerkraft(last)) my = vz * KonstruktiverHebel;

      // Hebelarme [mm]: Reihen von oben (Randabstand Bout1) bis unten, Spalten im Abstand A1 um die Mitte.
      double höhe = Math.Max(_h - 2 * _bout1, 0);
      var y = Enumerable.Range(0, reihen).Select(r => reihen == 1 ? 0 : höhe / 2 - r * höhe / (reihen - 1)).ToArray();
      var x = Enumerable.Range(0, spalten).Select(s => (s - (spalten - 1) / 2.0) * _a1).ToArray();
      double sy = y.Sum(v => v * v) * spalten, sx = x.Sum(v => v * v) * reihen;

      var ergebnis = new List<List<ModulDaten>>();
      for (int r = 0; r < reihen; r++)
      {
        var reihe = new List<ModulDaten>();
        for (int s = 0; s < spalten; s++)
        {
          bool querkraft = arten[r] == "Q";
          double n = nx / anzahl + (sy > 0 ? my * 1000 * y[r] / sy : 0) + (sx > 0 ? mz * 1000 * x[s] / sx : 0);
          double qz = querkraft && querkraftModule > 0 ? vz / querkraftModule : 0;
          double qy = querkraft && querkraftModule > 0 ? vy / querkraftModule : 0;
          double ms = mx / anzahl;
          double hebel = _ohneDämm ? Dämmdicke * 0.75 : Dämmdicke;
          bool axialOk = n >= 0 ? n <= kapazität[0] : -n <= kapazität[1];
          bool querOk = Math.Sqrt(qy * qy + qz * qz) <= kapazität[2];
          double ausnutzung = Math.Max(n >= 0 ? n / kapazität[0] : -n / kapazität[1], Math.Sqrt(qy * qy + qz * qz) / kapazität[2]);
          reihe.Add(new ModulDaten
          {
            ModId = (r + 1) + "." + (s + 1),
            ModName = (querkraft ? "KST-QST " : "KST-ZST ") + _m16Oder22,
            RowNo = r + 1,
            NameBauwerk = ItemPosName ?? "",
            NEd = Math.Round(n, 2), NAg = Math.Round(n, 2),
            Ms = Math.Round(ms, 2), Msg = Math.Round(ms + Math.Sqrt(qy * qy + qz * qz) * hebel, 2),
            Qy = Math.Round(qy, 2), Qyg = Math.Round(qy, 2), Qz = Math.Round(qz, 2), Qzg = Math.Round(qz, 2),
            NachweisMod = ausnutzung.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
            NachweisMod_OK = axialOk && querOk,
            NimmtQuerkraftAuf = querkraft,
            Einzelmodul1HatBlockNr = axialOk,
            Einzelmodul2HatBlockNr = querOk,
            AufnehmbareVertikalkraftEinpressDuebelzug = kapazität[0],
            AufnehmbareVertikalkraftEinpressDuebeldruck = kapazität[1],
            StabkraftZug = Math.Round(Math.Max(n, 0), 2),
            DruckkraftDruck = Math.Round(Math.Max(-n, 0), 2),
            FaktorKonsoleDruckkraft = 1.0,
            xSensor = x[s], ySensor = y[r],
            NachweisAzn = Math.Round(Math.Max(n, 0) / kapazität[0], 2),
            NachweisVertStabkrafte = Math.Round(Math.Max(-n, 0) / kapazität[1], 2),
            AufnehmbareQuerkraftEinzelmodul1Kopf1 = querkraft ? kapazität[2] : 0,
            AufnehmbareQuerkraftEinzelmodul2Kopf1 = querkraft ? kapazität[2] : 0,
            NachweisKonsoleSchubtragfaehigkeit = Math.Round(Math.Sqrt(qy * qy + qz * qz) / kapazität[2], 2),
          });
        }
        ergebnis.Add(reihe);
      }
      return ergebnis;
    }

    /// <summary>
    /// Stirnplatte: die größte Modulzugkraft wirkt über den Hebel Ht auf die Platte (Biegung über die Breite),
    /// die Querkraft auf den Steganschluss; die Platte muss das Modulraster aufnehmen.
    /// </summary>
    private void BerechneStirnplatte()
    {
      var alle = _ergebnisLf1.Concat(_ergebnisLf2).SelectMany(r => r).ToList();
      _nMax = alle.Count > 0 ? Math.Max(alle.Max(m => m.NEd), 0) : 0;
      double fy = Streckgrenzen[_plMat];
      double w = _stPlB * _stPlT * _stPlT / 6;
      double mEd = _nMax * 1000 * _stPlHt;
      _sigma1 = w > 0 ? Math.Round(mEd / w, 2) : 0;
      _sigma2 = Math.Round(_sigma1 / 2, 2);
      _vRd1 = Math.Round(_stPlB * _stPlT * fy / Math.Sqrt(3) / 1000, 2);
      _vRd2 = Math.Round(_tw * (_h - 2 * _tf) * fy / Math.Sqrt(3) / 1000, 2);
      double vEd = Math.Max(Math.Abs(_lf1[1]) + Math.Abs(_lf1[4]), Math.Abs(_lf2[1]) + Math.Abs(_lf2[4]));
      _sigmaNaht = _tw > 0 && _h > 0 ? Math.Round(vEd * 1000 / (2 * 0.7 * _tw * _h), 2) : 0;
      double rasterHöhe = Math.Max(_h - 2 * _bout1, 0) + _stPlHt + _plHb;
      _phi = _stPlH > 0 ? Math.Round(rasterHöhe / _stPlH, 2) : 0;
      _nachweisStPl = StplStatus && _sigma1 <= fy && vEd <= Math.Min(_vRd1, _vRd2) && rasterHöhe <= _stPlH;
    }

    #endregion
  }
}

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstPositionsListe
{
  /// <summary>Eine Zeile der Stückliste über alle Positionen.</summary>
  public class ProduktSumme
  {
    public string Bezeichnung { get; set; } = "";
    public string Key { get; set; } = "";
    public int Anzahl { get; set; }
  }

  /// <summary>Stückliste über alle Positionen: Teile je Position mal Anzahl der Position, summiert.</summary>
  public class Positionsliste
  {
    public List<KstMain> PositionsListe { get; } = new List<KstMain>();

    public List<ProduktSumme> getProduktSummen(List<KstMain> positionen)
    {
      var summen = new List<ProduktSumme>();
      void Addiere(string bezeichnung, string key, int anzahl)
      {
        if (anzahl <= 0) return;
        var zeile = summen.FirstOrDefault(s => s.Bezeichnung == bezeichnung && s.Key == key);
        if (zeile == null) summen.Add(zeile = new ProduktSumme { Bezeichnung = bezeichnung, Key = key });
        zeile.Anzahl += anzahl;
      }
      foreach (var p in positionen)
      {
        Addiere(p.BestellbezeichnungSn, "", p.AnzahlSn * p.ItemPosNo);
        Addiere(p.BestellbezeichnungSv, "", p.AnzahlSv * p.ItemPosNo);
        Addiere("", "VST-DZST 20/30C", p.Anzahl20erDZST * p.ItemPosNo);
        Addiere("", "VST-DZST 30/45C", p.Anzahl30erDZST * p.ItemPosNo);
      }
      return summen;
    }
  }
}

namespace Ixlavio.Calculation.Isokorb.KST.Main.KSTDateiEinlesen
{
  /// <summary>Leser des alten Dateiformats (.is3). Das Format ist nicht bekannt: es wird nichts gelesen.</summary>
  public static class DateiEinlesen
  {
    public static List<KstMain> HoleKstMainObjekteausAlterDatei(string dateiUndPfad) => new List<KstMain>();
  }
}
