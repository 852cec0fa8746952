namespace IsokorbKST.ViewModels
{
    /// <summary>
    /// Schlüssel von Texten und Spalten, die mehrere Teile des Programms verwenden.
    /// </summary>
    public static class Strings
    {
        public const string Bemerkung = "Bemerkung";
        public const string Bemessungsmodell = "Bemessungsmodell";
    }
}
