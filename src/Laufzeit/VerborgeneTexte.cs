namespace Laufzeit
{
    /// <summary>
    /// Zugriff auf die verborgenen Texte des Programms. Die Texte selbst sind nicht vorhanden: jede Nummer
    /// liefert einen Platzhalter, der allein aus ihr gebildet wird.
    /// </summary>
    internal static class VerborgeneTexte
    {
        internal static string Text(int nummer)
        {
            return ((char)nummer).ToString();
        }
    }
}
