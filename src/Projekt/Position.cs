using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Einstellung.Programm.Allgemein;
using Sollavex.Einstellung.Programm;
using Sollavex.Gemeinsam.Basis.Einstellung;
using System.Xml.Serialization;
namespace IsokorbKST.Projekt
{
	/// <summary>
	/// Position innerhalb von einem Projekt
	/// </summary>
	[XmlRoot("Projekt", Namespace = "IsokorbKST.Projekt", IsNullable = false)]
	public class Position : Basis
	{
		#region Felder
		/// <summary>
		/// Eigenschaften des Typen "Boolean"
		/// </summary>
		[XmlElement(IsNullable = true)]
		public SerializableDictionary<string, bool> EigenschaftenBool {
			// Backing field et holds the Boolean properties; the constructor initialises all four
			// dictionaries so they are never null after construction.
			get {return this.et;}
			set {this.et = value;}
		}

		/// <summary>
		/// Eigenschaften des Typen "Double"
		/// </summary>
		[XmlElement(IsNullable = true)]
		public SerializableDictionary<string, double> EigenschaftenDouble {
			get {return this.eu;}
			set {this.eu = value;}
		}

		/// <summary>
		/// Eigenschaften des Typen "Int32"
		/// </summary>
		[XmlElement(IsNullable = true)]
		public SerializableDictionary<string, int> EigenschaftenInt {
			get {return this.ev;}
			set {this.ev = value;}
		}

		/// <summary>
		/// Eigenschaften des Typen "String"
		/// </summary>
		[XmlElement(IsNullable = true)]
		public SerializableDictionary<string, string> EigenschaftenString {
			get {return this.ew;}
			set {this.ew = value;}
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Validiert das Einstelllungsobjekt
		/// </summary>
		/// <returns>True, wenn das Einstellungsobjekt gültige Daten enthält</returns>
		public override bool Validiere()
		{
			// Every position counts as valid; no property is checked.
			return true;
		}

		/// <summary>
		/// Gibt den String für die ToString-Darstellung zurück.
		/// </summary>
		/// <returns>String für die ToString-Darstellung</returns>
		public override string ToString()
		{
			// The display text is built from ID and Name through a format string.
			return string.Format(Laufzeit.VerborgeneTexte.Text(-52007866 ^ -51978846), this.ID, this.Name);
		}
		#endregion

	    /// <summary>
	    /// Creates empty dictionaries so code reading properties need not test for null; XML
	    /// deserialisation may still set them to null since IsNullable is true.
	    /// </summary>
	    public Position() : base()
	    {
		    this.EigenschaftenDouble = new SerializableDictionary<string, double>();
		    this.EigenschaftenBool = new SerializableDictionary<string, bool>();
		    this.EigenschaftenInt = new SerializableDictionary<string, int>();
		    this.EigenschaftenString = new SerializableDictionary<string, string>();
        }

	    #region Felder}
	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, bool> et;

	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, double> eu;

	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, int> ev;

	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, string> ew;
	    #endregion
	}
}
