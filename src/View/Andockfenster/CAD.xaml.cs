/*
 * Hosts a DWG drawing control inside a docking tool window and routes ribbon commands, view
 * switches and file exports to it. The constructor only fixes the template path. InitialisiereCAD
 * must run afterwards to create the DokumentDwg control, put it into GridFürCADcontrol, open the
 * drawing and mark the CADViewModel as initialised. The control stays in _dokumentDwgFenster until
 * SchliesseFenster disposes it. The static export methods call DokumentDwg directly and share the
 * last export folder through the application settings.
 */
using Sollavex.CAD.EngineDWG.WPF;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Test.CAD.EngineDWG.InAndockfensterViaAPIsteuern;
using IsokorbKST.Properties;
using IsokorbKST.ViewModels;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Docking;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace IsokorbKST.View.Andockfenster
{
    internal partial class CAD : ToolWindow
    {
        /// <summary>
        /// Both backing fields are hidden from the debugger so only their properties appear; the
        /// path is set once in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _zeichnungsPfadUndName;
        public string ZeichnungsPfadUndName
        {
            get { return _zeichnungsPfadUndName; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DokumentDwg _dokumentDwgFenster;
        public DokumentDwg DokumentDwgFenster
        {
            get { return _dokumentDwgFenster; }
            private set { _dokumentDwgFenster = value; }
        }

        /// <summary>
        /// Created on first use by StarteCADsteuernBeispiel and reused for later starts.
        /// </summary>
        private CADsteuernBeispiel _cadSteuernBeispiel;

        public CAD()
        {
            
            InitializeComponent();

            // The file's existence is checked only later, in InitialisiereCAD.
            _zeichnungsPfadUndName = Datei.LöseVerzeichnis(Settings.Default.CadZeichnungVorlageDatei);

        }
        public void InitialisiereCAD()
        {
            // Until WPF has finished initialising this element, a call does nothing at all and
            // IstCADInitialisiert stays unset.
            if (IsInitialized)
            {
                // The control is initialised before it is added, so FügeHinzuControl finds the
                // field already set and adds this instance instead of creating a new one.
                _dokumentDwgFenster = new DokumentDwg
                {
                    Width = Width,
                    Height = Height
                };
                _dokumentDwgFenster.Initialisiere();

                FügeHinzuControl();

                // A missing template is only reported, but the control is still activated and the
                // view model is still marked as initialised.
                if (File.Exists(ZeichnungsPfadUndName))
                {
                    _dokumentDwgFenster.ÖffneDatei(ZeichnungsPfadUndName);
                }
                else
                {
                    Fehler.Info("Datei nicht gefunden: " + ZeichnungsPfadUndName);
                }

                _dokumentDwgFenster.Aktiviere();

                // A DataContext of another type makes the cast throw, and a null DataContext makes
                // the assignment throw.
                CADViewModel vms = (CADViewModel)DataContext;
                vms.IstCADInitialisiert = true;
            }
        }
        public void FügeHinzuControl()
        {
            // A plain control, without Initialisiere, is created only when none exists, for
            // example after SchliesseFenster or before InitialisiereCAD.
            if (DokumentDwgFenster == null)
            {
                DokumentDwgFenster = new DokumentDwg();
            }
            GridFürCADcontrol.Children.Add(DokumentDwgFenster);

            // Forces a layout pass so the new child is measured and arranged before the caller
            // opens and activates the drawing.
            UpdateLayout();
        }

        public void SchliesseFenster()
        {
            if (_dokumentDwgFenster != null)
            {
                _dokumentDwgFenster.Dispose();
                // Clearing the field makes the ribbon handlers do nothing and lets a later
                // FügeHinzuControl create a fresh control.
                _dokumentDwgFenster = null;
            }
        }
        public static void SchliesseCADcontrol()
        {
            // Acts on DokumentDwg's static service rather than on this window's control.
            DokumentDwg.SchliesseService();
        }

        public void StarteCADsteuernBeispiel()
        {
            // Both starters do nothing unless the AnzeigenEntwicklerversion setting is true.
            if ( Settings.Default.AnzeigenEntwicklerversion )
            {
                if (_cadSteuernBeispiel == null)
                {
                    _cadSteuernBeispiel = new CADsteuernBeispiel();
                }
                _cadSteuernBeispiel.Start();
            }
        }
        public void StarteCADsteuernKstMain()
        {
            if (Settings.Default.AnzeigenEntwicklerversion)
            {
                CADViewModel vms = (CADViewModel)DataContext;
                // A null DataContext casts to null, so the null-conditionals skip a missing view
                // model or KSTObject; a DataContext of another type still throws at the cast.
                vms?.KSTObject?.StartCAD();

            }
        }
        public void Verstecke()
        {
            Visibility = Visibility.Hidden;
        }
        public void Zeige()
        {
            Visibility = Visibility.Visible;
        }
        // Speichern als PDF
        public static void SpeichereAlsPdf(string projektDateiName = null)
        {
            // The last export folder is passed by ref and may come back changed. A null name
            // yields just ".pdf", while "Projekt1" becomes "Projekt1.pdf".
            string verzeichnisName = Settings.Default.PfadExportierenLetzter;
            projektDateiName = projektDateiName ?? "";
            projektDateiName += ".pdf";
            DokumentDwg.SpeichereAlsPdf(ref verzeichnisName, projektDateiName);

            // The returned folder is stored only if it is non-empty and differs from the old one,
            // so an empty result keeps the previous folder.
            if (!string.IsNullOrEmpty(verzeichnisName) && verzeichnisName != Settings.Default.PfadExportierenLetzter)
            {
                Settings.Default.PfadExportierenLetzter = verzeichnisName;
            }
        }
        // Speichern als DWG
        public static void SpeichereAlsDwg(string projektDateiName = null)
        {
            // The DWG and DXF exports repeat the PDF steps with their own extension and share the
            // same last-folder setting.
            string verzeichnisName = Settings.Default.PfadExportierenLetzter;
            projektDateiName = projektDateiName ?? "";
            projektDateiName += ".dwg";
            DokumentDwg.SpeichereAlsDwg(ref verzeichnisName, projektDateiName);

            if (!string.IsNullOrEmpty(verzeichnisName) && verzeichnisName != Settings.Default.PfadExportierenLetzter)
            {
                Settings.Default.PfadExportierenLetzter = verzeichnisName;
            }
        }
        // Speichern als DXF
        public static void SpeichereAlsDxf(string projektDateiName = null)
        {
            string verzeichnisName = Settings.Default.PfadExportierenLetzter;
            projektDateiName = projektDateiName ?? "";
            projektDateiName += ".dxf";
            DokumentDwg.SpeichereAlsDxf(ref verzeichnisName, projektDateiName);

            if (!string.IsNullOrEmpty(verzeichnisName) && verzeichnisName != Settings.Default.PfadExportierenLetzter)
            {
                Settings.Default.PfadExportierenLetzter = verzeichnisName;
            }
        }
        private void VerschiebenModus_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // Because of the null-conditional, the ribbon commands do nothing before
            // InitialisiereCAD or after SchliesseFenster.
            _dokumentDwgFenster?.Befehle.VerschiebenModus();
        }

        private void ZoomAlles_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            _dokumentDwgFenster?.Befehle.ZoomAlles();
        }

        private void ZoomFenster_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            _dokumentDwgFenster?.Befehle.ZoomFenster();
        }

        private void ZoomVergrößern_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            _dokumentDwgFenster?.Befehle.ZoomVergrößern();
        }

        private void ZoomVerkleinern_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            _dokumentDwgFenster?.Befehle.ZoomVerkleinern();
        }

        private void AnsichtVonOben_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            CADViewModel vms = (CADViewModel)DataContext;
            // The view is set before ZeichneNeu so the redraw uses it; the same cast rules as in
            // InitialisiereCAD apply.
            vms.AktiveAnsicht = CADViewModel.SeitenAnsicht.Oben;
            vms.ZeichneNeu();
        }
        private void AnsichtVonLinks_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            CADViewModel vms = (CADViewModel)DataContext;
            vms.AktiveAnsicht = CADViewModel.SeitenAnsicht.Seitlich;
            vms.ZeichneNeu();
        }
        private void AnsichtVonVorn_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            CADViewModel vms = (CADViewModel)DataContext;
            vms.AktiveAnsicht = CADViewModel.SeitenAnsicht.Vorn;
            vms.ZeichneNeu();
        }
    }
}
