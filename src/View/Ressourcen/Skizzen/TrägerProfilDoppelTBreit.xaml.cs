using System.Windows.Controls;

namespace IsokorbKST.View.Ressourcen.Skizzen
{
    /// <summary>
    /// Interaktionslogik für TrägerProfilDoppelTBreit.xaml: Skizze des Trägerprofils.
    /// </summary>
    public partial class TrägerProfilDoppelTBreit : UserControl
    {
        public TrägerProfilDoppelTBreit()
        {
            InitializeComponent();
        }
    }
}
