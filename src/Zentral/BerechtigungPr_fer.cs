using System;
using System.Windows;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.View;

namespace IsokorbKST.Zentral
{
    /// <summary>
    /// Prüft, ob das Programm genutzt werden darf: nach der Regel des Ablaufdatums der Applikation.
    /// Ohne Ablaufdatum ist die Nutzung erlaubt; ist es erreicht, wird das Programm wie beim Aktivieren beendet.
    /// </summary>
    public static class BerechtigungPrüfer
    {
        public static void Prüfen()
        {
            if (!(Application.Current is Applikation applikation) || !applikation.IstAbgelaufen)
                return;

            MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Die Software kann nicht mehr genutzt werden"),
              Lokalisation.GebeLaenderspezifischenText("Ablaufsperre"), MessageBoxButton.OK, MessageBoxImage.Hand);
            Application.Current.Shutdown();
        }
    }
}
