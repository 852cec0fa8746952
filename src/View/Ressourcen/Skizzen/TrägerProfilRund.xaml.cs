using System.Windows.Controls;

namespace IsokorbKST.View.Ressourcen.Skizzen
{
    /// <summary>
    /// Interaktionslogik für TrägerProfilRund.xaml: Skizze des Trägerprofils.
    /// </summary>
    public partial class TrägerProfilRund : UserControl
    {
        public TrägerProfilRund()
        {
            InitializeComponent();
        }
    }
}
