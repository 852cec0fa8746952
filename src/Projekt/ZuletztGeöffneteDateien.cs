using System;
using System.Collections;
using System.Collections.Generic;

using Sollavex.Gemeinsam.Allgemein;

using IsokorbKST.Properties;
using IsokorbKST.View.Steuerelemente;

namespace IsokorbKST.Projekt
{
	/// <summary>
	/// Verwaltung der zuletzt geöffneten Projekte
	/// Hinweis: Wir verwenden nicht die 
	/// Isokorb.Basis.Allgemein.My.MySettings.DateienZuletztGeöffnet,
	/// weil diese beim Aktualisieren, die letzen Dateien NICHT behalten soll.
	/// </summary>
	internal class ZuletztGeöffneteDateien
	{
		#region Felder
		
		/// <summary>
		/// Projekt-öffnen-Steuerelement, indem die zuletzt geöffneten Projekte aus dieser Klasse angezeigt werden.
		/// (Assoziierung)
		/// </summary>
		private ProjektÖffnen _projektÖffnen;
		
		/// <summary>
		/// Array mit Dateinamen (mit Pfad), die zuletzt geöffnet wurden.
		/// So können die Dateien, bei einem neuen Start des Programms, wieder im letzen Programm angezeigt werden.
		/// </summary>
		public ArrayList DateienZuletztGeöffnet {
			get {
				// The stored setting is one string; it is split on a single separator character,
				// so an empty setting still yields one empty entry.
				var dateien = new ArrayList(Settings.Default.DateienZuletztGeöffnet.Split(Laufzeit.VerborgeneTexte.Text(unchecked(-1080298730 + 2132822098) ^ 1052546212)[0]));
				// Pads with empty entries up to the configured maximum so callers can index slot 0
				// and FügeHinzu can remove at the maximum index without going out of range.
				if (dateien.Count < Settings.Default.DateienZuletztGeöffnetAnzahlMaximum) {
					var max = Settings.Default.DateienZuletztGeöffnetAnzahlMaximum - dateien.Count;
					for (var i = 0; i < max; i++) {
						dateien.Add("");
					}
				}
				return dateien;
			}
			// Writes the whole list back as one joined string; empty padding entries are stored
			// too.
			set => Settings.Default.DateienZuletztGeöffnet = string.Join(Laufzeit.VerborgeneTexte.Text(-1908172658 ^ -1908197566), value.ToArray());
		}

		/// <summary>
		/// Steuerelement, in Liste der zuletzt geöffneten Datein.
		/// </summary>
		private List<ProjektÖffnenZuletztElement> _dateiElemente;
		#endregion
		#region Methoden
		/// <summary>
		/// Assoziiere die Fenster zur verwaltung der zuletzt geöffneten  Dateien.
		/// </summary>
		/// <param name="projektÖffnen">Liste der Dateien im Projekt öffnen -> Dialog</param>
		/// <param name="dateiElemente">Fenster mit den Buttons für die Dateien</param>
		public void Assoziiere(
			ref ProjektÖffnen projektÖffnen,
			ref List<ProjektÖffnenZuletztElement> dateiElemente)
		{
			// Keeps references to the caller's list and dialog, so elements added here appear in
			// the caller's list.
			_dateiElemente = dateiElemente;
			_projektÖffnen = projektÖffnen;
		}

		/// <summary>
		/// Liste der letzten Dateien initialisieren.
		/// </summary>
		public void Initialisiere()
		{
			this.AktualisiereDateiliste();
		}

		/// <summary>
		/// Aktualisiert die Liste der zuletzt geöffneten Dateien
		/// </summary>
		public void AktualisiereDateiliste()
		{
			var dateien = new ArrayList();
			dateien.AddRange(this.DateienZuletztGeöffnet);
			// Slot i of the stored list maps to element i of _dateiElemente; entries that are
			// empty or whose file no longer exists drop their element.
			for (var i = 0; i < dateien.Count; i++) {
				var da = (string)dateien[i];
				if (!string.IsNullOrEmpty(da) && Datei.IstDateiVorhanden(da)) {
					ProjektÖffnenZuletztElement ele;
					// Noch kein Element vorhanden -> Erstelle so lange neue, bis ausreichend vorhanden ist.
					if (i > _dateiElemente.Count - 1) {
						ele = new ProjektÖffnenZuletztElement();
						var selbst = this;
						ele.Assoziiere(ref _projektÖffnen, ref selbst);
						_dateiElemente.Add(ele);
					} else {
						ele = _dateiElemente[i];
					}
					// The full path goes into Uid on the panel and both text blocks, so a click on
					// any of them carries the file path.
					ele.DockPanel.Uid = da;
					ele.Datei.Text = Datei.GibDateiname(da);
					ele.Datei.Uid = da;
					ele.Pfad.Text = Datei.GibPfad(da);
					ele.Pfad.Uid = da;
				} else {
					if (_dateiElemente.Count > i) {
						// Removing shifts later elements down by one, so i is stepped back to
						// revisit the same slot against the next element.
						_dateiElemente.RemoveAt(i);
						i--;
					}
				}
			}
		}
		
		/// <summary>
		/// Fügt der Liste der zuletzt geöffneten Dateien eine weitere hinzu
		/// </summary>
		/// <param name="dateiPfadUndName">Dateipfad und name</param>
		public void FügeHinzu(string dateiPfadUndName)
		{
			var dateien = this.DateienZuletztGeöffnet;
			// A known file moves to the front without changing the count, so nothing is dropped.
			if (dateien.Contains(dateiPfadUndName)) {
				dateien.Remove(dateiPfadUndName);
				dateien.Insert(0, dateiPfadUndName);
			} else {
				dateien.Insert(0, dateiPfadUndName);
				// After inserting at the front the list holds maximum+1 entries; removing at index
				// maximum drops the oldest. With maximum 5 and a full list, index 5 is removed.
				dateien.RemoveAt(Settings.Default.DateienZuletztGeöffnetAnzahlMaximum);
			}
			this.DateienZuletztGeöffnet = dateien;
			this.AktualisiereDateiliste();
		}
		
		/// <summary>
		/// Nutzer kann durchsuchen, die die zuletzt verwendeten Speicherpfade sofort bestätigen.
		/// für diesen "soll"-Fall wird hier dieser Pfad geliefert
		/// </summary>
		/// <returns>zuletzt verwendeter Speicherort</returns>
		public string ZuletztVerwendeterSpeicherPfad()
		{
			// Slot 0 always exists because the getter pads the list; an empty entry is returned
			// unchanged as "".
			var letzteDatei = (string)this.DateienZuletztGeöffnet[0];
			if (letzteDatei != "") {
				letzteDatei = Datei.GibPfad(letzteDatei);
			}
			return letzteDatei;
		}
		#endregion
	}
}
