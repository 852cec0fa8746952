/*
 * Code-behind for the program info control; on creation it calls IniAnalytics.Start with the
 * control's assembly and then loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaction logic for ProgrammInfo.xaml
    /// </summary>
    public partial class ProgrammInfo
    {
        public ProgrammInfo()
        {
            IniAnalytics.Start(this.GetType().Assembly, false);
            InitializeComponent();
        }
    }
}
