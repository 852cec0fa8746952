/*
 * These tests build an Umgebung, which prepares the static settings, creates a Model with a new
 * project and attaches the view models as the main window does. Each test then changes inputs
 * through a view model or a Model setter. It checks that the value lands in the current position,
 * KSTObject, inside Projekt, and that results, change notifications and derived lists come back.
 * The position-list tests rely on Model setters always writing to whichever position is current at
 * that moment.
 */
using System;
using System.Data;
using System.Linq;
using IsokorbKST.Models;
using IsokorbKST.Models.Einheiten;
using IsokorbKST.ViewModels;
using Xunit;

namespace IsokorbKST.Tests
{
  /// <summary>Die Eingaben einer Position, ihre Ergebnisse und die Positionsverwaltung, wie das Hauptfenster sie verbindet.</summary>
  public class ModelTests
  {
    [Fact]
    public void NeuesProjektHatEinePositionAusDerVorlage()
    {
      var u = new Umgebung();
      // A second position is added first, so the single position asserted afterwards shows that
      // ErstelleNeuesProjekt replaces the whole list.
      u.Model.SetzeNeuePosition("Pos 2");
      var gemeldet = new System.Collections.Generic.List<string>();
      // The handler is attached only after setup, so it records only the notifications raised by
      // ErstelleNeuesProjekt.
      u.Stirnplatte.PropertyChanged += (s, e) => gemeldet.Add(e.PropertyName);

      u.Model.ErstelleNeuesProjekt();

      Assert.Single(u.Model.Projekt);
      Assert.Same(u.Model.KSTObject, u.Model.Projekt[0]);
      // The project GUID is taken from the template loaded into the static Einstellungen.
      Assert.Equal(Projekt.Einstellungen.Projekt.ProjektGUID, u.Model.ProjektGUID);
      // Die Stirnplattenansicht erfährt von der Materialliste der neuen Position.
      Assert.Same(u.Model.KSTObject.ItemPlMatIdList, u.Stirnplatte.MaterialListe);
      Assert.Contains(nameof(StirnplatteViewModel.MaterialListe), gemeldet);
    }

    [Fact]
    public void EingabenDerViewModelsErreichenDiePositionUndIhreErgebnisse()
    {
      var u = new Umgebung();
      // With no loads entered, load case 1 passes its check.
      Assert.True(u.Model.NachweisLf1Ok);

      // ListenTräeger is switched on before the name is set, so "HEA 200" is looked up as a list
      // profile and its height of 190 is written to both the position and the view model.
      u.Träger.ListenTräeger = true;
      u.Träger.TrägerName = "HEA 200";
      u.Stirnplatte.DickeStirnplatte = 30;
      u.Einwirkungen.MomentYLastfall1 = 500;

      var position = u.Model.KSTObject;
      Assert.Equal(190, position.ItemTraegerHoehe);
      Assert.Equal(190, u.Träger.HöheTräger);
      Assert.Equal(30, position.ItemStPlDicke);
      Assert.Equal(500, position.ItemLoadLf1My);
      // A moment of 500 makes load case 1 fail, which shows in the first entry of the first result
      // list, while load case 2 keeps its passing check.
      Assert.False(u.Model.NachweisLf1Ok);
      Assert.False(position.GetAnschlussErgLf1Liste()[0][0].NachweisMod_OK);
      Assert.True(u.Model.NachweisLf2Ok);
    }

    [Fact]
    public void TrägerformBestimmtTypUndRelevanteMaße()
    {
      var u = new Umgebung();
      // With a non-list girder, the shape string alone decides the type and which dimensions
      // apply.
      u.Träger.ListenTräeger = false;

      // "UPE_D" yields type "UPE", marks the U dimensions as relevant and the TW dimensions as
      // not.
      u.Träger.Trägerform = "UPE_D";

      Assert.Equal("UPE", u.Träger.TrägerTyp);
      Assert.Same(u.Model.KSTObject.ItemTraegerTypList, u.Träger.TrägerTypListe);
      Assert.True(u.Träger.U_Relevant);
      Assert.False(u.Träger.TW_Relevant);
    }

    [Fact]
    public void PositionenHinzufügenWechselnUndLöschen()
    {
      var u = new Umgebung();
      // After SetzeNeuePosition the new position is current, so 10 stays with index 0 and 20 goes
      // to index 1.
      u.Model.SetzeMomentYLastfall1(10);
      u.Model.SetzeNeuePosition("Pos 2");
      u.Model.SetzeMomentYLastfall1(20);
      Assert.Equal(2, u.Model.Projekt.Count);

      u.Model.SetzeIndexAktuellePosition(0);
      // Switching back to index 0 pushes that position's stored moment into the Einwirkungen view
      // model.
      Assert.Equal(10, u.Einwirkungen.MomentYLastfall1);

      // Deleting removes the current position, index 0, which leaves "Pos 2" as the only entry.
      u.Model.SetzePositionLöschen(true);
      Assert.Single(u.Model.Projekt);
      Assert.Equal("Pos 2", u.Model.Projekt[0].ItemPosName);
    }

    [Fact]
    public void EinheitensystemGiltFürAllePositionenUndBeschriftungen()
    {
      var u = new Umgebung();
      u.Model.SetzeNeuePosition("Pos 2");
      // The view model wraps the model's shared unit model, so its labels follow later changes.
      var einheiten = new EinheitenViewModel(u.Model.EinheitenModel);
      // Index 0, set in Bereite, gives metric labels.
      Assert.Equal(new[] { "unitMillimeter", "unitKilonewton", "unitKilonewtonmeter" },
        new[] { einheiten.Laenge.Content, einheiten.Kraft.Content, einheiten.Moment.Content });

      // Index 1 switches every position to imperial, including the one that is not current.
      u.Optionen.EinheitenSystemIndex = 1;

      Assert.All(u.Model.Projekt, p => Assert.Equal("imperial", p.ProjectEinheit));
      Assert.Equal("unitKipsFeet", einheiten.Moment.Content);
    }

    [Fact]
    public void ProjektortSetztKulturAllerPositionen()
    {
      var u = new Umgebung();
      u.Model.SetzeNeuePosition("Pos 2");

      // The location string sets the same culture on every position.
      u.Projekt.ProjektOrt = "Italien";

      Assert.All(u.Model.Projekt, p => Assert.Equal("it-IT", p.Kultur));
    }

    [Fact]
    public void CadZeichnetFürBereicheUndAusdruck()
    {
      var u = new Umgebung();
      u.Cad.IstCADInitialisiert = true;

      // Without an explicit view the girder window is drawn from the front, recorded as
      // "Träger:Vorn".
      u.Cad.ZeichneNeu(CADViewModel.FensternameTräger);
      Assert.Equal("Träger:Vorn", u.Model.KSTObject.LetzteZeichnung);

      u.Cad.ZeichneNeu(CADViewModel.FensternameAusdruck, CADViewModel.SeitenAnsicht.Oben, null);
      Assert.Equal("Ausdruck:Oben", u.Model.KSTObject.LetzteZeichnung);

      var gemeldet = new System.Collections.Generic.List<string>();
      u.Cad.PropertyChanged += (s, e) => gemeldet.Add(e.PropertyName);
      // Changing the active view notifies both the newly active flag and the flag of the previous
      // view.
      u.Cad.AktiveAnsicht = CADViewModel.SeitenAnsicht.Oben;
      Assert.Contains(nameof(CADViewModel.AnsichtObenAktive), gemeldet);
      Assert.Contains(nameof(CADViewModel.AnsichtVornAktive), gemeldet);
    }

    [Fact]
    public void StücklisteZähltJedePositionUndSummiertMitAnzahl()
    {
      var u = new Umgebung();
      var kultur = System.Globalization.CultureInfo.InvariantCulture;
      // In a manual connection with a count of 3, the sums multiply each part by the count: one
      // ZST and one QST give 3 each, and two DZST give 6.
      u.Model.SetzeIstAnschlussManuell(true);
      u.Model.SetzePositionsAnzahl(3);

      var summen = u.Projekt.StücklisteSummenTabelle(kultur);

      // Column 1 holds the part name and column 2 the summed quantity.
      var zeilen = summen.Rows.Cast<DataRow>().ToDictionary(r => (string)r[1], r => (int)r[2]);
      Assert.Equal(3, zeilen["KST-ZST M16"]);
      Assert.Equal(3, zeilen["KST-QST M16"]);
      Assert.Equal(6, zeilen["VST-DZST 20/30C"]);

      // Wie aus einer Projektdatei geöffnet: von der zweiten Position ist noch kein Ergebnis gelesen.
      u.Model.SetzeNeuePosition("Pos B");
      u.Model.SetzeMomentYLastfall1(40);
      u.Model.SetzeQuerkraftZLastfall1(60);
      // After the round trip, no results have been read yet for the reopened positions.
      var neu = u.SpeichereUndÖffne();

      var liste = neu.Projekt.StücklisteTabelle(kultur).Rows.Cast<DataRow>().ToList();
      neu.Model.Projekt.ToList().ForEach(p => p.GetAnschlussErgLf1Liste());
      var nachErgebnis = neu.Projekt.StücklisteTabelle(kultur).Rows.Cast<DataRow>().ToList();

      // Header rows are those with a non-empty Position, one for each position in project order
      // and with an empty Anzahl.
      var köpfe = liste.Where(r => (string)r["Position"] != "").ToList();
      Assert.Equal(neu.Model.Projekt.Select(p => p.ItemPosName), köpfe.Select(r => (string)r["Position"]));
      Assert.All(köpfe, r => Assert.Equal(DBNull.Value, r["Anzahl"]));
      // The list must not change once results are computed, so it does not depend on results
      // already having been read.
      Assert.Equal(nachErgebnis.Select(r => string.Join("|", r.ItemArray)), liste.Select(r => string.Join("|", r.ItemArray)));
    }
  }
}
