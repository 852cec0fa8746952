using System.Windows.Controls;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    ///     Interaktionslogik für ErgebnisCADMitAdapter.xaml
    ///     Projektname: IsokorbKST
    ///     Quellcode_ReadOnly/UI/Steuerelemente/ErgebnisCADMitAdapter.xaml.cs
    /// </summary>
    public partial class ErgebnisCADMitAdapter : UserControl
    {
        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="ErgebnisCADMitAdapter" /> class.
        /// </summary>
        public ErgebnisCADMitAdapter()
        {
            // Loads the XAML layout; the view has no code-behind logic of its own.
            InitializeComponent();
        }
    }
}
