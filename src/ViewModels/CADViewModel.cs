/*
 * Draws the CAD view for the current window from a shared Model and tells bound views which side
 * view is active. Setting Fenstername passes the name into the model and raises a change
 * notification. The ZeichneNeu overloads all lead into the four-argument version. That version
 * draws only for the nine known window names, and only after IstCADInitialisiert has been set.
 * Without a position name the main calculation object draws; with one, each matching project entry
 * draws itself. The model's AktuellePositionGeändert event redraws the current window with the
 * active view.
 */
using IsokorbKST.Annotations;
using IsokorbKST.Models;
using Ixlavio.Calculation.Isokorb.KST.GirderData;
using Ixlavio.Calculation.Isokorb.KST.Main;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System;

namespace IsokorbKST.ViewModels
{
    public class CADViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// KEINE means the drawing call gets no view argument. The other three values are turned
        /// into the drawing library's Ansicht by IxlavioAnsicht.
        /// </summary>
        public enum SeitenAnsicht
        {
            KEINE,
            Vorn,
            Seitlich,
            Oben
        }
        /// <summary>
        /// Until this is set to true, ZeichneNeu still updates Fenstername but does not draw
        /// anything.
        /// </summary>
        public bool IstCADInitialisiert { get; set; }

        #region Fensternamen_String
        /// <summary>
        /// These nine names are the only ones the four-argument ZeichneNeu draws for; any other
        /// name only changes Fenstername.
        /// </summary>
        public const string FensternameTräger = "Träger";
        public const string FensternameEinwirkungen = "Einwirkungen";
        public const string FensternameStirnplatte = "Stirnplatte";
        public const string FensternameAnschluss = "Anschluss";
        public const string FensternameErgebnisLF1 = "ErgebnisLF1";
        public const string FensternameErgebnisLF2 = "ErgebnisLF2";
        public const string FensternameErgebnisMp = "ErgebnisMp";
        public const string FensternameErgebnisStirnplatte = "ErgebnisStirnplatte";
        public const string FensternameAusdruck = "Ausdruck";
        #endregion

        #region Felder
        private string _fensterName;
        private string _fensternameAktiv;
        private readonly Model _model;
        private SeitenAnsicht _aktiveAnsicht;
        #endregion

        #region Eigenschaften
        public string Fenstername
        {
            get
            {
                return _fensterName;
            }

            set
            {
                _fensterName = value;
                // The model is updated and the notification is raised on every assignment, even
                // when the value is the same as before.
                _model.SetzeFenstername(value);
                OnPropertyChanged("Fenstername");
            }
        }

        /// <summary>
        /// Assigned only at the end of ZeichneNeu(string), without a notification, so it holds the
        /// last window requested through that overload even if nothing was drawn.
        /// </summary>
        public string FensternameAktiv
        {
            get
            {
                return _fensternameAktiv;
            }
            private set
            {
                _fensternameAktiv = value;
            }
        }

        public SeitenAnsicht AktiveAnsicht
        {
            get
            {
                return _aktiveAnsicht;
            }

            set
            {
                // The three bool view properties are computed from this value, so all of them are
                // notified whenever it changes.
                if (_aktiveAnsicht != value)
                {
                    _aktiveAnsicht = value;
                    OnPropertyChanged("AktiveAnsicht");
                    OnPropertyChanged("AnsichtVornAktive");
                    OnPropertyChanged("AnsichtSeitlichAktive");
                    OnPropertyChanged("AnsichtObenAktive");
                }
            }
        }

        public bool AnsichtVornAktive
        {
            get
            {
                return AktiveAnsicht == SeitenAnsicht.Vorn;
            }
        }

        public bool AnsichtSeitlichAktive
        {
            get
            {
                return AktiveAnsicht == SeitenAnsicht.Seitlich;
            }
        }

        public bool AnsichtObenAktive
        {
            get
            {
                return AktiveAnsicht == SeitenAnsicht.Oben;
            }
        }

        /// <summary>
        /// Only the Ausdruck window is drawn without a side view; every other name, null included,
        /// counts as a three-view drawing.
        /// </summary>
        public bool Is3SichtenZeichnung
        {
            get
            {
                return _fensterName != FensternameAusdruck;
            }
        }

        public KstMain KSTObject => _model.KSTObject;
        #endregion

        #region Ctor
        public CADViewModel(Model model)
        {
            _model = model;
            _model.AktuellePositionGeändert += new EventHandler(AktuellePositionGeändert);
            // Going through the property pushes the model's own window name back into the model
            // and raises a notification.
            Fenstername = _model.Fenstername;
            FensternameAktiv = "";
            // The field starts as KEINE, the first enum member, so this assignment passes the
            // guard and notifies all four view properties.
            AktiveAnsicht = SeitenAnsicht.Vorn;
        }
        #endregion

        #region Methoden

        public void ZeichneNeu()
        {
            ZeichneNeu(Fenstername);
        }

        public void ZeichneNeu(string fensterName)
        {
            Fenstername = fensterName;
            // Example: "Ausdruck" goes to the two-argument overload, which passes KEINE, so
            // ZeichneCAD is called with only the window name.
            if (Is3SichtenZeichnung)
            {
                ZeichneNeu(fensterName, _aktiveAnsicht, null);
            }
            else
            {
                ZeichneNeu(fensterName, null);
            }
            FensternameAktiv = fensterName;
        }

        public void ZeichneNeu(string fensterName, string positionName)
        {
            ZeichneNeu(fensterName, SeitenAnsicht.KEINE, positionName);
        }

        public void ZeichneNeu(string fensterName, SeitenAnsicht ansicht, string positionName)
        {
            Fenstername = fensterName;
            if (fensterName == FensternameTräger ||
                fensterName == FensternameEinwirkungen ||
                fensterName == FensternameStirnplatte ||
                fensterName == FensternameAnschluss ||
                fensterName == FensternameErgebnisLF1 ||
                fensterName == FensternameErgebnisLF2 ||
                fensterName == FensternameErgebnisMp ||
                fensterName == FensternameErgebnisStirnplatte ||
                fensterName == FensternameAusdruck)
            {
                if (IstCADInitialisiert)
                {
                    if (positionName == null)
                    {
                        // An exception from drawing the main object is logged together with the
                        // window name and does not reach the caller.
                        try
                        {
                            if (ansicht == SeitenAnsicht.KEINE)
                            {
                                KSTObject.ZeichneCAD(fensterName);
                            }
                            else
                            {
                                KSTObject.ZeichneCAD(fensterName, IxlavioAnsicht(ansicht));
                            }


                        }
                        catch (Exception ex)
                        {
                            Sollavex.Gemeinsam.Logbuch.Fehler.Info(@"CADViewModel: ZeichneCAD() Fehler: " + fensterName, ex, true);
                        }
                    }

                    else
                    {
                        // Every entry whose ItemPosName matches draws itself, so two entries with
                        // the same name both draw.
                        foreach (var line in _model.Projekt)
                        {
                            if (line.ItemPosName == positionName)
                            {
                                if (ansicht == SeitenAnsicht.KEINE)
                                {
                                    line.ZeichneCAD(fensterName);
                                }
                                else
                                {
                                    line.ZeichneCAD(fensterName, IxlavioAnsicht(ansicht));
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Callers check for KEINE before calling this, so only Oben, Seitlich and Vorn arrive
        /// here; anything else falls through to Vorn.
        /// </summary>
        private Ansicht IxlavioAnsicht(SeitenAnsicht CADansicht)
        {
            if (CADansicht == SeitenAnsicht.Oben) return Ansicht.Oben;
            if (CADansicht == SeitenAnsicht.Seitlich) return Ansicht.Seitlich;
            return Ansicht.Vorn;
        }

        private void AktuellePositionGeändert(object sender, EventArgs e)
        {
            // Redraws the window stored in Fenstername with the current AktiveAnsicht.
            ZeichneNeu();
        }
        #endregion

        #region INotifyPropertyChanged Member

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
