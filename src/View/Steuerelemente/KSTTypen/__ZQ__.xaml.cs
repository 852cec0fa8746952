/*
 * WPF user control whose content is defined entirely in XAML.
 */
using System.Windows.Controls;

namespace IsokorbKST.View.Steuerelemente.KSTTypen;

public partial class __ZQ__ : UserControl
{
    public __ZQ__()
    {
        // Builds the XAML-defined content; without it the control stays empty.
        InitializeComponent();
    }
}
