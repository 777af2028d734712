namespace MelraRen {
	partial class FormMain {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.dgvProdotti = new System.Windows.Forms.DataGridView();
			this.colStampa = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colPrimario = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDescrizione = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPrezzo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPrezzoUN = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCopie = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEspositore = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvEspositori = new System.Windows.Forms.DataGridView();
			this.colCodice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormato = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbFormati = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbSchemi = new System.Windows.Forms.ComboBox();
			this.chkPosizione = new System.Windows.Forms.CheckBox();
			this.btnAvanzate = new System.Windows.Forms.Button();
			this.btnAnteprima = new System.Windows.Forms.Button();
			this.btnStampa = new System.Windows.Forms.Button();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProdotti)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvEspositori)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProgressBar1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 539);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(884, 22);
			this.statusStrip1.TabIndex = 0;
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
			this.toolStripProgressBar1.Visible = false;
			// 
			// dgvProdotti
			// 
			this.dgvProdotti.AllowUserToAddRows = false;
			this.dgvProdotti.AllowUserToDeleteRows = false;
			this.dgvProdotti.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvProdotti.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colStampa,
			this.colPrimario,
			this.colDescrizione,
			this.colPrezzo,
			this.colPrezzoUN,
			this.colUM,
			this.colCopie,
			this.colEspositore});
			this.dgvProdotti.Location = new System.Drawing.Point(12, 45);
			this.dgvProdotti.MultiSelect = false;
			this.dgvProdotti.Name = "dgvProdotti";
			this.dgvProdotti.RowHeadersVisible = false;
			this.dgvProdotti.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvProdotti.Size = new System.Drawing.Size(590, 300);
			this.dgvProdotti.TabIndex = 1;
			this.dgvProdotti.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProdotti_CellValueChanged);
			this.dgvProdotti.CurrentCellDirtyStateChanged += new System.EventHandler(this.griglia_CurrentCellDirtyStateChanged);
			this.dgvProdotti.SelectionChanged += new System.EventHandler(this.aggiornaAnteprima);
			// 
			// colStampa
			// 
			this.colStampa.HeaderText = "Stampa";
			this.colStampa.Name = "colStampa";
			this.colStampa.Width = 50;
			// 
			// colPrimario
			// 
			this.colPrimario.HeaderText = "Primario";
			this.colPrimario.Name = "colPrimario";
			this.colPrimario.ReadOnly = true;
			this.colPrimario.Width = 70;
			// 
			// colDescrizione
			// 
			this.colDescrizione.HeaderText = "Descrizione";
			this.colDescrizione.Name = "colDescrizione";
			this.colDescrizione.Width = 180;
			// 
			// colPrezzo
			// 
			this.colPrezzo.HeaderText = "Prezzo";
			this.colPrezzo.Name = "colPrezzo";
			this.colPrezzo.ReadOnly = true;
			this.colPrezzo.Width = 55;
			// 
			// colPrezzoUN
			// 
			this.colPrezzoUN.HeaderText = "Prezzo unitario";
			this.colPrezzoUN.Name = "colPrezzoUN";
			this.colPrezzoUN.Width = 60;
			// 
			// colUM
			// 
			this.colUM.HeaderText = "UM";
			this.colUM.Name = "colUM";
			this.colUM.Width = 40;
			// 
			// colCopie
			// 
			this.colCopie.HeaderText = "Copie";
			this.colCopie.Name = "colCopie";
			this.colCopie.Width = 45;
			// 
			// colEspositore
			// 
			this.colEspositore.HeaderText = "Espositore";
			this.colEspositore.Name = "colEspositore";
			this.colEspositore.ReadOnly = true;
			this.colEspositore.Width = 70;
			// 
			// dgvEspositori
			// 
			this.dgvEspositori.AllowUserToAddRows = false;
			this.dgvEspositori.AllowUserToDeleteRows = false;
			this.dgvEspositori.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvEspositori.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colCodice,
			this.colNome,
			this.colFormato});
			this.dgvEspositori.Location = new System.Drawing.Point(12, 355);
			this.dgvEspositori.Name = "dgvEspositori";
			this.dgvEspositori.RowHeadersVisible = false;
			this.dgvEspositori.Size = new System.Drawing.Size(590, 175);
			this.dgvEspositori.TabIndex = 2;
			this.dgvEspositori.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEspositori_CellValueChanged);
			this.dgvEspositori.CurrentCellDirtyStateChanged += new System.EventHandler(this.griglia_CurrentCellDirtyStateChanged);
			// 
			// colCodice
			// 
			this.colCodice.HeaderText = "Espositore";
			this.colCodice.Name = "colCodice";
			this.colCodice.ReadOnly = true;
			this.colCodice.Width = 90;
			// 
			// colNome
			// 
			this.colNome.HeaderText = "Nome";
			this.colNome.Name = "colNome";
			this.colNome.ReadOnly = true;
			this.colNome.Width = 250;
			// 
			// colFormato
			// 
			this.colFormato.HeaderText = "Formato";
			this.colFormato.Name = "colFormato";
			this.colFormato.Width = 200;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Formato";
			// 
			// cmbFormati
			// 
			this.cmbFormati.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFormati.Location = new System.Drawing.Point(63, 12);
			this.cmbFormati.Name = "cmbFormati";
			this.cmbFormati.Size = new System.Drawing.Size(170, 21);
			this.cmbFormati.TabIndex = 4;
			this.cmbFormati.SelectedIndexChanged += new System.EventHandler(this.aggiornaAnteprima);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(245, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Colori";
			// 
			// cmbSchemi
			// 
			this.cmbSchemi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSchemi.Location = new System.Drawing.Point(287, 12);
			this.cmbSchemi.Name = "cmbSchemi";
			this.cmbSchemi.Size = new System.Drawing.Size(140, 21);
			this.cmbSchemi.TabIndex = 6;
			this.cmbSchemi.SelectedIndexChanged += new System.EventHandler(this.aggiornaAnteprima);
			// 
			// chkPosizione
			// 
			this.chkPosizione.AutoSize = true;
			this.chkPosizione.Location = new System.Drawing.Point(440, 14);
			this.chkPosizione.Name = "chkPosizione";
			this.chkPosizione.Size = new System.Drawing.Size(110, 17);
			this.chkPosizione.TabIndex = 7;
			this.chkPosizione.Text = "Stampa posizione";
			this.chkPosizione.CheckedChanged += new System.EventHandler(this.aggiornaAnteprima);
			// 
			// btnAvanzate
			// 
			this.btnAvanzate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAvanzate.Location = new System.Drawing.Point(620, 11);
			this.btnAvanzate.Name = "btnAvanzate";
			this.btnAvanzate.Size = new System.Drawing.Size(80, 23);
			this.btnAvanzate.TabIndex = 8;
			this.btnAvanzate.Text = "Avanzate...";
			this.btnAvanzate.Click += new System.EventHandler(this.btnAvanzate_Click);
			// 
			// btnAnteprima
			// 
			this.btnAnteprima.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnteprima.Location = new System.Drawing.Point(706, 11);
			this.btnAnteprima.Name = "btnAnteprima";
			this.btnAnteprima.Size = new System.Drawing.Size(80, 23);
			this.btnAnteprima.TabIndex = 9;
			this.btnAnteprima.Text = "Anteprima";
			this.btnAnteprima.Click += new System.EventHandler(this.btnAnteprima_Click);
			// 
			// btnStampa
			// 
			this.btnStampa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStampa.Location = new System.Drawing.Point(792, 11);
			this.btnStampa.Name = "btnStampa";
			this.btnStampa.Size = new System.Drawing.Size(80, 23);
			this.btnStampa.TabIndex = 10;
			this.btnStampa.Text = "Stampa";
			this.btnStampa.Click += new System.EventHandler(this.btnStampa_Click);
			// 
			// pnlPreview
			// 
			this.pnlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPreview.BackColor = System.Drawing.Color.White;
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPreview.Location = new System.Drawing.Point(612, 45);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(260, 485);
			this.pnlPreview.TabIndex = 11;
			this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
			// 
			// printDocument1
			// 
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 561);
			this.Controls.Add(this.pnlPreview);
			this.Controls.Add(this.btnStampa);
			this.Controls.Add(this.btnAnteprima);
			this.Controls.Add(this.btnAvanzate);
			this.Controls.Add(this.chkPosizione);
			this.Controls.Add(this.cmbSchemi);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbFormati);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dgvEspositori);
			this.Controls.Add(this.dgvProdotti);
			this.Controls.Add(this.statusStrip1);
			this.Name = "FormMain";
			this.Text = "UFI Label";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProdotti)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvEspositori)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.DataGridView dgvProdotti;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colStampa;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPrimario;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDescrizione;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPrezzo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPrezzoUN;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUM;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCopie;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEspositore;
		private System.Windows.Forms.DataGridView dgvEspositori;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCodice;
		private System.Windows.Forms.DataGridViewTextBoxColumn colNome;
		private System.Windows.Forms.DataGridViewComboBoxColumn colFormato;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbFormati;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbSchemi;
		private System.Windows.Forms.CheckBox chkPosizione;
		private System.Windows.Forms.Button btnAvanzate;
		private System.Windows.Forms.Button btnAnteprima;
		private System.Windows.Forms.Button btnStampa;
		private System.Windows.Forms.Panel pnlPreview;
		internal System.Drawing.Printing.PrintDocument printDocument1;
	}
}
