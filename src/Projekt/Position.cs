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
			// Backing field _eigenschaftenBool holds the Boolean properties; the constructor initialises all four
			// dictionaries so they are never null after construction.
			get {return this._eigenschaftenBool;}
			set {this._eigenschaftenBool = value;}
		}

		/// <summary>
		/// Eigenschaften des Typen "Double"
		/// </summary>
		[XmlElement(IsNullable = true)]
		public SerializableDictionary<string, double> EigenschaftenDouble {
			get {return this._eigenschaftenDouble;}
			set {this._eigenschaftenDouble = value;}
		}

		/// <summary>
		/// Eigenschaften des Typen "Int32"
		/// </summary>
		[XmlElement(IsNullable = true)]
		public SerializableDictionary<string, int> EigenschaftenInt {
			get {return this._eigenschaftenInt;}
			set {this._eigenschaftenInt = value;}
		}

		/// <summary>
		/// Eigenschaften des Typen "String"
		/// </summary>
		[XmlElement(IsNullable = true)]
		public SerializableDictionary<string, string> EigenschaftenString {
			get {return this._eigenschaftenString;}
			set {this._eigenschaftenString = value;}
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

	    #region Felder
	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, bool> _eigenschaftenBool;

	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, double> _eigenschaftenDouble;

	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, int> _eigenschaftenInt;

	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private SerializableDictionary<string, string> _eigenschaftenString;
	    #endregion
	}
}
