/*
 * Turns the calculation results held by the model into WPF-bindable tables: two load-case tables,
 * a module-parameter table and an end-plate table, each a DataTable of string columns wrapped in a
 * CollectionViewSource. ErzeugeErgebnise copies the model's pass/fail flags and rebuilds all four
 * sources; it runs once in the constructor and again whenever the model raises ErgebnisGeändert,
 * so views always receive fresh sources through property-change notifications. Each table builder
 * takes parallel string arrays that pair a row or column label with a property name read by
 * reflection from the calculation objects, and formats the values through ObjectToString. A few
 * static helpers serve the views: IstStatusSpalte, GriColumndHeaderWithoutIndex and GetParent.
 */
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Models.Einheiten;
using IsokorbKST.Projekt;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using IsokorbKST.Models;

namespace IsokorbKST.ViewModels
{
    /// <summary>
    /// View model behind the result display; it holds no calculation logic of its own and only
    /// reshapes what Models.Model and its KSTObject expose.
    /// </summary>
    internal class ErgebnisViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Source of every flag and table; the view model subscribes to its ErgebnisGeändert event
        /// and reads it again on each rebuild.
        /// </summary>
        private readonly Models.Model _model;
        /// <summary>
        /// Backing fields for the pass/fail flags, copied from the model in ErzeugeErgebnise and
        /// not otherwise written.
        /// </summary>
        private bool _nachweisLf1Ok;
        private bool _nachweisLf2Ok;
        private bool _nachweisStirnplatteOk;
        private bool _nachweisMPOk;
        private bool _schwingungNichtGut;

        /// <summary>
        /// Backing fields for the four result views; each rebuild replaces them with new instances
        /// rather than refreshing their contents.
        /// </summary>
        private CollectionViewSource _ergebnisLF1;
        private CollectionViewSource _ergebnisLF2;
        private CollectionViewSource _ergebnisMP;
        private CollectionViewSource _ergebnisStirnplatte;

        /// <summary>
        /// Read straight from the calculation object on every get. No change notification is raised
        /// for it, so bindings only pick up a new value when they re-read it.
        /// </summary>
        public bool AlterNameSichtbar
        {
            get { return _model.KSTObject.AltenNamenAnzeigen; }
        }
        
        public bool SchwingungNichtGut
        {
            get { return _schwingungNichtGut; }
            set
            {
                _schwingungNichtGut = value;
                OnPropertyChanged("SchwingungNichtGut");
            }
        }

        /// <summary>
        /// The four flag setters notify only when the value really changes, so a rebuild with
        /// unchanged results raises no flag notifications.
        /// </summary>
        public bool NachweisLf1OK
        {
            get { return _nachweisLf1Ok; }
            set
            {
                if (!value.Equals(_nachweisLf1Ok))
                {
                    _nachweisLf1Ok = value;
                    OnPropertyChanged("NachweisLf1OK");
                }
            }
        }

        public bool NachweisLf2OK
        {
            get { return _nachweisLf2Ok; }
            set
            {
                if (!value.Equals(_nachweisLf2Ok))
                {
                    _nachweisLf2Ok = value;
                    OnPropertyChanged("NachweisLf2OK");
                }
            }
        }

        public bool NachweisStirnplatteOK
        {
            get { return _nachweisStirnplatteOk; }
            set
            {
                if (!value.Equals(_nachweisStirnplatteOk))
                {
                    _nachweisStirnplatteOk = value;
                    OnPropertyChanged("NachweisStirnplatteOK");
                }
            }
        }

        public bool NachweisMPOk
        {
            get { return _nachweisMPOk; }
            set
            {
                if (!value.Equals(_nachweisMPOk))
                {
                    _nachweisMPOk = value;
                    OnPropertyChanged(nameof(NachweisMPOk));
                }
            }
        }


        /// <summary>
        /// Each rebuild assigns a new CollectionViewSource, so this setter notifies unconditionally
        /// and the bound grid rebinds to the new table.
        /// </summary>
        public CollectionViewSource ErgebnisLF1
        {
            get { return _ergebnisLF1; }
            private set
            {
                _ergebnisLF1 = value;


                OnPropertyChanged(nameof(ErgebnisLF1));
              
            }
        }

        public CollectionViewSource ErgebnisLF2
        {
            get { return _ergebnisLF2; }
            private set
            {
                _ergebnisLF2 = value;
                OnPropertyChanged(nameof(ErgebnisLF2));
            }
        }

        public CollectionViewSource ErgebnisMP
        {
            get { return _ergebnisMP; }
            private set
            {
                _ergebnisMP = value;
                OnPropertyChanged(nameof(ErgebnisMP));
            }
        }

        public CollectionViewSource ErgebnisStirnplatte
        {
            get { return _ergebnisStirnplatte; }
            private set
            {
                _ergebnisStirnplatte = value;
                OnPropertyChanged("ErgebnisStirnplatte");
            }
        }

        /// <summary>
        /// Results are built before the handler is attached, so the first tables exist as soon as
        /// construction returns.
        /// </summary>
        public ErgebnisViewModel(Models.Model model)
        {
            _model = model;
            ErzeugeErgebnise();
            _model.ErgebnisGeändert += OnModelErgebnisGeändert;

        }

        /// <summary>
        /// Rebuilds every flag and table from the current model state. It is called from the
        /// constructor and from the model-change handler.
        /// </summary>
        private void ErzeugeErgebnise()
        {
            NachweisLf1OK = _model.NachweisLf1Ok;
            NachweisLf2OK = _model.NachweisLf2Ok;
            NachweisStirnplatteOK = _model.NachweisStirnplatteOk;
            NachweisMPOk = _model.NachweisMPOk;

            
            // Load case 1 and load case 2 share one builder; the argument only selects which
            // result list the calculation object returns.
            ErgebnisLF1 = CreateLastFallErgebnisViewSource(1);
            ErgebnisLF2 = CreateLastFallErgebnisViewSource(2);
            ErgebnisMP = CreateModulParameterErgebnisViewSource();
            ErgebnisStirnplatte = CreateStirnplatteErgebnisViewSource();

            // Set without an equality check, so this always raises a notification, even when the
            // value is unchanged.
            SchwingungNichtGut = _model.SchwingungNichtGut;
                     

        }

        /// <summary>
        /// Only 1 and 2 select a list; any other value leaves ergListe null before it reaches the
        /// table builder.
        /// </summary>
        private CollectionViewSource CreateLastFallErgebnisViewSource(int lastFall)
        {
            List<List<Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.KstModulData>> ergListe = null;
            if (lastFall == 1)
            {
                ergListe = _model.KSTObject.GetAnschlussErgLf1Liste();
            }
            else if (lastFall == 2)
            {
                ergListe = _model.KSTObject.GetAnschlussErgLf2Liste();
            }

            // Called without a culture, which puts the builder in screen mode: the status columns
            // are added and filled.
            DataTable ergebnissTable = CreateLastFallErgebnissDataTable(ergListe, _model.EinheitenModel);

            
            var erg = new CollectionViewSource();
            erg.Source = ergebnissTable;

          

            return erg;

        }


        /// <summary>
        /// The module parameters come as a list of rows, each a list of modules, the same nested
        /// shape as the load-case results.
        /// </summary>
        private CollectionViewSource CreateModulParameterErgebnisViewSource()
        {
            List<List<Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.KstModulData>> ergListe = _model.KSTObject.KstModulParameter();


            DataTable ergebnissTable = CreateModulParameterErgebnissDataTable(ergListe);

            var erg = new CollectionViewSource();
            erg.Source = ergebnissTable;
            // Grouping on the Bezeichnung column puts the rows under headers produced by
            // ConvertGroupIndexToDescription; "Kopf" rows get an empty header.
            erg.GroupDescriptions.Add(new PropertyGroupDescription("Bezeichnung"));


            return erg;

        }

        private CollectionViewSource CreateStirnplatteErgebnisViewSource()
        {
            DataTable ergebnissTable = CreateStirnplatteErgebnissDataTable();

            var erg = new CollectionViewSource();
            erg.Source = ergebnissTable;



            return erg;

        }


        /// <summary>
        /// Builds a transposed table: each row is one parameter and each module gets its own
        /// column. The columns are named Parameter{row}_{position}, both numbers 1-based.
        /// </summary>
        public DataTable CreateModulParameterErgebnissDataTable(List<List<Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.KstModulData>> ModuleListe)
        {


            DataTable ergebnissTable = new DataTable();

            DataColumn column;

            int anzahlReihen;
            int spaltenZahl = 0;

            // The column count comes from the first inner list, so every inner list must hold at
            // least that many modules. An empty outer list yields a table with only the "I" and
            // "Bezeichnung" columns and no rows.
            anzahlReihen = ModuleListe.Count;

            if (anzahlReihen > 0)
                spaltenZahl = ModuleListe[0].Count;

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "I";
            ergebnissTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Bezeichnung";
            ergebnissTable.Columns.Add(column);


            // Example: 2 rows of 3 modules produce Parameter1_1, Parameter1_2, Parameter1_3,
            // Parameter2_1, Parameter2_2 and Parameter2_3, six columns after the two label
            // columns.
            for (int reihe = 1; reihe <= anzahlReihen; reihe++)
                for (int spalte = 1; spalte <= spaltenZahl; spalte++)
                {
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "Parameter" + reihe.ToString() + "_" + spalte.ToString();
                    ergebnissTable.Columns.Add(column);
                }


            // Beschreibungszeile, Gruppe and PropertyName are parallel, index for index, with 17
            // entries each. An entry added to one must be added to the other two at the same
            // position.
            string[] Beschreibungszeile = new string[]
                {
                    "ID",
                    "Bez_Modul",
                    "Bez_Modul_Tragstufe_Alt",
                    "AufnehmbareVertikalkraftEinpressdübel_aVku",
                    "AufnehmbareVertikalkraftEinpressdübel_aVko",
                    "Stabkraft_aFBu",
                    "Druckkraft_aFBTo",
                    "FaktorKonsoleDruckkraft_Faktor",
                    "TemperaturpunktgeometrieTemperatursensor_xi",
                    "TemperaturpunktgeometrieTemperatursensor_Yi",
                    "Nachweis_AZN_OK",
                    "NachweisVertStabkrafte_flaAVtMod_a",
                    "NachweisQuerkraft",
                    "QuerkraftAufnahmeModul1",
                    "QuerkraftAufnahmeModul2",
                    "NachweisSchubtragKonsoleNORM",
                    "NachweisModul_OK"
                };

            // The group decides the format of the value: "Moment" rows use the millimetre length
            // format, "Normalkraft" rows use the force format with unit, and all others use plain
            // ToString.
            string[] Gruppe = new string[]
                {
                    "Kopf",
                    "Kopf",
                    "Kopf",
                    "Platte",
                    "Platte",
                    "Platte",
                    "Platte",
                    "Platte",
                    "Moment",
                    "Moment",
                    "Normalkraft",
                    "Normalkraft",
                    "Normalkraft",
                    "Normalkraft",
                    "Normalkraft",
                    "Normalkraft",
                    "Normalkraft"
                };

            // Property names are looked up by reflection on the type of the first module, so every
            // name here must exist as a readable property on that type.
            string[] PropertyName = new string[]
                        {
                        "ModId",
                        "ModName",
                        "ModNameMitTragstufeAlt",
                        "AufnehmbareVertikalkraftEinpressDuebelzug",
                        "AufnehmbareVertikalkraftEinpressDuebeldruck",
                        "StabkraftZug",
                        "DruckkraftDruck",
                        "FaktorKonsoleDruckkraft",
                        "xSensor",
                        "ySensor",
                        "NachweisAzn",
                        "NachweisVertStabkrafte",
                        "NimmtQuerkraftAuf",
                        "AufnehmbareQuerkraftEinzelmodul1Kopf1",
                        "AufnehmbareQuerkraftEinzelmodul2Kopf1",
                        "NachweisKonsoleSchubtragfaehigkeit",
                        "NachweisMod_OK"
                        };

            // Read once per build; it decides whether the old-designation row appears at all.
            Boolean AltenNamenAnzeigen = _model.KSTObject.AltenNamenAnzeigen;


            if (anzahlReihen > 0)
            {
                // Used only to obtain the Type for the reflection lookups; the values are then
                // read from each module in turn.
                Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.KstModulData ergListenElement = ModuleListe[0][0];

                for (int zeile = 0; zeile < Beschreibungszeile.Length; zeile++)
                {
                    // Skips only the "Bez_Modul_Tragstufe_Alt" row, and only when old names are
                    // switched off; every other parameter always gets a row.
                    if (Beschreibungszeile[zeile] != "Bez_Modul_Tragstufe_Alt" || AltenNamenAnzeigen)
                    {
                        DataRow ModulParameterRow = ergebnissTable.NewRow();
                        // The "I" cell holds the localised parameter label, or the raw key when no
                        // translation is found.
                        ModulParameterRow["I"] = GetSprachText(Beschreibungszeile[zeile]);
                        ModulParameterRow["Bezeichnung"] = ConvertGroupIndexToDescription(Gruppe[zeile]);

                        for (int reihe = 1; reihe <= anzahlReihen; reihe++)
                        {
                            for (int spalte = 1; spalte <= spaltenZahl; spalte++)
                            {
                                string spaltenName = "Parameter" + reihe.ToString() + "_" + spalte.ToString();
                                string text;

                                // Reflection runs once per cell, so a table with r rows of m
                                // modules and k visible parameters makes r·m·k GetProperty calls.
                                if (Gruppe[zeile] == "Moment")
                                {
                                    text= ObjectToString(ergListenElement.GetType().GetProperty(PropertyName[zeile]).GetValue(ModuleListe[reihe - 1][spalte - 1], null),
                                        Sollavex.Gemeinsam.Einheiten.Laenge.FormatstringSchnittMm);
                                }
                                else if (Gruppe[zeile] == "Normalkraft")
                                {
                                    text = ObjectToString(ergListenElement.GetType().GetProperty(PropertyName[zeile]).GetValue(ModuleListe[reihe - 1][spalte - 1], null),
                                        Sollavex.Gemeinsam.Einheiten.Kraft.FormatstringMitEinheit);
                                }
                                else
                                {
                                    // Values in this branch go through ToString with no
                                    // formatting, so a zero here prints as 0 and is not replaced
                                    // by the dash ObjectToString uses.
                                    text = ergListenElement.GetType().GetProperty(PropertyName[zeile]).GetValue(ModuleListe[reihe - 1][spalte - 1], null).ToString();
                                }


                                // Only an empty string becomes "N/A"; a null property value would
                                // fail earlier, at ToString or inside ObjectToString.
                                if (text == "")
                                {
                                    text = "N/A";
                                }

                                // Both name rows take the name directly from the module, after the
                                // "N/A" substitution, so an empty name stays empty here.
                                if (Beschreibungszeile[zeile] == "Bez_Modul")
                                {
                                    text = ModuleListe[reihe - 1][spalte - 1].ModName;
                                }


                                if (Beschreibungszeile[zeile] == "Bez_Modul_Tragstufe_Alt")
                                {
                                    text = ModuleListe[reihe - 1][spalte - 1].ModNameMitTragstufeAlt;
                                }


                                ModulParameterRow[spaltenName] = text;
                            }
                        }
                        ergebnissTable.Rows.Add(ModulParameterRow);
                    }
                }

            }

            return ergebnissTable;
        }

        /// <summary>
        /// Builds one row per end-plate result, read by reflection from the calculation object,
        /// with columns for label, description, value, unit and a status marker.
        /// </summary>
        public DataTable CreateStirnplatteErgebnissDataTable()
        {


            DataTable ergebnissTable = new DataTable();

            DataColumn column;
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "I";
            ergebnissTable.Columns.Add(column);


            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            // Three column names are localised, and the cells are later addressed through the same
            // GetSprachText call. The translations of "Bemerkung", "Wert" and "Einheit" must
            // differ from each other and from "I" and "Bemerkung_Status", since DataTable column
            // names must be unique.
            column.ColumnName = GetSprachText(Strings.Bemerkung);
            ergebnissTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = GetSprachText("Wert");
            ergebnissTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = GetSprachText("Einheit");
            ergebnissTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Bemerkung_Status";
            ergebnissTable.Columns.Add(column);

            // Beschreibungszeile, Bezeichnungen, PropertyName and Einheiten are parallel arrays of
            // eight entries each, indexed by the same row number.
            string[] Beschreibungszeile = new string[]
                {
                    "Narm_Roku_max",
                    "StPl_DeltasigmaMid1",
                    "StPl_DeltasigmaMid2",
                    "StPl_VRdu1max",
                    "StPl_VRdu2max",
                    "StPl_DeltasigmaFiliLaensmittig",
                    "StPl_DeltaPhis",
                    "Nachweis_STPL_OK"
                };

            string[] Bezeichnungen = new string[]
                        {
                        "ItemStPl_Beschreibungszeile",
                        "ItemStPl_ds_Mid1_Bezeichnung",
                        "ItemStPl_ds_Mid2Bezeichnung",
                        "ItemStPl_VertAufnahmevermoegen1Bezeichnung",
                        "ItemStPl_VertAufnahmevermoegen2Bezeichnung",
                        "ItemStPl_dsFil_topBezeichnung",
                        "ItemStPl_PhisBezeichnung",
                        ""
                        };

            string[] PropertyName = new string[]
                        {
                        "ItemStPl_Beschreibungszeile",
                        "ItemStPl_ds_Mid1",
                        "ItemStPl_ds_Mid2",
                        "ItemStPl_VertAufnahmevermoegen1",
                        "ItemStPl_VertAufnahmevermoegen2",
                        "ItemStPl_dsFil_top",
                        "ItemStPl_Phis",
                        "ItemStPlNachweisSTPLOK"
                        };

            // Besides the format, the unit kind also picks the text in the unit column via
            // EinheitenModel.Liste.
            IsokorbKST.Models.Einheiten.EinheitenModel.EinheitGroesse[] Einheiten = new IsokorbKST.Models.Einheiten.EinheitenModel.EinheitGroesse[]
           {
                    EinheitenModel.EinheitGroesse.Kraft,
                    EinheitenModel.EinheitGroesse.Laenge,
                    EinheitenModel.EinheitGroesse.Moment,
                    EinheitenModel.EinheitGroesse.Laenge,
                    EinheitenModel.EinheitGroesse.Moment,
                    EinheitenModel.EinheitGroesse.Laenge,
                    EinheitenModel.EinheitGroesse.KeineMitBindestrich,
                    EinheitenModel.EinheitGroesse.KeineMitBindestrich
           };



            // The loop runs over PropertyName, so the other three arrays must be at least as long.
            for (int zeile = 0; zeile < PropertyName.Length; zeile++)
            {
                Ixlavio.Calculation.Isokorb.KST.Main.KstMain KstMain = _model.KSTObject;

                DataRow StirnplatteRow = ergebnissTable.NewRow();
                StirnplatteRow["I"] = GetSprachText(Beschreibungszeile[zeile]);
                StirnplatteRow[GetSprachText(Strings.Bemerkung)] = Projekt.KSTÜbersetzer.VersucheSprachOderNormTextZuÜbersetzen(Bezeichnungen[zeile]);

                string text;
                // Only Laenge rows use the millimetre format; all other quantities, moments and
                // unitless rows included, use the force format string.
                if (Einheiten[zeile] == EinheitenModel.EinheitGroesse.Laenge)
                {
                    text = ObjectToString(KstMain.GetType().GetProperty(PropertyName[zeile]).GetValue(KstMain, null), Sollavex.Gemeinsam.Einheiten.Laenge.FormatstringSchnittMm);
                }
                else
                {
                    text = ObjectToString(KstMain.GetType().GetProperty(PropertyName[zeile]).GetValue(KstMain, null), Sollavex.Gemeinsam.Einheiten.Kraft.FormatstringMitEinheit);
                }

                StirnplatteRow[GetSprachText("Wert")] = text;
                // None of the eight entries is KEINE, so every row here gets a unit cell, the
                // KeineMitBindestrich rows included.
                if (Einheiten[zeile] != IsokorbKST.Models.Einheiten.EinheitenModel.EinheitGroesse.KEINE)
                {
                    // Liste is indexed by the enum's integer value, which assumes its entries are
                    // in the same order as EinheitGroesse.
                    StirnplatteRow[GetSprachText("Einheit")] = _model.EinheitenModel.Liste[(int)Einheiten[zeile]].Content;
                }

                // Only the final check row can get the "NOK" marker; for a passed check and for
                // every other row, Bemerkung_Status stays empty.
                if (PropertyName[zeile] == "ItemStPlNachweisSTPLOK")
                {
                    var nachweisOk = KstMain.ItemStPlNachweisSTPLOK;
                    if (!nachweisOk)
                    {
                        StirnplatteRow["Bemerkung_Status"] = "NOK";
                    }
                }

               ergebnissTable.Rows.Add(StirnplatteRow); 
                
            }

            return ergebnissTable;
        }


        /// <summary>
        /// Static so it can be reused with a print culture. Output: a unit row first, then one row
        /// per module in row-major order; 2 rows of 3 modules give 1 + 6 = 7 rows.
        /// </summary>
        public static DataTable CreateLastFallErgebnissDataTable(List<List<Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.KstModulData>> ModuleListe,
                                                 EinheitenModel Einheiten, CultureInfo CulturforPrint = null)
        {
            var TabNeu = Environment.NewLine;
            // Only whether a culture is passed matters here. Print mode drops the Nachweis_ML_OK
            // and "_OK" status columns; number formatting below uses the current culture in both
            // modes.
            bool printMode = CulturforPrint != null;

            DataTable ergebnissTable = new DataTable();

            DataColumn column;

            int anzahlReihen;
            int spaltenZahl = 0;

            anzahlReihen = ModuleListe.Count;

            if (anzahlReihen > 0)
                spaltenZahl = ModuleListe[0].Count;

            // Beschreibungszeile becomes the column names and is parallel to PropertyName,
            // PropertyNameGanzerName, PropertyNameFlag and EinheitenNormal, all with eight
            // entries.
            string[] Beschreibungszeile = new string[]
                {
                    "Reihe",
                    "Modul",
                    "Nachweis_Kopf_Platte_OK",
                    "NEd",
                    "Ms",
                    "Qy",
                    "Qz",
                    "Nachweis"
                };

            string[] PropertyName = new string[]
                        {
                        "ModId",
                        "ModName",
                        "RowNo",
                        "NEd",
                        "Ms",
                        "Qy",
                        "Qz",
                        "NachweisMod"
                        };

            // Each force cell shows two values on two lines: first the property from PropertyName,
            // then the one at the same index here, for example NEd over NAg.
            string[] PropertyNameGanzerName = new string[]
            {
                 "ModId",
                 "ModName",
                 "NameBauwerk",
                 "NAg",
                 "Msg",
                 "Qyg",
                 "Qzg",
                 "NachweisMod"
            };


            // For the NEd and Ms columns the status comes from Einzelmodul1HatBlockNr, for Qy and
            // Qz from Einzelmodul2HatBlockNr; an empty entry means the column has no status.
            string[] PropertyNameFlag = new string[]
            {
                "",
                "",
                "",
                  "Einzelmodul1HatBlockNr",
                  "Einzelmodul1HatBlockNr",
                  "Einzelmodul2HatBlockNr",
                  "Einzelmodul2HatBlockNr",
                  ""
            };

           

            // Drives only the first table row, which shows unit labels for NEd, Ms, Qy, Qz and
            // Nachweis; KEINE columns stay empty in that row.
            EinheitenModel.EinheitGroesse[] EinheitenNormal = new EinheitenModel.EinheitGroesse[]
               {
                    EinheitenModel.EinheitGroesse.KEINE,
                    EinheitenModel.EinheitGroesse.KEINE,
                    EinheitenModel.EinheitGroesse.KEINE,

                    EinheitenModel.EinheitGroesse.Kraft,
                    EinheitenModel.EinheitGroesse.Kraft,
                    EinheitenModel.EinheitGroesse.Kraft,
                    EinheitenModel.EinheitGroesse.Kraft,

                    EinheitenModel.EinheitGroesse.KeineMitBindestrich
               };

            string text = "";

            for (int i = 0; i < Beschreibungszeile.Length; i++)
            {
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Beschreibungszeile[i];
                ergebnissTable.Columns.Add(column);
            }

            // In screen mode the table gets one overall module status column, then a parallel
            // "_OK" column for each data column (NEd_OK, Ms_OK and so on). IstStatusSpalte marks
            // these as not to be shown.
            if (!printMode)
            {
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Nachweis_ML_OK";
                ergebnissTable.Columns.Add(column);
            }


            if (!printMode)
            {
                for (int i = 0; i < Beschreibungszeile.Length; i++)
                {
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = Beschreibungszeile[i] + "_OK";
                    ergebnissTable.Columns.Add(column);
                }
            }

            if (anzahlReihen > 0)
            {
                
                Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.KstModulData ergListenElement = ModuleListe[0][0];
                
                // The translated "Kopf" and "Platte" on two lines, in the same two-line layout as
                // the stacked force values.
                string Tab = Projekt.NormTranslator.GetNormTranslation("Kopf") + TabNeu + Projekt.NormTranslator.GetNormTranslation("Platte");

                // Unit row: it uses the same columns as the data rows but carries only unit texts.
                DataRow Row = ergebnissTable.NewRow();

                for (int i = 0; i < Beschreibungszeile.Length; i++)
                {
                    string colName = Beschreibungszeile[i];

                    // Liste is indexed by the enum value, so its order has to follow
                    // EinheitGroesse.
                    if (EinheitenNormal[i] != EinheitenModel.EinheitGroesse.KEINE)
                    {
                        Row[colName] = Einheiten.Liste[(int)EinheitenNormal[i]].Content;
                    }
                }

                ergebnissTable.Rows.Add(Row);

                // Rows follow the nested list: all modules of row 1, then row 2, and so on.
                for (int reihe = 1; reihe <= anzahlReihen; reihe++)
                    for (int spalte = 1; spalte <= spaltenZahl; spalte++)
                    {
                        Row = ergebnissTable.NewRow();
                        for (int i = 0; i < Beschreibungszeile.Length; i++)
                        {
                            string colName = Beschreibungszeile[i];
                            if (Beschreibungszeile[i] == "Reihe")
                            {
                                text = ModuleListe[reihe - 1][spalte - 1].ModId;
                            }
                            else if (Beschreibungszeile[i] == "Modul")
                            {
                                text = ModuleListe[reihe - 1][spalte - 1].ModName;

                                // When an old designation exists it goes in parentheses on a
                                // second line, for example "X" and "Y" give "X⏎(Y)".
                                string modNameAlt = ModuleListe[reihe - 1][spalte - 1].ModNameMitTragstufeAlt;
                                if (modNameAlt != "")
                                {
                                    text = text + TabNeu + "(" + modNameAlt + ")";
                                }
                            }
                            else if (Beschreibungszeile[i] == "Nachweis")
                            {
                                text = ObjectToString(ModuleListe[reihe - 1][spalte - 1].NachweisMod, Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cTrue);
                            }
                            else if (Beschreibungszeile[i] == "Nachweis_Kopf_Platte_OK")
                            {
                                text = Tab;
                            }
                            else if (Beschreibungszeile[i] != "Nachweis_ML_OK")
                            {
                                // The two properties are formatted with the force format, and a
                                // value of exactly 0.0 appears as the not-available marker rather
                                // than 0.00.
                                text = ObjectToString(ergListenElement.GetType().
                                                        GetProperty(PropertyName[i]).
                                                        GetValue(ModuleListe[reihe - 1][spalte - 1], null),
                                                        Sollavex.Gemeinsam.Einheiten.Kraft.FormatstringMitEinheit)
                                                        + TabNeu
                                                        + ObjectToString(ergListenElement.GetType().
                                                        GetProperty(PropertyNameGanzerName[i]).
                                                        GetValue(ModuleListe[reihe - 1][spalte - 1], null),
                                                       Sollavex.Gemeinsam.Einheiten.Kraft.FormatstringMitEinheit);

                                // Modules that take no shear show the not-available marker on both
                                // lines of Qy and Qz, replacing whatever values were formatted.
                                if (Beschreibungszeile[i] == "Qy" || Beschreibungszeile[i] == "Qz")
                                {
                                    if (ModuleListe[reihe - 1][spalte - 1].NimmtQuerkraftAuf == false)
                                    {
                                        text = Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cNa + TabNeu + Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cNa;
                                    }
                                }

                                // WEnn Zeile überhaupt zu einem Flag gehört.
                                if (!printMode)
                                {
                                    // The status cell is set only when the flag is false; a true
                                    // flag leaves it empty, so an empty "_OK" cell means no
                                    // problem flagged.
                                    if (PropertyNameFlag[i] != "")
                                    {
                                        bool flag = (bool)ergListenElement.GetType().
                                                        GetProperty(PropertyNameFlag[i]).
                                                        GetValue(ModuleListe[reihe - 1][spalte - 1], null);
                                        if (flag != true)
                                            Row[colName + "_OK"] = Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cNokLang;
                                    }
                                }

                            }

                            Row[colName] = text;
                        }

                        // Unlike the per-column flags, the overall status is always filled in
                        // screen mode, with the long OK or NOK text.
                        if (!printMode)
                        {
                            if (ModuleListe[reihe - 1][spalte - 1].NachweisMod_OK != true)
                            {
                                Row["Nachweis_ML_OK"] = Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cNokLang;
                            }
                            else
                            {
                                Row["Nachweis_ML_OK"] = Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cOkLang;
                            }
                        }
                        ergebnissTable.Rows.Add(Row);
                    }
            }

            return ergebnissTable;
        }

        /// <summary>
        /// Formats doubles with the given format string and returns other types through ToString,
        /// ignoring the format. With the defaults, 3.14159 gives "3.14" and 0.0 gives the
        /// not-available marker.
        /// </summary>
        private static string ObjectToString(object value, string nachkommastellenFormat = "#0.00", bool zeroWertAlsStrich = true)
        {
            // Matches only a boxed double exactly; floats, decimals and ints take the ToString
            // branch and are never shown as a dash.
            if (value.GetType() == typeof(double))
            {
                double x = Convert.ToDouble(value);
                if (zeroWertAlsStrich && x == 0)
                {
                    return Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cNa;
                }
                else
                    return x.ToString(nachkommastellenFormat);
            }
            else
            {
                return value.ToString();
            }
        }


        /// <summary>
        /// Turns a row group key into the group header text: a localised label followed by the
        /// current unit text for the quantity.
        /// </summary>
        public string ConvertGroupIndexToDescription(string groupIndex)
        {
            // Head rows get an empty header, so they group under a blank heading.
            if (groupIndex == "Kopf")
            {
                return "";
            }
            else if (groupIndex == "Platte")
            {
                return GetSprachText("Bauteil") + ": " + _model.EinheitenModel.Liste[(int)EinheitenModel.EinheitGroesse.Laenge].Content + " [in cm²]";
            }
            else if (groupIndex == "Moment")
            {
                return GetSprachText("Bemessungsschnittgrößen") + ": " + _model.EinheitenModel.Liste[(int)EinheitenModel.EinheitGroesse.Moment].Content + " [in kNm]";
            }
            else if (groupIndex == "Normalkraft")
            {
                return GetSprachText("Verhältnis") + ": " + _model.EinheitenModel.Liste[(int)EinheitenModel.EinheitGroesse.Kraft].Content + " [in kN]";
            }
            else
                return "Gruppenindex: " + groupIndex;
        }

        private static string ConvertToStatusValue(string boolValue)
        {
            if (boolValue == Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cTrue)
            {
                return Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cOk;
            }
            else
            {
                return Sollavex.Gemeinsam.Allgemein.Convert.ToStringTrueFalseConversion.cNok;
            }
        }

        /// <summary>
        /// Any exception from the lookup falls back to the key itself, so a missing translation
        /// shows the raw key instead of failing the table build.
        /// </summary>
        private static string GetSprachText(string Key)
        {
            try
            {
                return Lokalisation.GebeLaenderspezifischenText(Key);
            }
            catch (Exception)
            {
                return Key;
            }
        }

        /// <summary>
        /// Rebuilds all four views and the flags whenever the model reports new results.
        /// </summary>
        private void OnModelErgebnisGeändert(object sender, EventArgs eventArgs)
        {
            ErzeugeErgebnise();
            OnPropertyChanged("SpaltenNachweis");
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the caller's name when none is given; most callers here pass
        /// the name explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The "_OK" columns of the load-case tables hold the style key of the data column of the
        /// same name and are not shown; "Nachweis_Kopf_Platte_OK" is a data column.
        /// </summary>
        public static bool IstStatusSpalte(string spaltenName)
        {
            return spaltenName.EndsWith("_OK") && spaltenName != "Nachweis_Kopf_Platte_OK";
        }

        /// <summary>
        /// Removes "_1" through "_9" anywhere in the header; for example "Parameter2_3" becomes
        /// "Parameter2".
        /// </summary>
        public static string GriColumndHeaderWithoutIndex(string columnHeader)
        {
            var columnHeaderWithoutIndex = columnHeader;
            for (int i = 1; i < 10; i++)
            {
                columnHeaderWithoutIndex = columnHeaderWithoutIndex.Replace("_" + i, "");
            }
            return columnHeaderWithoutIndex;
        }
        
        /// <summary>
        /// Walks up the visual tree from d, returning d itself if it is already a T. Returns null
        /// when no ancestor of that type exists or d is null.
        /// </summary>
        public static T GetParent<T>(DependencyObject d) where T : class
        {
            while (d != null && !(d is T))
                d = VisualTreeHelper.GetParent(d);

            return d as T;
        }


    }


}
