/*
 * Code-behind for a grid of KstMain positions bound to a PositionViewModel. Keystroke filters
 * reject the forbidden '|' in names and non-digits in counts. After an edit, a changed name is
 * made unique through MacheNamenGültig and the view model's IstVorhanden. The add, copy and delete
 * buttons set values on the view model and move the selection; adding goes through the
 * NeueZeileHinzugefügt event, which the control subscribes to itself. Selection changes remember
 * the current position name so a lost selection can be restored, and each change is reported to
 * the view model. Column sorting replaces Projekt with a sorted copy.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.DataGrid;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Gemeinsam.WPF;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.ViewModels;
using Ixlavio.Calculation.Isokorb.KST.Main;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für Position.xaml
    /// </summary>
    public partial class Position
    {
        /// <summary>
        /// Verbotene Zeichen bei der Eingabe des Positionsnamens.
        /// </summary>
        public const string VerboteneZeichen = "|";

        /// <summary>
        /// Positionsmodul innerhalb des Anwendungsrahmens.
        /// </summary>
        public Position()
        {
            // Both names start empty before any row is selected; AlterName holds the last accepted
            // name, so an edit only counts as a rename when the name differs from it.
            _currentPosName = "";
            AlterName = "";
            InitializeComponent();

            // Because the control handles its own events, Hinzufügen_Click reaches
            // PositionDataGrid_NeueZeileHinzugefügt through the event, and any outside subscribers
            // run as well.
            this.NeueZeileHinzugefügt += PositionDataGrid_NeueZeileHinzugefügt;
            this.NameÄndern += TextBoxName_Eingeben;

        }

        /// <summary>
        /// Name of the last selected position, used to find the row again when the grid's selection
        /// drops to -1.
        /// </summary>
        private string _currentPosName;

        /// <summary>
        /// Wählt die erste Position im Datagrid aus.
        /// </summary>
        public void SelektiereErstePosition()
        {
            if (this.IsVisible)
            {
                var modell = ((PositionViewModel)DataContext);
                SetzeAusgewälteZeileImDataGridAufDieOberste(modell.Projekt);
            }
        }



        /// <summary>
        /// Wählt die erste Zeile im Datagrid aus.
        /// </summary>
        /// <param name="projekt"></param>
        private void SetzeAusgewälteZeileImDataGridAufDieOberste(ObservableCollection<KstMain> projekt)
        {
            try
            {
                // With an empty project the selection is left unchanged.
                if (projekt.Count > 0) PositionDataGrid.SelectedItem = projekt[0];
            }
            catch (Exception ex)
            {
                Fehler.Info("Warum then wieder ein kleiner Fehler -->" + ex);
            }
        }
       

        /// <summary>
        /// Alter Positionsname, der Überschrieben werden kann. 
        /// </summary>
        private string AlterName { get; set; }

        public event EventHandler<AddingNewItemEventArgs> NeueZeileHinzugefügt;
        public event EventHandler<RoutedEventArgs> NameÄndern;

        private void SendeNeueZeileHinzugefügtEvent(AddingNewItemEventArgs e)
        {
          
            NeueZeileHinzugefügt?.Invoke(this.PositionDataGrid, e);

        }
        private void SendePositionUmbenennenEvent(RoutedEventArgs e)
        {
            NameÄndern?.Invoke(this.PositionDataGrid, e);
        }
        private void TextBoxName_Eingeben(object sender, RoutedEventArgs e)
        {
            // The exact type check skips a selection that is not exactly a KstMain, including
            // derived types.
            if (PositionDataGrid.SelectedItem != null && PositionDataGrid.SelectedItem.GetType() == typeof(KstMain))
            {
                var struktur = (KstMain)PositionDataGrid.SelectedItem;
                string Position = struktur.ItemPosName;
                // Example: renaming a row to "Wand" yields "Wand 0", because MacheNamenGültig
                // always appends a number. An empty name shows the message first and becomes
                // "Position  0", with two spaces.
                if (AlterName != Position)
                {
                    if (Position == "") MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Leere Positionsnamen sind nicht zulässig. Der Name wird automatisch geändert."));

                    struktur.ItemPosName = MacheNamenGültig(Position);
                    AlterName = struktur.ItemPosName;
                }
            }
        }

        private void TextBoxAnzahl_Eingeben(object sender, RoutedEventArgs e)
        {
            if (PositionDataGrid.SelectedItem != null && PositionDataGrid.SelectedItem.GetType() == typeof(KstMain))
            {
                var textbox = (TextBox)sender;
                var struktur = (KstMain)PositionDataGrid.SelectedItem;
                
                // Values below zero are reset to 0 after a message; zero itself is accepted.
                if (struktur.ItemPosNo < 0)
                {
                    MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Die Anzahl muss größer als Null sein."));
                    struktur.ItemPosNo = 0;
                }
            }
        }

        private void TextBoxBemerkung_Eingeben(object sender, RoutedEventArgs e)
        {
            if (PositionDataGrid.SelectedItem != null && PositionDataGrid.SelectedItem.GetType() == typeof(KstMain))
            {
                var positionsstruktur = (KstMain)PositionDataGrid.SelectedItem;
            }
        }

        /// <summary>
        /// Prüft die Eingabe vom Nutzer, ob ein verbotenes Zeichen vorhanden ist.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">neues Zeichen</param>
        private void TextBoxName_PrüfeEingabe(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true swallows the typed text, so a forbidden character never
            // reaches the box.
            e.Handled = !IstNameGültig(e.Text);
        }
        private void TextBoxAnzahl_PrüfeEingabe(object sender, TextCompositionEventArgs e)
        {
            // Same filter for the count box: only text made entirely of digits gets through.
            e.Handled = !IstAnzahlGültig(e.Text);
        }

       

        private void PositionDataGrid_NeueZeileHinzugefügt(object sender, AddingNewItemEventArgs e)
        {
            // Hinzufügen_Click raises the event with PositionDataGrid as sender, which passes this
            // exact-type check.
            if (sender != null && sender.GetType() == typeof(ThemedDataGrid))
            {
                var dataContext = (PositionViewModel)DataContext;
                string name = dataContext.NeuePositionName;
                // The view model builds the new name from NeuePositionName. The result is written
                // back and stored as AlterName, so the next edit of that row does not treat the
                // generated name as a rename.
                string neuerName = dataContext.ErstelleNamenDerNeuenPosition(name);
                AlterName = neuerName;
                dataContext.NeuePositionName = neuerName;
                ((ThemedDataGrid)sender).SelectedIndex = FindDataGridRowIndexFromName(neuerName);

            }
        }
        private int FindDataGridRowIndexFromName(string Name)
        {
            for (int i = 0; i < PositionDataGrid.Items.Count; i++)
            {
                // The first matching row wins, so with duplicate names the upper row is returned.
                if ((PositionDataGrid.Items.GetItemAt(i) as KstMain).ItemPosName == Name)
                {
                    
                    return i;
                }
            }
            return -1;
            
        }

        /// <summary>
        /// Prüft, ob die Eingabe des neuen Zeichens in der Anzahl möglich ist.
        /// </summary>
        /// <param name="anzahl"></param>
        /// <returns></returns>
        public static bool IstAnzahlGültig(string anzahl)
        {
            // Empty text is rejected; otherwise every character must satisfy Char.IsDigit. For
            // example "12" passes, while "1a" fails at its second character and ends the loop.
            bool gültig = !string.IsNullOrEmpty(anzahl);
            for (int i = 0; i < anzahl.Length && gültig; i++)
            {
                gültig = gültig && Char.IsDigit(anzahl[i]);
            }
            return gültig;
        }

        /// <summary>
        /// Prüft, ob die Eingabe des neuen Zeichens im Positionsname möglich ist.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IstNameGültig(string name)
        {
            bool gültig = !string.IsNullOrEmpty(name);
            // Each forbidden character is looked for in the text; with "|" as the only one, "a|b"
            // is rejected and "ab" accepted.
            for (int i = 0; i < VerboteneZeichen.Length && gültig; i++)
            {
                gültig = gültig && !name.Contains(VerboteneZeichen[i].ToString());
            }
            return gültig;
        }

        private void Löschen_Click(object sender, RoutedEventArgs e)
        {
            if (PositionDataGrid.SelectedItem != null && PositionDataGrid.SelectedItem.GetType() == typeof(KstMain))
            {
                var dataContext = (PositionViewModel)DataContext;
                var positionsname = (KstMain)PositionDataGrid.SelectedItem;
                int selectedIndex = PositionDataGrid.SelectedIndex;

                var result = MessageBox.Show(positionsname.ItemPosName + " " + Lokalisation.GebeLaenderspezifischenText("soll gelöscht werden?"),
                    Lokalisation.GebeLaenderspezifischenText("Position löschen") + positionsname.ItemPosName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No);
                // Anything other than No or Cancel counts as confirmation; with Yes/No buttons
                // that means Yes, and No is the default. The answer is written to the view model
                // in either case, and this handler removes nothing itself.
                bool positionLöschen = (result != MessageBoxResult.No && result != MessageBoxResult.Cancel);
                dataContext.PositionLöschen = positionLöschen;

                if (positionLöschen)
                {

                    // Moves the selection to the row above; after deleting the first row the new
                    // first row is selected, so it becomes the current position.
                    PositionDataGrid.SelectedIndex = Math.Max(selectedIndex - 1, 0);

                }
            }
        }

        private void Kopieren_Click(object sender, RoutedEventArgs e)
        {
            if (PositionDataGrid.SelectedItem != null && PositionDataGrid.SelectedItem.GetType() == typeof(KstMain))
            {
              
                var dataContext = (PositionViewModel)DataContext;
                bool positionKopieren = true; //true, wenn ausgewählt wurde zu kopieren.
                dataContext.PositionKopieren = positionKopieren;
                //und hier gleich die selektion auf die letzte Position setzen 
                PositionDataGrid.SelectedIndex = PositionDataGrid.Items.Count - 1;

            }
        }
        
        private void Hinzufügen_Click(object sender, RoutedEventArgs e)
        {
            // A fresh, empty argument object; the subscribed handler uses only the sender.
            AddingNewItemEventArgs EventArgs = new AddingNewItemEventArgs();
            
            SendeNeueZeileHinzugefügtEvent(EventArgs);
        }

        /// <summary>
        /// Ersetzt verbotene Zeichen im Namen und nummeriert ihn, bis er im Projekt eindeutig ist.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string MacheNamenGültig(string name)
        {
            var dataContext = (PositionViewModel) DataContext;
            if (string.IsNullOrEmpty(name))
            {
                name = "Position ";
            }
            else
            {
                // Each forbidden character becomes a space before trimming, so "A|B" turns into "A
                // B" and "|A" into "A".
                foreach (char verbotenesZeichen in IsokorbKST.View.Steuerelemente.Position.VerboteneZeichen)
                {
                    name = name.Replace(verbotenesZeichen, ' ');
                }
                name = name.Trim();
            }
            // Numbering starts at 0 and counts up while the view model reports the name as
            // present: if "Wand 0" exists, "Wand 1" is tried next.
            int index = -1;
            string basisName = name;
            do
            {
                index++;
                name = string.Format("{0} {1}", basisName, index);

            }
            while (dataContext.IstVorhanden(name)); 

            if (name.EndsWith(" "))
            {
                name = string.Format("{0}Position", basisName);
            }

            return name;
        }

        private void LayoutGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsVisible)
            {
             SelektiereErstePosition();
            }
        }


        private void PositionDataGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                // A selection of -1 is restored from the remembered name; if that name is no
                // longer in the grid, the index stays -1.
                if (PositionDataGrid.SelectedIndex == -1)
                {
                    PositionDataGrid.SelectedIndex = FindDataGridRowIndexFromName(_currentPosName);
                }
                // Becomes null when the selected item is not a KstMain or nothing is selected.
                _currentPosName = (PositionDataGrid.SelectedItem as KstMain)?.ItemPosName;
                PositionViewModel dataContext = (PositionViewModel)DataContext;
                // The view model is told about every selection change while the control is
                // visible, including the restore above.
                dataContext.PositionGeändert();
            }
        }

        private void Toolbar_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The shared toolbar helper hides the overflow part of ToolBar_1.
            Sollavex.Gemeinsam.WPF.ToolBar.VersteckeOverflow(ToolBar_1);
        }

        private void PositionDataGrid_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            var dataContext  = (PositionViewModel)DataContext;
            if (dataContext != null)
            {
                IOrderedEnumerable<KstMain> liste;
                ListSortDirection richtung;
                // The direction toggles: an ascending column becomes descending, and a descending
                // or unsorted column becomes ascending. Whichever column was clicked, rows are
                // ordered by ItemPosName.
                if (e.Column.SortDirection == ListSortDirection.Ascending)
                {
                    liste = dataContext.Projekt.OrderByDescending(n => n.ItemPosName);
                    richtung = ListSortDirection.Descending;
                }
                else
                {
                    liste = dataContext.Projekt.OrderBy(n => n.ItemPosName);
                    richtung = ListSortDirection.Ascending;
                }

                // The sorted rows are copied into a new collection that replaces Projekt, so the
                // grid shows the view model's order instead of sorting its own view.
                ObservableCollection<KstMain> observableposList =new ObservableCollection<KstMain>();
                foreach (var kstMain in liste)
                {
                    observableposList.Add(kstMain);
                }
                // SortDirection is cleared while Projekt is replaced and set again afterwards, so
                // the column header ends up showing the direction that was applied.
                e.Column.SortDirection = null;
                dataContext.Projekt = observableposList;

                e.Column.SortDirection = richtung;
            }


        }
    }
}
