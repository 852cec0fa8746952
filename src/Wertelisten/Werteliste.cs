/*
 * Describes the update list as an XML tree and reads and writes it with XmlSerializer.
 * Aktualisierung holds an InstallationsDateiListe of installable versions, and each version
 * carries its version numbers and a WerteListe of messages. Serialisierung writes a whole tree to
 * a file, or reads one back and returns null if the read fails. Einstellungen keeps the tree of
 * one file name, loads it on first access and drops it whenever DateiName is set.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Sollavex.Gemeinsam.Logbuch;

namespace IsokorbKST.Wertelisten
{
    /// <summary>
    /// Eine Meldung der Aktualisierungsliste.
    /// </summary>
    public class Wert
    {
        public enum KategorieTyp { Fehler, Hinweis }

        public enum UnterkategorieTyp { Tasks }

        public string ID { get; set; }
        public KategorieTyp Kategorie { get; set; }
        public UnterkategorieTyp Unterkategorie { get; set; }
        public string LokalisierungsID { get; set; }
        public string Inhalt { get; set; }
    }

    /// <summary>
    /// Die Meldungen einer Installationsdatei.
    /// </summary>
    public class WerteListe
    {
        public List<Wert> Werte { get; set; } = new List<Wert>();
    }

    /// <summary>
    /// Eine installierbare Version.
    /// </summary>
    public class InstallationsDatei
    {
        public enum Stabilitäten { StabilesRelease, ExperimentellesRelease }

        public string Beschreibung { get; set; }
        public string Name { get; set; }
        public Stabilitäten Stabilität { get; set; }
        public int VersionJahr { get; set; }
        public int VersionMonat { get; set; }
        public int VersionFormat { get; set; }
        public int VersionNummer { get; set; }
        public WerteListe WerteListe { get; set; }
    }

    /// <summary>
    /// Die installierbaren Versionen.
    /// </summary>
    public class InstallationsDateiListe
    {
        /// <summary>
        /// XmlElement writes each entry as a repeated InstallationsDatei element directly under
        /// InstallationsDateiListe, without an extra element wrapping the list.
        /// </summary>
        [XmlElement]
        public List<InstallationsDatei> InstallationsDatei { get; set; } = new List<InstallationsDatei>();
    }

    /// <summary>
    /// Wurzel der Aktualisierungsliste (XML).
    /// </summary>
    public class Aktualisierung
    {
        public InstallationsDateiListe InstallationsDateiListe { get; set; } = new InstallationsDateiListe();
    }

    /// <summary>
    /// Schreibt und liest die Aktualisierungsliste.
    /// </summary>
    public class Serialisierung
    {
        public void Speichere(string dateiName, Aktualisierung aktualisierung)
        {
            // FileMode.Create empties an existing file first, so the old list is replaced, not
            // appended to.
            using (var stream = new FileStream(dateiName, FileMode.Create))
                new XmlSerializer(typeof(Aktualisierung)).Serialize(stream, aktualisierung);
        }

        public Aktualisierung Lade(string dateiName)
        {
            // Any failure, such as a missing file or XML that does not fit these types, is handed
            // to Fehler.Info and turns into null instead of an exception.
            try
            {
                using (var stream = new FileStream(dateiName, FileMode.Open, FileAccess.Read))
                    return (Aktualisierung)new XmlSerializer(typeof(Aktualisierung)).Deserialize(stream);
            }
            catch (System.Exception ex)
            {
                Fehler.Info("Aktualisierungsliste nicht lesbar: " + dateiName, ex, true);
                return null;
            }
        }
    }

    /// <summary>
    /// Die Aktualisierungsliste der Datei <see cref="DateiName"/>; sie wird beim ersten Lesen geladen.
    /// </summary>
    public static class Einstellungen
    {
        private static string _dateiName;
        private static Aktualisierung _aktualisierung;

        public static string DateiName
        {
            get => _dateiName;
            // Setting the name, even to the same value, drops the loaded list, so the next read of
            // Aktualisierung loads from the new file.
            set { _dateiName = value; _aktualisierung = null; }
        }

        /// <summary>
        /// A null result from Lade is not kept, so after a failed read every access tries the file
        /// again.
        /// </summary>
        public static Aktualisierung Aktualisierung => _aktualisierung ??= new Serialisierung().Lade(DateiName);
    }
}
