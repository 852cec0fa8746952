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
    public class Support : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        
        #pragma warning disable 1591
        
        internal System.Windows.Controls.DockPanel SupportDockPanel;
        
        internal Cadida.Support.WPF.SupportControl SupportControl1;
        
        #pragma warning restore 1591
        
        private bool _contentLoaded;
        
        /// <summary>
        /// Support
        /// </summary>
        public Support()
        {
            this.InitializeComponent();
            
            string _emailEmpfaenger = Properties.Settings.Default.SupportEmailAdresse;
            string _emailcc = Properties.Settings.Default.SupportCCEmailAdresse;

            SupportControl1.Email = _emailEmpfaenger;
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/IsokorbKST;component/view/modelle/support.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\View\Modelle\Support.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
            this.SupportDockPanel = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 2:
            this.SupportControl1 = ((Cadida.Support.WPF.SupportControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
