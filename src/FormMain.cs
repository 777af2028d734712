using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using UFI.WIN;
using ZENTEFEN.WIN;

namespace MelraRen {
	/// <summary>
	/// The main window: the server's products and stands, the formats and colour schemes, the
	/// preview of the selected product's label, and the labels document to preview and print.
	/// </summary>
	public partial class FormMain : Form {
		private win_ufi cn;
		private DatiTabelleEtichette dati;
		private FormatiEtichette formati;
		private schemiColoriEtich schemi;
		private Espositori espositori;
		private List<DatiProdottiEtichette> prodotti;
		private List<DatiProdottiEtichette> daStampare;
		private int prossimaEtichetta;
		private Dictionary<FormatoEtichetta, LibEtichette> librerie;

		public FormMain(win_ufi cn) {
			InitializeComponent();
			this.cn = cn;
		}

		private void FormMain_Load(object sender, EventArgs e) {
			dati = new DatiTabelleEtichette(cn, toolStripProgressBar1, "ETICHETTE");
			try {
				dati.LeggiTabella();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			formati = FormatiEtichette.Load();
			schemi = schemiColoriEtich.Load();
			espositori = Espositori.Load(formati, dati);
			prodotti = dati.ListVisualizzabili();

			colFormato.Items.Add("");
			foreach (FormatoEtichetta fe in formati) {
				cmbFormati.Items.Add(fe.Nome);
				colFormato.Items.Add(fe.Nome);
			}
			if (cmbFormati.Items.Count > 0) cmbFormati.SelectedIndex = 0;
			foreach (coloreEtichetta ce in schemi) cmbSchemi.Items.Add(ce.Nome);
			cmbSchemi.SelectedIndex = 0;

			// The row is tagged after it is filled, so filling it changes no product.
			foreach (DatiProdottiEtichette dpe in prodotti) {
				int r = dgvProdotti.Rows.Add(dpe.attivo, dpe.primario, dpe.descrizione, dpe.prezzo, dpe.prezzoUN, dpe.unita, dpe.numCopy, dpe.espositore);
				dgvProdotti.Rows[r].Tag = dpe;
			}
			foreach (Espositore es in espositori) {
				int r = dgvEspositori.Rows.Add(es.codice, es.nome, es.etichetta);
				dgvEspositori.Rows[r].Tag = es;
			}
		}

		private FormatoEtichetta formatoScelto {
			get { return formati[Convert.ToString(cmbFormati.SelectedItem)]; }
		}

		private coloreEtichetta schemaScelto {
			get { return schemi[Convert.ToString(cmbSchemi.SelectedItem)]; }
		}

		private DatiProdottiEtichette prodottoScelto {
			get { return (dgvProdotti.CurrentRow == null) ? null : (DatiProdottiEtichette)dgvProdotti.CurrentRow.Tag; }
		}

		/// <summary>
		/// The format of the product's stand where the stand has one, else the chosen format.
		/// </summary>
		private FormatoEtichetta formatoProdotto(DatiProdottiEtichette dpe) {
			Espositore es = espositori[dpe.espositore];
			if (es != null && es.etichetta != "" && formati[es.etichetta] != null) {
				return formati[es.etichetta];
			}
			return formatoScelto;
		}

		/// <summary>
		/// A user value equal to the stored one is cleared, so the stored one is used again.
		/// </summary>
		private void dgvProdotti_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex < 0 || dgvProdotti.Rows[e.RowIndex].Tag == null) return;
			DatiProdottiEtichette dpe = (DatiProdottiEtichette)dgvProdotti.Rows[e.RowIndex].Tag;
			DataGridViewCell cella = dgvProdotti.Rows[e.RowIndex].Cells[e.ColumnIndex];
			string valore = Convert.ToString(cella.Value);
			if (e.ColumnIndex == colStampa.Index) {
				dpe.attivo = Convert.ToBoolean(cella.Value);
			} else if (e.ColumnIndex == colDescrizione.Index) {
				dpe.descrizioneUser = (valore == dpe.descrizione) ? "" : valore;
			} else if (e.ColumnIndex == colPrezzoUN.Index) {
				dpe.prezzoUNUser = (valore == dpe.prezzoUN) ? "" : valore;
			} else if (e.ColumnIndex == colUM.Index) {
				dpe.unitaUser = (valore == dpe.unita) ? "" : valore;
			} else if (e.ColumnIndex == colCopie.Index) {
				int copie;
				if (int.TryParse(valore, out copie) && copie >= 0) {
					dpe.numCopy = copie;
				} else {
					cella.Value = dpe.numCopy;
				}
			}
			pnlPreview.Invalidate();
		}

		private void dgvEspositori_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex < 0 || e.ColumnIndex != colFormato.Index || dgvEspositori.Rows[e.RowIndex].Tag == null) return;
			((Espositore)dgvEspositori.Rows[e.RowIndex].Tag).etichetta = Convert.ToString(dgvEspositori.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
			espositori.Save();
			pnlPreview.Invalidate();
		}

		/// <summary>
		/// A check box or a combo is committed at once, not when the cell is left.
		/// </summary>
		private void griglia_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
			DataGridView griglia = (DataGridView)sender;
			if (griglia.IsCurrentCellDirty && !(griglia.CurrentCell is DataGridViewTextBoxCell)) {
				griglia.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void aggiornaAnteprima(object sender, EventArgs e) {
			pnlPreview.Invalidate();
		}

		private void pnlPreview_Paint(object sender, PaintEventArgs e) {
			DatiProdottiEtichette dpe = prodottoScelto;
			FormatoEtichetta fe = (dpe == null) ? null : formatoProdotto(dpe);
			if (fe == null) {
				e.Graphics.Clear(Color.White);
				return;
			}
			// The same scale as FormEtichAvanzato's preview: the smaller ratio, then a quarter.
			float sc = Math.Min(pnlPreview.ClientSize.Width / fe.szFormato.Width, pnlPreview.ClientSize.Height / fe.szFormato.Height) / 4;
			e.Graphics.ScaleTransform(sc, sc);
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			new LibEtichette().stampaEtichetta(fe, dpe, e.Graphics, new PointF(0.0f, 0.0f), fe.szFormato, schemaScelto, chkPosizione.Checked);
		}

		private void btnAnteprima_Click(object sender, EventArgs e) {
			using (PrintPreviewDialog anteprima = new PrintPreviewDialog()) {
				anteprima.Document = printDocument1;
				anteprima.ShowDialog(this);
			}
		}

		private void btnStampa_Click(object sender, EventArgs e) {
			using (PrintDialog stampa = new PrintDialog()) {
				stampa.Document = printDocument1;
				if (stampa.ShowDialog(this) == DialogResult.OK) printDocument1.Print();
			}
		}

		/// <summary>
		/// The dialog edits the format in place: Ok saves the formats, Annulla reads them again.
		/// </summary>
		private void btnAvanzate_Click(object sender, EventArgs e) {
			if (formatoScelto == null) return;
			FormEtichAvanzato avanzate = new FormEtichAvanzato(formatoScelto, new ZENTEFENColor());
			if (prodottoScelto != null) avanzate.dpe = prodottoScelto;
			avanzate.CurrentSchema = schemaScelto;
			if (avanzate.ShowDialog(this) == DialogResult.OK) {
				formati.Save();
			} else {
				formati = FormatiEtichette.Load();
			}
			pnlPreview.Invalidate();
		}

		/// <summary>
		/// Each product to print, numCopy times, and one LibEtichette for each format, since it
		/// keeps the fonts of the first format it draws.
		/// </summary>
		private void printDocument1_BeginPrint(object sender, PrintEventArgs e) {
			daStampare = new List<DatiProdottiEtichette>();
			foreach (DatiProdottiEtichette dpe in prodotti) {
				for (int i = 0; dpe.attivo && i < dpe.numCopy; i++) daStampare.Add(dpe);
			}
			prossimaEtichetta = 0;
			librerie = new Dictionary<FormatoEtichetta, LibEtichette>();
		}

		/// <summary>
		/// Lays the labels of one format left to right, then top to bottom, from its marginLeft
		/// and marginTop, within the page less marginRight and marginBottom. The next label
		/// goes on a new page when it does not fit or its format changes; the first label of a
		/// page is drawn even when it does not fit.
		/// </summary>
		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e) {
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			float larghezzaPagina = e.PageBounds.Width * 0.254f;
			float altezzaPagina = e.PageBounds.Height * 0.254f;
			FormatoEtichetta formatoPagina = null;
			float x = 0, y = 0;
			for (; prossimaEtichetta < daStampare.Count; prossimaEtichetta++) {
				DatiProdottiEtichette dpe = daStampare[prossimaEtichetta];
				FormatoEtichetta fe = formatoProdotto(dpe);
				if (fe == null) continue;
				float larghezza = fe.szFormato.Width + fe.margineOrizzontale;
				float altezza = fe.szFormato.Height + fe.margineVerticale;
				if (formatoPagina == null) {
					formatoPagina = fe;
					x = fe.marginLeft;
					y = fe.marginTop;
				} else {
					if (fe != formatoPagina) break;
					if (x + larghezza > larghezzaPagina - fe.marginRight) {
						x = fe.marginLeft;
						y += altezza;
					}
					if (y + altezza > altezzaPagina - fe.marginBottom) break;
				}
				if (!librerie.ContainsKey(fe)) librerie.Add(fe, new LibEtichette());
				librerie[fe].stampaEtichetta(fe, dpe, e.Graphics, new PointF(x, y), fe.szFormato, schemaScelto, chkPosizione.Checked);
				x += larghezza;
			}
			e.HasMorePages = prossimaEtichetta < daStampare.Count;
		}
	}
}
