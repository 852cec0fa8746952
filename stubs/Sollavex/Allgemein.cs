// Working replacement for the maker's Sollavex general helpers (Sollavex.Gemeinsam.Allgemein, .Basis.*, .Einheiten, .Einstellung).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Sollavex.Gemeinsam.Allgemein
{
  /// <summary>Datei- und Pfadfunktionen.</summary>
  public static class Datei
  {
    /// <summary>Ersetzt %VARIABLE% durch ihren Wert; ein relativer Pfad gilt ab dem Programmverzeichnis.</summary>
    public static string LöseVerzeichnis(string pfad)
    {
      if (string.IsNullOrEmpty(pfad)) return pfad;
      var gelöst = Environment.ExpandEnvironmentVariables(pfad).Replace('\\', Path.DirectorySeparatorChar);
      return Path.IsPathRooted(gelöst) ? gelöst : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, gelöst);
    }

    public static string GibPfad(string datei) => Path.GetDirectoryName(datei);

    public static string GibDateiname(string datei) => Path.GetFileName(datei);

    public static bool IstDateiVorhanden(string datei) => File.Exists(datei);

    public static bool IstVerzeichnisVorhanden(string verzeichnis) => Directory.Exists(verzeichnis);
  }

  /// <summary>Umwandlungen in Anzeigetexte.</summary>
  public static class Convert
  {
    /// <summary>Texte für Wahrheitswerte und Nachweise.</summary>
    public static class ToStringTrueFalseConversion
    {
      public const string cTrue = "True";
      public const string cNa = "-";
      public const string cOk = "OK";
      public const string cNok = "NOK";
      public const string cOkLang = "Nachweis erfüllt";
      public const string cNokLang = "Nachweis nicht erfüllt";
    }
  }

  /// <summary>Wörterbuch, das der XmlSerializer schreiben und lesen kann (&lt;item&gt;&lt;key/&gt;&lt;value/&gt;&lt;/item&gt;).</summary>
  [XmlRoot("dictionary")]
  public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
  {
    private static readonly XmlSerializer SchlüsselSerializer = new XmlSerializer(typeof(TKey));
    private static readonly XmlSerializer WertSerializer = new XmlSerializer(typeof(TValue));

    public XmlSchema GetSchema() => null;

    public void ReadXml(XmlReader reader)
    {
      var leer = reader.IsEmptyElement;
      reader.Read();
      if (leer) return;
      while (reader.NodeType != XmlNodeType.EndElement)
      {
        if (reader.NodeType != XmlNodeType.Element) { reader.Read(); continue; }
        reader.ReadStartElement("item");
        reader.ReadStartElement("key");
        var schlüssel = (TKey)SchlüsselSerializer.Deserialize(reader);
        reader.ReadEndElement();
        reader.ReadStartElement("value");
        var wert = (TValue)WertSerializer.Deserialize(reader);
        reader.ReadEndElement();
        this[schlüssel] = wert;
        reader.ReadEndElement();
        reader.MoveToContent();
      }
      reader.ReadEndElement();
    }

    public void WriteXml(XmlWriter writer)
    {
      foreach (var paar in this)
      {
        writer.WriteStartElement("item");
        writer.WriteStartElement("key");
        SchlüsselSerializer.Serialize(writer, paar.Key);
        writer.WriteEndElement();
        writer.WriteStartElement("value");
        WertSerializer.Serialize(writer, paar.Value);
        writer.WriteEndElement();
        writer.WriteEndElement();
      }
    }
  }
}

namespace Cadida.Gemeinsam.Allgemein
{
  internal static class Platzhalter { }
}

namespace Sollavex.Gemeinsam.Basis.Einstellung
{
  /// <summary>Basis der gespeicherten Einstellungsobjekte.</summary>
  public abstract class Basis
  {
    public string ID { get; set; }
    public string Name { get; set; }
    public string Beschreibung { get; set; }

    /// <summary>Validiert das Einstellungsobjekt.</summary>
    public abstract bool Validiere();
  }
}

namespace Sollavex.Gemeinsam.Basis
{
  internal static class Platzhalter { }
}

namespace Sollavex.Einstellung.Programm
{
  internal static class Platzhalter { }
}

namespace Sollavex.Einstellung.Programm.Allgemein
{
  internal static class Platzhalter { }
}

namespace Sollavex.Gemeinsam.Einstellung
{
  internal static class Platzhalter { }
}

namespace Sollavex.Gemeinsam.Sprache
{
  internal static class Platzhalter { }
}

namespace Sollavex.Produkt.Localisation
{
  internal static class Platzhalter { }
}

namespace Sollavex.Gemeinsam.CAD.EngineDWG.Programm
{
  internal static class Platzhalter { }
}

namespace Sollavex.Gemeinsam.Basis.Allgemein
{
  using Sollavex.Gemeinsam.Logbuch;

  /// <summary>Angaben zum Programm.</summary>
  public static class Programm
  {
    /// <summary>Name, Version und Copyright aus den Attributen der Assembly.</summary>
    public static void Info(Assembly assembly, out string name, out string version, out string copyright)
    {
      name = assembly?.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? assembly?.GetName().Name ?? "";
      version = assembly?.GetName().Version?.ToString() ?? "";
      copyright = assembly?.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? "";
    }

    /// <summary>Prüft, ob alle Programmdateien (getrennt mit *) neben dem Programm liegen; fehlende kommen ins Logbuch.</summary>
    /// <returns>Die fehlenden Dateien.</returns>
    public static List<string> PrüfeObProgrammDateienVollständig(string dateien)
    {
      var fehlend = (dateien ?? "").Split('*').Select(d => d.Trim()).Where(d => d.Length > 0)
        .Where(d => !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, d))).ToList();
      foreach (var d in fehlend) Fehler.Info("Programmdatei fehlt: " + d);
      return fehlend;
    }
  }

  /// <summary>Angaben zum Debuggen.</summary>
  public static class Debuggen
  {
    public static bool IstDebug => Debugger.IsAttached;

    /// <summary>Beschreibt, ob die Assembly als Debug erstellt wurde.</summary>
    public static bool IstDllDebug(Assembly assembly, ref string text)
    {
      var attribut = assembly?.GetCustomAttribute<DebuggableAttribute>();
      var debug = attribut != null && attribut.IsJITTrackingEnabled;
      text = (text ?? "") + (debug ? " Debug" : " Release");
      return debug;
    }
  }

  /// <summary>Version des laufenden Betriebssystems.</summary>
  public static class Betriebssystem
  {
    public static int MajorVersion => Environment.OSVersion.Version.Major;
    public static int MinorVersion => Environment.OSVersion.Version.Minor;
  }
}

namespace Sollavex.Gemeinsam.Einheiten
{
  /// <summary>Formate für Längen.</summary>
  public static class Laenge
  {
    public const string FormatstringSchnittMm = "0.0";
  }

  /// <summary>Formate für Kräfte und Momente.</summary>
  public static class Kraft
  {
    public const string FormatstringMitEinheit = "0.00";
  }
}
