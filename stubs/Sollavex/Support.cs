// Plain stand-in for the maker's support page (Cadida.Support.WPF in Sollavex.Support.WPF).
using System.Windows.Controls;

namespace Cadida.Support.WPF
{
  /// <summary>Supportseite: zeigt die Adresse, an die Anfragen gehen.</summary>
  public class SupportControl : UserControl
  {
    private readonly TextBlock _adresse = new TextBlock();

    public SupportControl() { Content = _adresse; }

    public string Email
    {
      get => _adresse.Text;
      set => _adresse.Text = value;
    }
  }
}
