namespace IsokorbKST.View.Steuerelemente.Drucken
{
    /// <summary>
    /// Art des gedruckten Dokuments.
    /// </summary>
    public enum DruckDokumentArt
    {
        Allgemein,
        Stueckliste
    }

    /// <summary>
    /// Welche Positionen gedruckt werden; die Reihenfolge ist die der Auswahlliste im Druckdialog.
    /// </summary>
    public enum DruckPositionenArt
    {
        AktuellePosition = 0,
        AllePosition = 1,
        NurSelektiertePositionen = 2
    }
}
