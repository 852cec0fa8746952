/*
 * User control whose constructor only loads its XAML markup; all content and layout come from that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using Sollavex.Gemeinsam.Allgemein;
using Ixlavio.Calculation.Isokorb.KST.Allgemein;

namespace IsokorbKST.View.Steuerelemente.KSTTypen
{
    /// <summary>
    /// Interaction logic for __QZ__.xaml
    /// </summary>
    public partial class __QZ__ : UserControl
    {
        public __QZ__()
        {
            this.InitializeComponent();
        }
    }
}
