using System;
using Cadida.Gemeinsam.Allgemein;
using Cadida.Gemeinsam.Logbuch;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace IsokorbKST.Projekt
{
    /// <summary>
    /// Die Klasse stellt die Funktionen für das Serialisieren und Deserialisieren des Projektes zur Verfügung. 
    /// </summary>
    public class Serialisierung
    {
        /// <summary>
        /// Laedt das Datenmodell aus der angegebenen Datei.
        /// </summary>       
        public Projekt Lade(string dateiName)
        {         
            // Stays null if any exception occurs, so callers must handle a null project.
            Projekt projekt = null;       
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Projekt));
                // Unknown XML elements and attributes do not abort loading; they are only reported
                // and skipped.
                serializer.UnknownNode += new XmlNodeEventHandler(UnbekannterKnoten);
                serializer.UnknownAttribute += new XmlAttributeEventHandler(UnbekanntesAttribute);
                using (FileStream fileStream = new FileStream(dateiName, FileMode.Open, FileAccess.Read))
                {
                    // Both exception handlers report with the same message. The returned project
                    // is then null, and the file is closed either way.
                    projekt = (Projekt)serializer.Deserialize(fileStream);           
                    fileStream.Close();
                }
            }
            catch (System.IO.IOException ioEx)
            {
                Fehler.Info("Projektdatei kann nicht geoeffnet werden", ioEx, true); //keine mögliche Fehlerbehandlung
            }
            catch (Exception ex)
            {
                Fehler.Info("Projektdatei kann nicht geoeffnet werden.", ex, true); //keine mögliche Fehlerbehandlung
            }
            // Callers cannot tell a failed load from a missing file except by the null result.
            return projekt;
        }

        /// <summary>
        /// Schreibt das Datenmodell in die angegebene Datei.
        /// </summary>
        /// <param name="dateiName">vollständiger Pfadname</param>
        /// <param name="projekt">wird geschrieben Datenmodell</param>
        public void Speichere(string dateiName, Projekt projekt)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Projekt));
                // StreamWriter overwrites an existing file at this path.
                using (TextWriter writer = new StreamWriter(dateiName))
                {
                    serializer.Serialize(writer, projekt);
                    writer.Close();
                }
            }
            catch (System.InvalidOperationException invEx)
            {
                // XmlSerializer wraps errors during serialization in InvalidOperationException.
                // These are reported here, and Speichere never rethrows.
                Fehler.Info("Datenmodell kann nicht gespeichert werden.",invEx, true); //keine mögliche Fehlerbehandlung
            }
            catch (Exception ex)
            {
                Fehler.Info("Datenmodell kann nicht gespeichert werden.", ex, true); //keine mögliche Fehlerbehandlung
            }
        }

        /// <summary>
        /// Projekt serilizieren und in einem String zurück geben
        /// </summary>
        /// <param name="projekt">Projekt, was serilizieren werden soll</param>
        /// <returns>String in dem die serilizierten Daten stehen</returns>
        public static string Serialize(Projekt projekt)
        {
            // Unlike Speichere, this method does not catch anything: serializer errors reach the
            // caller.
            XmlSerializer serializer = new XmlSerializer(typeof(Projekt));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, projekt);
                string xml = writer.ToString();
                writer.Close();
                return xml;
            }
        }

        /// <summary>
        /// Unbekannter Knoten wird gefunden.
        /// </summary>
        protected void UnbekannterKnoten(object sender, XmlNodeEventArgs e)
        {
            // Only logged; the node is still ignored by the deserializer.
            Fehler.Info("Unbekannter Knoten: " + e.Name + "  " + e.Text);
        }

        /// <summary>
        /// Unbekanntes Attribut wird gefunden.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UnbekanntesAttribute(object sender, XmlAttributeEventArgs e)
        {
            System.Xml.XmlAttribute attr = e.Attr;
            Fehler.Info("Unbekanntes Attribut: " + attr.Name + "='" + attr.Value + "'");
        }
    } // end class     
} // end namespace
