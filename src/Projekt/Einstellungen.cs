/*
 * Keeps one process-wide project: the Projekt property loads it from the template file on first
 * read, LadeEigenesProjekt replaces it, and SpeichereUnter writes it and records the file name.
 * Blob turns the current project, every user setting, two result lists per position and details of
 * the machine into one JSON document and uploads it under a fresh session ID, reporting any
 * failure only to the console. DateiPfadOhneEndung derives the current file path without the
 * SicherheitsDateiSubstring text or the extension.
 */
using IsokorbKST.Properties;
using Sollavex.Gemeinsam.Allgemein;
using System.Windows.Forms;
using System;
using System.Net;
using Newtonsoft.Json;
using Ixlavio.Global.BlobSASClient;
using System.Collections.ObjectModel;
using Ixlavio.Calculation.Isokorb.KST.Main;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace IsokorbKST.Projekt
{
	internal static class Einstellungen
	{
		#region Eigenschaften

		public static string DateiEndung = Laufzeit.VerborgeneTexte.Text(unchecked(1118895678 + 23182820) ^ 1142033908);

		public static string DateiName = "";

		private static Projekt _projekt = null;

		public static Projekt Projekt
		{
			get
			{
				// The template is loaded only once; later reads return the same instance until
				// LadeEigenesProjekt replaces it.
				if (_projekt == null) {
					Lade();
				}
				return _projekt;
			}
		}

		#endregion

		#region Methoden

		private static void Lade()
		{
			var seri = new Serialisierung();            
			// The template path in the settings is resolved through Datei.LöseVerzeichnis before
			// it is loaded.
			var pfadUndDateiName = Datei.LöseVerzeichnis(Settings.Default.ProjektVorlageDatei);
			_projekt = seri.Lade(pfadUndDateiName);
		}

		public static void SpeichereUnter(string dateiName)
		{
			var seri = new Serialisierung();
			seri.Speichere(dateiName, _projekt);
			// DateiName is set only after Speichere returns, so a save that throws keeps the
			// previous name.
			DateiName = dateiName;
		}

		public static void Blob(ObservableCollection<KstMain> Positions,bool dataSaved,string blobEvent)
		{
            try
            {
				// A new GUID on each call gives each upload its own blob name.
				Guid guid = Guid.NewGuid();
				string KSTSessionID = Laufzeit.VerborgeneTexte.Text(~1330471450 ^ -1330499017) + guid.ToString() + Laufzeit.VerborgeneTexte.Text(-973092331 << 4 ^ 1610354364);


				SASClient sasClient = new SASClient(Laufzeit.VerborgeneTexte.Text(unchecked(-1753534881 - -771128803) ^ -982449224), Laufzeit.VerborgeneTexte.Text(~-99236611 ^ 99257178), Laufzeit.VerborgeneTexte.Text(390357135 ^ 390385913));
				Projekt _blobProjekt = Einstellungen.Projekt;
				// A project without positions is swapped for a new Projekt with one Position.
				// Otherwise _blobProjekt is the live project, so the header copies below assign
				// fields to themselves and the ID renumbering changes the live positions.
				if (Einstellungen.Projekt.PositionsListe.Count <= 0)
				{
					_blobProjekt = new Projekt();
					_blobProjekt.PositionsListe.Add(new Position());
				}

				_blobProjekt.ProjektGUID = Einstellungen.Projekt.ProjektGUID;
				_blobProjekt.Name = Einstellungen.Projekt.Name;
				_blobProjekt.Beschreibung = Einstellungen.Projekt.Beschreibung;
				_blobProjekt.ID = Einstellungen.Projekt.ID;

				// PositionsListe must hold at least Positions.Count entries. With an empty project
				// it has one, so two entries in Positions would throw here and end the upload in
				// the catch.
				for (int i = 0; i < Positions.Count; i++)
				{
					_blobProjekt.PositionsListe[i].ID = i.ToString();
				}

				// Serialises _blobProjekt, so a project without positions is sent as the fresh
				// project with its one position and the IDs set above.
				string blobString = JsonConvert.SerializeObject(_blobProjekt, new StringEnumConverter());
				JObject blobJsonData = JObject.Parse(blobString);

				var userConfiguration = new Dictionary<string, string>();
				// Each setting value is stored through ToString, so the JSON holds only strings
				// for them.
				foreach (System.Configuration.SettingsProperty UserSetting in Settings.Default.Properties)
				{
					userConfiguration[UserSetting.Name] = Settings.Default[UserSetting.Name].ToString();
				}

				var settingsString = JsonConvert.SerializeObject(userConfiguration);
				blobJsonData[Laufzeit.VerborgeneTexte.Text(unchecked(-(-551314631)) ^ 551343197)] = JObject.Parse(settingsString);

				for (int i = 0; i < Positions.Count; i++)
				{
					KstMain position = Positions[i];
					// Only the first element of each inner list is serialised below.
					List<List<KstModulParameter.KstModulData>> errLf1 = position.GetAnschlussErgLf1Liste();
					List<List<KstModulParameter.KstModulData>> errLf2 = position.GetAnschlussErgLf2Liste();

					// Builds a two-element array, the first list's results and then the second
					// list's, for attaching to position i.
					JArray ergLF1LF2 = new JArray();
					JArray ergLF1Tmp = new JArray();
					for (int j = 0; j < errLf1.Count; j++)
					{
						var errLF1Protocol = JsonConvert.SerializeObject(errLf1[j][0], new StringEnumConverter());
						ergLF1Tmp.Add(JObject.Parse(errLF1Protocol));
					}
					ergLF1LF2.Add(ergLF1Tmp);
					ergLF1Tmp = new JArray();
					for (int j = 0; j < errLf2.Count; j++)
					{
						var errLF2Protocol = JsonConvert.SerializeObject(errLf2[j][0], new StringEnumConverter());
						ergLF1Tmp.Add(JObject.Parse(errLF2Protocol));
					}
					ergLF1LF2.Add(ergLF1Tmp);

					// Position i in the JSON array is taken to match Positions[i].
					blobJsonData[Laufzeit.VerborgeneTexte.Text(-769667462 << 1 ^ -1539363750)][i][Laufzeit.VerborgeneTexte.Text(571599107 ^ 571562445)] = ergLF1LF2;
				}

				blobJsonData[Laufzeit.VerborgeneTexte.Text(-220273550 ^ -220310382)] = DateTime.Now.ToString();
				blobJsonData[Laufzeit.VerborgeneTexte.Text(-476896396 ^ -476867978)] = Environment.UserDomainName;
				blobJsonData[Laufzeit.VerborgeneTexte.Text(1908297708 ^ 1908342478)] = Environment.UserDomainName.ToUpper().Contains(Laufzeit.VerborgeneTexte.Text(unchecked(-(111845478)) ^ -111808806));
				blobJsonData[Laufzeit.VerborgeneTexte.Text(2071832737 ^ 2071796211)] = Environment.OSVersion.VersionString;
				blobJsonData[Laufzeit.VerborgeneTexte.Text(-1607411407 ^ -1607440295)] = typeof(Einstellungen).Assembly.GetName().Version.ToString();
				blobJsonData[Laufzeit.VerborgeneTexte.Text(-2114536571 ^ 812214830 ^ -1314955223)] = Environment.Is64BitOperatingSystem.ToString();
				blobJsonData[Laufzeit.VerborgeneTexte.Text(~-836946267 ^ 836925672)] = dataSaved;
				blobJsonData[Laufzeit.VerborgeneTexte.Text(-1052703609 ^ -1052658353)] = blobEvent;
				blobJsonData[Laufzeit.VerborgeneTexte.Text(27533530 ^ 27567948)] = Settings.Default.SettingsGUID;
				blobString = JsonConvert.SerializeObject(blobJsonData, Formatting.None);
				byte[] blobBytes = System.Text.Encoding.UTF8.GetBytes(blobString);
				// These ServicePointManager settings apply to the whole process, not only to this
				// upload.
				System.Net.ServicePointManager.Expect100Continue = true;
				System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                sasClient.UploadData(KSTSessionID, blobBytes);

			}
            catch (Exception e)
            {
				// Errors are swallowed, so callers cannot tell whether the upload succeeded.
				Console.WriteLine(e.Message);
            }
		}

		public static void LadeEigenesProjekt(string pfad)
        {
			var seri = new Serialisierung();
			_projekt = seri.Lade(pfad);
		}

		#endregion

		#region Eigenschaften

		public static string DateiPfadOhneEndung
		{
			get
			{
				// Replace removes every occurrence, not only a trailing one.
				string dateiName = Einstellungen.DateiName.Replace(Settings.Default.SicherheitsDateiSubstring, "");
				dateiName = dateiName.Replace(Laufzeit.VerborgeneTexte.Text(749465205 >> 3 ^ 93658702) + DateiEndung, "");
				return dateiName;
			}
		}

		#endregion
	}
}
