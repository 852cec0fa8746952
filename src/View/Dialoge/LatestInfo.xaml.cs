using System;
using System.ComponentModel;
using System.Net;
using System.Windows;

namespace IsokorbKST.View.Dialoge
{
    /// <summary>
    /// Zeigt beim Programmstart die aktuelle Online-Information.
    /// </summary>
    public partial class LatestInfo : Window
    {
        public LatestInfo(string url)
        {
            InitializeComponent();
            Browser.Navigate(new Uri(url));
        }

        /// <summary>
        /// Ist die Seite erreichbar.
        /// </summary>
        public static bool UrlExists(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;

            try
            {
                var anfrage = (HttpWebRequest)WebRequest.Create(url);
                anfrage.Method = "HEAD";
                anfrage.Timeout = 3000;
                using (var antwort = (HttpWebResponse)anfrage.GetResponse())
                    return antwort.StatusCode == HttpStatusCode.OK;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Nach der Information (oder ohne sie) wird das beim Laden verborgene Hauptfenster angezeigt und kommt nach vorn.
        /// </summary>
        public static void OnWindowClosing()
        {
            var hauptfenster = Application.Current?.MainWindow;
            if (hauptfenster == null)
                return;
            hauptfenster.Visibility = Visibility.Visible;
            hauptfenster.Activate();
        }

        private void LatestInfo_OnClosing(object sender, CancelEventArgs e)
        {
            OnWindowClosing();
        }
    }
}
