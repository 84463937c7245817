/*
 * End-to-end tests of the complaints form: before each test the constructor empties the BONOVI
 * complaints table, inserts five known complaints and opens the form as operator "Tester". Each
 * test drives the form through Pomoc by setting control text, clicking buttons and answering
 * message boxes. It then checks the controls, the status bar, the database rows and, for printing,
 * the PDF text and the record that the file was opened. Parallel runs are switched off because
 * every test rewrites the same tables and looks for message boxes among all open forms of the
 * process.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrareRex.Tests {
    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor's reset runs before every test
    /// and Dispose closes that test's form after it.
    /// </summary>
    public class ReklamacijeTests : IDisposable {
        readonly Reklamacije forma;

        public ReklamacijeTests() {
            // All rows are removed first so that each test starts from exactly the five rows
            // below, whatever an earlier test changed; Pomoc.Reklamacija always writes
            // BrojPoduzeca 1.
            Pomoc.Sql("BONOVI", "DELETE FROM Reklamacije");
            // The fixtures are CM 12/RB 345, open; 12/346, resolved only; 14/1, resolved and
            // discharged; 15/2, whose receipt "12345" is short; and 16/3, which the print test
            // gives a company with no name.
            Pomoc.Reklamacija(12, 345, "Marko Marković", "000123456", null, null);
            Pomoc.Reklamacija(12, 346, "Marina Marić", "000123457", new DateTime(2026, 3, 2, 10, 0, 0), null);
            Pomoc.Reklamacija(14, 1, "Marija Ivić", "000123458", new DateTime(2026, 3, 3, 11, 0, 0), new DateTime(2026, 3, 5, 15, 45, 0));
            Pomoc.Reklamacija(15, 2, "Marta Kratka", "12345", null, null);
            Pomoc.Reklamacija(16, 3, "Ivan Horvat", "000123459", null, null);
            // "Tester" is the operator the form writes into Riješio and prints on the sheet.
            this.forma = Pomoc.Otvori("Tester");
        }

        public void Dispose() {
            this.forma.Dispose();
        }

        /// <summary>
        /// Single in Pomoc.Kontrola throws when the name matches no control or more than one.
        /// </summary>
        T K<T>(string ime) where T : Control {
            return Pomoc.Kontrola<T>(this.forma, ime);
        }

        string Status() {
            return this.K<StatusStrip>("statusStrip1").Items["tslblInfo"].Text;
        }

        /// <summary>
        /// Rows[0] throws when no row has that RB; RB values 345, 2 and 3 each occur once in the
        /// fixtures.
        /// </summary>
        DataRow Red(long rb) {
            return Pomoc.Sql("BONOVI", "SELECT Riješeno, Riješio, Napomena FROM Reklamacije WHERE BrojPoduzeca = 1 AND RB = @p0", rb).Rows[0];
        }

        [Fact]
        public void OsvjeziListsTheCustomersWithThePrefixWithNeAndDashForWhatIsMissing() {
            // The filter "Mar" keeps the four customers starting with it and leaves out "Ivan
            // Horvat".
            DataGridView spisak = Pomoc.Osvjezi(this.forma, "Mar");

            Assert.Equal(new[] { "Marija Ivić", "Marina Marić", "Marko Marković", "Marta Kratka" }, spisak.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).OrderBy(k => k));
            Assert.Equal(15, spisak.Columns.Count);
            Assert.Equal("Broj prikazanih zapisa: 4", this.Status());
            DataGridViewRow marko = spisak.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == "Marko Marković");
            // Cells 0 and 1 are CM as int and RB as long, and the reported time is shown as
            // dd-MM-yyyy HH:mm:ss. An open complaint shows "ne" and "-" for resolved/resolver and
            // for discharged/discharger, with an empty note.
            Assert.Equal(new object[] { 12, 345L, "000123456", "01-03-2026 09:30:00", "ne", "-", "", "ne", "-" },
                new[] { 0, 1, 6, 8, 10, 11, 12, 13, 14 }.Select(i => marko.Cells[i].Value));
            DataGridViewRow marija = spisak.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == "Marija Ivić");
            Assert.Equal(new object[] { "03-03-2026 11:00:00", "Iva", "05-03-2026 15:45:00", "Ivo" },
                new[] { 10, 11, 13, 14 }.Select(i => marija.Cells[i].Value));
        }

        [Fact]
        public void OsvjeziShowsAQueryErrorInTheStatusBar() {
            // Dropping the table makes the form's query fail. The finally block recreates it from
            // BONOVI.sql next to the test assembly, so the next test's constructor finds it again.
            Pomoc.Sql("BONOVI", "DROP TABLE Reklamacije");
            try {
                Pomoc.Osvjezi(this.forma, "");
                Assert.StartsWith("Greška Query: ", this.Status());
            } finally {
                Pomoc.Sql("BONOVI", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BONOVI.sql")));
            }
        }

        [Fact]
        public void ObradaTakesTheSelectedOpenComplaintIntoTheEditGroupAndLocksTheList() {
            Pomoc.Osvjezi(this.forma, "", "Marko Marković");

            // Null means the click raised no message box.
            Assert.Null(Pomoc.Poruka(() => this.K<Button>("btnIzmijeni").PerformClick()));
            Assert.True(this.K<GroupBox>("gbEdit").Enabled);
            Assert.False(this.K<GroupBox>("gbGlavna").Enabled);
            Assert.False(this.K<DataGridView>("dgvSpisak").Enabled);
            Assert.Equal(new[] { "Marko Marković", "061222333", "BC000123456", "Usisivač", "000123456" },
                new[] { "tbImeIPrezime", "tbTelefon", "tbBarCode", "tbNazivArtikla", "tbRacun" }.Select(ime => this.K<TextBox>(ime).Text));
        }

        [Fact]
        public void ObradaWarnsForAResolvedADischargedOrNoSelectedComplaint() {
            Pomoc.Osvjezi(this.forma, "", "Marina Marić");
            Assert.Contains("obilježena kao riješena!", Pomoc.Poruka(() => this.K<Button>("btnIzmijeni").PerformClick()));
            // With Riješeno cleared, Marija's row is only discharged, so the next warning must
            // come from the discharge check and not the resolved one.
            Pomoc.Sql("BONOVI", "UPDATE Reklamacije SET Riješeno = NULL WHERE RB = 1");
            Pomoc.Osvjezi(this.forma, "", "Marija Ivić");
            Assert.Contains("obilježena kao već razdužena!", Pomoc.Poruka(() => this.K<Button>("btnIzmijeni").PerformClick()));
            // Passing no customer leaves the list with no selection.
            Pomoc.Osvjezi(this.forma, "");
            Assert.Equal("Niste obilježili niti jednu reklamaciju!", Pomoc.Poruka(() => this.K<Button>("btnIzmijeni").PerformClick()));
            Assert.False(this.K<GroupBox>("gbEdit").Enabled);
        }

        [Fact]
        public void ZavrsiStoresTheNoteTheOperatorAndTheTimeForThatComplaintAndReloads() {
            Pomoc.Osvjezi(this.forma, "Mar", "Marko Marković");
            this.K<Button>("btnIzmijeni").PerformClick();
            this.K<TextBox>("tbOpisReklamacije").Text = "Zamijenjen novim";
            // The trigger, in SQLite syntax, aborts every update, so the first save must fail and
            // report an error before it is dropped.
            Pomoc.Sql("BONOVI", "CREATE TRIGGER Odbij BEFORE UPDATE ON Reklamacije BEGIN SELECT RAISE(ABORT, 'Isteklo vrijeme'); END");
            Assert.StartsWith("Desila se greška!", Pomoc.Poruka(() => this.K<Button>("btnSnimi").PerformClick()));
            Pomoc.Sql("BONOVI", "DROP TRIGGER Odbij");
            // The window starts one second early and ends one second late to allow for clock and
            // rounding differences in the stored time.
            DateTime prije = DateTime.Now.AddSeconds(-1);

            Assert.Null(Pomoc.Poruka(() => this.K<Button>("btnSnimi").PerformClick()));

            DataRow marko = this.Red(345);
            Assert.InRange((DateTime)marko["Riješeno"], prije, DateTime.Now.AddSeconds(1));
            Assert.Equal("Tester", marko["Riješio"]);
            Assert.Equal("Zamijenjen novim", marko["Napomena"]);
            // The rows of RB 2 and 3 stay open, so the save changed only Marko's row.
            Assert.Equal(DBNull.Value, this.Red(2)["Riješeno"]);
            Assert.Equal(DBNull.Value, this.Red(3)["Riješeno"]);
            Assert.False(this.K<GroupBox>("gbEdit").Enabled);
            Assert.True(this.K<DataGridView>("dgvSpisak").Enabled);
            // After a save the edit fields are cleared and the list is reloaded from the database.
            Assert.Equal("", this.K<TextBox>("tbRacun").Text);
            DataGridViewRow red = this.K<DataGridView>("dgvSpisak").Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == "Marko Marković");
            Assert.Equal("Tester", red.Cells[11].Value);
            // Once resolved, cell 10 holds the time instead of "ne".
            Assert.NotEqual("ne", red.Cells[10].Value);
        }

        [Fact]
        public void ZavrsiWarnsWithoutANoteOrWithAShortRacunAndChangesNothing() {
            Pomoc.Osvjezi(this.forma, "", "Marko Marković");
            this.K<Button>("btnIzmijeni").PerformClick();
            Assert.Equal("Unesite napomenu o rješavanju reklamacije molim.", Pomoc.Poruka(() => this.K<Button>("btnSnimi").PerformClick()));
            // Cancelling ends the first edit so that a different complaint can be taken next.
            this.K<Button>("btnOtkaziReklamaciju").PerformClick();

            Pomoc.Osvjezi(this.forma, "", "Marta Kratka");
            this.K<Button>("btnIzmijeni").PerformClick();
            this.K<TextBox>("tbOpisReklamacije").Text = "Popravljeno";
            // Marta's receipt "12345" has only five characters, and even with a note the form
            // answers with the same warning and saves nothing.
            Assert.Equal("Unesite napomenu o rješavanju reklamacije molim.", Pomoc.Poruka(() => this.K<Button>("btnSnimi").PerformClick()));

            Assert.Equal(DBNull.Value, this.Red(345)["Riješeno"]);
            Assert.Equal(DBNull.Value, this.Red(2)["Riješeno"]);
            Assert.True(this.K<GroupBox>("gbEdit").Enabled);
        }

        [Fact]
        public void OtkaziAndEscapeClearAndUnlockEnterMovesToZavrsiAndLineBreaksAreStripped() {
            TextBox napomena = this.K<TextBox>("tbOpisReklamacije");
            // OnKeyDown is protected on Control, so reflection calls it to simulate a key press
            // without focus or a message loop.
            MethodInfo pritisni = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            // The same checks run twice, once cancelling with the Otkaži button and once with
            // Escape in the note box.
            foreach (Action otkazi in new Action[] {
                () => this.K<Button>("btnOtkaziReklamaciju").PerformClick(),
                () => pritisni.Invoke(napomena, new object[] { new KeyEventArgs(Keys.Escape) }) }) {
                Pomoc.Osvjezi(this.forma, "", "Marko Marković");
                this.K<Button>("btnIzmijeni").PerformClick();
                napomena.Text = "Prvi red" + Environment.NewLine + "drugi red";
                // The line break is already gone right after the text is set, before any key is
                // pressed.
                Assert.Equal("Prvi reddrugi red", napomena.Text);
                pritisni.Invoke(napomena, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Same(this.K<Button>("btnSnimi"), this.forma.ActiveControl);

                otkazi();

                Assert.All(new[] { "tbImeIPrezime", "tbTelefon", "tbBarCode", "tbNazivArtikla", "tbRacun", "tbOpisReklamacije" }, ime => Assert.Equal("", this.K<TextBox>(ime).Text));
                Assert.False(this.K<GroupBox>("gbEdit").Enabled);
                Assert.True(this.K<GroupBox>("gbGlavna").Enabled);
                Assert.True(this.K<DataGridView>("dgvSpisak").Enabled);
            }
            // Neither way of cancelling saved anything.
            Assert.Equal(DBNull.Value, this.Red(345)["Riješeno"]);
        }

        [Fact]
        public void PrintajListWritesTheNumberedSheetWithTheDischargeBlockOnlyWhenDischargedAndOpensIt() {
            // The KOMITENT names in BAZA are printed as "Predato u" for CM 12 and 14; CM 16 gets a
            // null name, which makes printing Ivan's complaint fail.
            Pomoc.Sql("BAZA", "DELETE FROM KOMITENT");
            Pomoc.Sql("BAZA", "INSERT INTO KOMITENT (SifKomit, ImeKomit1) VALUES (@p0, @p1)", 12, "Komercijala Centar");
            Pomoc.Sql("BAZA", "INSERT INTO KOMITENT (SifKomit, ImeKomit1) VALUES (@p0, @p1)", 14, "Komercijala Sjever");
            Pomoc.Sql("BAZA", "INSERT INTO KOMITENT (SifKomit, ImeKomit1) VALUES (@p0, @p1)", 16, null);
            string pdf = Path.Combine(Environment.CurrentDirectory, "ReklamacijskiList.pdf");
            // The file named by PREGLED_PDF is emptied here. Later the test waits for it to hold
            // "ReklamacijskiList.pdf", which is how it tells that the sheet was opened.
            string otvoreno = Environment.GetEnvironmentVariable("PREGLED_PDF");
            // Deleting the old PDF lets the Exists check tell whether this run wrote one.
            File.Delete(pdf);
            File.WriteAllText(otvoreno, "");
            Pomoc.Osvjezi(this.forma, "", "Marija Ivić");
            Action printaj = () => this.K<Button>("btnPrintajList").PerformClick();

            // The sheet number is CM-RB-receipt, here 14-1-000123458; answering No must write
            // nothing.
            Assert.Equal("Želite li printati reklamacijski list broj: 14-1-000123458?", Pomoc.Poruka(printaj, DialogResult.No));
            Assert.False(File.Exists(pdf));

            Assert.Equal("Želite li printati reklamacijski list broj: 14-1-000123458?", Pomoc.Poruka(printaj, DialogResult.Yes));
            string tekst = Tekst(pdf);
            foreach (string dio in new[] { "Predato u: Komercijala Sjever", "Reklamacijski list br: 14-1-000123458 uz CM račun br: 000123458",
                "BC000123458", "Usisivač", "Operater: Tester", "Kupac: Marija Ivić", "Zaprimio reklamaciju: Ana", "Reklamaciju razdužio: Ivo", "05-03-2026 15:45:00", "Strana 1" }) {
                Assert.Contains(dio, tekst);
            }
            // The discharge time must appear as 15:45 in 24-hour form, never as 03:45.
            Assert.DoesNotContain("03:45", tekst);
            // Polls at most 100 times, 100 ms apart, so the viewer gets up to about 10 seconds.
            for (int i = 0; i < 100 && File.ReadAllText(otvoreno) == ""; i++) {
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal("ReklamacijskiList.pdf", File.ReadAllText(otvoreno).Trim());

            Pomoc.Osvjezi(this.forma, "", "Ivan Horvat");
            // Poruka joins the texts of successive boxes with "\n", so the error box follows the
            // question.
            Assert.StartsWith("Želite li printati reklamacijski list broj: 16-3-000123459?\nGreška: ", Pomoc.Poruka(printaj, DialogResult.Yes));
            Pomoc.Osvjezi(this.forma, "", "Marko Marković");
            // Renaming the table makes the query for the sheet's items fail; it is renamed back
            // right after.
            Pomoc.Sql("BONOVI", "ALTER TABLE Reklamacije RENAME TO Stare");
            Assert.Contains("Greška SQL pri Generiranju stavki za tabelu:", Pomoc.Poruka(printaj, DialogResult.Yes));
            Pomoc.Sql("BONOVI", "ALTER TABLE Stare RENAME TO Reklamacije");
            Assert.Equal("Želite li printati reklamacijski list broj: 12-345-000123456?", Pomoc.Poruka(printaj, DialogResult.Yes));
            tekst = Tekst(pdf);
            Assert.Contains("Predato u: Komercijala Centar", tekst);
            Assert.Contains("Strana 1", tekst);
            // Marko's complaint is not discharged, so the sheet has no discharge block.
            Assert.DoesNotContain("Reklamaciju razdužio", tekst);
        }

        static string Tekst(string pdf) {
            // Runs pdftotext from PATH with "-" as output, so the text comes on standard output.
            using (Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true })) {
                // Standard output is read to the end before WaitForExit, so a full pipe cannot
                // leave pdftotext blocked while the test waits.
                string tekst = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                return tekst;
            }
        }
    }
}
