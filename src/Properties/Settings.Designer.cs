namespace IsokorbKST.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16" +
            ".10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int LogbuchAufruflistenTiefe {
            get {
                return ((int)(this["LogbuchAufruflistenTiefe"]));
            }
            set {
                this["LogbuchAufruflistenTiefe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LogbuchSpeichern {
            get {
                return ((bool)(this["LogbuchSpeichern"]));
            }
            set {
                this["LogbuchSpeichern"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Temp")]
        public string LogbuchPfad {
            get {
                return ((string)(this["LogbuchPfad"]));
            }
            set {
                this["LogbuchPfad"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterGeometrie {
            get {
                return ((bool)(this["AnzeigenFensterGeometrie"]));
            }
            set {
                this["AnzeigenFensterGeometrie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterCAD {
            get {
                return ((bool)(this["AnzeigenFensterCAD"]));
            }
            set {
                this["AnzeigenFensterCAD"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterBelastung {
            get {
                return ((bool)(this["AnzeigenFensterBelastung"]));
            }
            set {
                this["AnzeigenFensterBelastung"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterStirnplatte {
            get {
                return ((bool)(this["AnzeigenFensterStirnplatte"]));
            }
            set {
                this["AnzeigenFensterStirnplatte"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterErgebnis {
            get {
                return ((bool)(this["AnzeigenFensterErgebnis"]));
            }
            set {
                this["AnzeigenFensterErgebnis"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterPosition {
            get {
                return ((bool)(this["AnzeigenFensterPosition"]));
            }
            set {
                this["AnzeigenFensterPosition"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterHilfe {
            get {
                return ((bool)(this["AnzeigenFensterHilfe"]));
            }
            set {
                this["AnzeigenFensterHilfe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StirnplatteSchweißnaht {
            get {
                return ((bool)(this["StirnplatteSchweißnaht"]));
            }
            set {
                this["StirnplatteSchweißnaht"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Drucken_Exemplare {
            get {
                return ((int)(this["Drucken_Exemplare"]));
            }
            set {
                this["Drucken_Exemplare"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Drucken_StandardDrucker {
            get {
                return ((string)(this["Drucken_StandardDrucker"]));
            }
            set {
                this["Drucken_StandardDrucker"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Drucken_Hochformat {
            get {
                return ((bool)(this["Drucken_Hochformat"]));
            }
            set {
                this["Drucken_Hochformat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Drucken_Um180GradDrehen {
            get {
                return ((bool)(this["Drucken_Um180GradDrehen"]));
            }
            set {
                this["Drucken_Um180GradDrehen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Drucken_PapierGröße {
            get {
                return ((string)(this["Drucken_PapierGröße"]));
            }
            set {
                this["Drucken_PapierGröße"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int Drucken_AuflösungDpi {
            get {
                return ((int)(this["Drucken_AuflösungDpi"]));
            }
            set {
                this["Drucken_AuflösungDpi"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Drucken_Zentrieren {
            get {
                return ((bool)(this["Drucken_Zentrieren"]));
            }
            set {
                this["Drucken_Zentrieren"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double Drucken_AbstandX {
            get {
                return ((double)(this["Drucken_AbstandX"]));
            }
            set {
                this["Drucken_AbstandX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double Drucken_AbstandY {
            get {
                return ((double)(this["Drucken_AbstandY"]));
            }
            set {
                this["Drucken_AbstandY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Drucken_AbstandIn {
            get {
                return ((string)(this["Drucken_AbstandIn"]));
            }
            set {
                this["Drucken_AbstandIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.DateTime Ablaufdatum {
            get {
                return ((global::System.DateTime)(this["Ablaufdatum"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public double ProgrammStartDauer {
            get {
                return ((double)(this["ProgrammStartDauer"]));
            }
            set {
                this["ProgrammStartDauer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int BerechnungsVerzögerung {
            get {
                return ((int)(this["BerechnungsVerzögerung"]));
            }
            set {
                this["BerechnungsVerzögerung"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PfadExportierenLetzter {
            get {
                return ((string)(this["PfadExportierenLetzter"]));
            }
            set {
                this["PfadExportierenLetzter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PfadSpeichernLetzter {
            get {
                return ((string)(this["PfadSpeichernLetzter"]));
            }
            set {
                this["PfadSpeichernLetzter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int ProgrammPositionX {
            get {
                return ((int)(this["ProgrammPositionX"]));
            }
            set {
                this["ProgrammPositionX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int ProgrammPositionY {
            get {
                return ((int)(this["ProgrammPositionY"]));
            }
            set {
                this["ProgrammPositionY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1280")]
        public int ProgrammGrößeX {
            get {
                return ((int)(this["ProgrammGrößeX"]));
            }
            set {
                this["ProgrammGrößeX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800")]
        public int ProgrammGrößeY {
            get {
                return ((int)(this["ProgrammGrößeY"]));
            }
            set {
                this["ProgrammGrößeY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%ProgramData%\\Garmelix\\Isokorb KST\\Druck\\")]
        public string DruckenPfadVorlage {
            get {
                return ((string)(this["DruckenPfadVorlage"]));
            }
            set {
                this["DruckenPfadVorlage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ReportVorlageGarmelix_DE.xaml")]
        public string DruckenAktuelleVorlage {
            get {
                return ((string)(this["DruckenAktuelleVorlage"]));
            }
            set {
                this["DruckenAktuelleVorlage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%ProgramData%\\Garmelix\\Isokorb KST\\Projekt.sxik2")]
        public string ProjektVorlageDatei {
            get {
                return ((string)(this["ProjektVorlageDatei"]));
            }
            set {
                this["ProjektVorlageDatei"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%ProgramData%\\Garmelix\\Isokorb KST\\Zeichnungen\\Vorlagen\\LeereZeichnung.dwg")]
        public string CadZeichnungVorlageDatei {
            get {
                return ((string)(this["CadZeichnungVorlageDatei"]));
            }
            set {
                this["CadZeichnungVorlageDatei"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AnzeigenEntwicklerversion {
            get {
                return ((bool)(this["AnzeigenEntwicklerversion"]));
            }
            set {
                this["AnzeigenEntwicklerversion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("***")]
        public string DateienZuletztGeöffnet {
            get {
                return ((string)(this["DateienZuletztGeöffnet"]));
            }
            set {
                this["DateienZuletztGeöffnet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DateienZuletztGeöffnetAnzahl {
            get {
                return ((int)(this["DateienZuletztGeöffnetAnzahl"]));
            }
            set {
                this["DateienZuletztGeöffnetAnzahl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int DateienZuletztGeöffnetAnzahlMaximum {
            get {
                return ((int)(this["DateienZuletztGeöffnetAnzahlMaximum"]));
            }
            set {
                this["DateienZuletztGeöffnetAnzahlMaximum"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ReportVorlageGarmelix_GB.xaml")]
        public string DruckenAktuelleVorlageGB {
            get {
                return ((string)(this["DruckenAktuelleVorlageGB"]));
            }
            set {
                this["DruckenAktuelleVorlageGB"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Drucken_Fußzeile1 {
            get {
                return ((string)(this["Drucken_Fußzeile1"]));
            }
            set {
                this["Drucken_Fußzeile1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Drucken_Fußzeile2 {
            get {
                return ((string)(this["Drucken_Fußzeile2"]));
            }
            set {
                this["Drucken_Fußzeile2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%ProgramData%\\Garmelix\\Isokorb KST\\Zeichnungen\\Produkte\\")]
        public string ProdukteVorlagePfad {
            get {
                return ((string)(this["ProdukteVorlagePfad"]));
            }
            set {
                this["ProdukteVorlagePfad"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("_$temp")]
        public string SicherheitsDateiSubstring {
            get {
                return ((string)(this["SicherheitsDateiSubstring"]));
            }
            set {
                this["SicherheitsDateiSubstring"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutomatischAktualisieren {
            get {
                return ((bool)(this["AutomatischAktualisieren"]));
            }
            set {
                this["AutomatischAktualisieren"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("support-test@vendor.example")]
        public string SupportEmailAdresse {
            get {
                return ((string)(this["SupportEmailAdresse"]));
            }
            set {
                this["SupportEmailAdresse"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ReportVorlageStücklisteGarmelix.xaml")]
        public string DruckenAktuelleVorlageStueckliste {
            get {
                return ((string)(this["DruckenAktuelleVorlageStueckliste"]));
            }
            set {
                this["DruckenAktuelleVorlageStueckliste"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ReportVorlageGarmelix.xaml")]
        public string DruckenAktuelleVorlageAllgemein {
            get {
                return ((string)(this["DruckenAktuelleVorlageAllgemein"]));
            }
            set {
                this["DruckenAktuelleVorlageAllgemein"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterAnschluss {
            get {
                return ((bool)(this["AnzeigenFensterAnschluss"]));
            }
            set {
                this["AnzeigenFensterAnschluss"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterEinwirkung {
            get {
                return ((bool)(this["AnzeigenFensterEinwirkung"]));
            }
            set {
                this["AnzeigenFensterEinwirkung"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AnzeigenFensterTraeger {
            get {
                return ((bool)(this["AnzeigenFensterTraeger"]));
            }
            set {
                this["AnzeigenFensterTraeger"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ErsterStart {
            get {
                return ((bool)(this["ErsterStart"]));
            }
            set {
                this["ErsterStart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("de-DE")]
        public string Sprachkürzel {
            get {
                return ((string)(this["Sprachkürzel"]));
            }
            set {
                this["Sprachkürzel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("de-DE§en-GB§en-US§en-CA§fr-CA§fr-FR§sl-SI§it-IT§hu-HU§cs-CZ§hr-HR§pl-PL")]
        public string UnterstuetzteSparachen {
            get {
                return ((string)(this["UnterstuetzteSparachen"]));
            }
            set {
                this["UnterstuetzteSparachen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BenutzerProfilAktuell {
            get {
                return ((string)(this["BenutzerProfilAktuell"]));
            }
            set {
                this["BenutzerProfilAktuell"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ProgrammFensterStatus {
            get {
                return ((int)(this["ProgrammFensterStatus"]));
            }
            set {
                this["ProgrammFensterStatus"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProjektOrt_Kultur {
            get {
                return ((string)(this["ProjektOrt_Kultur"]));
            }
            set {
                this["ProjektOrt_Kultur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int EinheitenSystemIndex {
            get {
                return ((int)(this["EinheitenSystemIndex"]));
            }
            set {
                this["EinheitenSystemIndex"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int LogbuchDateienMax {
            get {
                return ((int)(this["LogbuchDateienMax"]));
            }
            set {
                this["LogbuchDateienMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("support-cc@vendor.example")]
        public string SupportCCEmailAdresse {
            get {
                return ((string)(this["SupportCCEmailAdresse"]));
            }
            set {
                this["SupportCCEmailAdresse"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IsokorbKST.exe.config*ActiproSoftware.DataGrid.Contrib.Wpf.dll*ActiproSoftware.Do" +
            "cking.Wpf.dll*ActiproSoftware.Editors.Wpf.dll*ActiproSoftware.Navigation.Wpf.dll" +
            "*ActiproSoftware.Grids.Wpf.dll*ActiproSoftware.Ribbon.Wpf.dll*ActiproSoftware.S" +
            "hared.Wpf.dll*ActiproSoftware.Text.Wpf.dll*ActiproSoftware.Themes.Office.Wpf.dl" +
            "l*ActiproSoftware.Views.Wpf.dll*ActiproSoftware.Wizard.Wpf.dll*Sollavex.CAD.Basis" +
            ".dll*Sollavex.CAD.EngineDWG.dll*Sollavex.CAD.EngineDWG.WPF.dll*Sollavex.CAD.Format.STL" +
            ".dll*Sollavex.CAD.Format.XAML.dll*Sollavex.Druck.Reports.dll*Sollavex.Einstellung.Prog" +
            "ramm.dll*Sollavex.Gemeinsam.Allgemein.dll*Sollavex.Gemeinsam.Basis.dll*Sollavex.Gemein" +
            "sam.Logbuch.dll*Sollavex.Gemeinsam.WF.dll*Sollavex.Gemeinsam.WPF.dll*Sollavex.Programm" +
            ".Aktualisierung.DateiDownloader.dll*Sollavex.Programm.Aktualisierung.dll*Sollavex.Se" +
            "rvice.Befehle.dll*Sollavex.Service.Schnittstelle.dll*Sollavex.Support.WPF.dll*Sollavex" +
            ".Test.CAD.EngineDWG.InAndockfensterViaAPIsteuern.dll*Sollavex.Textformat.WPF.dll*C" +
            "reate3dSolids.dll*curl.dll*DocumentFormat.OpenXml.dll*DwfCore.dll*DwfToolkit.dll" +
            "*FileDlgExt_4.3_11.dll*Girder_Data.dll*KST_Anschluss_Daten.dll*KST_Main.dll*NETG" +
            "eographic.dll*OdaX_4.3_11.dll*oless.dll*pcre.dll*PresentationUI.resources.dll*Pr" +
            "operties.Resources.Designer.cs.dll*Ixlavio.Common.Basis.dll*Ixlavio.Common.dll*S" +
            "choeck.Common.Lokalisierung.dll*Ixlavio.Common.OpenXmlTools.dll*sisl.dll*TD_Acis" +
            "Builder_4.3_11.dll*TD_Alloc_4.3_11.dll*TD_BrepBuilder_4.3_11.dll*TD_BrepRenderer" +
            "_4.3_11.dll*TD_Br_4.3_11.dll*TD_DbRoot_4.3_11.dll*TD_Db_4.3_11.dll*TD_Ge_4.3_11.d" +
            "ll*TD_Gi_4.3_11.dll*TD_Gs_4.3_11.dll*TD_MgdBrep_4.3_11.dll*TD_Mgd_4.3_11.dll*TD_P" +
            "DFToolkit_4.3_11.dll*TD_Root_4.3_11.dll*TD_SpatialIndex_4.3_11.dll*TD_Zlib.dll*V" +
            "BNETDevGuideExamplesProject.dll*W3dTk.dll*WhipTk.dll*WPFLocalizeExtension.dll*XA" +
            "MLMarkupExtensions.dll*XNet.dll*AcDbPointCloudObj_4.3_11.tx*AcDgnLS_4.3_11.tx*Ac" +
            "GeolocationObj_4.3_11.tx*AcIdViewObj_4.3_11.tx*AcModelDocObj_4.3_11.tx*AECIIB_4.3" +
            "_11.tx*AsdkSmileyDb_4.3_11.tx*AutoSurfServices_4.3_11.tx*DbCommands_4.3_11.tx*Db" +
            "Constraints_4.3_11.tx*ExCommands_4.3_11.tx*GripPoints_4.3_11.tx*ManagedTestComma" +
            "nd_4.3_11.tx*ModelerGeometry_4.3_11.tx*NETLOADCommand_4.3_11.tx*OdGeoData_4.3_11" +
            ".tx*OdOleItemHandler_4.3_11.tx*OdOleSsItemHandler_4.3_11.tx*PlotSettingsValidato" +
            "r_4.3_11.tx*PlotStyleServices_4.3_11.tx*PointCloudHost_4.3_11.tx*RasterProcessor" +
            "_4.3_11.tx*RcsFileServices_4.3_11.tx*RecomputeDimBlock_4.3_11.tx*RxRasterService" +
            "s_4.3_11.tx*TAcisDb_4.3_11.tx*TDwfDb_4.3_11.tx*TD_3DSolidHistory_4.3_11.tx*TD_Ave" +
            "_4.3_11.tx*TD_DbJoinEntityPE_4.3_11.tx*TD_Dwf7Export_4.3_11.tx*TD_Dwf7Import_4.3_" +
            "11.tx*TD_DwfUnderlay_4.3_11.tx*TD_DynBlocks_4.3_11.tx*TD_FtFontEngine_4.3_11.tx*T" +
            "D_PdfExport_4.3_11.tx*TD_Sm_4.3_11.tx*TD_STLExport_4.3_11.tx*TD_SvgExport_4.3_11." +
            "tx*TD_UndoHistory_4.3_11.tx*ThreadPool_4.3_11.tx*WinBitmap_4.3_11.txv*WinComposi" +
            "te_4.3_11.txv*WinDirectX_4.3_11.txv*WinGDI_4.3_11.txv*WinGLES2_4.3_11.txv*WinOpen" +
            "GL_4.3_11.txv*XmlGLES2_4.3_11.txv")]
        public string ProgrammDateien {
            get {
                return ((string)(this["ProgrammDateien"]));
            }
            set {
                this["ProgrammDateien"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SettingsGUID {
            get {
                return ((string)(this["SettingsGUID"]));
            }
            set {
                this["SettingsGUID"] = value;
            }
        }
    }
}
