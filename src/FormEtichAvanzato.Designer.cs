namespace MelraRen {
	partial class FormEtichAvanzato {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEtichAvanzato));
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupDettaglio = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDimCarattere = new System.Windows.Forms.NumericUpDown();
			this.lblTipoChar = new System.Windows.Forms.Label();
			this.btnCambia = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.linkPrezzoUN = new System.Windows.Forms.LinkLabel();
			this.linkMinsan = new System.Windows.Forms.LinkLabel();
			this.linkDescrizione = new System.Windows.Forms.LinkLabel();
			this.linkPrezzoVend = new System.Windows.Forms.LinkLabel();
			this.linkPrezzoMax = new System.Windows.Forms.LinkLabel();
			this.linkSconto = new System.Windows.Forms.LinkLabel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnAnnulla = new System.Windows.Forms.Button();
			this.fntEt = new System.Windows.Forms.FontDialog();
			this.groupBox1.SuspendLayout();
			this.groupDettaglio.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDimCarattere)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPreview
			// 
			this.pnlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPreview.Location = new System.Drawing.Point(6, 19);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(512, 220);
			this.pnlPreview.TabIndex = 0;
			this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.groupDettaglio);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.pnlPreview);
			this.groupBox1.Location = new System.Drawing.Point(1, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(524, 373);
			this.groupBox1.TabIndex = 21;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Prodotto";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 353);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(430, 13);
			this.label1.TabIndex = 40;
			this.label1.Text = "Attenzione! Le modifiche effettuate in questa finestra possono risultare in stampe scadenti.";
			// 
			// groupDettaglio
			// 
			this.groupDettaglio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupDettaglio.Controls.Add(this.label4);
			this.groupDettaglio.Controls.Add(this.txtDimCarattere);
			this.groupDettaglio.Controls.Add(this.lblTipoChar);
			this.groupDettaglio.Controls.Add(this.btnCambia);
			this.groupDettaglio.Location = new System.Drawing.Point(267, 245);
			this.groupDettaglio.Name = "groupDettaglio";
			this.groupDettaglio.Size = new System.Drawing.Size(251, 105);
			this.groupDettaglio.TabIndex = 2;
			this.groupDettaglio.TabStop = false;
			this.groupDettaglio.Text = "Carattere";
			this.groupDettaglio.Visible = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(149, 13);
			this.label4.TabIndex = 18;
			this.label4.Text = "Ingrandisci carattere di (volte):";
			// 
			// txtDimCarattere
			// 
			this.txtDimCarattere.DecimalPlaces = 2;
			this.txtDimCarattere.Increment = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.txtDimCarattere.Location = new System.Drawing.Point(161, 43);
			this.txtDimCarattere.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.txtDimCarattere.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.txtDimCarattere.Name = "txtDimCarattere";
			this.txtDimCarattere.Size = new System.Drawing.Size(75, 20);
			this.txtDimCarattere.TabIndex = 17;
			this.txtDimCarattere.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.txtDimCarattere.ValueChanged += new System.EventHandler(this.txtDimCarattere_ValueChanged);
			// 
			// lblTipoChar
			// 
			this.lblTipoChar.AutoSize = true;
			this.lblTipoChar.Location = new System.Drawing.Point(6, 21);
			this.lblTipoChar.Name = "lblTipoChar";
			this.lblTipoChar.Size = new System.Drawing.Size(73, 13);
			this.lblTipoChar.TabIndex = 0;
			this.lblTipoChar.Text = "Tipo carattere";
			// 
			// btnCambia
			// 
			this.btnCambia.Location = new System.Drawing.Point(161, 16);
			this.btnCambia.Name = "btnCambia";
			this.btnCambia.Size = new System.Drawing.Size(75, 23);
			this.btnCambia.TabIndex = 1;
			this.btnCambia.Text = "Cambia...";
			this.btnCambia.UseVisualStyleBackColor = true;
			this.btnCambia.Click += new System.EventHandler(this.btnCambia_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.linkPrezzoUN);
			this.groupBox2.Controls.Add(this.linkMinsan);
			this.groupBox2.Controls.Add(this.linkDescrizione);
			this.groupBox2.Controls.Add(this.linkPrezzoVend);
			this.groupBox2.Controls.Add(this.linkPrezzoMax);
			this.groupBox2.Controls.Add(this.linkSconto);
			this.groupBox2.Location = new System.Drawing.Point(6, 245);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(255, 105);
			this.groupBox2.TabIndex = 31;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Elementi";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(227, 13);
			this.label2.TabIndex = 41;
			this.label2.Text = "Cliccare sull'elemento per modificare le opzioni:";
			// 
			// linkPrezzoUN
			// 
			this.linkPrezzoUN.Location = new System.Drawing.Point(11, 85);
			this.linkPrezzoUN.Name = "linkPrezzoUN";
			this.linkPrezzoUN.Size = new System.Drawing.Size(86, 17);
			this.linkPrezzoUN.TabIndex = 39;
			this.linkPrezzoUN.TabStop = true;
			this.linkPrezzoUN.Text = "Prezzo unitario";
			this.linkPrezzoUN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrezzoUN_LinkClicked);
			// 
			// linkMinsan
			// 
			this.linkMinsan.Location = new System.Drawing.Point(139, 85);
			this.linkMinsan.Name = "linkMinsan";
			this.linkMinsan.Size = new System.Drawing.Size(86, 17);
			this.linkMinsan.TabIndex = 38;
			this.linkMinsan.TabStop = true;
			this.linkMinsan.Text = "Codice minsan";
			this.linkMinsan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMinsan_LinkClicked);
			// 
			// linkDescrizione
			// 
			this.linkDescrizione.Location = new System.Drawing.Point(139, 61);
			this.linkDescrizione.Name = "linkDescrizione";
			this.linkDescrizione.Size = new System.Drawing.Size(66, 24);
			this.linkDescrizione.TabIndex = 37;
			this.linkDescrizione.TabStop = true;
			this.linkDescrizione.Text = "Descrizione";
			this.linkDescrizione.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDescrizione_LinkClicked);
			// 
			// linkPrezzoVend
			// 
			this.linkPrezzoVend.Location = new System.Drawing.Point(139, 39);
			this.linkPrezzoVend.Name = "linkPrezzoVend";
			this.linkPrezzoVend.Size = new System.Drawing.Size(86, 22);
			this.linkPrezzoVend.TabIndex = 32;
			this.linkPrezzoVend.TabStop = true;
			this.linkPrezzoVend.Text = "Prezzo vendita";
			this.linkPrezzoVend.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrezzoVend_LinkClicked);
			// 
			// linkPrezzoMax
			// 
			this.linkPrezzoMax.Location = new System.Drawing.Point(10, 61);
			this.linkPrezzoMax.Name = "linkPrezzoMax";
			this.linkPrezzoMax.Size = new System.Drawing.Size(123, 20);
			this.linkPrezzoMax.TabIndex = 30;
			this.linkPrezzoMax.TabStop = true;
			this.linkPrezzoMax.Text = "Prezzo non scontato";
			this.linkPrezzoMax.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrezzoMax_LinkClicked);
			// 
			// linkSconto
			// 
			this.linkSconto.Location = new System.Drawing.Point(10, 39);
			this.linkSconto.Name = "linkSconto";
			this.linkSconto.Size = new System.Drawing.Size(87, 22);
			this.linkSconto.TabIndex = 24;
			this.linkSconto.TabStop = true;
			this.linkSconto.Text = "Scritta (sconto)";
			this.linkSconto.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSconto_LinkClicked);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(140, 380);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 23;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnAnnulla
			// 
			this.btnAnnulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnnulla.Location = new System.Drawing.Point(372, 380);
			this.btnAnnulla.Name = "btnAnnulla";
			this.btnAnnulla.Size = new System.Drawing.Size(75, 23);
			this.btnAnnulla.TabIndex = 22;
			this.btnAnnulla.Text = "Annulla";
			this.btnAnnulla.UseVisualStyleBackColor = true;
			// 
			// FormEtichAvanzato
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(528, 415);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnAnnulla);
			this.Controls.Add(this.groupBox1);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormEtichAvanzato";
			this.Text = "Modifica etichetta (Avanzate)";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupDettaglio.ResumeLayout(false);
			this.groupDettaglio.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDimCarattere)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupDettaglio;
		private System.Windows.Forms.Label lblTipoChar;
		private System.Windows.Forms.Button btnCambia;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown txtDimCarattere;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnAnnulla;
		private System.Windows.Forms.LinkLabel linkPrezzoUN;
		private System.Windows.Forms.LinkLabel linkMinsan;
		private System.Windows.Forms.LinkLabel linkDescrizione;
		private System.Windows.Forms.LinkLabel linkPrezzoVend;
		private System.Windows.Forms.LinkLabel linkPrezzoMax;
		private System.Windows.Forms.LinkLabel linkSconto;
		private System.Windows.Forms.FontDialog fntEt;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
	}
}
