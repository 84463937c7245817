using System.ComponentModel;
using System.Windows.Forms;
namespace BrareRex {
    partial class Reklamacije {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reklamacije));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.dgvSpisak = new System.Windows.Forms.DataGridView();
            this.gbEdit = new System.Windows.Forms.GroupBox();
            this.btnOtkaziReklamaciju = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tbOpisReklamacije = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbRacun = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbNazivArtikla = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbBarCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTelefon = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbImeIPrezime = new System.Windows.Forms.TextBox();
            this.btnSnimi = new System.Windows.Forms.Button();
            this.gbGlavna = new System.Windows.Forms.GroupBox();
            this.btnPrintajList = new System.Windows.Forms.Button();
            this.btnIzmijeni = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFilterImeKupca = new System.Windows.Forms.TextBox();
            this.btnOsvjezi = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpisak)).BeginInit();
            this.gbEdit.SuspendLayout();
            this.gbGlavna.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 616);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1129, 22);
            this.statusStrip1.TabIndex = 78;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslblInfo
            // 
            this.tslblInfo.Name = "tslblInfo";
            this.tslblInfo.Size = new System.Drawing.Size(132, 17);
            this.tslblInfo.Text = "Broj prikazanih zapisa: 0";
            // 
            // dgvSpisak
            // 
            this.dgvSpisak.AllowUserToAddRows = false;
            this.dgvSpisak.AllowUserToDeleteRows = false;
            this.dgvSpisak.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgvSpisak.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSpisak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSpisak.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dgvSpisak.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSpisak.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSpisak.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSpisak.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSpisak.Location = new System.Drawing.Point(12, 232);
            this.dgvSpisak.Name = "dgvSpisak";
            this.dgvSpisak.ReadOnly = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSpisak.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSpisak.RowHeadersVisible = false;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSpisak.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvSpisak.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSpisak.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSpisak.Size = new System.Drawing.Size(1105, 375);
            this.dgvSpisak.TabIndex = 77;
            this.dgvSpisak.TabStop = false;
            this.dgvSpisak.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSpisak_CellMouseDoubleClick);
            // 
            // gbEdit
            // 
            this.gbEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEdit.Controls.Add(this.btnOtkaziReklamaciju);
            this.gbEdit.Controls.Add(this.label7);
            this.gbEdit.Controls.Add(this.tbOpisReklamacije);
            this.gbEdit.Controls.Add(this.label6);
            this.gbEdit.Controls.Add(this.tbRacun);
            this.gbEdit.Controls.Add(this.label5);
            this.gbEdit.Controls.Add(this.tbNazivArtikla);
            this.gbEdit.Controls.Add(this.label4);
            this.gbEdit.Controls.Add(this.tbBarCode);
            this.gbEdit.Controls.Add(this.label3);
            this.gbEdit.Controls.Add(this.tbTelefon);
            this.gbEdit.Controls.Add(this.label2);
            this.gbEdit.Controls.Add(this.tbImeIPrezime);
            this.gbEdit.Controls.Add(this.btnSnimi);
            this.gbEdit.Location = new System.Drawing.Point(12, 85);
            this.gbEdit.Name = "gbEdit";
            this.gbEdit.Size = new System.Drawing.Size(1105, 141);
            this.gbEdit.TabIndex = 76;
            this.gbEdit.TabStop = false;
            // 
            // btnOtkaziReklamaciju
            // 
            this.btnOtkaziReklamaciju.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOtkaziReklamaciju.Image = ((System.Drawing.Image)(resources.GetObject("btnOtkaziReklamaciju.Image")));
            this.btnOtkaziReklamaciju.Location = new System.Drawing.Point(971, 74);
            this.btnOtkaziReklamaciju.Name = "btnOtkaziReklamaciju";
            this.btnOtkaziReklamaciju.Size = new System.Drawing.Size(128, 61);
            this.btnOtkaziReklamaciju.TabIndex = 12;
            this.btnOtkaziReklamaciju.Text = "Otkaži";
            this.btnOtkaziReklamaciju.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOtkaziReklamaciju.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOtkaziReklamaciju.UseVisualStyleBackColor = true;
            this.btnOtkaziReklamaciju.Click += new System.EventHandler(this.btnOtkaziReklamaciju_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(148, 13);
            this.label7.TabIndex = 94;
            this.label7.Text = "Napomena odgovorne osobe:";
            // 
            // tbOpisReklamacije
            // 
            this.tbOpisReklamacije.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOpisReklamacije.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tbOpisReklamacije.Location = new System.Drawing.Point(6, 74);
            this.tbOpisReklamacije.MaxLength = 500;
            this.tbOpisReklamacije.Multiline = true;
            this.tbOpisReklamacije.Name = "tbOpisReklamacije";
            this.tbOpisReklamacije.Size = new System.Drawing.Size(825, 61);
            this.tbOpisReklamacije.TabIndex = 10;
            this.tbOpisReklamacije.TextChanged += new System.EventHandler(this.tbOpisReklamacije_TextChanged);
            this.tbOpisReklamacije.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbOpisReklamacije_KeyDown);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(959, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 92;
            this.label6.Text = "Interni broj računa";
            // 
            // tbRacun
            // 
            this.tbRacun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRacun.Enabled = false;
            this.tbRacun.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tbRacun.Location = new System.Drawing.Point(959, 29);
            this.tbRacun.MaxLength = 20;
            this.tbRacun.Name = "tbRacun";
            this.tbRacun.Size = new System.Drawing.Size(140, 26);
            this.tbRacun.TabIndex = 9;
            this.tbRacun.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(505, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 90;
            this.label5.Text = "Naziv artikla";
            // 
            // tbNazivArtikla
            // 
            this.tbNazivArtikla.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazivArtikla.Enabled = false;
            this.tbNazivArtikla.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tbNazivArtikla.Location = new System.Drawing.Point(505, 29);
            this.tbNazivArtikla.MaxLength = 500;
            this.tbNazivArtikla.Name = "tbNazivArtikla";
            this.tbNazivArtikla.Size = new System.Drawing.Size(448, 26);
            this.tbNazivArtikla.TabIndex = 8;
            this.tbNazivArtikla.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(356, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 88;
            this.label4.Text = "BarCode";
            // 
            // tbBarCode
            // 
            this.tbBarCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbBarCode.Enabled = false;
            this.tbBarCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tbBarCode.Location = new System.Drawing.Point(359, 29);
            this.tbBarCode.MaxLength = 20;
            this.tbBarCode.Name = "tbBarCode";
            this.tbBarCode.Size = new System.Drawing.Size(140, 26);
            this.tbBarCode.TabIndex = 7;
            this.tbBarCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(213, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 86;
            this.label3.Text = "Telefon";
            // 
            // tbTelefon
            // 
            this.tbTelefon.Enabled = false;
            this.tbTelefon.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tbTelefon.Location = new System.Drawing.Point(213, 29);
            this.tbTelefon.MaxLength = 20;
            this.tbTelefon.Name = "tbTelefon";
            this.tbTelefon.Size = new System.Drawing.Size(140, 26);
            this.tbTelefon.TabIndex = 6;
            this.tbTelefon.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 84;
            this.label2.Text = "Ime i Prezime";
            // 
            // tbImeIPrezime
            // 
            this.tbImeIPrezime.Enabled = false;
            this.tbImeIPrezime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tbImeIPrezime.Location = new System.Drawing.Point(6, 29);
            this.tbImeIPrezime.MaxLength = 50;
            this.tbImeIPrezime.Name = "tbImeIPrezime";
            this.tbImeIPrezime.Size = new System.Drawing.Size(201, 26);
            this.tbImeIPrezime.TabIndex = 5;
            // 
            // btnSnimi
            // 
            this.btnSnimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSnimi.Image = ((System.Drawing.Image)(resources.GetObject("btnSnimi.Image")));
            this.btnSnimi.Location = new System.Drawing.Point(837, 74);
            this.btnSnimi.Name = "btnSnimi";
            this.btnSnimi.Size = new System.Drawing.Size(128, 61);
            this.btnSnimi.TabIndex = 11;
            this.btnSnimi.Text = "Završi";
            this.btnSnimi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSnimi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSnimi.UseVisualStyleBackColor = true;
            this.btnSnimi.Click += new System.EventHandler(this.btnSnimi_Click);
            // 
            // gbGlavna
            // 
            this.gbGlavna.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGlavna.Controls.Add(this.btnPrintajList);
            this.gbGlavna.Controls.Add(this.btnIzmijeni);
            this.gbGlavna.Controls.Add(this.label1);
            this.gbGlavna.Controls.Add(this.tbFilterImeKupca);
            this.gbGlavna.Controls.Add(this.btnOsvjezi);
            this.gbGlavna.Location = new System.Drawing.Point(12, 6);
            this.gbGlavna.Name = "gbGlavna";
            this.gbGlavna.Size = new System.Drawing.Size(1105, 73);
            this.gbGlavna.TabIndex = 75;
            this.gbGlavna.TabStop = false;
            // 
            // btnPrintajList
            // 
            this.btnPrintajList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintajList.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintajList.Image")));
            this.btnPrintajList.Location = new System.Drawing.Point(971, 16);
            this.btnPrintajList.Name = "btnPrintajList";
            this.btnPrintajList.Size = new System.Drawing.Size(128, 48);
            this.btnPrintajList.TabIndex = 4;
            this.btnPrintajList.Text = "Printaj list";
            this.btnPrintajList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintajList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrintajList.UseVisualStyleBackColor = true;
            this.btnPrintajList.Click += new System.EventHandler(this.btnPrintajList_Click);
            // 
            // btnIzmijeni
            // 
            this.btnIzmijeni.Image = ((System.Drawing.Image)(resources.GetObject("btnIzmijeni.Image")));
            this.btnIzmijeni.Location = new System.Drawing.Point(314, 16);
            this.btnIzmijeni.Name = "btnIzmijeni";
            this.btnIzmijeni.Size = new System.Drawing.Size(128, 48);
            this.btnIzmijeni.TabIndex = 2;
            this.btnIzmijeni.Text = "Obrada";
            this.btnIzmijeni.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIzmijeni.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnIzmijeni.UseVisualStyleBackColor = true;
            this.btnIzmijeni.Click += new System.EventHandler(this.btnIzmijeni_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "Ime kupca";
            // 
            // tbFilterImeKupca
            // 
            this.tbFilterImeKupca.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tbFilterImeKupca.Location = new System.Drawing.Point(6, 32);
            this.tbFilterImeKupca.Name = "tbFilterImeKupca";
            this.tbFilterImeKupca.Size = new System.Drawing.Size(168, 26);
            this.tbFilterImeKupca.TabIndex = 0;
            // 
            // btnOsvjezi
            // 
            this.btnOsvjezi.Image = ((System.Drawing.Image)(resources.GetObject("btnOsvjezi.Image")));
            this.btnOsvjezi.Location = new System.Drawing.Point(180, 16);
            this.btnOsvjezi.Name = "btnOsvjezi";
            this.btnOsvjezi.Size = new System.Drawing.Size(128, 48);
            this.btnOsvjezi.TabIndex = 1;
            this.btnOsvjezi.Text = "Osvježi";
            this.btnOsvjezi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOsvjezi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOsvjezi.UseVisualStyleBackColor = true;
            this.btnOsvjezi.Click += new System.EventHandler(this.btnOsvjezi_Click);
            // 
            // Reklamacije
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1129, 638);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dgvSpisak);
            this.Controls.Add(this.gbEdit);
            this.Controls.Add(this.gbGlavna);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Reklamacije";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reklamacije";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reklamacije_FormClosed);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpisak)).EndInit();
            this.gbEdit.ResumeLayout(false);
            this.gbEdit.PerformLayout();
            this.gbGlavna.ResumeLayout(false);
            this.gbGlavna.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tslblInfo;
        private DataGridView dgvSpisak;
        private GroupBox gbEdit;
        private Label label4;
        private TextBox tbBarCode;
        private Label label3;
        private TextBox tbTelefon;
        private Label label2;
        private TextBox tbImeIPrezime;
        private GroupBox gbGlavna;
        private Button btnIzmijeni;
        private Label label1;
        private TextBox tbFilterImeKupca;
        private Button btnOsvjezi;
        private Button btnPrintajList;
        private Button btnSnimi;
        private TextBox tbNazivArtikla;
        private TextBox tbRacun;
        private Label label6;
        private Label label5;
        private Button btnOtkaziReklamaciju;
        private Label label7;
        private TextBox tbOpisReklamacije;
    }
}
