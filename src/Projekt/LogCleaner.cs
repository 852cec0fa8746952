using Cadida.Gemeinsam.Allgemein;
using Cadida.Gemeinsam.Logbuch;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;



namespace IsokorbKST.Projekt
{
    /// <summary>
    /// Static state: ClearLog stores its arguments in these fields so that getLogFiles can read
    /// them. Calls should therefore not overlap.
    /// </summary>
    public static class LogCleaner
    {
        public static string _LogbuchPfad;
        public static string _LogbuchDateiname;
        public static int _LogbuchDateienMax;
        /// <summary>
        /// Ueberprueft den Pfad, in dem die Logbuchdateien abgelegt werden, und loescht die aeltesten
        /// Logbuchdateien, wenn es schon zu viele gibt.
        /// </summary>
        public static void ClearLog(string LogbuchPfad, string LogbuchDateiname, int LogbuchDateienMax = 5)
        {
            _LogbuchPfad = LogbuchPfad;
            _LogbuchDateiname = LogbuchDateiname;
            _LogbuchDateienMax = LogbuchDateienMax;
            List<FileInfo> LogFiles = getLogFiles();

            // Newest first by creation time; ties are broken by full path, descending, so the
            // order is stable.
            string[] LogbuchDateiAr = LogFiles.OrderByDescending(fi => fi.CreationTime)
                                            .ThenByDescending(fi => fi.FullName)
                                            .Select(fi => fi.FullName).ToArray();

            // The first LogbuchDateienMax entries are the newest and stay. Example: 8 files and
            // max 5 delete indexes 5 to 7. With max 0 every file is deleted.
            for (int counter = LogbuchDateienMax; counter < LogbuchDateiAr.Count(); counter++)
            {
                try
                {
                    File.Delete(LogbuchDateiAr[counter]);
                }
                //Darf nicht zum Absturz fuehren, wenn eine Datei nicht geloescht werden kann.
                catch (Exception)
                { } //keine mögliche Fehlerbehandlung
            }
        }

        /// <summary>
        /// Alle Logbuchdateien aus dem Logbuchverzeichnis ermitteln und als FileInfoListe zurueckgeben.
        /// </summary>
        /// <returns>Liste der Pfade der Logbuchdateien</returns>
        private static List<FileInfo> getLogFiles()
        {
            List<FileInfo> FileList = new List<FileInfo>();

            if (Directory.Exists(_LogbuchPfad))
            {
                // Example: the name "Log" gives the pattern "Log*.txt", so only text files
                // starting with that name are counted.
                string IsokorbKSTLog = string.Format("{0}*.txt", _LogbuchDateiname);

                //Dateinamen holen
                string[] logFileNames = Directory.GetFiles(_LogbuchPfad, IsokorbKSTLog);

                // FileInfo-Objekt zur Liste hinzufuegen
                foreach (string file in logFileNames)
                {
                    FileList.Add(new System.IO.FileInfo(file));
                }
            }
            // If the directory does not exist, the list is empty and ClearLog deletes nothing.
            return FileList;

        }
    }
}
