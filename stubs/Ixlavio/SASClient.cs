// Working replacement for the upload client (Ixlavio.Global.BlobSASClient): stores each upload under its name in a local folder.
// The folder comes from the appSettings key "SASClientOrdner" (default: the temp folder); no remote address is called.
using System.Configuration;
using System.IO;

namespace Ixlavio.Global.BlobSASClient
{
  /// <summary>Legt hochgeladene Daten als Dateien ab.</summary>
  public class SASClient
  {
    public SASClient(string konto, string behälter, string zugang)
    {
      Ordner = ConfigurationManager.AppSettings["SASClientOrdner"];
      if (string.IsNullOrEmpty(Ordner)) Ordner = Path.GetTempPath();
    }

    /// <summary>Der Ordner, in den hochgeladen wird.</summary>
    public string Ordner { get; }

    /// <summary>Speichert die Daten unter ihrem Namen.</summary>
    /// <returns>Der Pfad der abgelegten Datei.</returns>
    public string UploadData(string name, byte[] daten)
    {
      Directory.CreateDirectory(Ordner);
      var pfad = Path.Combine(Ordner, name);
      File.WriteAllBytes(pfad, daten);
      return pfad;
    }
  }
}
