using System.IO;
using System.Linq;
using IsokorbKST.Models;
using IsokorbKST.Projekt;
using Xunit;

namespace IsokorbKST.Tests
{
  public class ModelTests
  {
    [Fact]
    public void NeuesModelStartetAusDerVorlage()
    {
      Umgebung.Bereite();
      var model = new Model();
      model.ErstelleNeuesProjekt();
      Assert.Single(model.Projekt);
    }
  }
}
