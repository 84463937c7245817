/*
 * Lists complaint records from the Reklamacije table, filtered by the start of the customer name,
 * lets an operator mark one open record as resolved with a note, and prints a PDF sheet for the
 * selected record. The refresh button pings Server and then calls Osvjezi, which refills the
 * reklamacije table and binds it to dgvSpisak. Obrada copies the current grid row into the edit
 * group and locks the list, Završi writes the resolution and refreshes, and Printaj builds,
 * page-numbers and opens the PDF. Every method after Osvjezi reads the current row's cells by
 * index 0 to 14, so the column order of Osvjezi's SELECT is the contract they all share.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrareRex {
    public partial class Reklamacije : Form {
        // The SQL Server's address comes from App.config (appSettings "Server").
        static string Server = ConfigurationManager.AppSettings["Server"];
        /// <summary>
        /// The one table the grid is bound to; Osvjezi clears and refills this same instance
        /// instead of creating a new one.
        /// </summary>
        DataTable reklamacije = new DataTable();
        /// <summary>
        /// Connection to database BAZA, used only by Printaj to look up ImeKomit1 in KOMITENT; the
        /// 10-second connection timeout applies when it opens.
        /// </summary>
        SqlConnection kon = new SqlConnection("user id=sa;" +
             "password=PASSWORD_PLACEHOLDER;server=" + Server + ";" +
             "Trusted_Connection=no;" +
             "database=BAZA; " +
             "connection timeout=10;");
        /// <summary>
        /// Connection to database BONOVI, which holds Reklamacije. SqlDataAdapter.Fill opens and
        /// closes it on its own when it is closed, while btnSnimi_Click opens and closes it
        /// explicitly around its update.
        /// </summary>
        SqlConnection konb = new SqlConnection("user id=sa;" +
             "password=PASSWORD_PLACEHOLDER;server=" + Server + ";" +
             "Trusted_Connection=no;" +
             "database=BONOVI; " +
             "connection timeout=10;");
        /// <summary>
        /// Name passed in by whoever opens the form; it is shown in the title, stored in Riješio
        /// when a record is resolved, and printed in the PDF header.
        /// </summary>
        string Operater;
        /// <summary>
        /// No query runs here, so the grid stays empty until the first refresh, and the edit group
        /// stays disabled until Obrada picks a row.
        /// </summary>
        public Reklamacije(string Operater) {
            InitializeComponent();
            this.Operater = Operater;
            this.Text = this.Text + " - " + Operater;
            this.gbEdit.Enabled = false;
        }

        /// <summary>
        /// Closing this form ends the whole application, not only this window.
        /// </summary>
        private void Reklamacije_FormClosed(object sender, FormClosedEventArgs e) {
            Application.Exit();
        }

        /// <summary>
        /// Null dates become the text 'ne' and null operator names become '-', so the rest of the
        /// form tests cell text against "ne". For example, an unresolved row shows 'ne' in column
        /// 10 (Riješeno) and '-' in column 11 (Riješio).
        /// </summary>
        public void Osvjezi() {
            string OsvjeziKomanda = "SELECT CM, RB, Kupac, Telefon, BarCode, NazivMat, Račun, Opis, FORMAT(Reklamirano, 'dd-MM-yyyy HH:mm:ss') AS Reklamirano, Operater, ISNULL(CAST(FORMAT(Riješeno, 'dd-MM-yyyy HH:mm:ss') AS nvarchar(MAX)), 'ne') AS Riješeno, ISNULL(Riješio, '-') AS Riješio, ISNULL(Napomena, '') AS Napomena, ISNULL(CAST(FORMAT(Razduženo, 'dd-MM-yyyy HH:mm:ss') AS nvarchar(MAX)), 'ne') AS Razduženo, ISNULL(Razdužio, '-') AS Razdužio FROM Reklamacije where Kupac like @Kupac + '%'";
            SqlCommand dohvatipodatke = new SqlCommand(OsvjeziKomanda, konb);
            // The filter is a parameter with '%' appended on the server, so an empty box matches
            // every row with a non-null Kupac, and % or _ typed by the user still act as LIKE
            // wildcards.
            dohvatipodatke.Parameters.AddWithValue("@Kupac", this.tbFilterImeKupca.Text);
            try {
                // Rows are cleared before Fill, so if the query fails the table is left empty
                // rather than holding the old rows.
                this.reklamacije.Clear();
                SqlDataAdapter adapter = new SqlDataAdapter(dohvatipodatke);
                adapter.Fill(this.reklamacije);
                this.dgvSpisak.DoubleBuffered(true);
                // Setting the source to null first makes the following assignment of the same
                // table a real change, so the grid rebinds and rebuilds its columns.
                this.dgvSpisak.DataSource = null;
                this.dgvSpisak.DataSource = reklamacije;

                // Widths and alignments are set by position. Columns 7 (Opis) and 12 (Napomena)
                // take the remaining width, so adding or reordering columns in the SELECT shifts
                // every setting below.
                this.dgvSpisak.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[0].Width = 50;

                this.dgvSpisak.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[1].Width = 50;

                this.dgvSpisak.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.dgvSpisak.Columns[2].Width = 110;

                this.dgvSpisak.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[3].Width = 80;

                this.dgvSpisak.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[4].Width = 110;

                this.dgvSpisak.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.dgvSpisak.Columns[5].Width = 220;

                this.dgvSpisak.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.dgvSpisak.Columns[6].Width = 120;

                this.dgvSpisak.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.dgvSpisak.Columns[7].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                this.dgvSpisak.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[8].Width = 130;

                this.dgvSpisak.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[9].Width = 80;

                this.dgvSpisak.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[10].Width = 130;
                
                this.dgvSpisak.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[11].Width = 80;

                this.dgvSpisak.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.dgvSpisak.Columns[12].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                
                this.dgvSpisak.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[13].Width = 130;

                this.dgvSpisak.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgvSpisak.Columns[14].Width = 80;



                // AllowUserToAddRows is false, so the grid's row count equals the number of rows
                // returned.
                this.tslblInfo.Text = "Broj prikazanih zapisa: " + this.dgvSpisak.Rows.Count.ToString();
            } catch (Exception rezultat) {
                // Any failure, including a result with fewer than 15 columns that makes an index
                // above throw, is reported only in the status strip.
                this.tslblInfo.Text = "Greška Query: " + rezultat.Message;
            }
        }
        /// <summary>
        /// Reachability is judged by an ICMP echo reply to Server, not by SQL Server itself; a
        /// status other than Success skips the refresh, and exceptions from Send, such as an
        /// unknown host, are shown in full.
        /// </summary>
        private void btnOsvjezi_Click(object sender, EventArgs e) {
            try {
                Ping myPing = new Ping();
                PingReply reply = myPing.Send(Server);
                if (reply.Status == IPStatus.Success) {
                    this.Osvjezi();
                } else {
                    MessageBox.Show("Provjerite konekciju na server...", "Poruka", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } catch (Exception rezultat) {
                MessageBox.Show("Greška: " + rezultat, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        
        /// <summary>
        /// Requires exactly one selected row, which with FullRowSelect means one highlighted row,
        /// and then reads CurrentRow. Only a row whose columns 10 (Riješeno) and 13 (Razduženo)
        /// both hold "ne" can be edited.
        /// </summary>
        private void btnIzmijeni_Click(object sender, EventArgs e) {
            if (this.dgvSpisak.SelectedRows.Count == 1) {
                if (this.dgvSpisak.CurrentRow.Cells[10].Value.ToString() == "ne") {
                    if (this.dgvSpisak.CurrentRow.Cells[13].Value.ToString() == "ne") {
                        // Locking the main buttons and the grid keeps CurrentRow fixed while
                        // editing, which btnSnimi_Click depends on to know which record to update.
                        this.gbGlavna.Enabled = false;
                        this.dgvSpisak.Enabled = false;
                        this.gbEdit.Enabled = true;
                        // These boxes are disabled in the designer and only display the record;
                        // the note box below is the only field the operator types into.
                        this.tbImeIPrezime.Text = this.dgvSpisak.CurrentRow.Cells[2].Value.ToString();
                        this.tbTelefon.Text = this.dgvSpisak.CurrentRow.Cells[3].Value.ToString();
                        this.tbBarCode.Text = this.dgvSpisak.CurrentRow.Cells[4].Value.ToString();
                        this.tbNazivArtikla.Text = this.dgvSpisak.CurrentRow.Cells[5].Value.ToString();
                        this.tbRacun.Text = this.dgvSpisak.CurrentRow.Cells[6].Value.ToString();
                        this.tbOpisReklamacije.Focus();
                    } else {
                        MessageBox.Show("Odabrana reklamacija je obilježena kao već razdužena!" + Environment.NewLine + "Istu ne možete mijenjati.", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                } else {
                    MessageBox.Show("Odabrana reklamacija je obilježena kao riješena!" + Environment.NewLine + "Istu ne možete mijenjati.", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } else {
                MessageBox.Show("Niste obilježili niti jednu reklamaciju!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }               
        /// <summary>
        /// Wired in the designer but empty, so a double click does nothing.
        /// </summary>
        private void dgvSpisak_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {

        }
        /// <summary>
        /// Enter moves focus to the Završi button, so the next Enter clicks it. Escape performs the
        /// same reset as the Otkaži button without saving.
        /// </summary>
        private void tbOpisReklamacije_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) {
                this.btnSnimi.Focus();                
            } else if (e.KeyCode == Keys.Escape) {
                this.tbImeIPrezime.Clear();
                this.tbTelefon.Clear();
                this.tbBarCode.Clear();
                this.tbNazivArtikla.Clear();
                this.tbRacun.Clear();
                this.tbOpisReklamacije.Clear();
                this.gbEdit.Enabled = false;
                this.dgvSpisak.Enabled = true;
                this.gbGlavna.Enabled = true;
                this.tbFilterImeKupca.Focus();
            }            
        }

        private void tbOpisReklamacije_TextChanged(object sender, EventArgs e) {
            // Strips full Environment.NewLine sequences, for example from pasted text, so the
            // stored note stays on one line. When nothing was replaced, the assignment writes back
            // the same text.
            this.tbOpisReklamacije.Text = this.tbOpisReklamacije.Text.Replace(System.Environment.NewLine, "");
        }

        /// <summary>
        /// Discards the edit without touching the database: clears the boxes, disables the edit
        /// group and unlocks the list and main buttons.
        /// </summary>
        private void btnOtkaziReklamaciju_Click(object sender, EventArgs e) {
            this.tbImeIPrezime.Clear();
            this.tbTelefon.Clear();
            this.tbBarCode.Clear();
            this.tbNazivArtikla.Clear();
            this.tbRacun.Clear();
            this.tbOpisReklamacije.Clear();
            this.gbEdit.Enabled = false;
            this.dgvSpisak.Enabled = true;
            this.gbGlavna.Enabled = true;
            this.tbFilterImeKupca.Focus();            
        }

        private void btnSnimi_Click(object sender, EventArgs e) {
            // Requires a non-empty note and a Račun value of at least 9 characters. That box is
            // filled from grid column 6 and cannot be edited, so "123456789" passes and "12345"
            // always falls to the message asking for a note.
            if (this.tbOpisReklamacije.Text != "" && this.tbRacun.Text.Length >= 9) {
                try {
                    Ping myPing = new Ping();
                    PingReply reply = myPing.Send(Server);
                    if (reply.Status == IPStatus.Success) {
                        // CM and RB come from cells 0 and 1 of the row locked by Obrada, @BP is
                        // fixed at 1, and Riješeno takes the server's GETDATE(). @OP is
                        // nvarchar(10), so SQL Server cuts a longer operator name to 10 characters
                        // when assigning it, and @NP holds up to 500 characters, the same as the
                        // note box's MaxLength.
                        string SnimiReklamaciju = "declare @BP int set @BP = 1 declare @CM int set @CM = " + this.dgvSpisak.CurrentRow.Cells[0].Value.ToString() + " declare @RB bigint set @RB = " + this.dgvSpisak.CurrentRow.Cells[1].Value.ToString() + " declare @NP nvarchar(500) set @NP = @Napomena declare @DR datetime set @DR = GETDATE() declare @OP nvarchar(10) set @OP = @Operater UPDATE Reklamacije set Riješeno = @DR, Riješio = @OP, Napomena = @NP where BrojPoduzeca = @BP and CM = @CM and RB = @RB";
                        SqlCommand snimi = new SqlCommand(SnimiReklamaciju, konb);
                        snimi.Parameters.AddWithValue("@Napomena", this.tbOpisReklamacije.Text);
                        // A null operator is sent as DBNull because AddWithValue cannot take a
                        // plain null.
                        snimi.Parameters.AddWithValue("@Operater", (object)this.Operater ?? DBNull.Value);
                        // An UPDATE that matches no rows is not an error, so the form resets the
                        // same way as after a real change.
                        this.konb.Open();
                        snimi.ExecuteNonQuery();
                        this.konb.Close();
                        this.tbImeIPrezime.Clear();
                        this.tbTelefon.Clear();
                        this.tbBarCode.Clear();
                        this.tbNazivArtikla.Clear();
                        this.tbRacun.Clear();
                        this.tbOpisReklamacije.Clear();
                        this.gbEdit.Enabled = false;
                        this.dgvSpisak.Enabled = true;
                        this.gbGlavna.Enabled = true;
                        // The reload shows the new Riješeno date, so the row now fails Obrada's
                        // "ne" test and cannot be resolved twice.
                        this.Osvjezi();
                        this.tbFilterImeKupca.Focus();
                    } else {
                        MessageBox.Show("Provjerite konekciju na server...", "Poruka", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.btnSnimi.Focus();
                    }
                } catch (Exception rezultat) {
                    // The connection is closed so the next attempt can open it again. The edit
                    // group stays enabled so the operator can retry with the same note.
                    this.konb.Close();
                    MessageBox.Show("Desila se greška!" + Environment.NewLine + "Greška: " + Environment.NewLine + rezultat + Environment.NewLine + "Molimo pokušajte opet!", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.btnSnimi.Focus();
                }
            } else {
                MessageBox.Show("Unesite napomenu o rješavanju reklamacije molim.", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tbRacun.Focus();
            }
        }


        /// <summary>
        /// Works on dgvSpisak.CurrentRow. It looks up the name for cell 0 in KOMITENT, writes the
        /// header table, loads the one matching item row, writes the item table and text, then
        /// reopens the file to add page numbers and opens it. Each stage has its own try, so a
        /// failure shows a message and the later stages still run.
        /// </summary>
        public void Printaj() {
            // Fixed text printed only in the section about where the article was returned.
            string predato_u = "Belrovo d.o.o.";
            string ImeKomercijale = "";
            try {
                this.kon.Open();
                // Cell 0 (CM) is used as the SifKomit key. With no matching row ExecuteScalar
                // returns null, the cast gives null, and the header prints an empty name.
                SqlCommand NazivOrgJedinice = new SqlCommand("select ImeKomit1 from KOMITENT where SifKomit = " + this.dgvSpisak.CurrentRow.Cells[0].Value.ToString(), kon);
                ImeKomercijale = (string)(NazivOrgJedinice.ExecuteScalar());
                this.kon.Close();
            } catch (Exception rezultat) {
                this.kon.Close();
                MessageBox.Show("Greška: " + rezultat, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Relative name, so the file is written to the process's current directory and
            // replaced on every print.
            string putanja = "ReklamacijskiList.pdf";
            // Built from cells 0, 1 and 6; for CM 12, RB 345 and Račun 000123456 it reads
            // "12-345-000123456", the same number the confirmation dialog shows.
            string brojLista = this.dgvSpisak.CurrentRow.Cells[0].Value.ToString() + "-" + this.dgvSpisak.CurrentRow.Cells[1].Value.ToString() + "-" + this.dgvSpisak.CurrentRow.Cells[6].Value.ToString();            
            string BrojRac = this.dgvSpisak.CurrentRow.Cells[6].Value.ToString();
            string Rekl_DvrijemePrijema = this.dgvSpisak.CurrentRow.Cells[8].Value.ToString();
            string Rekl_Operater = this.dgvSpisak.CurrentRow.Cells[9].Value.ToString();
            string Rekl_DVrRijesenja = this.dgvSpisak.CurrentRow.Cells[10].Value.ToString();
            string Rekl_oper_rij = this.dgvSpisak.CurrentRow.Cells[11].Value.ToString();
            string Rekl_DVrRazduzenja = this.dgvSpisak.CurrentRow.Cells[13].Value.ToString();
            string Rekl_oper_razd = this.dgvSpisak.CurrentRow.Cells[14].Value.ToString();
            string Kupac_potpis = this.dgvSpisak.CurrentRow.Cells[2].Value.ToString();
            string Kupac_telef = this.dgvSpisak.CurrentRow.Cells[3].Value.ToString();
            string Rekl_opis = this.dgvSpisak.CurrentRow.Cells[7].Value.ToString();
            string Rekl_napomena = this.dgvSpisak.CurrentRow.Cells[12].Value.ToString();
            // A4 is 595 points wide; with 30-point margins on each side 535 points remain, which
            // is why every table below is locked to 525.
            Document doc = new Document(PageSize.A4, 30f, 30f, 30f, 30f);
            FileStream izlaz = new FileStream(".\\" + putanja, FileMode.Create);
            PdfWriter.GetInstance(doc, izlaz);
            // Arial is loaded from the Windows fonts folder with Identity-H encoding, which lets
            // letters such as č, š and ž render. The three fonts are 12-point bold for the title,
            // 10-point for text and 8-point for table cells and page numbers.
            iTextSharp.text.Font fontb4 = new iTextSharp.text.Font(BaseFont.CreateFont(System.Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, false), 12);
            iTextSharp.text.Font fontn5 = new iTextSharp.text.Font(BaseFont.CreateFont(System.Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, false), 10);
            iTextSharp.text.Font fontn6 = new iTextSharp.text.Font(BaseFont.CreateFont(System.Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, false), 8);
            try {
                doc.Open();                

                PdfPTable ZaglavljeTabela = new PdfPTable(1);
                ZaglavljeTabela.TotalWidth = 525f;
                ZaglavljeTabela.LockedWidth = true;
                float[] wTable = new float[1] { 525f };
                ZaglavljeTabela.SetWidths(wTable);
                ZaglavljeTabela.HorizontalAlignment = Element.ALIGN_LEFT;
                ZaglavljeTabela.SpacingBefore = 2f;
                ZaglavljeTabela.SpacingAfter = 2f;

                // One cell with a fixed height of 100 points holds all header lines; the print
                // date uses the current culture's day name, e.g. a weekday followed by
                // 05.03.2024.godine.
                PdfPCell ZaglavljeTabela_Cel = new PdfPCell(new Phrase("\"Primjer Trgovina\" d.o.o." + Environment.NewLine + " Predato u: " + ImeKomercijale + Environment.NewLine + " Reklamacijski list: " + brojLista + Environment.NewLine + " Broj CM računa: " + BrojRac + Environment.NewLine + " Štampano: " + DateTime.Now.ToString("dddd, dd.MM.yyyy") + ".godine" + Environment.NewLine + " Operater: " + this.Operater + Environment.NewLine + " Kupac: " + Kupac_potpis + Environment.NewLine + " Telefon: " + Kupac_telef + Environment.NewLine + " ", fontn5));
                ZaglavljeTabela_Cel.HorizontalAlignment = Element.ALIGN_LEFT;
                ZaglavljeTabela_Cel.VerticalAlignment = Element.ALIGN_MIDDLE;
                ZaglavljeTabela_Cel.FixedHeight = 100;
                ZaglavljeTabela_Cel.BorderWidthBottom = 2f;
                ZaglavljeTabela_Cel.BorderWidthLeft = 0.1f;
                ZaglavljeTabela_Cel.BorderWidthTop = 0.1f;
                ZaglavljeTabela_Cel.BorderWidthRight = 2f;
                ZaglavljeTabela.AddCell(ZaglavljeTabela_Cel);

                // Borderless title cell added as a second row of the same one-column table.
                PdfPCell naslov = new PdfPCell(new Phrase("Reklamacijski list br: " + brojLista + " uz CM račun br: " + BrojRac, fontb4));
                naslov.HorizontalAlignment = Element.ALIGN_CENTER; 
                naslov.VerticalAlignment = Element.ALIGN_MIDDLE;
                naslov.FixedHeight = 55;
                naslov.BorderWidthBottom = 0f;
                naslov.BorderWidthLeft = 0f;
                naslov.BorderWidthTop = 0f;
                naslov.BorderWidthRight = 0f;
                ZaglavljeTabela.AddCell(naslov);

                doc.Add(ZaglavljeTabela);
            } catch (Exception rezultat) {
                MessageBox.Show("Greška u generiranju zaglavlja PDF datoteke:" + Environment.NewLine + rezultat.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reloads the same record by @BP = 1, CM and RB and returns six columns: the constant
            // SRB 1, the article, and three formatted dates with 'ne' for empty ones.
            SqlCommand tabelaPRVADohvatanje = new SqlCommand("declare @BP int set @BP = 1 declare @RB int set @RB = " + this.dgvSpisak.CurrentRow.Cells[1].Value.ToString() + " declare @CM int set @CM = " + this.dgvSpisak.CurrentRow.Cells[0].Value.ToString() + " SELECT 1 as SRB, BarCode, NazivMat AS[Naziv artikla], FORMAT(Reklamirano, 'dd-MM-yyyy HH:mm:ss') AS Reklamirano, ISNULL(CAST(FORMAT(Riješeno, 'dd-MM-yyyy HH:mm:ss') AS nvarchar(MAX)), 'ne') AS Riješeno, ISNULL(CAST(FORMAT(Razduženo, 'dd-MM-yyyy HH:mm:ss') AS nvarchar(MAX)), 'ne') AS Razduženo FROM Reklamacije where BrojPoduzeca = @BP AND CM = @CM AND RB = @RB", konb);
            SqlDataAdapter tabelaPRVAAdapter = new SqlDataAdapter(tabelaPRVADohvatanje);
            DataTable tabelaPRVA = new DataTable();
            try {
                tabelaPRVAAdapter.Fill(tabelaPRVA);
            } catch (Exception rezultat) {
                MessageBox.Show("Greška SQL pri Generiranju stavki za tabelu:" + Environment.NewLine + rezultat.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try {
                #region ispis
                // The column count comes from the result, but the width array has exactly six
                // entries, which must match the six columns of the query above. The relative
                // widths add up to 436 and are scaled to the locked 525 points. If Fill failed the
                // count is zero and this stage fails into its catch.
                PdfPTable tablica = new PdfPTable(tabelaPRVA.Columns.Count);
                tablica.TotalWidth = 525f;
                tablica.LockedWidth = true;
                float[] tablicaWidths = new float[6] { 24f, 54f, 160f, 66f, 66f, 66f };
                tablica.SetWidths(tablicaWidths);
                tablica.HorizontalAlignment = Element.ALIGN_LEFT;
                tablica.SpacingBefore = 2f;
                tablica.SpacingAfter = 2f;
                // Grey header row made from the column names; HeaderRows = 1 repeats it if the
                // table breaks across pages.
                for (int i = 0; i < tabelaPRVA.Columns.Count; i++) {
                    PdfPCell cell = new PdfPCell(new Phrase(tabelaPRVA.Columns[i].ColumnName, fontn5));
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BackgroundColor = new iTextSharp.text.BaseColor(211, 211, 211);
                    cell.Padding = 7;
                    tablica.AddCell(cell);
                }
                for (int i = 0; i < tabelaPRVA.Rows.Count; i++) {
                    for (int n = 0; n < tabelaPRVA.Columns.Count; n++) {
                        PdfPCell cell = new PdfPCell(new Phrase(tabelaPRVA.Rows[i][n].ToString(), fontn6));
                        // Alignment by column index: 0 right, 1 and 2 left, 3 centre, 4 and 5
                        // right. Any other index falls to centre.
                        cell.HorizontalAlignment = n == 0 ? Element.ALIGN_RIGHT : n == 1 ? Element.ALIGN_LEFT : n == 2 ? Element.ALIGN_LEFT : n == 3 ? Element.ALIGN_CENTER : n == 4 ? Element.ALIGN_RIGHT : n == 5 ? Element.ALIGN_RIGHT : Element.ALIGN_CENTER;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidthLeft = 0.0f;
                        cell.BorderWidthRight = 0.0f;
                        cell.BorderWidthTop = 0.0f;
                        tablica.AddCell(cell);
                    }
                }
                tablica.HeaderRows = 1;
                doc.Add(tablica);

                // Three columns of 325, 100 and 100 points, which together make the full 525. A
                // borderless empty cell pushes the label and the fixed "1 (jedan)." to the right.
                PdfPTable nalazi = new PdfPTable(3);
                nalazi.TotalWidth = 525f;
                nalazi.LockedWidth = true;
                float[] nalaziWidths = new float[3] { 325f, 100f, 100f };
                nalazi.SetWidths(nalaziWidths);
                nalazi.HorizontalAlignment = Element.ALIGN_LEFT;
                nalazi.SpacingBefore = 2f;
                nalazi.SpacingAfter = 2f;

                PdfPCell spacer = new PdfPCell();
                spacer.BorderWidthBottom = 0.0f;
                spacer.BorderWidthLeft = 0.0f;
                spacer.BorderWidthTop = 0.0f;
                spacer.BorderWidthRight = 0.0f;
                nalazi.AddCell(spacer);

                PdfPCell brojRedaNaslov = new PdfPCell(new Phrase("Zaključeno s RB:", fontn6));
                brojRedaNaslov.HorizontalAlignment = Element.ALIGN_LEFT;
                brojRedaNaslov.VerticalAlignment = Element.ALIGN_MIDDLE;
                brojRedaNaslov.BackgroundColor = new iTextSharp.text.BaseColor(211, 211, 211);
                brojRedaNaslov.BorderWidthBottom = 0.1f;
                brojRedaNaslov.BorderWidthLeft = 0.0f;
                brojRedaNaslov.BorderWidthTop = 0.0f;
                brojRedaNaslov.BorderWidthRight = 0.0f;
                nalazi.AddCell(brojRedaNaslov);

                PdfPCell BrojReda = new PdfPCell(new Phrase("1 (jedan).", fontn6));
                BrojReda.HorizontalAlignment = Element.ALIGN_RIGHT;
                BrojReda.VerticalAlignment = Element.ALIGN_MIDDLE;
                BrojReda.BackgroundColor = new iTextSharp.text.BaseColor(211, 211, 211);
                BrojReda.BorderWidthBottom = 0.1f;
                BrojReda.BorderWidthLeft = 0.0f;
                BrojReda.BorderWidthTop = 0.0f;
                BrojReda.BorderWidthRight = 0.0f;
                nalazi.AddCell(BrojReda);

                doc.Add(nalazi);

                // The item count is printed as one because the query above targets a single
                // record.
                doc.Add(new Paragraph(Environment.NewLine + "Broj stavki: 1 (jedan)." + Environment.NewLine, fontn5));
                doc.Add(new Paragraph(Environment.NewLine + "Opis reklamacije: " + Rekl_opis + Environment.NewLine, fontn5));
                doc.Add(new Paragraph(Environment.NewLine + "Reklamirao: " + Kupac_potpis + " - potpis: ___________________" + Environment.NewLine, fontn5));
                doc.Add(new Paragraph(Environment.NewLine + "Zaprimio reklamaciju: " + Rekl_Operater + " - potpis: ___________________" + Environment.NewLine, fontn5));
                doc.Add(new Paragraph(Environment.NewLine + "Datum i vrijeme prijema reklamacije: " + Rekl_DvrijemePrijema + Environment.NewLine, fontn5));
                // The resolution and return lines print only when column 13 (Razduženo) is not
                // "ne". A record that is resolved but not yet returned therefore prints no
                // resolution details either.
                if (this.dgvSpisak.CurrentRow.Cells[13].Value.ToString() != "ne") {
                    doc.Add(new Paragraph(Environment.NewLine + "Razriješio reklamaciju: " + Rekl_oper_rij + Environment.NewLine, fontn5));
                    doc.Add(new Paragraph(Environment.NewLine + "Datum i vrijeme razriješenja reklamacije: " + Rekl_DVrRijesenja + Environment.NewLine, fontn5));
                    doc.Add(new Paragraph(Environment.NewLine + "Napomena: " + Rekl_napomena + Environment.NewLine, fontn5));
                    doc.Add(new Paragraph(Environment.NewLine + "Reklamaciju razdužio: " + Rekl_oper_razd + " - potpis: ___________________" + Environment.NewLine, fontn5));
                    doc.Add(new Paragraph(Environment.NewLine + "Artikal razdužen u: " + predato_u + Environment.NewLine, fontn5));
                    doc.Add(new Paragraph(Environment.NewLine + "Datum i vrijeme razduženja: " + Rekl_DVrRazduzenja + Environment.NewLine, fontn5));
                    doc.Add(new Paragraph(Environment.NewLine + "Kupac primio artikal: " + Kupac_potpis + " - potpis: ___________________" + Environment.NewLine, fontn5));
                }

                // Closing the document finishes the PDF, which must happen before the file is read
                // back for page numbering.
                doc.Close();
                #endregion
            } catch (Exception rezultat) {
                MessageBox.Show("Greška u generisanju tabelarnog dijela PDF datoteke:" + Environment.NewLine + rezultat.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // The PdfWriter leaves the stream it was handed open, so the file is released here,
                // also when a step above fails before doc.Close().
                izlaz.Close();
            }

            try {
                //ostraničavanje
                #region ostraničavanje
                Byte[] bytes = System.IO.File.ReadAllBytes(".\\" + putanja);
                // The stamper writes into memory, and its bytes are taken only after the using
                // block disposes it, since disposing the stamper finishes the output. Each page
                // gets "Strana n" right-aligned at x = 568 and y = 15, near the bottom right
                // corner, on the layer under the page content.
                using (var inputMemoryStream = new MemoryStream()) {
                    var reader = new PdfReader(bytes);
                    using (var stamper = new PdfStamper(reader, inputMemoryStream)) {
                        var pages = reader.NumberOfPages;
                        for (var i = 1; i <= pages; i++) {
                            ColumnText.ShowTextAligned(stamper.GetUnderContent(i), Element.ALIGN_RIGHT, new Phrase("Strana " + i.ToString(), fontn6), (568f), 15f, 0);
                        }
                    }

                    bytes = inputMemoryStream.ToArray();
                }

                // Overwrites the unnumbered file with the stamped version under the same name.
                System.IO.File.WriteAllBytes(".\\" + putanja, bytes);
                #endregion
            } catch (Exception rezultat) {
                MessageBox.Show("Greška u ostraničavanju PDF datoteke:" + Environment.NewLine + rezultat.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The PDF opens with the shell's default handler. This line runs even if an earlier
            // step failed and only showed a message. Mono's shell execute does not hand a document
            // to the desktop, so there xdg-open is called by name.
            if (Environment.OSVersion.Platform == PlatformID.Unix) {
                System.Diagnostics.Process.Start("xdg-open", putanja);
            } else {
                System.Diagnostics.Process.Start(".\\" + putanja);
            }
        }
        /// <summary>
        /// Does nothing but focus the filter box unless exactly one row is selected. After Yes in
        /// the confirmation it checks the server with a ping before calling Printaj.
        /// </summary>
        private void btnPrintajList_Click(object sender, EventArgs e) {
            if (this.dgvSpisak.SelectedRows.Count == 1) {
                // The question shows the same CM-RB-Račun number that Printaj puts on the sheet.
                DialogResult dr = MessageBox.Show("Želite li printati reklamacijski list broj: " + this.dgvSpisak.CurrentRow.Cells[0].Value.ToString() + "-" + this.dgvSpisak.CurrentRow.Cells[1].Value.ToString() + "-" + this.dgvSpisak.CurrentRow.Cells[6].Value.ToString() + "?", "Pitanje?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes) {
                    Ping myPing = new Ping();
                    PingReply reply = myPing.Send(Server);
                    if (reply.Status == IPStatus.Success) {
                        this.Printaj();
                    } else {
                        MessageBox.Show("Provjerite konekciju na server...", "Poruka", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.btnSnimi.Focus();
                    }
                } else if (dr == DialogResult.No) {
                    this.tbFilterImeKupca.Focus();
                }
            } else {
                this.tbFilterImeKupca.Focus();
            }
        }
    }
}
