/*
 * Code-behind for the Stirnplatte docking tool window, whose constructor does nothing beyond
 * loading its XAML-defined content through InitializeComponent.
 */
using ActiproSoftware.Windows.Controls.Docking;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace IsokorbKST.View.Andockfenster
{
    /// <summary>
    /// Interaction logic for Stirnplatte.xaml
    /// </summary>
    public partial class Stirnplatte : ToolWindow
    {
        
        public Stirnplatte()
        {
            
            InitializeComponent();
        }
    }
}
