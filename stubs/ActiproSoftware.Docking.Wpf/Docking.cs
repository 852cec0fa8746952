// Plain stand-in for the Actipro WPF control suite (Docking): compile-level replacement on the nearest WPF controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/docking", "ActiproSoftware.Windows.Controls.Docking")]

namespace ActiproSoftware.Windows.Controls.Docking
{
  /// <summary>Art des Kontextmenüs eines Andockfensters.</summary>
  public enum DockingMenuKind { Document, TabContextMenu }

  /// <summary>Argumente eines Andockfenster-Ereignisses.</summary>
  public class DockingWindowEventArgs : RoutedEventArgs
  {
    public DockingWindowEventArgs(DockingWindow window) { Window = window; }
    public DockingWindow Window { get; }
  }

  /// <summary>Argumente beim Öffnen eines Andockfenster-Menüs.</summary>
  public class DockingMenuEventArgs : RoutedEventArgs
  {
    public DockingMenuEventArgs(DockingMenuKind kind, ContextMenu menu) { Kind = kind; Menu = menu; }
    public DockingMenuKind Kind { get; }
    public ContextMenu Menu { get; }
  }

  /// <summary>Andockbereich; der Hauptbereich ist der <see cref="DockSite.PrimaryDockHost"/>.</summary>
  public class DockHost
  {
  }

  /// <summary>Fläche, die die Andockfenster trägt.</summary>
  public class DockSite : ContentControl
  {
    /// <summary>Der Hauptandockbereich.</summary>
    public DockHost PrimaryDockHost { get; } = new DockHost();

    public event EventHandler<DockingWindowEventArgs> WindowActivated;
    public event EventHandler<DockingMenuEventArgs> MenuOpening;

    /// <summary>Alle Andockfenster dieser Fläche.</summary>
    private IEnumerable<DockingWindow> Fenster => Sammle(Content as DependencyObject);

    private static IEnumerable<DockingWindow> Sammle(DependencyObject element)
    {
      if (element == null) yield break;
      if (element is DockingWindow fenster) yield return fenster;
      foreach (var kind in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
        foreach (var f in Sammle(kind)) yield return f;
    }

    internal void MeldeAktiviert(DockingWindow fenster) => WindowActivated?.Invoke(this, new DockingWindowEventArgs(fenster));

    internal void MeldeMenü(DockingMenuEventArgs e) => MenuOpening?.Invoke(this, e);

    /// <summary>Schreibt, welche benannten Andockfenster offen sind und welches gewählt ist, als XML.</summary>
    public string SaveLayoutToXmlString()
    {
      // Only the name, open state and tab selection of each named window are written, and unnamed
      // windows are left out. Actipro's DockSite layout also records where windows are docked and
      // their sizes.
      return new XElement("Layout", Fenster.Where(f => !string.IsNullOrEmpty(f.Name)).Select(f =>
        new XElement("Fenster", new XAttribute("Name", f.Name), new XAttribute("Offen", f.IsOpen), new XAttribute("Aktiv", f.IstGewählt)))).ToString();
    }

    /// <summary>Stellt die mit <see cref="SaveLayoutToXmlString"/> geschriebene Anordnung wieder her.</summary>
    public void LoadLayoutFromXmlString(string xml)
    {
      var fenster = Fenster.Where(f => !string.IsNullOrEmpty(f.Name)).ToDictionary(f => f.Name);
      foreach (var e in XElement.Parse(xml).Elements("Fenster"))
      {
        if (!fenster.TryGetValue((string)e.Attribute("Name") ?? "", out var f)) continue;
        f.IsOpen = (bool?)e.Attribute("Offen") ?? true;
        if ((bool?)e.Attribute("Aktiv") == true) f.Wähle();
      }
    }

    /// <summary>Ordnet alle Teilbereiche neu an.</summary>
    public void RefreshSlotsSizesAllSplitContainer()
    {
      InvalidateMeasure();
      UpdateLayout();
    }
  }

  /// <summary>Teilt seine Kinder waagrecht oder senkrecht auf.</summary>
  public class SplitContainer : UniformGrid
  {
    /// <summary>
    /// Children get equal shares of a UniformGrid here and cannot be resized. Actipro's
    /// SplitContainer puts splitters between its slots so the user can drag them.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(SplitContainer),
      new PropertyMetadata(Orientation.Horizontal, (d, e) => ((SplitContainer)d).Ordne()));

    public SplitContainer() { Ordne(); }

    public Orientation Orientation { get => (Orientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }

    private void Ordne()
    {
      Rows = Orientation == Orientation.Horizontal ? 1 : 0;
      Columns = Orientation == Orientation.Vertical ? 1 : 0;
    }
  }

  /// <summary>Zeigt seine Andockfenster als Registerkarten.</summary>
  public class ToolWindowContainer : TabControl
  {
    public ToolWindowContainer()
    {
      SelectionChanged += (s, e) =>
      {
        if (e.OriginalSource == this && SelectedItem is DockingWindow f) f.DockSite?.MeldeAktiviert(f);
      };
      ContextMenuOpening += (s, e) =>
      {
        var menü = new ContextMenu();
        var args = new DockingMenuEventArgs(DockingMenuKind.TabContextMenu, menü);
        (SelectedItem as DockingWindow)?.DockSite?.MeldeMenü(args);
        e.Handled = args.Handled;
      };
    }

    protected override bool IsItemItsOwnContainerOverride(object item) => item is TabItem;

    protected override DependencyObject GetContainerForItemOverride() => new TabItem();

    protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
    {
      base.PrepareContainerForItemOverride(element, item);
      if (element is TabItem reiter && item is DockingWindow fenster)
      {
        reiter.SetBinding(HeaderedContentControl.HeaderProperty, new System.Windows.Data.Binding(nameof(DockingWindow.Title)) { Source = fenster });
        reiter.SetBinding(VisibilityProperty, new System.Windows.Data.Binding(nameof(Visibility)) { Source = fenster });
      }
    }
  }

  /// <summary>Andockfenster mit Titel; kann geöffnet, geschlossen und aktiviert werden.</summary>
  public class DockingWindow : ContentControl
  {
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(DockingWindow));

    public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

    /// <summary>Ist das Fenster offen (sichtbar).</summary>
    public bool IsOpen
    {
      get => Visibility == Visibility.Visible;
      set => Visibility = value ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>Die Fläche, zu der das Fenster gehört.</summary>
    public DockSite DockSite
    {
      get
      {
        DependencyObject element = this;
        while (element != null && !(element is DockSite))
          element = LogicalTreeHelper.GetParent(element) ?? System.Windows.Media.VisualTreeHelper.GetParent(element);
        return element as DockSite;
      }
    }

    /// <summary>Der Andockbereich, in dem das Fenster steht.</summary>
    public DockHost DockHost => DockSite?.PrimaryDockHost;

    internal bool IstGewählt => Behälter?.SelectedItem == this;

    private ToolWindowContainer Behälter => LogicalTreeHelper.GetParent(this) as ToolWindowContainer ?? ItemsControl.ItemsControlFromItemContainer(Parent as DependencyObject) as ToolWindowContainer;

    internal void Wähle()
    {
      var behälter = Behälter;
      if (behälter != null) behälter.SelectedItem = this;
    }

    /// <summary>Öffnet das Fenster, wählt seine Registerkarte und meldet es als aktiviert.</summary>
    public void Activate()
    {
      IsOpen = true;
      Wähle();
      Focus();
      DockSite?.MeldeAktiviert(this);
    }
  }

  /// <summary>Werkzeugfenster.</summary>
  public class ToolWindow : DockingWindow
  {
  }
}
