/*
 * A dialog for changing the font family, style and size multiplier of each element of a label,
 * showing the result live on a preview panel. Clicking an element link copies its current settings
 * into the detail box and uses the link's text as the box title. The size control and the font
 * button then read that title to decide which field of the label to write. Each change repaints
 * the preview, which draws the label through LibEtichette.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZENTEFEN.WIN;
using DSBarCode;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Security;


namespace MelraRen {
	public partial class FormEtichAvanzato : Form {
		/// <summary>
		/// The label being edited; every change in the dialog is written straight into this object.
		/// </summary>
		public FormatoEtichetta Etichetta;
		/// <summary>
		/// Colour schema passed to the renderer on every preview paint.
		/// </summary>
		public coloreEtichetta CurrentSchema = new coloreEtichetta();
		private LibEtichette le;
		/// <summary>
		/// Product data passed to the renderer, so the preview has values to draw.
		/// </summary>
		public DatiProdottiEtichette dpe;

		public FormEtichAvanzato(FormatoEtichetta ft, ZENTEFEN.WIN.ZENTEFENColor tema) {
			InitializeComponent();

			Etichetta = ft;
			dpe = new DatiProdottiEtichette();

			#region Set Colori
			this.BackColor = tema.SfondoFinestra.Colore;
			btnAnnulla.BackColor = tema.SfondoPulsante.Colore;
			btnOk.BackColor = tema.SfondoPulsante.Colore;
			btnCambia.BackColor = tema.SfondoPulsante.Colore;
			#endregion Set Colori

		}

		private void btnOk_Click(object sender, EventArgs e)
		{

		}

		private void pnlPreview_Paint(object sender, PaintEventArgs e) {
			le = new LibEtichette();

			if (Etichetta != null) {
				// The scale comes from the smaller of the two ratios, so the whole label fits the
				// panel; e.g. a 128 by 44 format on the 512 by 220 panel gives scx 4 and scy 5, so
				// sc is 4 / 4 = 1.
				float scx = pnlPreview.ClientRectangle.Width / Etichetta.szFormato.Width;
				float scy = pnlPreview.ClientRectangle.Height / Etichetta.szFormato.Height;
				float sc;
				if (scx < scy) { sc = scx / 4; } else { sc = scy / 4; }

				// The scale is set together with millimetre page units, so the label format is
				// drawn in millimetres and then scaled.
				e.Graphics.ScaleTransform(sc, sc);
				e.Graphics.PageUnit = GraphicsUnit.Millimeter;

				// Drawn at the origin with the full format size; the final false is passed through
				// to stampaEtichetta.
				le.stampaEtichetta(Etichetta, dpe, e.Graphics, new PointF(0.0f, 0.0f), Etichetta.szFormato, CurrentSchema, false);
			} else {
				e.Graphics.Clear(Color.White);
			}

		}

		/// <summary>
		/// Each link handler sets the box title to the link's text, which must match a case label
		/// in txtDimCarattere_ValueChanged and btnCambia_Click for later edits to reach the right
		/// field.
		/// </summary>
		private void linkSconto_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LinkLabel lbl = (LinkLabel)sender;
			groupDettaglio.Text = lbl.Text;
			lblTipoChar.Text = Etichetta.fontfam_sconto + ", " + Etichetta.fontst_sconto.ToString();
			// The multiplier must lie between 0.01 and 10, the control's range, or setting Value
			// throws. If it differs from the current Value, ValueChanged fires and writes the same
			// value back to this element.
			txtDimCarattere.Value = decimal.Parse(Etichetta.molt_sconto.ToString());
			groupDettaglio.Show();
		}

		private void linkValSconto_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LinkLabel lbl = (LinkLabel)sender;
			groupDettaglio.Text = lbl.Text;
			lblTipoChar.Text = Etichetta.fontfam_val_sconto + ", " + Etichetta.fontst_val_sconto.ToString();
			txtDimCarattere.Value = decimal.Parse(Etichetta.molt_val_sconto.ToString());
			groupDettaglio.Show();
		}		

		private void linkPrezzoMax_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LinkLabel lbl = (LinkLabel)sender;
			groupDettaglio.Text = lbl.Text;
			lblTipoChar.Text = Etichetta.fontfam_prezzo + ", " + Etichetta.fontst_prezzo.ToString();
			txtDimCarattere.Value = decimal.Parse(Etichetta.molt_prezzo.ToString());
			groupDettaglio.Show();
		}	

		private void linkPrezzoUN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LinkLabel lbl = (LinkLabel)sender;
			groupDettaglio.Text = lbl.Text;
			lblTipoChar.Text = Etichetta.fontfam_prezzoUN + ", " + Etichetta.fontst_prezzoUN.ToString();
			txtDimCarattere.Value = decimal.Parse(Etichetta.molt_prezzoUN.ToString());
			groupDettaglio.Show();
		}	
		private void linkPrezzoVend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LinkLabel lbl = (LinkLabel)sender;
			groupDettaglio.Text = lbl.Text;
			lblTipoChar.Text = Etichetta.fontfam_prezzo_vend + ", " + Etichetta.fontst_prezzo_vend.ToString();
			txtDimCarattere.Value = decimal.Parse(Etichetta.molt_prezzo_vend.ToString());
			groupDettaglio.Show();
		}	
		private void linkDescrizione_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LinkLabel lbl = (LinkLabel)sender;
			groupDettaglio.Text = lbl.Text;
			lblTipoChar.Text = Etichetta.fontfam_descrizione + ", " + Etichetta.fontst_descrizione.ToString();
			txtDimCarattere.Value = decimal.Parse(Etichetta.molt_descrizione.ToString());
			groupDettaglio.Show();
		}		
		private void linkMinsan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			LinkLabel lbl = (LinkLabel)sender;
			groupDettaglio.Text = lbl.Text;
			lblTipoChar.Text = Etichetta.fontfam_minsan + ", " + Etichetta.fontst_minsan.ToString();
			txtDimCarattere.Value = decimal.Parse(Etichetta.molt_minsan.ToString());
			groupDettaglio.Show();
		}	


		/// <summary>
		/// Picks the target field from the box title; a title that matches no case, such as the
		/// initial "Carattere", changes nothing but still repaints.
		/// </summary>
		private void txtDimCarattere_ValueChanged(object sender, EventArgs e) {
			switch (groupDettaglio.Text) {
				case "Prezzo unitario":
					// The decimal is turned into a float through its string form, which uses the
					// current culture for both formatting and parsing.
					Etichetta.molt_prezzoUN = float.Parse(txtDimCarattere.Value.ToString());
					break;
				case "Codice minsan":
					Etichetta.molt_minsan = float.Parse(txtDimCarattere.Value.ToString());
					break;
				case "Descrizione":
					Etichetta.molt_descrizione = float.Parse(txtDimCarattere.Value.ToString());
					break;
				case "Prezzo vendita":
					Etichetta.molt_prezzo_vend = float.Parse(txtDimCarattere.Value.ToString());
					break;
				case "Prezzo non scontato":
					Etichetta.molt_prezzo = float.Parse(txtDimCarattere.Value.ToString());
					break;
				case "Valore sconto":
					Etichetta.molt_val_sconto = float.Parse(txtDimCarattere.Value.ToString());
					break;
				case "Scritta (sconto)":
					Etichetta.molt_sconto = float.Parse(txtDimCarattere.Value.ToString());
					break;
			}
			pnlPreview.Refresh();
		}

		private void btnCambia_Click(object sender, EventArgs e) {
			FontDialog fnt = new FontDialog();
			// The font the dialog opens with, released at the end with the dialog.
			Font fontIniziale = null;
			// Fixing the dialog's size range at 16 makes the user choose only family and style;
			// the size on the label comes from the multiplier instead.
			fnt.MinSize = 16;
			fnt.MaxSize = 16;

			switch (groupDettaglio.Text) {
				case "Prezzo unitario":
					fnt.Font = fontIniziale = new Font(Etichetta.fontfam_prezzoUN, 16, Etichetta.fontst_prezzoUN);
					// On cancel the element keeps its previous family and style.
					if (fnt.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						Etichetta.fontst_prezzoUN = fnt.Font.Style;
						Etichetta.fontfam_prezzoUN = fnt.Font.Name;
					}
					break;
				case "Codice minsan":
					fnt.Font = fontIniziale = new Font(Etichetta.fontfam_minsan, 16, Etichetta.fontst_minsan);
					if (fnt.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						Etichetta.fontst_minsan = fnt.Font.Style;
						Etichetta.fontfam_minsan = fnt.Font.Name;
					}
					break;
				case "Descrizione":
					fnt.Font = fontIniziale = new Font(Etichetta.fontfam_descrizione, 16, Etichetta.fontst_descrizione);
					if (fnt.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						Etichetta.fontst_descrizione = fnt.Font.Style;
						Etichetta.fontfam_descrizione = fnt.Font.Name;
					}
					break;
				case "Prezzo vendita":
					fnt.Font = fontIniziale = new Font(Etichetta.fontfam_prezzo_vend, 16, Etichetta.fontst_prezzo_vend);
					if (fnt.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						Etichetta.fontst_prezzo_vend = fnt.Font.Style;
						Etichetta.fontfam_prezzo_vend = fnt.Font.Name;
					}
					break;
				case "Prezzo non scontato":
					fnt.Font = fontIniziale = new Font(Etichetta.fontfam_prezzo, 16, Etichetta.fontst_prezzo);
					if (fnt.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						Etichetta.fontst_prezzo = fnt.Font.Style;
						Etichetta.fontfam_prezzo = fnt.Font.Name;
					}
					break;
				case "Scritta (sconto)":
					fnt.Font = fontIniziale = new Font(Etichetta.fontfam_sconto, 16, Etichetta.fontst_sconto);
					if (fnt.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						Etichetta.fontst_sconto = fnt.Font.Style;
						Etichetta.fontfam_sconto = fnt.Font.Name;
					}
					// Only this case also stores the current multiplier when the font is changed.
					Etichetta.molt_sconto = float.Parse(txtDimCarattere.Value.ToString());
					break;
			}

			// The label shows only the family name here, while the link handlers also show the
			// style.
			lblTipoChar.Text = fnt.Font.Name;
			pnlPreview.Refresh();
			// Only the name and style are kept, so the fonts and the dialog are released.
			if (fontIniziale != null) {
				if (fnt.Font != fontIniziale) {
					fnt.Font.Dispose();
				}
				fontIniziale.Dispose();
			}
			fnt.Dispose();
		}


	}
}
