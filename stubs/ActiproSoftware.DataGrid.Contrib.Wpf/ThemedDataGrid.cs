// Plain stand-in for the Actipro WPF control suite (DataGrid): compile-level replacement on the WPF DataGrid.
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/datagrid", "ActiproSoftware.Windows.Controls.DataGrid")]

namespace ActiproSoftware.Windows.Controls.DataGrid
{
  /// <summary>Tabelle im Farbschema des Programms.</summary>
  public class ThemedDataGrid : System.Windows.Controls.DataGrid
  {
  }
}
