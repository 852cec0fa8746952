using System.Windows.Controls;

namespace IsokorbKST.View.Ressourcen.Skizzen
{
    /// <summary>
    /// Interaktionslogik für TrägerProfilQuadratisch.xaml: Skizze des Trägerprofils.
    /// </summary>
    public partial class TrägerProfilQuadratisch : UserControl
    {
        public TrägerProfilQuadratisch()
        {
            InitializeComponent();
        }
    }
}
