/*
 * Builds, shows and prints the report preview for a project by loading a XAML report template from
 * disk, filling a ReportData with project values, translated texts and result tables, and turning
 * it into an XPS document for the documentViewer. Assoziiere must run first, because the
 * initialisers read the frame checkbox and the print path reads the printer combo box from the
 * stored ProjektDrucken object. While the document is built, the image and viewbox handlers redraw
 * the CAD window in print mode and insert a bitmap or a XAML grid into the named template
 * placeholders. Beende then redraws the CAD window that was active before the preview. Drucke
 * sends the shown pages to the printer chosen in the combo box, and DruckerDialog leaves the
 * choice to the viewer's own dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using Sollavex.Druck.Reports;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Models.Einheiten;
using IsokorbKST.ViewModels;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Logbuch;
using IsokorbKST.Projekt;
using IsokorbKST.View.Andockfenster;
using ComboBox = System.Windows.Controls.ComboBox;
using UserControl = System.Windows.Controls.UserControl;

namespace IsokorbKST.View.Steuerelemente.Drucken
{
    public partial class ReportVorschau : UserControl
    {
        /// <summary>
        /// Full template path for the general report; InitialisiereReportAllgemein may swap it for
        /// the frameless variant without changing this field.
        /// </summary>
        public string ReportVorlagenPfad_Allgemein;
        /// <summary>
        /// Full template path for the parts-list report, used the same way by
        /// InitialisiereReportStueckliste.
        /// </summary>
        public string ReportVorlagenPfad_Stueckliste;
        /// <summary>
        /// Template folder that is passed to the report as the base path for images referenced by
        /// the XAML.
        /// </summary>
        public string ReportBildPfad;

        /// <summary>
        /// Name of the CAD window that was active when a preview was built; Beende redraws it and
        /// then clears it, so a second Beende call does nothing.
        /// </summary>
        private string _cadFensternameAktiv;

        private ProjektDrucken _projektDrucken;

        /// <summary>
        /// CAD dock window whose DokumentDwgFenster supplies the bitmaps and XAML grids for the
        /// drawing placeholders; every use is guarded against null.
        /// </summary>
        private CAD _andockfensterCAD;

        /// <summary>
        /// Keeps the XPS document whose FixedDocumentSequence the viewer shows, replaced on each
        /// initialisation.
        /// </summary>
        private XpsDocument _xpsDokument;

        public ReportVorschau()
        {
            // The folder setting and the file name setting are joined by plain string
            // concatenation before the path is resolved.
            ReportVorlagenPfad_Allgemein =
                Datei.LöseVerzeichnis(Properties.Settings.Default.DruckenPfadVorlage +
                                      Properties.Settings.Default.DruckenAktuelleVorlageAllgemein);
            ReportVorlagenPfad_Stueckliste =
                Datei.LöseVerzeichnis(Properties.Settings.Default.DruckenPfadVorlage +
                                      Properties.Settings.Default.DruckenAktuelleVorlageStueckliste);
            ReportBildPfad = Datei.LöseVerzeichnis(Properties.Settings.Default.DruckenPfadVorlage);

            InitializeComponent();
        }


        /// <summary>
        /// Stores the print settings panel and the CAD dock window; call it before Drucke or the
        /// Initialisiere methods, which dereference both fields.
        /// </summary>
        public void Assoziiere(ref Hauptfenster hauptfenster, ref ProjektDrucken projektDrucken)
        {
            DataContext = (ProjektViewModel)DataContext;
            this._projektDrucken = projektDrucken;
            this._andockfensterCAD = hauptfenster.AndockfensterCAD;
        }

        #region Drucken

        /// <summary>
        /// Prints the pages currently shown in documentViewer, so one of the Initialisiere methods
        /// must have loaded a document first; any exception is reported through Fehler.Info
        /// together with the printer name, if one was read.
        /// </summary>
        public void Drucke()
        {
            string druckerBezeichnung = "";
            try
            {
                druckerBezeichnung = ((ComboBox)_projektDrucken.druckerAuswahl).Text;
                if (!String.IsNullOrEmpty(druckerBezeichnung))
                {
                PrintServer druckServer = null;
                string druckerName = "";
                // A plain name such as "Drucker1" is looked up on the local print server, while a
                // name starting with a backslash is treated as a network printer of the form
                // server\printer.
                if (!druckerBezeichnung.StartsWith(@"\"))
                {
                    druckServer = new PrintServer();
                    druckerName = druckerBezeichnung;
                }
                else
                {
                    // The search starts at index 2 to skip the leading double backslash; for
                    // "\\srv\Drucker1" it finds 5, giving server "\\srv" and printer "Drucker1". A
                    // name shorter than two characters makes IndexOf throw, which the catch block
                    // reports.
                    int pos = druckerBezeichnung.IndexOf(@"\", 2, StringComparison.Ordinal);
                    if (pos > 0)
                    {
                        string serverName = druckerBezeichnung.Substring(0, pos);
                        druckerName = druckerBezeichnung.Substring(pos +1, druckerBezeichnung.Length - pos - 1);
                        druckServer = new PrintServer(serverName);
                    }
                    else
                    {
                        Fehler.Info("Drucker nicht gefunden");
                    }
                }

                // When no server could be derived, nothing is printed beyond the message above.
                if (druckServer != null)
                {
                    // Both the server and the queue are disposed when printing ends, also on
                    // failure.
                    using (druckServer)
                    using (var druckerWarteschlange = new PrintQueue(druckServer, druckerName))
                    {
                        XpsDocumentWriter druckerWriter = PrintQueue.CreateXpsDocumentWriter(druckerWarteschlange);
                        DocumentPaginator dokumentenVerarbeiter = documentViewer.Document.DocumentPaginator;
                        druckerWriter.Write(dokumentenVerarbeiter);
                    }
                }

                }
                else
                {
                    Fehler.Info("Kein Drucker ausgewählt");
                }
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(druckerBezeichnung))
                {
                    Fehler.Info("Drucken nicht möglich auf " + druckerBezeichnung, ex, true);
                }
                else
                {
                    Fehler.Info(ex, true);
                }
            }
        }


        /// <summary>
        /// Lets the viewer show the standard WPF print dialog and print its current document with
        /// the settings picked there.
        /// </summary>
        public void DruckerDialog()
        {
            documentViewer.Print();
        }

        #endregion

        #region Initialisierer

        /// <summary>
        /// Builds the general report for the single current calculation object, without a position
        /// selection.
        /// </summary>
        public void InitialisiereReportAllgemein(CultureInfo kulturInfo)
        {
            InitialisiereReportAllgemein(kulturInfo, null);
        }

        /// <summary>
        /// With a position list, creates one data set per selected position and lets the report
        /// produce one document from all of them; the active CAD window name is saved first so
        /// Beende can restore it.
        /// </summary>
        public void InitialisiereReportAllgemein(CultureInfo kulturInfo, List<bool> positionenZumDruck)
        {
            var projektVM = (ProjektViewModel)DataContext;
            _cadFensternameAktiv = projektVM.CadViewModel.FensternameAktiv;

            //Report Dokument
            try
            {
                //Create report
                ReportDocument report = new ReportDocument();
                // These handlers fill the template's named viewbox and image placeholders with CAD
                // drawings and swallow their errors.
                report.ViewboxProcessing += ReportDocument_ViewboxProcessing;
                report.ViewboxError += ReportDocument_ViewboxError;
                report.ImageProcessing += reportDocument_ImageProcessing;
                report.ImageError += reportDocument_ImageError;

                //Load template and initialize document
                string reportPfad = ReportVorlagenPfad_Allgemein;
                // IsChecked is a nullable bool, so only an explicit false picks the frameless
                // template; for example "...\Allgemein.xaml" becomes
                // "...\AllgemeinOhneRahmen.xaml".
                if (_projektDrucken.druckMitRahmen.IsChecked == false)
                    reportPfad = reportPfad.Replace(@"Allgemein", @"AllgemeinOhneRahmen");
                StreamReader templateStream = new StreamReader(new FileStream(reportPfad, FileMode.Open, FileAccess.Read));
                report.XamlData = templateStream.ReadToEnd();
                report.XamlImagePath = Datei.LöseVerzeichnis(ReportBildPfad);
                templateStream.Close();



                //Create DataDocument including additional data values and data tables
                List<string> txtKeyList = report.GetLocKeysList();
                

                // A null list means "print the current object"; otherwise positionenZumDruck is
                // indexed in parallel with Positionen and needs at least as many entries, or the
                // general catch reports the out-of-range index.
                if (positionenZumDruck == null)
                {
                    var reportData = new ReportData();
                    var dataTable = new DataTable("Table1");
                    reportData.DataTables.Add(dataTable);
                    // Every localisation key named in the template gets its translated text; the
                    // ContainsKey check skips keys that occur twice in the list, which Add would
                    // reject.
                    foreach (var st in txtKeyList)
                        if (!reportData.ReportDocumentLocValues.ContainsKey(st))
                            reportData.ReportDocumentLocValues.Add(st, KSTÜbersetzer.FindeSprachOderNormÜbersetzung(st, kulturInfo));
                    reportData.ReportDocumentValues.Add("date", DateTime.Now);

                    FülleWerte_Allgemein(ref reportData, kulturInfo);

                
                    _xpsDokument = report.CreateXpsDocument(reportData);
                }
               else
                {
                    List<ReportData> reportDatenListe = new List<ReportData>();
                    // For example [true, false, true] builds data sets for positions 0 and 2 only,
                    // each with its own keys, date and values.
                    for (int i = 0; i < projektVM.Positionen.Count; i++)
                    {
                        if (positionenZumDruck[i])
                        {
                            var reportData = new ReportData();
                            var dataTable = new DataTable("Table1");
                            reportData.DataTables.Add(dataTable);
                            foreach (var st in txtKeyList)
                            {
                                if (!reportData.ReportDocumentLocValues.ContainsKey(st))
                                    reportData.ReportDocumentLocValues.Add(st, KSTÜbersetzer.FindeSprachOderNormÜbersetzung(st, kulturInfo));
                            }
                            reportData.ReportDocumentValues.Add("date", DateTime.Now);

                            FülleWerte_Allgemein(ref reportData, kulturInfo, i);

                            reportDatenListe.Add(reportData);

                        }
                    }
                    _xpsDokument = report.CreateXpsDocument(reportDatenListe);
                }

                // The viewer shows the fixed pages of the generated XPS document.
                documentViewer.Document = _xpsDokument.GetFixedDocumentSequence();
                
                documentViewer.UpdateLayout(); 

            }
            catch (DirectoryNotFoundException ex)
            {

                Fehler.Info("Zeichnung konnte nicht gelesen werden", ex, true);
            }
            catch (Exception ex)
            {
                Fehler.Info(ex, true);
            }
            // Runs after the try block, so the viewer is fitted to page height even when building
            // the report failed.
            documentViewer.FitToHeight();
        }


        /// <summary>
        /// Erzeugt die Vorschau für den Report mit der Stückliste
        /// </summary>
        /// <param name="kulturInfo"></param>
        public void InitialisiereReportStueckliste(CultureInfo kulturInfo)
        {
            // Unlike the general report, the parts list always uses one data set built from the
            // whole project.
            var projektVM = (ProjektViewModel)DataContext;
            _cadFensternameAktiv = projektVM.CadViewModel.FensternameAktiv;

            //Report Dokument
            try
            {
                //Create report
                ReportDocument report = new ReportDocument();
                report.ViewboxProcessing += ReportDocument_ViewboxProcessing;
                report.ViewboxError += ReportDocument_ViewboxError;
                report.ImageProcessing += reportDocument_ImageProcessing;
                report.ImageError += reportDocument_ImageError;

                //Load template and initialize document
                string reportPfad = ReportVorlagenPfad_Stueckliste;
                if (_projektDrucken.druckMitRahmen.IsChecked == false)
                    reportPfad = reportPfad.Replace(@"Stueckliste", @"StuecklisteOhneRahmen");
                StreamReader templateStream = new StreamReader(new FileStream(reportPfad, FileMode.Open, FileAccess.Read));
                report.XamlData = templateStream.ReadToEnd();
                report.XamlImagePath = Datei.LöseVerzeichnis(ReportBildPfad);
                templateStream.Close();

                //Create DataDocument including additional data values and data tables
                List<string> txtKeyList = report.GetLocKeysList();


                var reportData = new ReportData();
                var dataTable = new DataTable("Table1");
                reportData.DataTables.Add(dataTable);
                // Keys are translated here with Lokalisation instead of KSTÜbersetzer, which the
                // general report uses.
                foreach (var st in txtKeyList)
                    if (!reportData.ReportDocumentLocValues.ContainsKey(st))
                        reportData.ReportDocumentLocValues.Add(st, Lokalisation.ÜbersetzeTextInGegebeneKultur(st, kulturInfo, true));
                reportData.ReportDocumentValues.Add("date", DateTime.Now);


                FülleWerte_Stueckliste(ref reportData, kulturInfo);

                _xpsDokument = report.CreateXpsDocument(reportData);
                documentViewer.Document = _xpsDokument.GetFixedDocumentSequence();
                
                documentViewer.UpdateLayout(); //Aktualisiert das Document Viewer-Layout. Muss aufgerufen werden, um Verzögerung in der Aktualisierung zu umgehen.

            }
            catch (DirectoryNotFoundException ex)
            {

                Fehler.Info("Zeichnung konnte nicht gelesen werden", ex, true);
            }
            catch (Exception ex)
            {
                Fehler.Info(ex, true);
            }
            documentViewer.FitToHeight();
        }

        /// <summary>
        /// Adds all single values and the four result tables the general template binds to;
        /// position -1 selects projektVM.KSTObject, any other value the entry of Positionen at that
        /// index. Each key is added with Add, so calling it twice on the same data set would fail
        /// on the first duplicate key.
        /// </summary>
        private void FülleWerte_Allgemein(ref ReportData data, CultureInfo kultur, int position = -1)
        {
            var projektVM = (ProjektViewModel)DataContext;
            Ixlavio.Calculation.Isokorb.KST.Main.KstMain kstObj;
            if (position == -1)
                kstObj = projektVM.KSTObject;
            else
                kstObj = projektVM.Positionen[position];

            data.ReportDocumentValues.Add("Projektname", projektVM.ProjektName);
            data.ReportDocumentValues.Add("ProjektBemerkung", projektVM.ProjektBemerkung);
            data.ReportDocumentValues.Add("ProjektNummer", projektVM.ProjektNummer);
            data.ReportDocumentValues.Add("PosBem", kstObj.ItemPosName);
            var posBem = "";
            // An empty position remark is passed on as an empty string.
            if (kstObj.ItemPosBem != "")
            {
                posBem = kstObj.ItemPosBem;
            }
            data.ReportDocumentValues.Add("ItemBem", posBem);
            string s = "";
            string hinweis = "";
            // Translates each printout note and joins the non-empty results with line breaks, so
            // ["A", "B"] gives the two translations on two lines. A note that fails to translate
            // is logged and kept in its raw form with a trailing "?".
            foreach (var hinweisText in kstObj.AusdruckHinweise)
            {
                s = "";
                try
                {
                    s = Lokalisation.ÜbersetzeTextInGegebeneKultur(hinweisText, kultur);
                }
                catch (Exception)
                {
                    Fehler.Info("Übersetzungsfehler bei " +hinweisText+": ", true, true);
                    s = hinweisText+"?";
                }

                if (s != "")
                {
                    if (hinweis != "")
                        hinweis += System.Environment.NewLine;
                    hinweis += s;
                }
                
            }
            data.ReportDocumentValues.Add("Hinweis", hinweis);
            data.ReportDocumentValues.Add("Footer1", projektVM.Fußzeile1);
            data.ReportDocumentValues.Add("Footer2", projektVM.Fußzeile2);
            data.ReportDocumentValues.Add("Programmversion", kstObj.Programmversion);
            data.ReportDocumentValues.Add("Projektort", kstObj.Projektort);
            data.ReportDocumentValues.Add("ItemAnschlussCode", kstObj.ItemAnschlussCode);
            data.ReportDocumentValues.Add("StrModulAnzahl", kstObj.StrAnzahlModule);
            data.ReportDocumentValues.Add("ItemTraegerForm", kstObj.ItemTraegerForm);
            data.ReportDocumentValues.Add("ItemTraegerName", kstObj.ItemTraegerName);
            data.ReportDocumentValues.Add("ItemTraegerHoehe", kstObj.ItemTraegerHoehe);
            data.ReportDocumentValues.Add("ItemTraegerBreite", kstObj.ItemTraegerBreite);
            data.ReportDocumentValues.Add("ItemTraegerTf", kstObj.ItemTraegerTflange);
            data.ReportDocumentValues.Add("ItemTraegerTs", kstObj.ItemTraegerTsteg);
            data.ReportDocumentValues.Add("ItemPlMatId", kstObj.ItemPlMatId);
            data.ReportDocumentValues.Add("ItemStplHoeh", kstObj.ItemStPlHoehe);
            data.ReportDocumentValues.Add("ItemStplBrei", kstObj.ItemStPlBreite);
            var sDicke = kstObj.ItemStPlDicke;
            // When StplStatus is false the plate thickness is reported as 0, whatever
            // ItemStPlDicke holds.
            if (kstObj.StplStatus == false)
                sDicke = 0;
            data.ReportDocumentValues.Add("ItemStplDick", sDicke);
            data.ReportDocumentValues.Add("ItemLoadLf1My", kstObj.ItemLoadLf1My);
            data.ReportDocumentValues.Add("ItemLoadLf1Vz", kstObj.ItemLoadLf1Vz);
            data.ReportDocumentValues.Add("ItemLoadLf1Nx", kstObj.ItemLoadLf1Nx);
            data.ReportDocumentValues.Add("ItemLoadLf1Mz", kstObj.ItemLoadLf1Mz);
            data.ReportDocumentValues.Add("ItemLoadLf1Vy", kstObj.ItemLoadLf1Vy);
            data.ReportDocumentValues.Add("ItemLoadLf1Name", kstObj.ItemLoadLf1Name);
            data.ReportDocumentValues.Add("ItemLoadLf2My", kstObj.ItemLoadLf2My);
            data.ReportDocumentValues.Add("ItemLoadLf2Vz", kstObj.ItemLoadLf2Vz);
            data.ReportDocumentValues.Add("ItemLoadLf2Nx", kstObj.ItemLoadLf2Nx);
            data.ReportDocumentValues.Add("ItemLoadLf2Mz", kstObj.ItemLoadLf2Mz);
            data.ReportDocumentValues.Add("ItemLoadLf2Vy", kstObj.ItemLoadLf2Vy);
            data.ReportDocumentValues.Add("ItemLoadLf2Name", kstObj.ItemLoadLf2Name);
            data.ReportDocumentValues.Add("StrModulGewinde", kstObj.StrModulGewinde);
            data.ReportDocumentValues.Add("ModulBreite", kstObj.ModulBreite);
            data.ReportDocumentValues.Add("ModulHehe", kstObj.StrModulhöhe);
            data.ReportDocumentValues.Add("ModulTiefe", kstObj.ModulTiefe);
            data.ReportDocumentValues.Add("GSAbstand", kstObj.GSAbstand);
            data.ReportDocumentValues.Add("Einheit_Länge", projektVM.EinheitenViewModel.Laenge.CulturContent(kultur));
            data.ReportDocumentValues.Add("Einheit_Kraft", projektVM.EinheitenViewModel.Kraft.CulturContent(kultur));
            data.ReportDocumentValues.Add("Einheit_Moment", projektVM.EinheitenViewModel.Moment.CulturContent(kultur));
            // The value is rounded and then formatted with the report's culture kultur.
            // For example, 0.876 becomes "0.88", or "0,88" for a German report.
            data.ReportDocumentValues.Add("GesamtAusnutzungLF1", Math.Round(kstObj.GesamtAusnutzungLf1,2).ToString("0.00", kultur));
            data.ReportDocumentValues.Add("GesamtAusnutzungLF2", Math.Round(kstObj.GesamtAusnutzungLf2, 2).ToString("0.00", kultur));
            // A load case counts only when it exists and its total utilisation is above zero.
            var lf1Bool = kstObj.Lf1Vorhanden && kstObj.GesamtAusnutzungLf1 > 0;
            var lf2Bool = kstObj.Lf2Vorhanden && kstObj.GesamtAusnutzungLf2 > 0;
            var stringAnhang = "";
            // Each warning is empty when its case is proven. Example: case 1 present at 0.5, case
            // 2 absent, NachweisOk true gives "" for Lastfall1OK, the case 2 warning for
            // Lastfall2OK, and "" for BildTitelAnhang, which warns only when both cases are
            // missing or the check failed.
            if (lf1Bool == false || kstObj.NachweisOk == false)
            {
                stringAnhang = " (! "+ "kein Nachweis Lfall 1"+" !)";
            }
            data.ReportDocumentValues.Add("Lastfall1OK", stringAnhang);
            stringAnhang = "";
            if (lf2Bool == false || kstObj.NachweisOk == false)
            {
                stringAnhang = " (! " + "kein Nachweis Lfall 2" + " !)";
            }
            data.ReportDocumentValues.Add("Lastfall2OK", stringAnhang);
            stringAnhang = "";
            if ((lf1Bool == false && lf2Bool == false) || kstObj.NachweisOk == false)
            {
                stringAnhang = " (! " + "kein Nachweis" + " !)";
            }
            data.ReportDocumentValues.Add("BildTitelAnhang", stringAnhang);

            var lf1Liste = kstObj.GetAnschlussErgLf1Liste();
            // The result table of each load case is named so the template can find it, and a
            // companion header table lists its column names, each translated into the report
            // culture.
            var lf1Tabelle =ErgebnisViewModel.CreateLastFallErgebnissDataTable(lf1Liste, projektVM.Einheiten, kultur);
            lf1Tabelle.TableName = "lastfalltabellelf1";
            var lf1Header = ErstelleÜberschriftenTabelle(lf1Tabelle);
            foreach (DataRow headerRow in lf1Header.Rows)
            {
                headerRow[0] = Lokalisation.ÜbersetzeTextInGegebeneKultur(headerRow[0].ToString(), kultur);
            }

            var lf2Liste = kstObj.GetAnschlussErgLf2Liste();
            var lf2Tabelle = ErgebnisViewModel.CreateLastFallErgebnissDataTable(lf2Liste, projektVM.Einheiten, kultur);
            lf2Tabelle.TableName = "lastfalltabellelf2";
            var lf2Header = ErstelleÜberschriftenTabelle(lf2Tabelle);
            foreach (DataRow headerRow in lf2Header.Rows)
            {
                headerRow[0] = Lokalisation.ÜbersetzeTextInGegebeneKultur(headerRow[0].ToString(), kultur);
            }


            string xEinheitLast = "";
            // Builds the translated column captions, the first one with the current force unit in
            // brackets.
            xEinheitLast = Lokalisation.ÜbersetzeTextInGegebeneKultur("Lastangriffswinkel",kultur)+" [" +projektVM.EinheitenViewModel.Kraft.CulturContent(kultur)+"]";
            data.ReportDocumentValues.Add("Anschluss_Einheit_Last", xEinheitLast);
            xEinheitLast = Lokalisation.ÜbersetzeTextInGegebeneKultur("Y-Angriff",kultur);
            data.ReportDocumentValues.Add("Anschluss_Einheit_Lasty", xEinheitLast);
            xEinheitLast = Lokalisation.ÜbersetzeTextInGegebeneKultur("Ausnutzung", kultur);

            data.ReportDocumentValues.Add("Anschluss_Einheit_Ausn", xEinheitLast);

            // The order header, data, header, data is the order in which the tables are added to
            // data.DataTables.
            data.DataTables.Add(lf1Header);
            data.DataTables.Add(lf1Tabelle);
            data.DataTables.Add(lf2Header);
            data.DataTables.Add(lf2Tabelle);

            string normText = "";
            if (kstObj.AltenNamenAnzeigen)
            {
                // Each note is put in parentheses; the template receives the text exactly as built.
                normText = "(" + Lokalisation.ÜbersetzeTextInGegebeneKultur("Alte Normbezeichnung", kultur) + ")" + System.Environment.NewLine;
            }

            // The norm name and the web plate material follow on separate lines, each with its
            // translated label in brackets.
            normText += NormTranslator.GetNormTranslation("ItemNormName") + " (" + Lokalisation.ÜbersetzeTextInGegebeneKultur("Norm", kultur) + ")";
            normText += System.Environment.NewLine;
            normText += NormTranslator.GetNormTranslation("ItemPlMatId") + " (" +
                        Lokalisation.ÜbersetzeTextInGegebeneKultur("Stegplatte", kultur) + ")";

            data.ReportDocumentValues.Add("ItemName_Norm", normText);
        }

        /// <summary>
        /// Fills the project header values and the two parts-list tables; the version and location
        /// come from KSTObject, not from a position.
        /// </summary>
        private void FülleWerte_Stueckliste(ref ReportData data, CultureInfo kultur)
        {
            // fuellen
            var projektVM = (ProjektViewModel)DataContext;

            data.ReportDocumentValues.Add("Projektname", projektVM.ProjektName);
            data.ReportDocumentValues.Add("ProjektBemerkung", projektVM.ProjektBemerkung);
            data.ReportDocumentValues.Add("ProjektNummer", projektVM.ProjektNummer);
            data.ReportDocumentValues.Add("Footer1", projektVM.Fußzeile1);
            data.ReportDocumentValues.Add("Footer2", projektVM.Fußzeile2);
            data.ReportDocumentValues.Add("Programmversion", projektVM.KSTObject.Programmversion);
            data.ReportDocumentValues.Add("Projektort", projektVM.KSTObject.Projektort);

            // Stückliste holen
            DataTable stuecklisteDataTable = projektVM.StücklisteTabelle(kultur);
            // The table names link each table to its place in the parts-list template.
            stuecklisteDataTable.TableName = "stuecklisteTabelle";
            data.DataTables.Add(stuecklisteDataTable);

            stuecklisteDataTable = projektVM.StücklisteSummenTabelle(kultur);
            stuecklisteDataTable.TableName = "stuecklisteSummenTabelle";
            data.DataTables.Add(stuecklisteDataTable);
        }

        #endregion

        /// <summary>
        /// Restores the CAD view after the preview, because the placeholder handlers redraw into
        /// the print window; it runs only when a window name was saved and the CAD window exists.
        /// </summary>
        public void Beende()
        {
            // raus aus der Druckvorschau, dicke CAD-Elemente
            if (_andockfensterCAD != null && _andockfensterCAD.DokumentDwgFenster != null && _cadFensternameAktiv != null)
            {
                var projektVM = (ProjektViewModel)DataContext;
                projektVM.CadViewModel.ZeichneNeu(_cadFensternameAktiv);
                _cadFensternameAktiv = null;
            }
        }

        /// <summary>
        /// Turns the columns of a table into rows of a one-column table, for example columns
        /// "Kraft_1" and "Winkel_2" become rows "Kraft" and "Winkel". Suffixes "_0" to "_8" are
        /// removed, and the result is named after the source table plus "_header".
        /// </summary>
        private DataTable ErstelleÜberschriftenTabelle(DataTable datenTabelle)
        {
            var headerTabelle = new DataTable();
            headerTabelle.Columns.Add();
            foreach (DataColumn column in datenTabelle.Columns)
            {
                var row = headerTabelle.NewRow();
                var bezeichnung = column.ColumnName;
                for (int i = 0; i < 9; i++)
                {
                    bezeichnung = bezeichnung.Replace("_" + i, "");
                }
                row[0] = bezeichnung;
                headerTabelle.Rows.Add(row);
            }

            headerTabelle.TableName = datenTabelle.TableName + "_header";
            return headerTabelle;
        }


        /// <summary>
        /// Marks every image error as handled, so it does not reach the report code as an unhandled
        /// error.
        /// </summary>
        private void reportDocument_ImageError(object sender, ImageErrorEventArgs e)
        {
            e.Handled = true;
        }


        /// <summary>
        /// Supplies CAD bitmaps for image placeholders: "cadOut" and "printOut" get a 1000 by 500
        /// picture, "sketchOut" and "sketchPrintOut" a 1000 by 800 one, and any other or missing
        /// name is only reported.
        /// </summary>
        private void reportDocument_ImageProcessing(object sender, ImageEventArgs e)
        {
            //Only for rendering if this user control is visible
            if (IsVisible)
            {
                var projektVM = (ProjektViewModel)DataContext;
                System.Drawing.Bitmap cadOutBitmap = null;

                if (!String.IsNullOrEmpty(e.Image.Name))
                {
                    if (e.Image.Name == "cadOut" || e.Image.Name == "printOut")
                    {
                        int outLen = 1000;
                        int outHoehe = 500;

                        if (_andockfensterCAD != null && _andockfensterCAD.DokumentDwgFenster != null)
                        {
                            // The CAD window is redrawn in print mode first, so the bitmap shows
                            // the print view rather than the screen view.
                            projektVM.CadViewModel.ZeichneNeu(CADViewModel.FensternameAusdruck);
                            cadOutBitmap = _andockfensterCAD.DokumentDwgFenster.GibBitmap(outLen, outHoehe);
                        }
                    }
                    else if (e.Image.Name == "sketchOut" || e.Image.Name == "sketchPrintOut")
                    {
                        int outLen = 1000;
                        int outHoehe = 800;

                        if (_andockfensterCAD != null && _andockfensterCAD.DokumentDwgFenster != null)
                        {
                            projektVM.CadViewModel.ZeichneNeu(CADViewModel.FensternameAusdruck);
                            cadOutBitmap = _andockfensterCAD.DokumentDwgFenster.GibBitmap(outLen, outHoehe);
                        }
                    }
                    else
                    {
                        Fehler.Info("Für das eingebundene Bild ist kein Platzhaltername vergeben! Bildname = " + e.Image.Name);
                    }
                }
                else
                {
                    Fehler.Info("Für das eingebundene Bild ist kein Platzhaltername vergeben!");
                }

                if (cadOutBitmap != null)
                {
                    // The bitmap is copied as BMP into a memory stream and disposed; the stream is
                    // rewound to 0 so BitmapImage reads it from the start.
                    var bmpStream = new MemoryStream();
                    cadOutBitmap.Save(bmpStream, ImageFormat.Bmp);
                    cadOutBitmap.Dispose();
                    bmpStream.Position = 0;

                    BitmapImage bitmapSource = new BitmapImage();
                    bitmapSource.BeginInit();
                    bitmapSource.StreamSource = bmpStream;
                    bitmapSource.EndInit();
                    e.Image.Source = bitmapSource;
                }
            }
        }

        /// <summary>
        /// Marks every viewbox error as handled, as for images.
        /// </summary>
        private void ReportDocument_ViewboxError(object sender, ViewboxErrorEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Fills named viewboxes with a XAML grid of the CAD drawing: "ZeichnungLF1" uses the
        /// default print view, and the Vorn, Seitlich and Oben views go to "ZeichnungVorn",
        /// "ZeichnungSeite" and "ZeichnungOben". Other names are reported and left empty.
        /// </summary>
        private void ReportDocument_ViewboxProcessing(object sender, ViewboxEventArgs e)
        {
            var projektVM = (ProjektViewModel)DataContext;

            Grid viewboxGrid = null;

            double scaleFactor = 1;
            // Imperial lengths scale the drawing by 1/25.4, the millimetres per inch, so 100 units
            // become about 3.94.
            if (projektVM.EinheitenViewModel.Laenge.EinheitenSystem == EinheitenModel.EinheitenSystem.imperial)
                scaleFactor /= 25.4;


            if (e.Viewbox != null)
            {
                object _UserTitle;
                // The drawings show the printed position, whose name FülleWerte_Allgemein adds
                // under "PosBem". If it was not added, or its value is null, ToString throws.
                e.ReportDocument.CurrentData.ReportDocumentValues.TryGetValue("PosBem", out _UserTitle);
                // The position name is passed to each redraw together with the view.
                string sProjektBemerkung = _UserTitle.ToString();
                if (e.Viewbox.Name == "ZeichnungLF1")
                {
                    if (_andockfensterCAD != null && _andockfensterCAD.DokumentDwgFenster != null)
                    {
                        var cadModus = CADViewModel.FensternameAusdruck;
                        projektVM.CadViewModel.ZeichneNeu(cadModus, sProjektBemerkung);
                        viewboxGrid = _andockfensterCAD.DokumentDwgFenster.GibXaml(scaleFactor);
                    }
                }
                else if (e.Viewbox.Name == "ZeichnungVorn")
                {
                    if (_andockfensterCAD != null && _andockfensterCAD.DokumentDwgFenster != null)
                    {
                        projektVM.CadViewModel.ZeichneNeu(CADViewModel.FensternameAusdruck, CADViewModel.SeitenAnsicht.Vorn, sProjektBemerkung);
                        viewboxGrid = _andockfensterCAD.DokumentDwgFenster.GibXaml(scaleFactor);
                    }
                }
                else if (e.Viewbox.Name == "ZeichnungSeite")
                {
                    if (_andockfensterCAD != null && _andockfensterCAD.DokumentDwgFenster != null)
                    {
                        projektVM.CadViewModel.ZeichneNeu(CADViewModel.FensternameAusdruck, CADViewModel.SeitenAnsicht.Seitlich, sProjektBemerkung);
                        viewboxGrid = _andockfensterCAD.DokumentDwgFenster.GibXaml(scaleFactor);
                    }
                }
                else if (e.Viewbox.Name == "ZeichnungOben")
                {
                    if (_andockfensterCAD != null && _andockfensterCAD.DokumentDwgFenster != null)
                    {
                        projektVM.CadViewModel.ZeichneNeu(CADViewModel.FensternameAusdruck, CADViewModel.SeitenAnsicht.Oben, sProjektBemerkung);
                        viewboxGrid = _andockfensterCAD.DokumentDwgFenster.GibXaml(scaleFactor);
                    }
                }
                else
                {
                    Fehler.Info("Für die eingebundene Grafik ist kein Platzhaltername vergeben! Bildname = " + e.Viewbox.Name);
                }
            }
            else
            {
                Fehler.Info("Für die eingebundene Grafik ist kein Platzhaltername vergeben!");
            }

            // The grid is only inserted when a drawing was produced, and it is tagged with the Uid
            // "CADGrid".
            if (e.Viewbox != null && viewboxGrid != null)
            {
                e.Viewbox.Child = viewboxGrid;
                e.Viewbox.Uid = "CADGrid";
            }
        }
    }
}
