namespace IsokorbKST.View.Steuerelemente
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Cadida.Support.WPF;
    
    
    /// <summary>
    /// Support
    /// </summary>
    public partial class Support : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// Support
        /// </summary>
        public Support()
        {
            this.InitializeComponent();
            
            // This runs after InitializeComponent because SupportControl1 is created there and is
            // null before it.
            SupportControl1.Email = Properties.Settings.Default.SupportEmailAdresse;
        }
    }
}
