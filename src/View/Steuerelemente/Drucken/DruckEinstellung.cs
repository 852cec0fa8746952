/*
 * Empty print-settings class; its constructor holds no state or logic.
 */
using System.Printing;

namespace IsokorbKST.View.Steuerelemente.Drucken
{
    class DruckEinstellung
    {
        public DruckEinstellung()
        {
        }
    }
}
