using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrareRex.Tests {
    /// <summary>
    /// Opens the form as Program does, finds its controls by name, answers its message boxes, and
    /// reads and writes the databases through the server that App.config names.
    /// </summary>
    static class Pomoc {
        /// <summary>
        /// Runs one statement with @p0, @p1, … as parameters and returns what it selects.
        /// </summary>
        public static DataTable Sql(string baza, string sql, params object[] vrijednosti) {
            using (SqlConnection kon = new SqlConnection("user id=sa;password=test;server=" + ConfigurationManager.AppSettings["Server"] + ";database=" + baza + ";connection timeout=10;")) {
                SqlCommand naredba = new SqlCommand(sql, kon);
                for (int i = 0; i < vrijednosti.Length; i++) {
                    naredba.Parameters.AddWithValue("@p" + i, vrijednosti[i] ?? DBNull.Value);
                }
                DataTable rezultat = new DataTable();
                new SqlDataAdapter(naredba).Fill(rezultat);
                return rezultat;
            }
        }

        public static void Reklamacija(int cm, long rb, string kupac, string racun, DateTime? rijeseno, DateTime? razduzeno) {
            Sql("BONOVI", "INSERT INTO Reklamacije (BrojPoduzeca, CM, RB, Kupac, Telefon, BarCode, NazivMat, Račun, Opis, Reklamirano, Operater, Riješeno, Riješio, Razduženo, Razdužio) VALUES (1, @p0, @p1, @p2, '061222333', 'BC' + @p3, 'Usisivač', @p3, 'Ne radi', @p4, 'Ana', @p5, @p6, @p7, @p8)",
                cm, rb, kupac, racun, new DateTime(2026, 3, 1, 9, 30, 0), rijeseno, rijeseno == null ? null : "Iva", razduzeno, razduzeno == null ? null : "Ivo");
        }

        /// <summary>
        /// Clicks Osvježi with the filter and selects the row of the given customer, if any.
        /// </summary>
        public static DataGridView Osvjezi(Reklamacije forma, string filter, string kupac = null) {
            Kontrola<TextBox>(forma, "tbFilterImeKupca").Text = filter;
            Kontrola<Button>(forma, "btnOsvjezi").PerformClick();
            DataGridView spisak = Kontrola<DataGridView>(forma, "dgvSpisak");
            spisak.ClearSelection();
            foreach (DataGridViewRow red in spisak.Rows) {
                if (red.Cells[2].Value.ToString() == kupac) {
                    spisak.CurrentCell = red.Cells[0];
                    red.Selected = true;
                }
            }
            return spisak;
        }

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
        /// Runs the action and answers each message box it shows. Returns their texts, one a line,
        /// or null when none was shown.
        /// </summary>
        public static string Poruka(Action akcija, DialogResult odgovor = DialogResult.OK) {
            string tekst = null;
            Form odgovorena = null;
            Timer tajmer = new Timer { Interval = 50 };
            tajmer.Tick += (s, e) => {
                Form kutija = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (kutija != null && kutija != odgovorena) {
                    odgovorena = kutija;
                    tekst = (tekst == null ? "" : tekst + "\n") + kutija.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(kutija);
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
