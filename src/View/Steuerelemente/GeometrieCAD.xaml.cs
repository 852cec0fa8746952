using System.Windows.Controls;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    ///     Interaktionslogik für GeometrieCAD.xaml
    ///     Projektname: IsokorbKST
    ///     Quellcode_ReadOnly/UI/Steuerelemente/GeometrieCAD.xaml.cs
    /// </summary>
    public partial class GeometrieCAD : UserControl
    {
        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="GeometrieCAD" /> class.
        /// </summary>
        public GeometrieCAD()
        {
            // Loads the XAML layout; the control has no further logic here.
            InitializeComponent();
        }
    }
}
