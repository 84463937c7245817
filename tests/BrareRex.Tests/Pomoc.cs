using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrareRex.Tests {
    /// <summary>
    /// Opens the form as Program does, finds its controls by name, and answers its message boxes.
    /// </summary>
    static class Pomoc {
        public static Reklamacije Otvori(string operater) {
            Reklamacije forma = new Reklamacije(operater);
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        public static T Kontrola<T>(Form forma, string ime) where T : Control {
            return (T)forma.Controls.Find(ime, true).Single();
        }

        /// <summary>
        /// Runs the action and answers the first message box it shows. Returns that box's text, or
        /// null when none was shown.
        /// </summary>
        public static string Poruka(Action akcija, DialogResult odgovor = DialogResult.OK) {
            string tekst = null;
            Timer tajmer = new Timer { Interval = 50 };
            tajmer.Tick += (s, e) => {
                Form kutija = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (kutija != null) {
                    tajmer.Stop();
                    tekst = (string)kutija.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(kutija);
                    kutija.DialogResult = odgovor;
                }
            };
            tajmer.Start();
            try {
                akcija();
            } finally {
                tajmer.Stop();
                tajmer.Dispose();
            }
            return tekst;
        }
    }
}
