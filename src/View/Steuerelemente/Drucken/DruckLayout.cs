/*
 * Describes a printed page as a size plus four margins. Length strings with units are parsed once
 * in the constructor, and ColumnWidth derives the usable width from the stored values. The two
 * shared presets differ only in page width.
 */
using System.Windows;

namespace IsokorbKST.View.Steuerelemente.Drucken
{
    public class DruckLayout
    {
        private Size _Size;
        private Thickness _Margin;

        /// <summary>
        /// A3 is landscape (420 wide, 297 high), while A4 is portrait; both use 19mm left/right and
        /// 5mm top/bottom margins.
        /// </summary>
        public static readonly DruckLayout A3 = new DruckLayout("420mm", "297mm", "19mm", "5mm");
        public static readonly DruckLayout A4 = new DruckLayout("210mm", "297mm", "19mm", "5mm");

        /// <summary>
        /// The single side value is passed to both left and right, and likewise to top and bottom.
        /// </summary>
        public DruckLayout(string w, string h, string leftright, string topbottom)
            : this(w, h, leftright, topbottom, leftright, topbottom)
        {

        }


        public DruckLayout(string w, string h, string left, string top, string right, string bottom)
        {
            LengthConverter converter = new LengthConverter();

            // Seiten-Größe
            double W = (double)converter.ConvertFromInvariantString(w);
            double H = (double)converter.ConvertFromInvariantString(h);

            //  Margins
            double left2 = (double)converter.ConvertFromInvariantString(left);
            double top2 = (double)converter.ConvertFromInvariantString(top);
            double right2 = (double)converter.ConvertFromInvariantString(right);
            double bottom2 = (double)converter.ConvertFromInvariantString(bottom);

            _Size = new Size(W, H);
            _Margin = new Thickness(left2, top2, right2, bottom2);
        }


        public Thickness Margin
        {
            get
            {
                return this._Margin;
            }
            set
            {
                this._Margin = value;
            }
        }


        public Size Size
        {
            get
            {
                return this._Size;
            }
        }


        /// <summary>
        /// Gibt die Breite der Spalte in der Mitte zurück.<br></br>
        /// Das ist die Seitenbreite minus dem linken und rechten Rand.
        /// </summary>
        public double ColumnWidth
        {
            get
            {
                // For A4 this is the page width minus 38mm, in the converter's units.
                return this.Size.Width - this.Margin.Left - this.Margin.Right;
            }
        }
    }
}
