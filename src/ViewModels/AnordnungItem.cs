/*
 * Holds one entry for a list view: its position, its label, a picture found by a relative path
 * built from a profile prefix and the label, and a background that alternates with the position.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IsokorbKST.ViewModels
{
    public class AnordnungItem
    {
        public int Index { get; set; }

        public string Bezeichnung { get; set; }

        public BitmapImage Bild { get; set; }

        public Brush Background
        {
            get
            {
                // Even positions give white and odd ones light grey; each read creates a new grey
                // brush.
                if ((Index % 2) == 0)
                {
                    return Brushes.White;
                }
                return new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            }
        }
        public AnordnungItem(string bezeichnung, string profil, int index)
        {
            Index = index;
            Bezeichnung = bezeichnung;
            Bild = GetPicture(bezeichnung, profil);
        }

        private BitmapImage GetPicture(string bezeichnung, string profil)
        {
            var bezeichnungModifiziert = bezeichnung.Replace("|", "I");
            // Example: label "2|1" with profil "IF_" gives the path images\IF_2I1.png.
            var pictureStr = @"images\" + profil + bezeichnungModifiziert;

            string relativerPfad = $"{pictureStr}.png";
            // Any exception while building the URI or the image is caught, so Bild becomes null
            // instead of the constructor failing.
            try
            {
                // Erstellen Sie das Uri-Objekt und verwenden Sie UriKind.Relative für den relativen Pfad.
                Uri resourceUri = new Uri(relativerPfad, UriKind.Relative);

                return new BitmapImage(resourceUri);
            }
            catch (Exception)
            {
                return default; // return null
            }
        }
    }
}
