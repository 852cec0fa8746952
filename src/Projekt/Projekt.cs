using Sollavex.Einstellung.Programm;
using Sollavex.Einstellung.Programm.Allgemein;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Basis.Einstellung;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
namespace IsokorbKST.Projekt
{
    /// <summary>
    /// Ein Projekt ist die Hauptstruktur für die Eigenschaften, die in der Anwendung abgespeichert werden sollen.
    /// Diese kann viele Positionen enthalten.
    /// </summary>
    public class Projekt : Basis
    {
        #region Felder
        /// <summary>
        /// Liste am einstellungsobjekten
        /// </summary>
        [XmlElement(IsNullable = true)]
        public List<Position> PositionsListe {
            // Position list of the project; Einstellungen.Blob assumes it is not null.
            get {return this._positionsListe;}
            set {this._positionsListe = value;}
        }

        /// <summary>
        /// Die Version auf der gespeichert wurde.
        /// </summary>
        [XmlAttribute]
        public string Version {
            get {return this._version;}
            set {this._version = value;}
        }

        /// <summary>
        /// Welcher Nutzer die Datei gespeichert hat.
        /// </summary>
        [XmlAttribute]
        public string Nutzer {
            get {return this._nutzer;}
            set {this._nutzer = value;}
        }

        /// <summary>
        /// Das Einheitensystem des Projekts.
        /// </summary>
        [XmlAttribute]
        public int EinheitenSystem {
            // Unit system is stored as a plain integer attribute.
            get {return this._einheitenSystem;}
            set {this._einheitenSystem = value;}
        }

        /// <summary>
        /// Eindeutige Kennung des Projekts.
        /// </summary>
        [XmlElement]
        public string ProjektGUID {
            // Written as an element, unlike Version and Nutzer which are attributes; Blob copies
            // it into the uploaded data.
            get {return this._projektGuid;}
            set {this._projektGuid = value;}
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Validiert das Einstelllungsobjekt
        /// </summary>
        /// <returns>True, wenn das Einstellungsobjekt gültige Daten enthält</returns>
        public override bool Validiere()
        {
            // A project counts as valid only if a save version is set.
            return !string.IsNullOrEmpty(this.Version);
        }

        /// <summary>
        /// Gibt den String für die ToString-Darstellung zurück.
        /// </summary>
        /// <returns>String für die ToString-Darstellung</returns>
        public override string ToString()
        {
            // The display text is built from ID and Name through a format string.
            return string.Format(Laufzeit.VerborgeneTexte.Text(1250198143 >> 6 ^ 19571693), this.ID, this.Name);
        }
        #endregion
        #region Felder
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<Position> _positionsListe;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _version;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _nutzer;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _einheitenSystem;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _projektGuid;
        #endregion


    }
}
