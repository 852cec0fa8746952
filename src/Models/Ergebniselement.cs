namespace IsokorbKST.Models
{
  /// <summary>
  /// Ein Element der Ergebnisliste des Models.
  /// </summary>
  public class Ergebniselement
  {
  }
}
