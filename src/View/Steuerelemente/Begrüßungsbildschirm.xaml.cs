/*
 * Splash window that animates a progress bar each time it becomes visible. It closes itself when
 * that animation completes or when the close label is clicked. The duration passed in is kept only
 * when Einstellungen.Projekt is a Projekt; otherwise the field stays 0, and the animation has zero
 * length.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using IsokorbKST.Projekt;

namespace IsokorbKST.View.Steuerelemente
{
    internal partial class Begrüßungsbildschirm : Window
    {
        /// <summary>
        /// Animation length in milliseconds, also used as the value the bar is animated towards.
        /// </summary>
        private readonly double _fortschrittsanzeigeDauer;

        public Begrüßungsbildschirm(double fortschrittsanzeigeDauer)
        {
            InitializeComponent();

            if (Einstellungen.Projekt is IsokorbKST.Projekt.Projekt)
            {
                _fortschrittsanzeigeDauer = fortschrittsanzeigeDauer;
            }

            SetzeGröße();
        }

        private void SetzeGröße()
        {
        }

        /// <summary>
        /// Zeigt den Fortschrittsbalken und stoppt nach der angegebenen Zeit die Fortschrittsanzeige
        /// </summary>
        /// <param name="fortschrittsanzeigeDauer">Zeit in ms</param>
        private void StarteFortschrittanzeigeAnimation(double fortschrittsanzeigeDauer)
        {
            // With no From, the animation starts at the bar's current value and runs linearly to
            // the duration value.
            DoubleAnimation animation = new DoubleAnimation
            {
                To = fortschrittsanzeigeDauer,
                Duration = new Duration(TimeSpan.FromMilliseconds(fortschrittsanzeigeDauer))
            };

            FortschrittsAnzeige.Minimum = 0;
            // The maximum is 40 % of the target. For 5000 ms, the maximum is 2000, so the bar
            // looks full after 2000 ms and the window closes at 5000 ms.
            FortschrittsAnzeige.Maximum = fortschrittsanzeigeDauer * 0.4;

            // Completion of the animation is what triggers Schliesse.
            animation.Completed += Animation_Completed;

            FortschrittsAnzeige.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, animation);
        }

        public void Schliesse()
        {
            // Only a shown and loaded window is closed. Dispatcher.Invoke runs Close on the
            // window's own thread, so callers on other threads can use this method.
            if (IsVisible && IsLoaded)
            {
                Dispatcher.Invoke(Close);
            }
        }

        private void Begrüßungsbildschirm_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                // The stored duration is used here, so the timing starts when the window is shown,
                // not when it is constructed.
                StarteFortschrittanzeigeAnimation(_fortschrittsanzeigeDauer);
            }
        }

        private void Animation_Completed(object sender, EventArgs e)
        {
            Schliesse();
        }

        private void LabelSchliessen_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Schliesse();
        }
    }
}
