using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Sollavex.Einstellung.Programm;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Basis.Allgemein;
using Sollavex.Gemeinsam.WPF;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Properties;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Zeigt Programmname, Version, Copyright, Ablaufdatum und die Version der Berechnung an.
    /// </summary>
    public partial class Info
    {
        public Info()
        {
            InitializeComponent();
            System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetEntryAssembly();
            ProgrammName.ToolTip = Assembly.Location;

        }

        private void Info_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Only a visible control gets its labels filled; a hidden one skips all work in this
            // handler.
            if (this.IsVisible)
            {
                string name;
                string version;
                string copyright;
                Programm.Info(System.Reflection.Assembly.GetEntryAssembly(), out name, out version, out copyright);
                Version.Content = "[Versionstext] " + version;
                ProgrammName.Content = Lokalisation.GebeLaenderspezifischenText("[Programmname]");
                Copyright.Content = copyright;
                Applikation applikation = (System.Windows.Application.Current as Applikation);
                Ablaufdatum.Content = applikation.BegrenzteNutzbarkeit;
                System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetEntryAssembly();
                System.Reflection.AssemblyName[] assemblies = Assembly.GetReferencedAssemblies();
                System.Reflection.AssemblyName ReferenzAssembly=null;
                string name2 = "";
                // Linear scan of the reference names. The first match sets the calculation-version
                // label and is kept for the developer block. Without a match that label keeps its
                // XAML content and ReferenzAssembly stays null, so the developer block is skipped.
                foreach (var assembly1 in assemblies)
                {
                    if (assembly1.Name == "[Berechnungsassembly]")
                    {
                        VersionBerechnung.Content =
                            "[Berechnungsversion] " + assembly1.Version;
                        ReferenzAssembly = assembly1;
                        break;
                    }
                }
                if (Settings.Default.AnzeigenEntwicklerversion)
                {
                    if (ReferenzAssembly != null)
                    {
                        // The reference carries only an AssemblyName, so the assembly is loaded
                        // here before it can be inspected.
                        System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(ReferenzAssembly);
                        // name2 starts empty and is passed by reference; whatever it holds
                        // afterwards becomes the first part of the description text.
                        Debuggen.IstDllDebug(assembly, ref name2);
                        // The processor architecture comes from the loaded assembly; the
                        // reference's AssemblyName carries none.
                        string daten = assembly.GetName().ProcessorArchitecture.ToString();
                        BeschreibungBerechnung.Visibility = System.Windows.Visibility.Visible;
                        BeschreibungBerechnung.Content = name2 + "[Trenner]" + daten;
                        // The tooltip repeats the full text, which stays readable even if the
                        // label is cut off.
                        BeschreibungBerechnung.ToolTip = BeschreibungBerechnung.Content;
                    }
                    
                }
                
            }
        }

        private void HyperlinkRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Hyperlink.HyperlinkRequestNavigate(sender, e);
        }
    }
}
