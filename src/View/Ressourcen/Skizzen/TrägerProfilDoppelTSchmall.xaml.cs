using System.Windows.Controls;

namespace IsokorbKST.View.Ressourcen.Skizzen
{
    /// <summary>
    /// Interaktionslogik für TrägerProfilDoppelTSchmall.xaml: Skizze des Trägerprofils.
    /// </summary>
    public partial class TrägerProfilDoppelTSchmall : UserControl
    {
        public TrägerProfilDoppelTSchmall()
        {
            InitializeComponent();
        }
    }
}
