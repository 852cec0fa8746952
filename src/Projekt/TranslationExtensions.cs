/*
 * Resolves display texts for the user interface from resource tables, either through direct calls
 * or through XAML markup extensions that bind to translator singletons. KSTÜbersetzer uses the key
 * prefix to decide whether a key goes to the norm resources or to the language lookup in
 * Lokalisation, and wraps that choice in two variants that turn any exception into a fallback
 * text. Each translator class has one static instance, keeps its lookup culture in a static field
 * and exposes a string indexer; each markup extension builds a one-way binding to that indexer
 * with its key as the argument. Setting KulturDesc replaces the culture and raises PropertyChanged
 * with a null name, so every binding on that instance reads its indexer again.
 * NormPlaceholderTranslator replaces the norm placeholders inside a longer text with their norm
 * translations.
 */
#region using ...
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.ComponentModel;
using IsokorbKST.Properties;
using System.Text.RegularExpressions;
using Cadida.Gemeinsam.WPF.Sprache;
using System.Windows;
using System.Globalization;
#endregion

namespace IsokorbKST.Projekt
{
    #region public static class KSTÜbersetzer ---------- ----- ----- ---
    /// <summary>
    /// Klasse zum Uebersetzen von Texten, Keys aus sonstige Übersetzungen, Keys aus der KST Norm, und schleißlich auch Keys aus der Sprache.
    /// </summary>
    public static class KSTÜbersetzer
    {
        #region Übersetzen von Sprache und Norm

        #region public static string ÜbersetzeNormOderSprachKey(string key, CultureInfo kultur = null) ---------- ----- ----- ---
        /// <summary>
        /// Übersetzung eines Sprach oder Norm Keys
        /// </summary>
        /// <param name="key"> Key für Norm-Übersetzung </param>
        /// <param name="kultur"> Objekt der aktuel verwendeten Kultur </param>
        /// <returns> Übersetzung </returns>
        public static string ÜbersetzeNormOderSprachKey(string key, CultureInfo kultur = null)
        {
            // Both the key and the prefix are upper-cased, so the prefix test ignores case; a null
            // key throws here, and the two wrapper methods below catch that.
            if (key.ToUpper().StartsWith("0x01001f;0x000001;".ToUpper()))
            {
                // The first seven characters are removed and the rest is used as the resource
                // name; the norm lookup gives null for a name it does not contain.
                key = key.Substring(7);
                return NormTranslator.GetNormTranslation(key);
            }
            else
            {
                // Without a culture the text comes from Lokalisation's country-specific lookup;
                // with one, the given culture is passed on.
                if (kultur == null)
                {
                    return Lokalisation.GebeLaenderspezifischenText(key);
                }
                else
                {
                    return Lokalisation.ÜbersetzeTextInGegebeneKultur(key, kultur);
                }

            }
        }
        #endregion

        #region --- public static string VersucheSprachOderNormTextZuÜbersetzen(string Text, CultureInfo kultur = null) ---------- ----- ----- ---
        /// <summary>
        /// Eine Methode, welche probiert zu Übersetzen und er den übergebenden Text selbst, falls irgendwas schief läuft.
        /// </summary>
        /// <param name="Text">Text, was übersetz werden soll</param>
        /// <param name="kultur">Zielkultur</param>
        /// <returns>Rückgabe ist entweder der am Anfang übergebene Text oder der übersetze Text</returns>
        public static string VersucheSprachOderNormTextZuÜbersetzen(string Text, CultureInfo kultur = null)
        {
            // Any exception, including the one from a null key, gives back the input unchanged, so
            // a caller can pass plain text that is not a key at all.
            try
            {
                return ÜbersetzeNormOderSprachKey(Text, kultur);
            }
            catch (Exception)
            {
                return Text;
            }
        }
        #endregion

        #region FindeSprachOderNormÜbersetzung ---------- ----- ----- ---
        /// <summary>
        /// /Eine Methode, welche probiert eine Übersetzung zu einem Key heraussuchen. Wird ein übergibt der Key, um zu erkennen, worum es sich handelt.
        /// </summary>
        /// <param name="Key">Schlüssel wofür eine Übersetzung gesucht werden soll</param>
        /// <param name="kultur">Zielkultur</param>
        /// <returns>Rückgabe ist entweder ein Text, der den Key sowie die Kultur enthält, oder die Übersetzung.</returns>
        public static string FindeSprachOderNormÜbersetzung(string Key, CultureInfo kultur = null)
        {
            // Unlike the method above, a failure yields a marker text built from the key, e.g. key
            // "Abc" gives "Key: Abc State not Found", so a missing entry stays visible in the
            // interface.
            try
            {
                return ÜbersetzeNormOderSprachKey(Key, kultur);
            }
            catch (Exception)
            {
                return "Key: " + Key + " State not Found";
            }
        }
        #endregion

        #endregion
    }
    #endregion

    #region public class NormTranslator : INotifyPropertyChanged ---------- ----- ----- ---
    /// <summary>
    /// Binding source for NormLocExtension: the indexer looks keys up in the norm resources, and
    /// Invalidate makes every binding on the instance read again.
    /// </summary>
    public class NormTranslator : INotifyPropertyChanged
    {
        #region Properties ---------- ----- ----- ---

        #region public static NormTranslator Instance ---------- ----- ----- ---
        /// <summary>
        /// One shared instance that all NormLocExtension bindings use as their source; only
        /// notifications raised on this object reach them.
        /// </summary>
        public static NormTranslator Instance { get; } = new NormTranslator();
        #endregion

        #region private string _kulturDesc ---------- ----- ----- ---
        /// <summary>
        /// Only holds the name last set; lookups use the static _kulturInfo.
        /// </summary>
        private string _kulturDesc;
        #endregion

        #region public string KulturDesc { get; set; }
        public string KulturDesc
        {
            get
            {
                return _kulturDesc;
            }
            set
            {
                _kulturDesc = value;
                // An unknown culture name makes the CultureInfo constructor throw; by then
                // _kulturDesc already holds the new name and Invalidate is not reached.
                _kulturInfo = new CultureInfo(_kulturDesc);
                // Must come after the culture change so that the refreshed bindings read texts in
                // the new culture.
                Invalidate();
            }
        }
        #endregion

        #region private static CultureInfo _kulturInfo = new CultureInfo("de-de");
        /// <summary>
        /// Static, so a KulturDesc change on any instance also changes the culture of the static
        /// GetNormTranslation, which KSTÜbersetzer and NormPlaceholderTranslator call too.
        /// </summary>
        private static CultureInfo _kulturInfo = new CultureInfo("de-de");
        #endregion

        #endregion

        #region Constructors ---------- ----- ----- ---

        #region public NormTranslator() ---------- ----- ----- ---
        public NormTranslator()
        {
            _kulturDesc = "de-de";
        }
        #endregion

        #endregion

        #region public string this [string text] => GetNormTranslation(text);
        public string this[string text] => GetNormTranslation(text);
        #endregion

        #region public static string GetNormTranslation(string key) ---------- ----- ----- ---
        public static string GetNormTranslation(string key)
        {
            // ResourceManager.GetString falls back through parent cultures to the neutral
            // resources and returns null when no resource of this name exists.
            return NormResources.ResourceManager.GetString(key, _kulturInfo);
        }
        #endregion

        #region public event PropertyChangedEventHandler PropertyChanged ---------- ----- ----- ---
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region public void Invalidate() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null)); ---------- ----- ----- ---
        /// <summary>
        /// A null property name in PropertyChangedEventArgs means all properties changed, which WPF
        /// also applies to indexer paths such as "[Rd]".
        /// </summary>
        public void Invalidate() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));

        #endregion

    }
    #endregion


    #region public class NormLocExtension : MarkupExtension ---------- ----- ----- ---
    public class NormLocExtension : MarkupExtension
    {
        #region Properties ---------- ----- ----- ---

        #region public string Key { get; set; } ---------- ----- ----- ---
        public string Key { get; set; }
        #endregion

        #endregion

        #region Constructors ---------- ----- ----- ---

        #region public NormLocExtension(string key) ---------- ----- ----- ---
        public NormLocExtension(string key)
        {
            this.Key = key;
        }
        #endregion

        #region public NormLocExtension() ---------- ----- ----- ---
        public NormLocExtension()
        {
            //leerer Konstruktor
        }
        #endregion

        #endregion

        #region public override object ProvideValue(IServiceProvider serviceProvider) ---------- ----- ----- ---
        /// <summary>
        /// Returns what the WPF Binding yields for this target, usually a binding expression on a
        /// dependency property, so the text follows later culture changes instead of being fixed
        /// once.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            // The brackets make the path address the NormTranslator indexer, with Key as its
            // string argument.
            binding.Path = new PropertyPath("[" + Key + "]");
            binding.Source = NormTranslator.Instance;

            return binding.ProvideValue(serviceProvider);
        }
        #endregion
    }
    #endregion

    #region public class LangTranslator : INotifyPropertyChanged ---------- ----- ----- ---
    /// <summary>
    /// Same pattern as NormTranslator, but keys are looked up in the general application resources.
    /// </summary>
    public class LangTranslator : INotifyPropertyChanged
    {

        #region Properties ---------- ----- ----- ---

        #region public static LangTranslator Instance ---------- ----- ----- ---
        public static LangTranslator Instance { get; } = new LangTranslator();
        #endregion

        #region private string _kulturDesc; ---------- ----- ----- ---
        private string _kulturDesc;
        #endregion

        #region public string KulturDesc { get; set; } ---------- ----- ----- ---
        public string KulturDesc
        {
            get
            {
                return _kulturDesc;
            }
            set
            {
                _kulturDesc = value;
                _kulturInfo = new CultureInfo(_kulturDesc);
                Invalidate();
            }
        }
        #endregion

        #region private static CultureInfo _kulturInfo = new CultureInfo("de"); ---------- ----- ----- ---
        /// <summary>
        /// Unlike NormTranslator, the starting culture here is the neutral "de".
        /// </summary>
        private static CultureInfo _kulturInfo = new CultureInfo("de");
        #endregion

        #endregion

        #region Constructors ---------- ----- ----- ---
        
        #region public LangTranslator() ---------- ----- ----- ---
        public LangTranslator()
        {
            _kulturDesc = "de-de";
        }
        #endregion

        #endregion

        #region public string this[string text] => Properties.Resources.ResourceManager.GetString(text);
        /// <summary>
        /// No culture is passed, so ResourceManager uses the current UI culture of the calling
        /// thread, not _kulturInfo.
        /// </summary>
        public string this[string text] => Properties.Resources.ResourceManager.GetString(text);
        #endregion

        #region public static string GetNormTranslation(string key) ---------- ----- ----- ---
        /// <summary>
        /// Reads the general application resources like the indexer, also without a culture
        /// argument.
        /// </summary>
        public static string GetNormTranslation(string key)
        {
            return Properties.Resources.ResourceManager.GetString(key);
        }
        #endregion

        #region public event PropertyChangedEventHandler PropertyChanged; ---------- ----- ----- ---
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region public void Invalidate() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null)); ---------- ----- ----- ---
        /// <summary>
        /// Refreshes all LangLocExtension bindings at once, since they all share the static
        /// instance.
        /// </summary>
        public void Invalidate() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        #endregion

    }
    #endregion

    #region public class LangLocExtension : MarkupExtension ---------- ----- ----- ---
    public class LangLocExtension : MarkupExtension
    {
        #region Properties ---------- ----- ----- ---

        #region public string Key { get; set; } ---------- ----- ----- ---
        public string Key { get; set; }
        #endregion
        #endregion
        
        #region Constructors ---------- ----- ----- ---
        
        #region public LangLocExtension(string key) ---------- ----- ----- ---
        public LangLocExtension(string key)
        {
            this.Key = key;
        }
        #endregion

        #region public LangLocExtension() ---------- ----- ----- ---
        public LangLocExtension()
        {
            //leerer Konstruktor
        }
        #endregion

        #endregion

        #region public override object ProvideValue(IServiceProvider serviceProvider) ---------- ----- ----- ---
        /// <summary>
        /// Binds one-way to the LangTranslator indexer with Key as argument, so the result updates
        /// whenever that instance raises PropertyChanged.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Path = new PropertyPath("[" + Key + "]");
            binding.Source = LangTranslator.Instance;

            return binding.ProvideValue(serviceProvider);
        }
        #endregion
    }
    #endregion

    #region public class NormPlaceholderTranslator : INotifyPropertyChanged ---------- ----- ----- ---
    /// <summary>
    /// Binding source for NormRepExtension: its indexer takes a whole text instead of a key and
    /// returns it with the norm placeholders translated.
    /// </summary>
    public class NormPlaceholderTranslator : INotifyPropertyChanged
    {
        #region Properties ---------- ----- ----- ---
        
        #region public static NormPlaceholderTranslator Instance ---------- ----- ----- ---
        public static NormPlaceholderTranslator Instance { get; } = new NormPlaceholderTranslator();
        #endregion

        
        #region private string _kulturDesc; ---------- ----- ----- ---
        private string _kulturDesc;
        #endregion


        #region public string KulturDesc ---------- ----- ----- ---
        public string KulturDesc
        {
            get
            {
                return _kulturDesc;
            }
            set
            {
                _kulturDesc = value;
                _kulturInfo = new CultureInfo(_kulturDesc);
                Invalidate();
            }
        }
        #endregion 


        #region private static CultureInfo _kulturInfo = new CultureInfo("de");
        private static CultureInfo _kulturInfo = new CultureInfo("de");
        #endregion

        #endregion

        #region Constructors ---------- ----- ----- ---

        #region public NormPlaceholderTranslator() ---------- ----- ----- ---
        public NormPlaceholderTranslator()
        {
            _kulturDesc = "de-de";
        }
        #endregion

        #endregion

        #region public static string TranslateAllNormPlaceholder(string text)
        /// <summary>
        /// Matches are collected once from the input; each pass then replaces the first placeholder
        /// still in the text, so for "a &lt;norm:Rd&gt; b &lt;norm:Ed&gt;" the first pass replaces
        /// "&lt;norm:Rd&gt;" and the second "&lt;norm:Ed&gt;". A null text makes Regex.Matches
        /// throw; text without placeholders comes back unchanged.
        /// </summary>
        public static string TranslateAllNormPlaceholder(string text)
        {
            // Matches "<norm:", zero or more word characters and ">"; a placeholder with spaces or
            // other characters in its name is left untouched.
            string NormPlaceholderExpression = @"<norm:[\w]*>";

            MatchCollection MatchedNormPlaceholder = Regex.Matches(text, NormPlaceholderExpression);

            foreach (Match matched in MatchedNormPlaceholder)
            {
                string OldValue = matched.Value;
                // Example: "<norm:Rd>" becomes "Rd" after removing the characters that are neither
                // word characters, spaces nor colons, and then the "norm:" prefix.
                string newValue = Regex.Replace(OldValue, @"[^ \w:]", "").Replace("norm:", "");
                // An unknown key gives null, which is replaced by an empty text, so the
                // placeholder disappears.
                newValue = NormTranslator.GetNormTranslation(newValue) ?? "";

                Regex RegToReplace = new Regex(NormPlaceholderExpression);
                // The count of 1 limits each pass to the leftmost match, which keeps replacements
                // in step with the collected matches as long as no translation itself contains a
                // placeholder.
                text = RegToReplace.Replace(text, newValue, 1);
            }

            return text;
        }
        #endregion


        #region public string this[string text] => TranslateAllNormPlaceholder(text)
        /// <summary>
        /// Uses the static method, so the result depends on the shared norm culture in
        /// NormTranslator, not on this class's own _kulturInfo.
        /// </summary>
        public string this[string text] => TranslateAllNormPlaceholder(text);
        #endregion


        #region public event PropertyChangedEventHandler PropertyChanged; ---------- ----- ----- ---
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


        #region public void Invalidate() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null))
        public void Invalidate() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));

        #endregion 

    }
    #endregion


    #region public class NormRepExtension : MarkupExtension ---------- ----- ----- ---
    /// <summary>
    /// Unlike the other two extensions, the value in the binding path is a full text with
    /// placeholders, not a resource key.
    /// </summary>
    public class NormRepExtension : MarkupExtension
    {
        #region Properties ---------- ----- ----- ---
        
        #region public string Text { get; set; } ---------- ----- ----- ---

        public string Text { get; set; }
        #endregion

        #endregion
        
        #region Constructors ---------- ----- ----- ---
        #region public NormRepExtension(string text) ---------- ----- ----- ---
        public NormRepExtension(string text)
        {
            this.Text = text;
        }
        #endregion

        #region public NormRepExtension() ---------- ----- ----- ---
        public NormRepExtension()
        {
            //leerer Konstruktor
        }
        #endregion
        #endregion

        #region public override object ProvideValue(IServiceProvider serviceProvider) ---------- ----- ----- --- 
        /// <summary>
        /// The binding refreshes only when NormPlaceholderTranslator.Instance raises
        /// PropertyChanged, although the translations themselves follow the NormTranslator culture.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {

            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Path = new PropertyPath("[" + Text + "]");
            binding.Source = NormPlaceholderTranslator.Instance;

            return binding.ProvideValue(serviceProvider);
        }
        #endregion
    }
    #endregion

}
