using System.Windows.Controls;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    ///     Interaktionslogik für ErgebnisCADOhneAdapter.xaml
    ///     Projektname: IsokorbKST
    ///     Quellcode_ReadOnly/UI/Steuerelemente/ErgebnisCADOhneAdapter.xaml.cs
    /// </summary>
    public partial class ErgebnisCADOhneAdapter : UserControl
    {
        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="ErgebnisCADOhneAdapter" /> class.
        /// </summary>
        public ErgebnisCADOhneAdapter()
        {
            // Loads the XAML layout; the view has no code-behind logic of its own.
            InitializeComponent();
        }
    }
}
