// Plain stand-in for the maker's report renderer (Sollavex.Druck.Reports): XAML template plus values and tables to an XPS document.
// Values stand in the template as [Name], translated texts as [loc:Key]; each DataTable is appended as a table.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;

namespace Sollavex.Druck.Reports
{
  /// <summary>Daten eines Berichtsabschnitts.</summary>
  public class ReportData
  {
    public Dictionary<string, object> ReportDocumentValues { get; } = new Dictionary<string, object>();
    public Dictionary<string, string> ReportDocumentLocValues { get; } = new Dictionary<string, string>();
    public List<DataTable> DataTables { get; } = new List<DataTable>();
  }

  public class ImageEventArgs : EventArgs
  {
    public ImageEventArgs(ReportDocument dokument, Image bild) { ReportDocument = dokument; Image = bild; }
    public ReportDocument ReportDocument { get; }
    public Image Image { get; }
  }

  public class ImageErrorEventArgs : EventArgs
  {
    public bool Handled { get; set; }
  }

  public class ViewboxEventArgs : EventArgs
  {
    public ViewboxEventArgs(ReportDocument dokument, Viewbox box) { ReportDocument = dokument; Viewbox = box; }
    public ReportDocument ReportDocument { get; }
    public Viewbox Viewbox { get; }
  }

  public class ViewboxErrorEventArgs : EventArgs
  {
    public bool Handled { get; set; }
  }

  /// <summary>Bericht aus einer XAML-Vorlage (FlowDocument).</summary>
  public class ReportDocument
  {
    private static readonly Regex LocSchlüssel = new Regex(@"\[loc:([^\]]+)\]");
    private static readonly Regex Wert = new Regex(@"\[([^\]:]+)\]");

    public string XamlData { get; set; }
    public string XamlImagePath { get; set; }
    public ReportData CurrentData { get; private set; }

    public event EventHandler<ImageEventArgs> ImageProcessing;
    public event EventHandler<ImageErrorEventArgs> ImageError;
    public event EventHandler<ViewboxEventArgs> ViewboxProcessing;
    public event EventHandler<ViewboxErrorEventArgs> ViewboxError;

    /// <summary>Die Übersetzungsschlüssel der Vorlage.</summary>
    public List<string> GetLocKeysList() => LocSchlüssel.Matches(XamlData ?? "").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();

    public XpsDocument CreateXpsDocument(ReportData daten) => CreateXpsDocument(new[] { daten });

    public XpsDocument CreateXpsDocument(IEnumerable<ReportData> datenListe)
    {
      var gesamt = new FlowDocument();
      foreach (var daten in datenListe)
      {
        CurrentData = daten;
        var abschnitt = Fülle(daten);
        var blöcke = abschnitt.Blocks.ToList();
        if (gesamt.Blocks.Count > 0 && blöcke.Count > 0) blöcke[0].BreakPageBefore = true;
        foreach (var block in blöcke) { abschnitt.Blocks.Remove(block); gesamt.Blocks.Add(block); }
      }

      var uri = new Uri("pack://bericht" + Guid.NewGuid().ToString("N") + ".xps");
      var paket = Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);
      PackageStore.AddPackage(uri, paket);
      var xps = new XpsDocument(paket, CompressionOption.Normal, uri.AbsoluteUri);
      XpsDocument.CreateXpsDocumentWriter(xps).Write(((IDocumentPaginatorSource)gesamt).DocumentPaginator);
      return xps;
    }

    private FlowDocument Fülle(ReportData daten)
    {
      var text = LocSchlüssel.Replace(XamlData ?? "", m => Escape(daten.ReportDocumentLocValues.TryGetValue(m.Groups[1].Value, out var t) ? t : m.Groups[1].Value));
      text = Wert.Replace(text, m => daten.ReportDocumentValues.TryGetValue(m.Groups[1].Value, out var w) ? Escape(Convert.ToString(w)) : m.Value);
      var dokument = XamlReader.Parse(text) as FlowDocument ?? new FlowDocument();

      foreach (var element in Alle(dokument).ToList())
      {
        if (element is Image bild)
        {
          try { ImageProcessing?.Invoke(this, new ImageEventArgs(this, bild)); }
          catch (Exception) { var e = new ImageErrorEventArgs(); ImageError?.Invoke(this, e); if (!e.Handled) throw; }
        }
        else if (element is Viewbox box)
        {
          try { ViewboxProcessing?.Invoke(this, new ViewboxEventArgs(this, box)); }
          catch (Exception) { var e = new ViewboxErrorEventArgs(); ViewboxError?.Invoke(this, e); if (!e.Handled) throw; }
        }
      }

      foreach (var tabelle in daten.DataTables.Where(t => t.Columns.Count > 0))
        dokument.Blocks.Add(Tabelle(tabelle));
      return dokument;
    }

    private static string Escape(string text) => System.Security.SecurityElement.Escape(text ?? "");

    private static IEnumerable<DependencyObject> Alle(DependencyObject element)
    {
      yield return element;
      foreach (var kind in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
        foreach (var e in Alle(kind)) yield return e;
    }

    private static Table Tabelle(DataTable daten)
    {
      var tabelle = new Table { CellSpacing = 0 };
      foreach (DataColumn _ in daten.Columns) tabelle.Columns.Add(new TableColumn());
      var gruppe = new TableRowGroup();
      var kopf = new TableRow { FontWeight = FontWeights.Bold };
      foreach (DataColumn spalte in daten.Columns) kopf.Cells.Add(new TableCell(new Paragraph(new Run(spalte.ColumnName))));
      gruppe.Rows.Add(kopf);
      foreach (DataRow zeile in daten.Rows)
      {
        var reihe = new TableRow();
        foreach (var wert in zeile.ItemArray) reihe.Cells.Add(new TableCell(new Paragraph(new Run(Convert.ToString(wert)))));
        gruppe.Rows.Add(reihe);
      }
      tabelle.RowGroups.Add(gruppe);
      return tabelle;
    }
  }
}
