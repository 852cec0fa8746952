namespace IsokorbKST.Models
{
  /// <summary>
  /// Einstellungen der Anwendung, die nicht zu einer Position gehören.
  /// </summary>
  public class ApplikationsModel
  {
    /// <summary>
    /// Soll die Schweißnaht der Stirnplatte angezeigt werden.
    /// </summary>
    public bool ZeigeSchweißnaht { get; private set; } = Properties.Settings.Default.StirnplatteSchweißnaht;

    /// <summary>
    /// Setzt, ob die Schweißnaht angezeigt wird, und merkt es in den Einstellungen.
    /// </summary>
    public void SetzeZeigeSchweißnaht(bool zeigeSchweißnaht)
    {
      ZeigeSchweißnaht = zeigeSchweißnaht;
      Properties.Settings.Default.StirnplatteSchweißnaht = zeigeSchweißnaht;
    }
  }
}
