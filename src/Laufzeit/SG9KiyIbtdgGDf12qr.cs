namespace SG9KiyIbtdgGDf12qr
{
    /// <summary>
    /// Zugriff auf die verborgenen Texte des Programms. Die Texte selbst sind nicht vorhanden: jede Nummer
    /// liefert einen Platzhalter, der allein aus ihr gebildet wird.
    /// </summary>
    internal static class z2jc63fLkugS1X8Q9N
    {
        internal static string tE1kD1vbB(int nummer)
        {
            return ((char)nummer).ToString();
        }
    }
}
