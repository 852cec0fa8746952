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
      _ordner = ConfigurationManager.AppSettings["SASClientOrdner"];
      if (string.IsNullOrEmpty(_ordner)) _ordner = Path.GetTempPath();
    }

    /// <summary>Der Ordner, in den hochgeladen wird.</summary>
    private readonly string _ordner;

    /// <summary>Speichert die Daten unter ihrem Namen.</summary>
    public void UploadData(string name, byte[] daten)
    {
      Directory.CreateDirectory(_ordner);
      File.WriteAllBytes(Path.Combine(_ordner, name), daten);
    }
  }
}
