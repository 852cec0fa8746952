// Plain stand-in for the Actipro WPF control suite (Ribbon): compile-level replacement on the nearest WPF controls.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/ribbon", "ActiproSoftware.Windows.Controls.Ribbon")]
[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/ribbon", "ActiproSoftware.Windows.Controls.Ribbon.Controls")]

namespace ActiproSoftware.Windows
{
  /// <summary>Argumente einer geänderten booleschen Eigenschaft.</summary>
  public class BooleanPropertyChangedRoutedEventArgs : RoutedEventArgs
  {
  }
}

namespace ActiproSoftware.Windows.Themes
{
  /// <summary>Namen der Farbschemata.</summary>
  public enum ThemeName { Office2010Black }
}

namespace ActiproSoftware.Windows.Media
{
  internal static class Platzhalter { }
}

namespace ActiproSoftware.Collections.ObjectModel
{
  internal static class Platzhalter { }
}

namespace ActiproSoftware.Products.Ribbon
{
  /// <summary>Namen der anpassbaren Texte des Menübands.</summary>
  public enum SRName
  {
    RibbonStartTabGroupCaption, RibbonOneNoteHeader, QuickAccessToolbarLocationBelowRibbon, RemoveFromQuickAccessToolbar,
    BackstageBackButtonHeader, QuickAccessToolbarBelowRibbonMenuItem, QuickAccessToolbarAboveRibbonMenuItem, AddToQuickAccessToolbarMenuItem
  }

  /// <summary>Anpassbare Texte des Menübands.</summary>
  public static class SR
  {
    private static readonly System.Collections.Generic.Dictionary<string, string> Texte = new System.Collections.Generic.Dictionary<string, string>();
    /// <summary>
    /// Texts are only stored in this dictionary, and nothing in this stub reads them, so the ribbon
    /// shows no custom text. Actipro's SR.SetCustomString replaces the matching built-in text of
    /// its controls.
    /// </summary>
    public static void SetCustomString(string name, string text) { Texte[name] = text; }
  }
}

namespace ActiproSoftware.Windows.Controls.Ribbon
{
  using ActiproSoftware.Windows.Controls.Ribbon.Controls;

  /// <summary>Fenster mit Menüband.</summary>
  public class RibbonWindow : Window
  {
    private string _documentName;
    /// <summary>Name des geöffneten Dokuments; steht im Titel hinter dem Programmnamen.</summary>
    public string DocumentName
    {
      get => _documentName;
      set
      {
        var basis = Title ?? "";
        if (!string.IsNullOrEmpty(_documentName) && basis.EndsWith(" - " + _documentName))
          basis = basis.Substring(0, basis.Length - _documentName.Length - 3);
        _documentName = value;
        Title = string.IsNullOrEmpty(value) ? basis : basis + " - " + value;
      }
    }
  }

  /// <summary>Menüband: oben Schnellzugriff und Registerkarten, das Anwendungsmenü (Backstage) überdeckt die Registerkarten.</summary>
  [ContentProperty(nameof(Tabs))]
  public class Ribbon : ContentControl
  {
    private readonly TabControl _tabControl = new TabControl();
    private readonly ContentControl _menüHost = new ContentControl { Visibility = Visibility.Collapsed };
    private readonly ToolBar _schnellzugriff = new ToolBar();
    private object _applicationMenu;

    public Ribbon()
    {
      var dock = new DockPanel();
      var anwendungsKnopf = new System.Windows.Controls.Button { Content = "Datei" };
      anwendungsKnopf.Click += (s, e) => IsApplicationMenuOpen = !IsApplicationMenuOpen;
      var kopf = new DockPanel();
      DockPanel.SetDock(anwendungsKnopf, Dock.Left);
      kopf.Children.Add(anwendungsKnopf);
      kopf.Children.Add(_schnellzugriff);
      DockPanel.SetDock(kopf, Dock.Top);
      dock.Children.Add(kopf);
      var inhalt = new Grid();
      inhalt.Children.Add(_tabControl);
      inhalt.Children.Add(_menüHost);
      dock.Children.Add(inhalt);
      Content = dock;
      Tabs.CollectionChanged += (s, e) => { _tabControl.Items.Clear(); foreach (var t in Tabs) _tabControl.Items.Add(t); };
      QuickAccessToolBarItems.CollectionChanged += (s, e) => { _schnellzugriff.Items.Clear(); foreach (var b in QuickAccessToolBarItems) _schnellzugriff.Items.Add(b); };
      _tabControl.SelectionChanged += (s, e) =>
      {
        if (e.OriginalSource == _tabControl)
          SelectedTabChanged?.Invoke(this, new TabPropertyChangedRoutedEventArgs());
      };
    }

    /// <summary>Registerkarten.</summary>
    public ObservableCollection<Tab> Tabs { get; } = new ObservableCollection<Tab>();

    /// <summary>Elemente der Schnellzugriffsleiste.</summary>
    public ObservableCollection<UIElement> QuickAccessToolBarItems { get; } = new ObservableCollection<UIElement>();

    /// <summary>Anwendungsmenü (Backstage).</summary>
    public object ApplicationMenu
    {
      get => _applicationMenu;
      set { _applicationMenu = value; _menüHost.Content = value; }
    }

    /// <summary>Ist das Anwendungsmenü geöffnet.</summary>
    public bool IsApplicationMenuOpen
    {
      get => _menüHost.Visibility == Visibility.Visible;
      set
      {
        if (IsApplicationMenuOpen == value) return;
        _menüHost.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        _tabControl.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
        IsApplicationMenuOpenChanged?.Invoke(this, new BooleanPropertyChangedRoutedEventArgs());
      }
    }

    public event EventHandler<BooleanPropertyChangedRoutedEventArgs> IsApplicationMenuOpenChanged;
    public event EventHandler<TabPropertyChangedRoutedEventArgs> SelectedTabChanged;
  }
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
  /// <summary>Argumente eines ausgeführten Menüband-Befehls.</summary>
  public class ExecuteRoutedEventArgs : RoutedEventArgs
  {
    public ExecuteRoutedEventArgs() { }
    public ExecuteRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }
  }

  /// <summary>Argumente eines Registerkartenwechsels.</summary>
  public class TabPropertyChangedRoutedEventArgs : RoutedEventArgs
  {
  }

  /// <summary>Schaltfläche des Menübands; auch als Umschalter (IsChecked).</summary>
  public class Button : System.Windows.Controls.Button
  {
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(nameof(Label), typeof(string), typeof(Button),
      new PropertyMetadata(null, (d, e) => ((Button)d).Content = e.NewValue));
    public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(Button));

    public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
    public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

    /// <summary>Wird beim Ausführen der Schaltfläche ausgelöst.</summary>
    public new event EventHandler<ExecuteRoutedEventArgs> Click;

    protected override void OnClick()
    {
      base.OnClick();
      Click?.Invoke(this, new ExecuteRoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, this));
    }
  }

  /// <summary>Auswahlliste des Menübands.</summary>
  public class ComboBox : System.Windows.Controls.ComboBox { }

  /// <summary>Textfeld des Menübands.</summary>
  public class TextBox : System.Windows.Controls.TextBox { }

  /// <summary>Registerkarte des Menübands.</summary>
  [ContentProperty(nameof(Items))]
  public class Tab : TabItem
  {
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(nameof(Label), typeof(string), typeof(Tab),
      new PropertyMetadata(null, (d, e) => ((Tab)d).Header = e.NewValue));
    public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

    public Tab() { Content = _gruppen; }
    private readonly StackPanel _gruppen = new StackPanel { Orientation = Orientation.Horizontal };
    /// <summary>Gruppen der Registerkarte.</summary>
    public UIElementCollection Items => _gruppen.Children;
  }

  /// <summary>Gruppe einer Registerkarte.</summary>
  public class Group : HeaderedItemsControl
  {
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(nameof(Label), typeof(string), typeof(Group),
      new PropertyMetadata(null, (d, e) => ((Group)d).Header = e.NewValue));
    public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
  }

  /// <summary>Backstage: Registerkarten links, Inhalt rechts.</summary>
  public class Backstage : TabControl
  {
    public Backstage() { TabStripPlacement = Dock.Left; }
  }

  /// <summary>Registerkarte der Backstage.</summary>
  public class BackstageTab : TabItem { }
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
  internal static class Platzhalter { }
}
