/*
 * Lays out and draws retail product labels onto a GDI+ Graphics surface, one label per call, in
 * the layout named by the format's tipo_etichetta. stampaEtichetta widens the format size by its
 * margins and hands off to etichettaStd, etichettaAllungata (also used for Cartello),
 * etichettaBarcode or etichettaBarcodePrezzo. Each layout first picks its strings from the product
 * data, preferring the user-entered fields, and uses the sale price or falls back to the national
 * price. Then, while primaVolta is still set, setupPrint builds every shared Font field from the
 * format. Drawing follows: background, optional outline or corner ticks, then the stampa* helpers,
 * which measure one piece, draw it at a position worked out from the label origin and running
 * offsets, and return the size it took. Because the fonts are built once and kept in fields, one
 * instance serves one format until primaVolta is set back to true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using UFI.WIN;

using DSBarCode;

using UFI;
using UFI.Data;
using System.Data.SqlClient;


namespace MelraRen
{
    /// <summary>
    /// Holds the fonts shared by every drawing helper. They stay null until setupPrint runs, and
    /// each of the four layout methods triggers that run before its first measurement, so no helper
    /// may be called on its own before a layout method has run once.
    /// </summary>
    public class LibEtichette
    {

        #region variabili 

        /// <summary>
        /// Sale price font for the standard layout: setupPrint sets it to 25 or 32 times the fitted
        /// multiplier, depending on the label's aspect ratio, and then scales it by
        /// molt_prezzo_vend.
        /// </summary>
        Font fnPrezzo;
        /// <summary>
        /// Description font, 10 times the fitted multiplier and then molt_descrizione. etichettaStd
        /// measures the description with it and stampaDescrizione draws with it.
        /// </summary>
        Font fnDescrizione;
        /// <summary>
        /// Unit price font for the standard layout, 10 times the fitted multiplier and then
        /// molt_prezzoUN.
        /// </summary>
        Font fnPrezzoUnitario;
        /// <summary>
        /// Font for the minsan text and the EAN, 6.2 times the fitted multiplier. Its size before
        /// the user multiplier is also the base of fnPrezzoBar.
        /// </summary>
        Font fnMinsan;
        /// <summary>
        /// Used both for the "Sconto" caption drawn by stampaScritta and for the percentage drawn
        /// under it by stampaValoreSconto, so both scale together with molt_sconto.
        /// </summary>
        Font fnSconto;
        /// <summary>
        /// Font for the struck-through national price in the standard layout.
        /// stampaPrezzoUnitarioAllungata also takes 0.7 of its size, family and style as the unit
        /// price font of the elongated layout.
        /// </summary>
        Font fnPrezzoNONScontato;
        /// <summary>
        /// Euro sign beside the standard price. It is created at 0.7 of fnPrezzo before either is
        /// multiplied, and both later get the same molt_prezzo_vend, so the 0.7 ratio survives.
        /// </summary>
        Font fnEuro;
        /// <summary>
        /// Font for phrase labels drawn by stampaFrase, sized from a one-line fit instead of the
        /// eight-line fit used for the other fonts.
        /// </summary>
        Font fnFrase;

        #region per tipo allungata                

        /// <summary>
        /// Elongated-layout price font. It starts at twice fnPrezzo and is shrunk until the sample
        /// "10,00" fits the label height and a quarter of its width.
        /// </summary>
        Font fnPrezzoAllungata;
        /// <summary>
        /// Euro sign of the elongated price, kept at 0.7 of fnPrezzoAllungata by subtracting a
        /// proportional share of the shrink applied to the price.
        /// </summary>
        Font fnEuroAllungata;
        /// <summary>
        /// Set in setupPrint, but stampaPrezzoUnitarioAllungata assigns it again on every call
        /// before drawing with it.
        /// </summary>
        Font fnPrezzoUnitarioAllungata;
        /// <summary>
        /// Starting size for elongated descriptions and phrases, four times fnDescrizione. The
        /// drawing methods clone it and shrink the clone, so this field keeps its starting size
        /// across labels.
        /// </summary>
        Font fnDescrAllungata;

        #endregion

        #region per tipo barcode con prezzo

        /// <summary>
        /// Bold price font handed to the barcode control in the BarcodePrezzo layout.
        /// </summary>
        Font fnPrezzoBar;

        #endregion

        /// <summary>
        /// True until setupPrint finishes. Every layout method tests it before measuring anything,
        /// so setting it back to true makes the next label rebuild all fonts from that label's
        /// format.
        /// </summary>
        public bool primaVolta = true;

        #endregion


        /// <summary>
        /// Does nothing; all font state is built lazily by setupPrint on the first label drawn.
        /// </summary>
        public LibEtichette()
        {
        }

        /// <summary>
        /// Builds every Font field for formato_et in a fixed order, because later fonts are derived
        /// from the sizes of earlier ones and the user multipliers are applied only at the end.
        /// srcG drives the multiplier search and g the fit loops; every call in this class passes
        /// the same Graphics for both.
        /// </summary>
        private void setupPrint(Graphics srcG, Graphics g, FormatoEtichetta formato_et)
        {
            // A copy of the format size. calcolaIncremento takes it by ref but only reads it, so
            // it still holds the format size for the ratio tests below.
            SizeF szFormato = formato_et.szFormato;

            // The base multiplier is fitted to eight lines of twenty bold "m" at 10 pt, a block
            // roughly the density of a full label.
            int fontsize_minsan_per_parametri = 8;

            // molt scales every base size below. For example, if the eight-line block first
            // overflows at 1.21, molt is 1.20, so the description font becomes 12 pt and the
            // standard price 30 or 38.4 pt.
            float molt = calcolaIncremento(srcG, ref szFormato, fontsize_minsan_per_parametri);

            // Wide labels get the smaller base price size. A 60 x 30 label has ratio 2.0 and gets
            // 25; a 50 x 30 label has ratio 1.67 and gets 32.
            if (szFormato.Width / szFormato.Height > 1.9)
            {
                fnPrezzo = new Font(formato_et.fontfam_prezzo_vend, 25 * molt, formato_et.fontst_prezzo_vend);
            }
            else
            {
                fnPrezzo = new Font(formato_et.fontfam_prezzo_vend, 32 * molt, formato_et.fontst_prezzo_vend);
            }

            // Each font takes its family and style from its own pair of fields in the format; only
            // the size comes from molt.
            fnDescrizione = new Font(formato_et.fontfam_descrizione, 10 * molt, formato_et.fontst_descrizione);
            fnPrezzoUnitario = new Font(formato_et.fontfam_prezzoUN, 10 * molt, formato_et.fontst_prezzoUN);
            fnMinsan = new Font(formato_et.fontfam_minsan, 6.2f * molt, formato_et.fontst_minsan);
            fnSconto = new Font(formato_et.fontfam_sconto, 12 * molt, formato_et.fontst_sconto);
            fnPrezzoNONScontato = new Font(formato_et.fontfam_prezzo, 12 * molt, formato_et.fontst_prezzo);
            // Derived from fnPrezzo's current size, so the 25 versus 32 choice above carries into
            // the euro sign: 32 x molt 1.2 = 38.4 gives a 26.88 pt euro.
            fnEuro = new Font(formato_et.fontfam_prezzo_vend, fnPrezzo.Size * 0.7f, formato_et.fontst_prezzo_vend);


            #region per tipo allungata
            {
                // Starts at double the standard price and is only ever shrunk by the loop that
                // follows.
                fnPrezzoAllungata = new Font(formato_et.fontfam_prezzo_vend, fnPrezzo.Size * 2, formato_et.fontst_prezzo_vend);

                //adatto la grandezza del carattere per il prezzo alla grandezza della listino.altezza
                float fontadjust = 0f;
                // Shrinks the price font by 0.01 pt until the sample fits in the label height
                // minus 1 and twice its width fits in half the label width, that is, one quarter
                // of it. A 200-wide label allows the sample at most 50 wide. fontadjust totals the
                // points removed.
                while ((g.MeasureString("10,00", fnPrezzoAllungata).Height) > (szFormato.Height - 1) || ((g.MeasureString("10,00", fnPrezzoAllungata).Width) * 2f) > (szFormato.Width / 2f))
                {
                    fnPrezzoAllungata = new Font(formato_et.fontfam_prezzo_vend, fnPrezzoAllungata.Size - 0.01f, formato_et.fontst_prezzo_vend);
                    fontadjust += 0.01f;
                }
                // fnPrezzo / fnEuro is 1 / 0.7 here, so the euro loses 0.7 of the price's shrink
                // and keeps the ratio. Example: price 32, euro 22.4, elongated price 64 shrunk by
                // 10 to 54; euro = 44.8 - 10 x 0.7 = 37.8 = 0.7 x 54.
                fnEuroAllungata = new Font(formato_et.fontfam_prezzo_vend, fnEuro.Size * 2 - fontadjust / (fnPrezzo.Size / fnEuro.Size), formato_et.fontst_prezzo_vend);

                // Measured after the shrink, so it reflects the fitted elongated price that the
                // unit price fit below depends on.
                SizeF szPrezzoDefault = g.MeasureString("10,00", fnPrezzoAllungata);


                // The elongated unit price starts at the standard unit price size before being
                // reduced to fit under the price.
                fnPrezzoUnitarioAllungata = new Font(formato_et.fontfam_prezzoUN, fnPrezzoUnitario.Size, formato_et.fontst_prezzoUN);
                // Deliberately oversized; stampaDescrizioneAllungata and stampaFraseAllungata
                // shrink a clone of it until the text fits their box.
                fnDescrAllungata = new Font(formato_et.fontfam_descrizione, fnDescrizione.Size * 4, formato_et.fontst_descrizione);

                //riduco la grandezza del carattere per il prezzo unitario
                while ((g.MeasureString("10,00", fnPrezzoUnitarioAllungata).Height) > ((szFormato.Height) - (szPrezzoDefault.Height - szPrezzoDefault.Height / 5)))
                {
                    // Reduces the unit price font in 0.01 pt steps until the sample's height fits
                    // in the label height minus four fifths of the fitted price height. A 40-high
                    // label with a 30-high price leaves 40 - 24 = 16.
                    fnPrezzoUnitarioAllungata = new Font(formato_et.fontfam_prezzoUN, fnPrezzoUnitarioAllungata.Size - 0.01f, formato_et.fontst_prezzoUN);
                    fontadjust += 0.01f;
                }
            }
            #endregion

            #region per tipo cartello
            // A second fit with a single line of twenty "m", which normally yields a larger
            // multiplier than the eight-line fit; it is used only for fnFrase.
            molt = calcolaIncremento(srcG, ref szFormato, 1);

            // Very wide labels get half the base phrase size: a 100 x 20 label (ratio 5) gets 10 x
            // molt, a 100 x 40 label (ratio 2.5) gets 20 x molt.
            if (szFormato.Width / szFormato.Height > 4)
            {
                fnFrase = new Font(formato_et.fontfam_descrizione, 10 * molt, formato_et.fontst_descrizione);
            }
            else
            {
                fnFrase = new Font(formato_et.fontfam_descrizione, 20 * molt, formato_et.fontst_descrizione);
            }
            #endregion

            #region per tipo barcode con prezzo
            // Based on the minsan size before molt_minsan is applied, times 1.5 and
            // molt_prezzo_vend, and always bold whatever fontst_prezzo_vend says.
            fnPrezzoBar = new Font(new FontFamily(formato_et.fontfam_prezzo_vend), fnMinsan.Size * 1.5f * formato_et.molt_prezzo_vend, FontStyle.Bold);
            #endregion

            #region applica le variazioni percentuali dell'utente


            // The user multipliers are applied once, after all the fitting above, so the fit loops
            // work on unscaled sizes. A multiplier of 1.1 turns a fitted 32 pt price into 35.2 pt,
            // and can push the elongated price past the bounds it was fitted to.
            fnPrezzo = new Font(new FontFamily(formato_et.fontfam_prezzo_vend), fnPrezzo.Size * formato_et.molt_prezzo_vend, formato_et.fontst_prezzo_vend);
            fnPrezzoAllungata = new Font(new FontFamily(formato_et.fontfam_prezzo_vend), fnPrezzoAllungata.Size * formato_et.molt_prezzo_vend, formato_et.fontst_prezzo_vend);
            fnEuroAllungata = new Font(new FontFamily(formato_et.fontfam_prezzo_vend), fnEuroAllungata.Size * formato_et.molt_prezzo_vend, formato_et.fontst_prezzo_vend);

            fnDescrizione = new Font(new FontFamily(formato_et.fontfam_descrizione), fnDescrizione.Size * formato_et.molt_descrizione, formato_et.fontst_descrizione);
            fnPrezzoUnitario = new Font(new FontFamily(formato_et.fontfam_prezzoUN), fnPrezzoUnitario.Size * formato_et.molt_prezzoUN, formato_et.fontst_prezzoUN);
            fnMinsan = new Font(new FontFamily(formato_et.fontfam_minsan), fnMinsan.Size * formato_et.molt_minsan, formato_et.fontst_minsan);
            fnSconto = new Font(new FontFamily(formato_et.fontfam_sconto), fnSconto.Size * formato_et.molt_sconto, formato_et.fontst_sconto);
            fnPrezzoNONScontato = new Font(new FontFamily(formato_et.fontfam_prezzo), fnPrezzoNONScontato.Size * formato_et.molt_prezzo, formato_et.fontst_prezzo);
            // Multiplied from its unscaled value 0.7 x fnPrezzo by the same factor as fnPrezzo,
            // which keeps the euro at 0.7 of the final price size.
            fnEuro = new Font(new FontFamily(formato_et.fontfam_prezzo_vend), fnEuro.Size * formato_et.molt_prezzo_vend, formato_et.fontst_prezzo_vend);

            // Rebuilt with the sale price family, style and multiplier, replacing the description
            // family and style it was created with in the cartello step.
            fnFrase = new Font(new FontFamily(formato_et.fontfam_prezzo_vend), fnFrase.Size * formato_et.molt_prezzo_vend, formato_et.fontst_prezzo_vend);
            fnPrezzoUnitarioAllungata = new Font(new FontFamily(formato_et.fontfam_prezzoUN), fnPrezzoUnitarioAllungata.Size * formato_et.molt_prezzoUN, formato_et.fontst_prezzoUN);
            fnDescrAllungata = new Font(new FontFamily(formato_et.fontfam_descrizione), fnDescrAllungata.Size * formato_et.molt_descrizione, formato_et.fontst_descrizione);

            #endregion

            // Cleared only after every field is assigned, so a label that throws during setup
            // leaves the flag set and the next label retries the whole setup.
            primaVolta = false;
        }
        /// <summary>
        /// Returns a font multiplier for bold Arial at 10 × molt, found by fitting numRighe lines
        /// of twenty "m" into szFormato in steps of 0.01. If the 10 pt block already fits, molt
        /// grows until either side overflows and then steps back once: if 1.37 is the first value
        /// that overflows, the result is 1.36. Otherwise molt shrinks until the width and the height
        /// fit, or until it drops below 0.1.
        /// </summary>
        private static float calcolaIncremento(Graphics srcG, ref SizeF szFormato, int numRighe)
        {
            float molt = 1;
            SizeF sz;

            // Records only whether the 10 pt block fits strictly inside the format, which decides
            // whether molt is grown or shrunk.
            bool triplicazione = false;

            string stringa_x = "mmmmmmmmmmmmmmmmmmmm";
            string stringa_tot = "";
            // Each repetition adds one line ending in "\n"; numRighe of 8 gives eight stacked
            // lines, and the measured height grows with the count.
            for (int i = 0; i < numRighe; i++)
            {
                stringa_tot = stringa_tot + stringa_x + "\n";
            }

            // A fresh bold Arial font is created at every probe, so the fitting does not depend on
            // any format font family.
            sz = srcG.MeasureString(stringa_tot, new Font("Arial", 10 * molt, FontStyle.Bold));
            if (sz.Width < szFormato.Width && sz.Height < szFormato.Height)
            {
                triplicazione = true;
            }
            if (triplicazione)
            {
                while (true)
                {
                    sz = srcG.MeasureString(stringa_tot, new Font("Arial", 10 * molt, FontStyle.Bold));
                    if (sz.Width > szFormato.Width || sz.Height > szFormato.Height)
                    {
                        // Steps back from the first overflowing value. The 0.01 steps are float
                        // additions, so the returned value can differ from the decimal it
                        // represents in the last digits.
                        molt = molt - 0.01f;
                        break;
                    }
                    else
                    {
                        molt = molt + 0.01f;
                    }
                }
            }
            else
            {

                while (true)
                {
                    sz = srcG.MeasureString(stringa_tot, new Font("Arial", 10 * molt, FontStyle.Bold));
                    // Strict comparisons: a block exactly as wide as the format still counts as
                    // not fitting and keeps shrinking.
                    if ((sz.Width < szFormato.Width && sz.Height < szFormato.Height) || molt < 0.1f)
                    {
                        break;
                    }
                    else
                    {
                        molt = molt - 0.01f;
                    }
                }
            }
            return molt;
        }

        #region stampa etichetta generica

        /// <summary>
        /// Entry point for one label. curPoint is the label's top-left corner on srcG. The
        /// szFormato argument is not read; sizes come from curFormatoEtichette. colEt supplies
        /// every colour and the tratteggio and rettangolo flags, and stampa_posizione asks
        /// etichettaStd to print dpe.espositore.
        /// </summary>
        public void stampaEtichetta(FormatoEtichetta curFormatoEtichette, DatiProdottiEtichette dpe, Graphics srcG, PointF curPoint, SizeF szFormato, coloreEtichetta colEt, bool stampa_posizione)
        {
            // The two format margins go into the second and fourth MarginF arguments; the other
            // two stay zero. This object is what every helper receives as its margins.
            MarginF margini = new MarginF(0.0f, 0.0f + (curFormatoEtichette.margineOrizzontale), 0.0f, 0.0f + (curFormatoEtichette.margineVerticale));
            // The drawn area is the format size plus the margins. A 60 x 30 format with margins 2
            // and 1 gives a 62 x 31 label rectangle.
            SizeF szEtich = new SizeF(curFormatoEtichette.szFormato.Width + (curFormatoEtichette.margineOrizzontale), curFormatoEtichette.szFormato.Height + (curFormatoEtichette.margineVerticale));

            // Chooses the layout by exact match on tipo_etichetta; a value matching none of the
            // five draws nothing and raises no error.
            if (curFormatoEtichette.tipo_etichetta == tiplogieEtichette.Normale)
            {
                etichettaStd(curFormatoEtichette, dpe, srcG, ref curPoint, colEt, margini, ref szEtich, stampa_posizione);
            }
            else
            {
                if (curFormatoEtichette.tipo_etichetta == tiplogieEtichette.Allungata)
                {
                    etichettaAllungata(curFormatoEtichette, dpe, srcG, ref curPoint, colEt, margini, ref szEtich, stampa_posizione);
                }
                else
                {
                    if (curFormatoEtichette.tipo_etichetta == tiplogieEtichette.Barcode)
                    {
                        etichettaBarcode(curFormatoEtichette, dpe, srcG, ref curPoint, colEt, margini, ref szEtich, stampa_posizione);
                    }
                    else
                    {
                        if (curFormatoEtichette.tipo_etichetta == tiplogieEtichette.BarcodePrezzo)
                        {
                            etichettaBarcodePrezzo(curFormatoEtichette, dpe, srcG, ref curPoint, colEt, margini, ref szEtich, stampa_posizione);
                        }
                        else
                        {
                            if (curFormatoEtichette.tipo_etichetta == tiplogieEtichette.Cartello)
                            {
                                // Cartello shares the elongated layout; there the phrase branch is
                                // chosen by dpe.isFrase(), not by this type.
                                etichettaAllungata(curFormatoEtichette, dpe, srcG, ref curPoint, colEt, margini, ref szEtich, stampa_posizione);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Barcode label with the price: resolves description and price like the other layouts,
        /// fills the background, then passes all text, fonts and colours to BarCodeCtrl.stampa_bar.
        /// </summary>
        private void etichettaBarcodePrezzo(FormatoEtichetta curFormatoEtichette, DatiProdottiEtichette dpe, Graphics srcG, ref PointF curPoint, coloreEtichetta colEt, MarginF marginiInterni, ref SizeF dimensioneRealeEt, bool stampa_posizione)
        {
            string prezzoSTR;
            string descrizioneSTR;
            string unitaSTR;
            string prezzoUnitarioStr;
            {
                // A user description overrides the stored one and each "/" in it becomes a line
                // break, so "Crema/50 ml" prints on two lines. Stored descriptions are used as
                // they are.
                if (dpe.descrizioneUser != "") { descrizioneSTR = dpe.descrizioneUser.Replace("/", "\n"); }
                else { descrizioneSTR = dpe.descrizione; }
                if (dpe.prezzoUNUser != "") { prezzoUnitarioStr = dpe.prezzoUNUser; }
                else { prezzoUnitarioStr = dpe.prezzoUN; }
                if (dpe.unitaUser != "") { unitaSTR = dpe.unitaUser; }
                else { unitaSTR = dpe.unita; }
            }
            //prezzo 
            prezzoSTR = "";
            float prezzoVal = 0;
            // The sale price text is used only if it parses as a float in the current culture and
            // is above zero, so "0" or "" falls through to the national price. The text itself is
            // printed, not a reformatted number.
            if (float.TryParse(dpe.prezzoVendita, out prezzoVal) && prezzoVal > 0)
            {
                prezzoSTR = dpe.prezzoVendita;
            }

            // Fallback: the national price text, with each "/" turned into a line break.
            if (prezzoSTR == "")
            {
                prezzoSTR = dpe.prezzoNazionale;
                prezzoSTR = prezzoSTR.Replace("/", "\r\n");
            }

            //prezzo NON scontato
            float prezzoNoScont;
            if (prezzoVal != 0 && float.TryParse(dpe.prezzoNazionale, out prezzoNoScont) && prezzoVal < prezzoNoScont)
            {
                string prezzoNoScontato = dpe.prezzoNazionale;
                float percDiff = 100 - ((prezzoVal * 100.0f) / prezzoNoScont);
                string percDIff_str_tmp = percDiff < 10 ? percDiff.ToString("0") : percDiff.ToString("00");
            }

            // The label rectangle starts at curPoint and uses the size that already includes the
            // margins.
            RectangleF boundsEtichettaF = new RectangleF(new PointF(curPoint.X, curPoint.Y), dimensioneRealeEt);

            //inizio stampa
            if (primaVolta)
            {
                // First label drawn through any layout sizes the fonts from this format; later
                // labels reuse them.
                setupPrint(srcG, srcG, curFormatoEtichette);
            }

            float currentYdw = dimensioneRealeEt.Height;
            SizeF szPrezzo = srcG.MeasureString(prezzoSTR, fnPrezzo);

            //background
            srcG.FillRectangle(new SolidBrush(colEt.sfondo), boundsEtichettaF);
            // The outline pen is 0.1 wide in srcG's page units, hairline thin at typical unit
            // settings.
            if (colEt.rettangolo == true)
            {
                srcG.DrawRectangle(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X, boundsEtichettaF.Y, boundsEtichettaF.Width, boundsEtichettaF.Height);
            }
            if (colEt.tratteggio == true)
            {
                // Draws the corner ticks; the rectangle comes back unchanged.
                boundsEtichettaF = stampaBordoAngoliEt(srcG, boundsEtichettaF);
            }

            {
                // The control is configured with dpe.minsan as its code, a bar height equal to the
                // label height cut to an int, and header and footer off, before stampa_bar draws
                // onto srcG.
                DSBarCode.BarCodeCtrl page = new DSBarCode.BarCodeCtrl();
                page.VertAlign = DSBarCode.BarCodeCtrl.AlignType.Center;
                page.BarCodeHeight = (int)(dimensioneRealeEt.Height);
                page.ShowFooter = false;
                page.ShowHeader = false;
                page.BarCode = dpe.minsan;
                // srcG is passed by ref to the control. The price goes with fnPrezzoBar, the code
                // with fnMinsan and the description with fnDescrizione.
                page.stampa_bar(ref srcG, curPoint, dimensioneRealeEt, fnMinsan, dpe.minsan, descrizioneSTR, colEt.minsan, colEt.descrizione, prezzoSTR, fnPrezzoBar, fnDescrizione);
            }
        }
        /// <summary>
        /// Barcode label without the price. In place of the price it adds a second text line with
        /// the 30-day minimum and the discount from it, then calls stampa_bar_no_prezzo.
        /// </summary>
        private void etichettaBarcode(FormatoEtichetta curFormatoEtichette, DatiProdottiEtichette dpe, Graphics srcG, ref PointF curPoint, coloreEtichetta colEt, MarginF marginiInterni, ref SizeF dimensioneRealeEt, bool stampa_posizione)
        {
            string prezzoSTR;
            string descrizioneSTR;
            string unitaSTR;
            string prezzoUnitarioStr;
            {
                if (dpe.descrizioneUser != "") { descrizioneSTR = dpe.descrizioneUser.Replace("/", "\n"); }
                else { descrizioneSTR = dpe.descrizione; }
                if (dpe.prezzoUNUser != "") { prezzoUnitarioStr = dpe.prezzoUNUser; }
                else { prezzoUnitarioStr = dpe.prezzoUN; }
                if (dpe.unitaUser != "") { unitaSTR = dpe.unitaUser; }
                else { unitaSTR = dpe.unita; }
            }
            //prezzo attuale
            prezzoSTR = "";
            // Stays empty unless a 30-day price is present, so the barcode text then ends with an
            // empty line after the code.
            string prezzo30ggstr = "";
            {
                float prezzoVal = 0;
                if (float.TryParse(dpe.prezzoVendita, out prezzoVal) && prezzoVal > 0)
                {
                    prezzoSTR = dpe.prezzoVendita;
                }

                if (prezzoSTR == "")
                {
                    prezzoSTR = dpe.prezzoNazionale;
                    prezzoSTR = prezzoSTR.Replace("/", "\r\n");
                }

                //prezzo NON scontato
                float prezzoNoScont;
                if (prezzoVal != 0 && float.TryParse(dpe.prezzoNazionale, out prezzoNoScont) && prezzoVal < prezzoNoScont)
                {
                    string prezzoNoScontato = dpe.prezzoNazionale;
                    float percDiff = 100 - ((prezzoVal * 100.0f) / prezzoNoScont);
                    string percDIff_str_tmp = percDiff < 10 ? percDiff.ToString("0") : percDiff.ToString("00");
                }

                //prezzo se 30gg * 20 variazioni perc
                float prezzo30gg = 0f;
                // Compared as strings with the national price, so "10" and "10,00" count as
                // different and produce the 30-day text.
                if (dpe.prezzo30gg != "" && dpe.prezzo30gg != dpe.prezzoNazionale)
                {
                    // A 30-day price that does not parse, or parses to zero or less, stops the
                    // method before anything is drawn, so this label stays empty.
                    if (!float.TryParse(dpe.prezzo30gg, out prezzo30gg) || prezzo30gg <= 0f)
                    {
                        //errore
                        System.Console.WriteLine("C'e' qualche errore all'interno della conversione del prezzo ultimi 30gg");
                        return;
                    }
                    // F2 formats with two decimals in the current culture, so 12.5 prints as
                    // "12,50" under an Italian culture.
                    prezzo30ggstr += "(min 30gg: " + prezzo30gg.ToString("F2") + "€, sconto: ";
                    // Discount against the 30-day minimum using the parsed sale price. Sale 8 and
                    // minimum 10 give 20 and "20 %"; sale 9.5 gives "5 %"; sale 11 gives -10,
                    // which takes the "0" format and prints "-10". An unparsed sale price leaves
                    // prezzoVal at 0 and gives 100.
                    float perc = 100 - (100 * prezzoVal / prezzo30gg);
                    prezzo30ggstr += (perc < 10 ? perc.ToString("0") : perc.ToString("00")) + " %)";
                }


            }

            RectangleF boundsEtichettaF = new RectangleF(new PointF(curPoint.X, curPoint.Y), dimensioneRealeEt);

            //inizio stampa
            if (primaVolta)
            {
                setupPrint(srcG, srcG, curFormatoEtichette);
            }

            float currentYdw = dimensioneRealeEt.Height;
            SizeF szPrezzo = srcG.MeasureString(prezzoSTR, fnPrezzo);

            //background
            srcG.FillRectangle(new SolidBrush(colEt.sfondo), boundsEtichettaF);

            if (colEt.rettangolo == true)
            {
                srcG.DrawRectangle(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X, boundsEtichettaF.Y, boundsEtichettaF.Width, boundsEtichettaF.Height);
            }
            if (colEt.tratteggio == true)
            {
                boundsEtichettaF = stampaBordoAngoliEt(srcG, boundsEtichettaF);
            }

            {
                // A separate control is created for each label, so no barcode state carries from
                // one label to the next.
                DSBarCode.BarCodeCtrl page = new DSBarCode.BarCodeCtrl();
                page.VertAlign = DSBarCode.BarCodeCtrl.AlignType.Center;
                page.BarCodeHeight = (int)(dimensioneRealeEt.Height);
                page.ShowFooter = false;
                page.ShowHeader = false;
                page.BarCode = dpe.minsan;
                // The code and the 30-day text go as one two-line string in fnDescrizione; the
                // description is passed separately with its own colour.
                page.stampa_bar_no_prezzo(ref srcG, curPoint, dimensioneRealeEt, fnDescrizione, dpe.minsan + "\r\n" + prezzo30ggstr, descrizioneSTR, colEt.minsan, colEt.descrizione);
            }
        }
        /// <summary>
        /// Horizontal layout built from the right edge leftwards: the sale price at the right, an
        /// optional struck national price to its left, the description filling the space left of
        /// that, and the unit price under the price. When dpe.isFrase() is true, the price text is
        /// instead printed as a centred phrase across the whole label.
        /// </summary>
        private void etichettaAllungata(FormatoEtichetta curFormatoEtichette, DatiProdottiEtichette dpe, Graphics srcG, ref PointF curPoint, coloreEtichetta colEt, MarginF marginiInterni, ref SizeF dimensioneRealeEt, bool stampa_posizione)
        {
            float currentXsx;
            float currentYdw = dimensioneRealeEt.Height;
            // currentXsx is a horizontal offset from curPoint.X, moved left as each piece is
            // placed and then moved back for the unit price.
            currentXsx = 0;

            SizeF szPrezzo;
            SizeF szEuro;
            SizeF szMinsan;
            SizeF szDescrizione;
            SizeF szPrezzoUnitario;
            SizeF szScritta;
            SizeF szSconto;

            string descrizioneSTR;
            string prezzoUnitarioStr;
            string unitaSTR;
            {
                if (dpe.descrizioneUser != "") { descrizioneSTR = dpe.descrizioneUser.Replace("/", "\n"); }
                else { descrizioneSTR = dpe.descrizione; }
                if (dpe.prezzoUNUser != "") { prezzoUnitarioStr = dpe.prezzoUNUser; }
                else { prezzoUnitarioStr = dpe.prezzoUN; }
                if (dpe.unitaUser != "") { unitaSTR = dpe.unitaUser; }
                else { unitaSTR = dpe.unita; }
            }
            //prezzo attuale
            string prezzoStr = "";
            {
                float prezzoVal = 0;
                if (float.TryParse(dpe.prezzoVendita, out prezzoVal) && prezzoVal > 0)
                {
                    prezzoStr = dpe.prezzoVendita;
                }

                if (prezzoStr == "")
                {
                    prezzoStr = dpe.prezzoNazionale;
                    prezzoStr = prezzoStr.Replace("/", "\r\n");
                }
            }
            //prezzo NON scontato
            string prezzoNoScontato = "";
            string percDIff_str = "";
            string prezzoNonScontatoScritta = "";
            {
                // Repeats the price choice because prezzoVal from the block above is scoped to its
                // braces; the discount test below needs the parsed sale price.
                float prezzoVal = 0;
                if (float.TryParse(dpe.prezzoVendita, out prezzoVal) && prezzoVal > 0)
                {
                    prezzoStr = dpe.prezzoVendita;
                }

                if (prezzoStr == "")
                {
                    prezzoStr = dpe.prezzoNazionale;
                    prezzoStr = prezzoStr.Replace("/", "\r\n");
                }
                //prezzo NON scontato
                float prezzoNoScont;
                // A discount exists only when both prices parse and the sale price is strictly
                // lower. A failed sale parse leaves prezzoVal at 0, which the first test excludes.
                if (prezzoVal != 0 && float.TryParse(dpe.prezzoNazionale, out prezzoNoScont) && prezzoVal < prezzoNoScont)
                {
                    prezzoNonScontatoScritta = "Sconto";
                    // Kept without " €", unlike etichettaStd, because
                    // stampaPrezzoNONScontatoAllungata draws its own euro sign.
                    prezzoNoScontato = dpe.prezzoNazionale;
                    float percDiff = 100 - ((prezzoVal * 100.0f) / prezzoNoScont);
                    percDIff_str = (percDiff < 10 ? percDiff.ToString("0") : percDiff.ToString("00")) + "%";
                }
            }
            // The rectangle is built before setupPrint and may then be handed back by
            // stampaBordoAngoliEt; the phrase and description helpers receive it.
            RectangleF boundsEtichettaF = new RectangleF(new PointF(curPoint.X, curPoint.Y), dimensioneRealeEt);

            //inizio stampa
            if (primaVolta)
            {
                // Must run before the MeasureString below, which reads fnPrezzo.
                setupPrint(srcG, srcG, curFormatoEtichette);
            }

            MarginF margini = marginiInterni;
            SizeF prezzoNONSconSZ;

            float currentYup = 0;
            szPrezzo = srcG.MeasureString(prezzoStr, fnPrezzo);

            //background
            srcG.FillRectangle(new SolidBrush(colEt.sfondo), boundsEtichettaF);

            if (colEt.rettangolo == true)
            {
                srcG.DrawRectangle(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X, boundsEtichettaF.Y, boundsEtichettaF.Width, boundsEtichettaF.Height);
            }
            if (colEt.tratteggio == true)
            {
                boundsEtichettaF = stampaBordoAngoliEt(srcG, boundsEtichettaF);
            }


            // The phrase branch skips price, discount and unit price entirely.
            if (dpe.isFrase())
            //frase x cartellini!!
            {
                currentXsx = dimensioneRealeEt.Width;
                // The phrase text is the resolved price string, and the box is the full label
                // width from the label's left edge.
                stampaFraseAllungata(prezzoStr, srcG, curPoint, curFormatoEtichette.szFormato, currentYdw, 0.5f, boundsEtichettaF, colEt, currentXsx);
            }
            else
            {
                //prezzo vendita
                currentXsx = dimensioneRealeEt.Width - 1;
                // Filled by stampaPrezzoAllungata with the euro sign's size, or left at zero when
                // the price does not parse as a number.
                SizeF szEuroo = new SizeF(0, 0);
                // The price is right-aligned against currentXsx (one unit inside the right edge);
                // the returned width includes the euro sign.
                szPrezzo = stampaPrezzoAllungata(prezzoStr, srcG, curPoint, curFormatoEtichette.szFormato, szPrezzo, currentYdw, 0.5f, colEt, currentXsx, ref szEuroo);
                // Now the left edge of the price block: a 200-wide label with a 60-wide price
                // gives 140.
                currentXsx = dimensioneRealeEt.Width - szPrezzo.Width;

                //prezzo NON scontato
                if (prezzoNonScontatoScritta != "")
                {
                    // The struck price is right-aligned against the price's left edge; its
                    // returned width includes the right margin.
                    prezzoNONSconSZ = stampaPrezzoNONScontatoAllungata(prezzoNoScontato, srcG, curPoint, dimensioneRealeEt, currentYup, margini, colEt, currentXsx);
                    // Moves further left past the struck price, e.g. 140 - 45 = 95, so the
                    // description box below ends before it.
                    currentXsx -= prezzoNONSconSZ.Width;
                }

                //descrizione
                szDescrizione = stampaDescrizioneAllungata(descrizioneSTR, srcG, curPoint, curFormatoEtichette.szFormato, currentYdw, 0.5f, boundsEtichettaF, colEt, currentXsx);

                // The description box spanned from the left edge to currentXsx. Adding the price
                // width and removing the euro width sets the unit price's right edge near the end
                // of the price digits: 140 + 60 - 12 = 188 with a 12-wide euro. With a struck
                // price the sum starts lower, e.g. 95, and the unit price ends further left.
                currentXsx = currentXsx + szPrezzo.Width - szEuroo.Width;

                //"prezzo unitario"
                szScritta = stampaPrezzoUnitarioAllungata(prezzoUnitarioStr + " €/" + unitaSTR.Trim(), srcG, curPoint, dimensioneRealeEt, boundsEtichettaF, margini, prezzoUnitarioStr, colEt, currentXsx, szPrezzo.Height);
            }

        }

        /// <summary>
        /// Right-aligns the unit price text at currentXsx near the bottom of the label, but draws
        /// it only when prezzoValStr parses to a non-zero number. The returned size, padded by the
        /// margins, is the same whether or not it was drawn. prezzo_height is not read.
        /// </summary>
        private SizeF stampaPrezzoUnitarioAllungata(string prezzoUnitario, Graphics srcG, PointF curPoint, SizeF szFormato, RectangleF bounds, MarginF margini, string prezzoValStr, coloreEtichetta colEt, float currentXsx, float prezzo_height)
        {
            SizeF szPrezzoUnitario;
            // Replaces the shared field on each call with 0.7 of fnPrezzoNONScontato, so the size
            // fitted in setupPrint never reaches the drawing.
            fnPrezzoUnitarioAllungata = new Font(fnPrezzoNONScontato.Name, fnPrezzoNONScontato.Size * 0.7f, fnPrezzoNONScontato.Style);
            szPrezzoUnitario = srcG.MeasureString(prezzoUnitario, fnPrezzoUnitarioAllungata);
            float prezzo;
            // Empty, unparseable or zero unit prices hide the text; only its size is returned.
            if (float.TryParse(prezzoValStr, out prezzo) && prezzo != 0)
            {

                // y works out to curPoint.Y + adjust, placing the text so its bottom sits at the
                // inner bottom margin. Height 40, margins 2 and 2, text 10 give adjust 26: the
                // text spans 26 to 36.
                float adjust = (szFormato.Height - margini.Bottom - margini.Top - szPrezzoUnitario.Height);
                // If less than twice the text height would remain, the top is set to one text
                // height down instead: height 18 gives adjust 4, which is replaced by 10.
                if ((adjust - szPrezzoUnitario.Height < 0))
                {
                    adjust = szPrezzoUnitario.Height;
                }

                // The right edge of the text is placed at currentXsx from the label's left.
                PointF posLista = new PointF(curPoint.X + currentXsx - szPrezzoUnitario.Width,
                                           curPoint.Y + (szFormato.Height) - ((szFormato.Height) - adjust));
                // The rectangle takes the whole label size, so it fixes only the top-left corner
                // and wraps the text only past the label width.
                RectangleF rectsublist = new RectangleF(posLista, bounds.Size);

                srcG.DrawString(prezzoUnitario, fnPrezzoUnitarioAllungata, new SolidBrush(colEt.prezzoUnitario), rectsublist);
            }
            // The caller does not read this size; it is kept for symmetry with the other helpers.
            return new SizeF(szPrezzoUnitario.Width + margini.Right, szPrezzoUnitario.Height + margini.Bottom);
        }

        /// <summary>
        /// Prints a phrase centred both ways in a box at the label's top-left corner, currentXsx
        /// wide and as high as the format, shrinking a copy of fnDescrAllungata in 0.05 pt steps
        /// until the wrapped text fits the height.
        /// </summary>
        private SizeF stampaFraseAllungata(string descrizione, Graphics srcG, PointF curPoint, SizeF szFormato, float currentYdw, float singoloMargine, RectangleF bounds, coloreEtichetta colEt, float currentXsx)
        {
            PointF puntoDescrizione;

            //descrizione
            StringFormat centroRigaSFormat = new StringFormat();
            // Cloned so the shrinking below never alters the shared starting font for the next
            // label.
            Font fnDescrizioneAL = (Font)fnDescrAllungata.Clone();

            centroRigaSFormat.Alignment = StringAlignment.Center;
            centroRigaSFormat.LineAlignment = StringAlignment.Center;
            centroRigaSFormat.Trimming = StringTrimming.EllipsisCharacter;
            // Overrides the ellipsis setting on the line above, so lines break and trim at word
            // boundaries.
            centroRigaSFormat.Trimming = StringTrimming.Word;

            float CURPOINTX = curPoint.X;
            float CURPOINTY = curPoint.Y;


            // Both operands equal curPoint.X, so the box starts at the label's left edge.
            float x = (CURPOINTX < curPoint.X) ? curPoint.X : CURPOINTX;
            float y = CURPOINTY;

            puntoDescrizione = new PointF(x, y);

            // The test size and the drawn size are the same, so text that fits the measurement
            // fits the drawn box.
            SizeF sizeBoxTest = new SizeF(currentXsx, szFormato.Height);
            SizeF sizeBox = new SizeF(currentXsx, szFormato.Height);

            while (srcG.MeasureString(descrizione, fnDescrizioneAL, (int)sizeBoxTest.Width, centroRigaSFormat).Height > sizeBoxTest.Height)
            {
                // Each pass measures the wrapped height at the box width cut to an int; a 60-high
                // wrap in a 40-high box keeps shrinking until the wrap reaches 40 or less, and a
                // shorter wrap can jump the height down by a whole line.
                fnDescrizioneAL = new Font(fnDescrizioneAL.Name, fnDescrizioneAL.Size - 0.05f, fnDescrizioneAL.Style);
            }



            // The box matches the size used in the fit loop, so the text is not clipped
            // vertically.
            srcG.DrawString(descrizione, fnDescrizioneAL, new SolidBrush(colEt.descrizione), new RectangleF(puntoDescrizione, sizeBox), centroRigaSFormat);


            // Returns the box size, not the measured text size.
            return sizeBox;
        }
        /// <summary>
        /// Fits the description into the box left of the prices, starting from fnDescrAllungata and
        /// shrinking a clone by 0.01 pt per pass, then keeps it visually below the price with a
        /// single 30% reduction.
        /// </summary>
        private SizeF stampaDescrizioneAllungata(string descrizione, Graphics srcG, PointF curPoint, SizeF szFormato, float currentYdw, float singoloMargine, RectangleF bounds, coloreEtichetta colEt, float currentXsx)
        {
            PointF puntoDescrizione;

            //descrizione
            StringFormat centroRigaSFormat = new StringFormat();
            // A clone, so each label starts again from the same oversized font.
            Font fnDescrizioneAL = (Font)fnDescrAllungata.Clone();

            centroRigaSFormat.Alignment = StringAlignment.Center;
            centroRigaSFormat.LineAlignment = StringAlignment.Center;
            centroRigaSFormat.Trimming = StringTrimming.EllipsisCharacter;
            centroRigaSFormat.Trimming = StringTrimming.Word;

            float CURPOINTX = curPoint.X;
            float CURPOINTY = curPoint.Y;


            float x = (CURPOINTX < curPoint.X) ? curPoint.X : CURPOINTX;
            float y = CURPOINTY;

            puntoDescrizione = new PointF(x, y);

            SizeF sizeBoxTest = new SizeF(currentXsx, szFormato.Height);
            SizeF sizeBox = new SizeF(currentXsx, szFormato.Height);

            // Measures with wrapping at the box width; a description wider than the box gains
            // lines instead of overflowing sideways.
            while (srcG.MeasureString(descrizione, fnDescrizioneAL, (int)sizeBoxTest.Width, centroRigaSFormat).Height > sizeBoxTest.Height)
            {
                fnDescrizioneAL = new Font(fnDescrizioneAL.Name, fnDescrizioneAL.Size - 0.01f, fnDescrizioneAL.Style);
            }

            // Threshold is 0.7 of the elongated price size. With a 50 pt price the limit is 35: a
            // 40 pt fit becomes 28, a 30 pt fit stays, and a 60 pt fit becomes 42, still above the
            // limit, because the cut is relative to the description's own size.
            if (fnDescrizioneAL.Size > (fnPrezzoAllungata.Size - (fnPrezzoAllungata.Size * (0.3))))
            {
                // Shrinking after fitting only makes the text smaller, so it still fits the box.
                fnDescrizioneAL = new Font(fnDescrizioneAL.Name, fnDescrizioneAL.Size - (fnDescrizioneAL.Size * (0.3f)), fnDescrizioneAL.Style);
            }



            srcG.DrawString(descrizione, fnDescrizioneAL, new SolidBrush(colEt.descrizione), new RectangleF(puntoDescrizione, sizeBox), centroRigaSFormat);


            // The caller ignores this value; it is the box, not the text extent.
            return sizeBox;
        }
        /// <summary>
        /// Draws the elongated price right-aligned at currentXsx and vertically centred, with a
        /// euro sign after it only when the price text parses as a float. The incoming szPrezzo is
        /// replaced by a fresh measurement; the returned width includes the euro.
        /// </summary>
        private SizeF stampaPrezzoAllungata(string prezzo, Graphics srcG, PointF curPoint, SizeF szFormato, SizeF szPrezzo, float currentYdw, float singoloMargine, coloreEtichetta colEt, float currentXsx, ref SizeF szEuro)
        {
            //prezzo vendita
            szPrezzo = srcG.MeasureString(prezzo, fnPrezzoAllungata);

            // Copy of the bare digit size, kept before the euro width is added, because positions
            // below need both.
            SizeF sz = new SizeF(szPrezzo);
            szEuro = new SizeF(0, 0);
            float pr;
            // A national price with "/" turned into line breaks does not parse, so it prints
            // without a euro sign and szEuro stays zero.
            if (float.TryParse(prezzo, out pr))
            {
                szEuro = srcG.MeasureString(" €", fnEuroAllungata);
                szPrezzo.Width += szEuro.Width;
            }
            // Top is half the label height minus half the text height, raised 0.5 more on labels
            // under 20 high. Height 40 with 30-high text gives top 5.
            srcG.DrawString(prezzo, fnPrezzoAllungata, new SolidBrush(colEt.prezzo), new PointF(curPoint.X + currentXsx - sz.Width - szEuro.Width,
                                                                             curPoint.Y + (!(szFormato.Height < 20) ? 0 : -0.5f) + (((szFormato.Height / 2) - (sz.Height / 2)))));
            if (float.TryParse(prezzo, out pr))
            {
                // Measured as " €" with a leading space but drawn as "€", pulled left by a third
                // of that width; its baseline band sits near the bottom of the digits, at half
                // height plus 0.4 of the digit height minus the euro height.
                srcG.DrawString("€", fnEuroAllungata, new SolidBrush(colEt.prezzo), new PointF(curPoint.X + currentXsx - szEuro.Width - (szEuro.Width / 3),
                                                                             curPoint.Y + ((szFormato.Height / 2) + (sz.Height / 2.5f) - szEuro.Height)));
            }

            // The caller uses this width to find the price block's left edge.
            return szPrezzo;
        }
        /// <summary>
        /// Draws the national price at 0.8 of the elongated price font, right-aligned at
        /// currentXsx, with two strokes across it and its euro sign.
        /// </summary>
        private SizeF stampaPrezzoNONScontatoAllungata(string prezzoNONScontato, Graphics srcG, PointF curPoint, SizeF szFormato, float currentYup, MarginF margini, coloreEtichetta colEt, float currentXsx)
        {
            // Both fonts are local copies scaled to 0.8, so the shared fields stay unchanged.
            Font _fnPrezzoNONScontato = new Font(fnPrezzoAllungata.Name, fnPrezzoAllungata.Size * 0.8f, fnPrezzoAllungata.Style);
            Font _fnEuroNONScontato = new Font(fnEuroAllungata.Name, fnEuroAllungata.Size * 0.8f, fnEuroAllungata.Style);

            //prezzo NON scontato
            SizeF szPrezzoNONScontato = srcG.MeasureString(prezzoNONScontato, _fnPrezzoNONScontato);
            SizeF sz = new SizeF(szPrezzoNONScontato);
            SizeF szEuroNONScontato = new SizeF(0, 0);
            float pr;
            // ds is the distance from currentXsx to the right edge, so curPoint.X + width - ds is
            // curPoint.X + currentXsx: the right edge of this block.
            float ds = szFormato.Width - currentXsx;
            if (float.TryParse(prezzoNONScontato, out pr))
            {
                // The gap is measured with the full-size euro font although the sign is drawn with
                // the 0.8 font, so the reserved space is a little wider than the drawn sign.
                szEuroNONScontato = srcG.MeasureString(" €", fnEuroAllungata);
                szPrezzoNONScontato.Width += szEuroNONScontato.Width;
            }
            // The top of the digits sits 0.8 of their height above the middle of the area inside
            // the margins.
            srcG.DrawString(prezzoNONScontato, _fnPrezzoNONScontato, new SolidBrush(colEt.prezzo), new PointF(curPoint.X + szFormato.Width - ds - sz.Width - szEuroNONScontato.Width,
                                                                             curPoint.Y + (((szFormato.Height - margini.Bottom - margini.Top) / 2) - (sz.Height * 0.8f))));
            // The euro is drawn whether or not the price parsed; when it did not,
            // szEuroNONScontato is zero and the sign lands at the right edge.
            srcG.DrawString("€", _fnEuroNONScontato, new SolidBrush(colEt.prezzo), new PointF(curPoint.X + szFormato.Width - ds - szEuroNONScontato.Width - (szEuroNONScontato.Width / 3),
                                                                             curPoint.Y + (((szFormato.Height - margini.Bottom - margini.Top) / 2) + (sz.Height * 0.3f) - szEuroNONScontato.Height)));

            // Pen width scales with the font, e.g. a 40 pt font gives 0.8. This stroke runs from
            // the top-left of the digits down to the middle near the euro.
            srcG.DrawLine(new Pen(colEt.barraPrezzoNONScontato, _fnPrezzoNONScontato.Size / (float)(50)),
                                                new PointF(curPoint.X + szFormato.Width - ds - sz.Width - szEuroNONScontato.Width,
                                                            curPoint.Y + (((szFormato.Height - margini.Bottom - margini.Top) / 2) - (sz.Height * 0.8f))),
                                                new PointF(curPoint.X + szFormato.Width - ds - (szEuroNONScontato.Width / 1.5f),
                                                            curPoint.Y + ((szFormato.Height - margini.Bottom - margini.Top) / 2)));
            // The second stroke runs from the top near the right margin down to the middle at the
            // left of the whole block, crossing the first.
            srcG.DrawLine(new Pen(colEt.barraPrezzoNONScontato, _fnPrezzoNONScontato.Size / (float)(50)),
                                                new PointF(curPoint.X + szFormato.Width - ds - margini.Right - (szEuroNONScontato.Width / 1.5f),
                                                            curPoint.Y + (((szFormato.Height - margini.Bottom - margini.Top) / 2) - (sz.Height * 0.8f))),
                                                new PointF(curPoint.X + szFormato.Width - ds - margini.Right - szPrezzoNONScontato.Width,
                                                            curPoint.Y + ((szFormato.Height - margini.Bottom - margini.Top) / 2)));

            // Width plus right margin is what etichettaAllungata subtracts to move left of this
            // block.
            return new SizeF(szPrezzoNONScontato.Width + margini.Right, szPrezzoNONScontato.Height + margini.Top);
        }

        /// <summary>
        /// Standard layout, filled from both ends: currentYup grows down from the top with the
        /// discount block, currentYdw shrinks up from the bottom past the unit price. The space
        /// left between them is split evenly into three gaps around the price and description.
        /// </summary>
        private void etichettaStd(FormatoEtichetta curFormatoEtichette, DatiProdottiEtichette dpe, Graphics srcG, ref PointF curPoint, coloreEtichetta colEt, MarginF marginiInterni, ref SizeF dimensioneRealeEt, bool stampa_posizione)
        {
            float currentXsx;
            float currentYdw = dimensioneRealeEt.Height;
            float currentYup = 0;
            currentXsx = 0;

            SizeF szPrezzo;
            SizeF szPrezzoUnitario;
            SizeF szMinsan;
            SizeF szDescrizione;
            SizeF szScritta;
            SizeF szSconto;
            SizeF szSottoLista;

            //stringa descrizione
            string descrizioneSTR;
            string prezzoUnitarioStr;
            string unitaSTR;
            {
                if (dpe.descrizioneUser != "") { descrizioneSTR = dpe.descrizioneUser.Replace("/", "\n"); }
                else { descrizioneSTR = dpe.descrizione; }
                if (dpe.prezzoUNUser != "") { prezzoUnitarioStr = dpe.prezzoUNUser; }
                else { prezzoUnitarioStr = dpe.prezzoUN; }
                if (dpe.unitaUser != "") { unitaSTR = dpe.unitaUser; }
                else { unitaSTR = dpe.unita; }
            }
            //prezzo attuale
            string prezzoStr = "";
            {
                // Same choice as in the other layouts: a sale price above zero, or otherwise the
                // national price with "/" turned into line breaks.
                float prezzoVal = 0;
                if (float.TryParse(dpe.prezzoVendita, out prezzoVal) && prezzoVal > 0)
                {
                    prezzoStr = dpe.prezzoVendita;
                }
                if (prezzoStr == "")
                {
                    prezzoStr = dpe.prezzoNazionale;
                    prezzoStr = prezzoStr.Replace("/", "\r\n");
                }
            }
            //prezzo NON scontato
            string prezzoNoScontato = "";
            string percDIff_str = "";
            string prezzoNonScontatoScritta = "";
            string prezzo30ggstr = "";
            {
                // Re-parsed because the previous block's prezzoVal is out of scope here; the
                // discount and 30-day percentage both need it.
                float prezzoVal = 0;

                if (float.TryParse(dpe.prezzoVendita, out prezzoVal) && prezzoVal > 0)
                {
                    prezzoStr = dpe.prezzoVendita;
                }
                if (prezzoStr == "")
                {
                    prezzoStr = dpe.prezzoNazionale;
                    prezzoStr = prezzoStr.Replace("/", "\r\n");
                }

                //prezzo NON scontato
                float prezzoNoScont;
                // A discount needs a parsed sale price strictly under a parsed national price; a
                // failed sale parse leaves prezzoVal at 0 and is excluded.
                if (prezzoVal != 0 && float.TryParse(dpe.prezzoNazionale, out prezzoNoScont) && prezzoVal < prezzoNoScont)
                {
                    prezzoNonScontatoScritta = "Sconto";
                    // The euro sign is part of the text here, since stampaPrezzoNONScontato draws
                    // the string as it is.
                    prezzoNoScontato = dpe.prezzoNazionale + " €";
                    float percDiff = 100 - ((prezzoVal * 100.0f) / prezzoNoScont);
                    // Sale 8 and national 10 give 20 and "20%"; sale 9.5 gives 5 with the "0"
                    // format and "5%"; sale 7.25 gives 27.5, which "00" rounds to "28%".
                    percDIff_str = (percDiff < 10 ? percDiff.ToString("0") : percDiff.ToString("00")) + "%";
                }
                //prezzo se 30gg * 20 variazioni perc
                float prezzo30gg = 0f;
                // Present and textually different from the national price; parsing happens only
                // inside.
                if (dpe.prezzo30gg != "" && dpe.prezzo30gg != dpe.prezzoNazionale)
                {
                    // A 30-day price that does not parse, or parses to zero or less, stops the
                    // method before the background or any text is drawn.
                    if (!float.TryParse(dpe.prezzo30gg, out prezzo30gg) || prezzo30gg <= 0f)
                    {
                        //errore
                        System.Console.WriteLine("C'e' qualche errore all'interno della conversione del prezzo ultimi 30gg");
                        return;
                    }
                    // Sale 8 against a 30-day minimum of 10 appends "(min 30gg: 10,00€, sconto: 20
                    // %)" under an Italian culture; the decimal separator follows the current
                    // culture.
                    prezzo30ggstr += "(min 30gg: " + prezzo30gg.ToString("F2") + "€, sconto: ";
                    float perc = 100 - (100 * prezzoVal / prezzo30gg);
                    prezzo30ggstr += (perc < 10 ? perc.ToString("0") : perc.ToString("00")) + " %)";
                }
            }

            // Built before the 30-day early return could matter; nothing is drawn until after
            // setupPrint.
            RectangleF boundsEtichettaF = new RectangleF(new PointF(curPoint.X, curPoint.Y), dimensioneRealeEt);

            //inizio stampa
            if (primaVolta)
            {
                setupPrint(srcG, srcG, curFormatoEtichette);
            }

            // Reset after setup so the two running offsets start from the label's top and bottom.
            currentYup = 0;
            currentYdw = dimensioneRealeEt.Height;
            // The price's size feeds the gap calculation and the width test for the discount block
            // before the price is drawn.
            szPrezzo = srcG.MeasureString(prezzoStr, fnPrezzo);

            //background
            srcG.FillRectangle(new SolidBrush(colEt.sfondo), boundsEtichettaF);

            if (colEt.rettangolo == true)
            {
                srcG.DrawRectangle(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X, boundsEtichettaF.Y, boundsEtichettaF.Width, boundsEtichettaF.Height);
            }
            if (colEt.tratteggio == true)
            {
                boundsEtichettaF = stampaBordoAngoliEt(srcG, boundsEtichettaF);
            }

            // The unit price goes bottom-right. Its returned height, padded by the bottom margin,
            // is taken off currentYdw even when the text was hidden because its value was zero or
            // unparsed.
            szPrezzoUnitario = stampaPrezzoUnitario(prezzoUnitarioStr + " €/" + unitaSTR.Trim(), srcG, curPoint, dimensioneRealeEt, boundsEtichettaF, marginiInterni, prezzoUnitarioStr, colEt);
            currentYdw -= szPrezzoUnitario.Height;

            // The minsan and the optional 30-day line are drawn bottom-left, outside the
            // currentYdw accounting; their size is only passed to stampaEan.
            szMinsan = stampaMinsan(dpe.minsan + "\r\n" + prezzo30ggstr, srcG, curPoint, dimensioneRealeEt, marginiInterni, colEt);

            // The EAN is printed only if it has at least 12 characters and the label is at least
            // twice as wide as tall: 62 x 31 qualifies, 50 x 30 does not.
            if (dpe.ean != null && dpe.ean.Length >= 12 && boundsEtichettaF.Height * 2 <= boundsEtichettaF.Width)
            {
                stampaEan(dpe.ean, srcG, curPoint, dimensioneRealeEt, marginiInterni, colEt, szMinsan);
            }
            if (prezzoNonScontatoScritta != "")
            {
                // The caption "Sconto" goes top-left; currentYup moves below it by its height plus
                // the top margin.
                szScritta = stampaScritta(prezzoNonScontatoScritta, srcG, curPoint, marginiInterni, colEt);
                currentYup = currentYup + szScritta.Height;
                if (percDIff_str != "")
                {
                    // The percentage is centred under the caption, one caption height down.
                    szSconto = stampaValoreSconto(percDIff_str, srcG, curPoint, szScritta, currentYup, marginiInterni, colEt);

                    // The struck national price sits top-right at half of currentYup, roughly
                    // level with the caption.
                    SizeF szPrezzoNonScontato = stampaPrezzoNONScontato(prezzoNoScontato, srcG, curPoint, dimensioneRealeEt, currentYup, marginiInterni, colEt, stampa_posizione, dpe.espositore);
                    // When caption, struck price and sale price together are wider than the label,
                    // currentYup drops by the percentage's height as well. Widths 20 + 25 + 30 on
                    // a 62-wide label trigger this; on 80 they do not.
                    if ((szScritta.Width + szPrezzoNonScontato.Width + szPrezzo.Width) > dimensioneRealeEt.Width)
                    {
                        currentYup += szSconto.Height;
                    }
                }
            }
            else
            {
                // "a" is the marker that makes stampaPrezzoNONScontato skip the struck price, so
                // this call exists only to print the espositore position when stampa_posizione is
                // set.
                stampaPrezzoNONScontato("a", srcG, curPoint, dimensioneRealeEt, currentYup, marginiInterni, colEt, stampa_posizione, dpe.espositore);
            }
            // Vertical room between the top block and the unit price for the price and
            // description.
            float dimNetta = currentYdw - currentYup;

            // Wrapped at the format width without margins, rounded to an int by Convert.ToInt32;
            // stampaDescrizione later reuses this measured height.
            szDescrizione = srcG.MeasureString(descrizioneSTR, fnDescrizione, Convert.ToInt32(curFormatoEtichette.szFormato.Width));
            // The leftover room is split into three equal gaps. Room 40, description 10 and price
            // 20 give 10 / 3 = 3.33 each; overfull content makes the gap negative and pulls the
            // pieces together.
            float margine_ver = (dimNetta - szDescrizione.Height - szPrezzo.Height) / 3f;
            // A phrase label draws only the price text as a phrase, replacing both price and
            // description.
            if (dpe.isFrase())
            {
                stampaFrase(prezzoStr, srcG, curPoint, curFormatoEtichette.szFormato, szPrezzo, currentYdw, margine_ver, colEt, fnFrase);
            }
            else
            {
                // The price goes at the bottom only when PrezzoInAlto is false and there is no
                // discount; a discount always puts the description below the price.
                if (curFormatoEtichette.PrezzoInAlto == false && prezzoNonScontatoScritta == "")
                {
                    //calcolo prima il prezzo
                    stampaPrezzo(prezzoStr, srcG, curPoint, curFormatoEtichette.szFormato, szPrezzo, currentYdw, margine_ver, colEt);
                    // Moves the bottom limit above the price and one gap, so the description is
                    // drawn directly above it.
                    currentYdw -= szPrezzo.Height + margine_ver;

                    //stampa descrizione
                    stampaDescrizione(descrizioneSTR, srcG, curPoint, curFormatoEtichette.szFormato, ref szDescrizione, currentYdw, margine_ver, boundsEtichettaF, colEt);
                }
                else
                {
                    // szDescrizione is passed by ref but not changed, so the measured height above
                    // still drives the next step.
                    stampaDescrizione(descrizioneSTR, srcG, curPoint, curFormatoEtichette.szFormato, ref szDescrizione, currentYdw, margine_ver, boundsEtichettaF, colEt);
                    // The price is then placed above the description, one gap higher.
                    currentYdw -= szDescrizione.Height + margine_ver;
                    stampaPrezzo(prezzoStr, srcG, curPoint, curFormatoEtichette.szFormato, szPrezzo, currentYdw, margine_ver, colEt);
                }
            }
        }

        /// <summary>
        /// Draws crop-mark ticks at the four corners: at each corner four 5-unit strokes leave the
        /// corner point, two along the label's edges inward and two continuing those edges outward.
        /// The rectangle is returned unchanged and every stroke uses a 0.1-wide black pen.
        /// </summary>
        private static RectangleF stampaBordoAngoliEt(Graphics srcG, RectangleF boundsEtichettaF)
        {
            //angolo in alto a SX
            //verticale e orizzontale
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y,
                                                                                        boundsEtichettaF.X + 5,
                                                                                        boundsEtichettaF.Y);
            // Together with the stroke above, this forms the inner half of the top-left mark; the
            // next pair extends the same edges outside the label.
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X, 
                                                                                        boundsEtichettaF.Y, 
                                                                                        boundsEtichettaF.X, 
                                                                                        boundsEtichettaF.Y + 5);

            //angolo in alto a SX esterno
            //verticale e orizzontale
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y,
                                                                                        boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y - 5);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X, 
                                                                                        boundsEtichettaF.Y, 
                                                                                        boundsEtichettaF.X - 5, 
                                                                                        boundsEtichettaF.Y);


            //angolo in basso a DX
            //verticale e orizzontale
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width, 
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height,
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width - 5, 
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height,
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height - 5);

            //angolo in basso a DX esterno
            //verticale e orizzontale
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width, 
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height, 
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width + 5, 
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width, 
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height, 
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width, 
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height + 5);

            //angolo in alto a DX
            //verticale e orizzontale
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width, 
                                                                                        boundsEtichettaF.Y,
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width - 5,
                                                                                        boundsEtichettaF.Y);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width,
                                                                                        boundsEtichettaF.Y,
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width + 5,
                                                                                        boundsEtichettaF.Y);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width,
                                                                                        boundsEtichettaF.Y,
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width,
                                                                                        boundsEtichettaF.Y - 5);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X + boundsEtichettaF.Width,
                                                                                        boundsEtichettaF.Y,
                                                                                        boundsEtichettaF.X + boundsEtichettaF.Width,
                                                                                        boundsEtichettaF.Y + 5);

            //angolo in basso a SX
            //verticale e orizzontale
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height,
                                                                                        boundsEtichettaF.X - 5,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height,
                                                                                        boundsEtichettaF.X + 5,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height,
                                                                                        boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y - 5 + boundsEtichettaF.Height);
            srcG.DrawLine(new Pen(new SolidBrush(System.Drawing.Color.Black), 0.1f), boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y + boundsEtichettaF.Height,
                                                                                        boundsEtichettaF.X,
                                                                                        boundsEtichettaF.Y + 5 + boundsEtichettaF.Height);
            return boundsEtichettaF;
        }
        /// <summary>
        /// Draws the standard price centred horizontally as digits plus euro, with its bottom one
        /// gap above currentYdw. The incoming szPrezzo is replaced by a fresh measurement, and the
        /// returned width includes the euro.
        /// </summary>
        private SizeF stampaPrezzo(string prezzo, Graphics srcG, PointF curPoint, SizeF szFormato, SizeF szPrezzo, float currentYdw, float singoloMargine, coloreEtichetta colEt)
        {
            //prezzo vendita
            szPrezzo = srcG.MeasureString(prezzo, fnPrezzo);
            // Bare digit size, kept separately because the euro position is worked out from the
            // digits alone.
            SizeF sz = new SizeF(szPrezzo);
            SizeF szEuro = new SizeF(0, 0);
            float pr;
            if (float.TryParse(prezzo, out pr))
            {
                szEuro = srcG.MeasureString(" €", fnEuro);
                szPrezzo.Width += szEuro.Width;
            }
            // Centring uses the combined width: on a 100-wide label with 40-wide digits and a
            // 10-wide euro, the digits start at 50 - 25 = 25 from the left.
            srcG.DrawString(prezzo, fnPrezzo, new SolidBrush(colEt.prezzo), new PointF(curPoint.X + ((szFormato.Width / 2) - (szPrezzo.Width / 2)),
                                                                             curPoint.Y + (currentYdw - szPrezzo.Height - singoloMargine)));
            if (float.TryParse(prezzo, out pr))
            {
                // The euro is placed from the centre plus half the digit width minus its own
                // width, and centred vertically on the price line; its measured text includes a
                // leading space.
                srcG.DrawString(" €", fnEuro, new SolidBrush(colEt.prezzo), new PointF(curPoint.X + ((szFormato.Width / 2) + (sz.Width / 2.0f) - szEuro.Width),
                                                                             curPoint.Y + (currentYdw - (szPrezzo.Height / 2) - (szEuro.Height / 2) - singoloMargine)));
            }

            // etichettaStd ignores this value and works from its own earlier measurement.
            return szPrezzo;
        }
        /// <summary>
        /// Prints a phrase centred horizontally and vertically across the whole format, scaling the
        /// font down once if the wrapped text is taller than the label. It uses the fnFrase
        /// parameter, which hides the field of the same name.
        /// </summary>
        private void stampaFrase(string prezzo, Graphics srcG, PointF curPoint, SizeF szFormato, SizeF szPrezzo, float currentYdw, float singoloMargine, coloreEtichetta colEt, Font fnFrase)
        {
            float currentXsx, y;

            Font fnFraseTmp = fnFrase;
            StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = StringAlignment.Center;

            //prezzo vendita
            szPrezzo = srcG.MeasureString(prezzo, fnFrase, Convert.ToInt32(szFormato.Width));

            // Ratio of wrapped text height to label height: 60 over 40 gives 1.5.
            double RapFont = (szPrezzo.Height) / szFormato.Height;

            // Only one rescale is done: the size is divided by the ratio and measured again, and
            // because rewrapping at the smaller size can change the line count, the result is not
            // checked again.
            if (RapFont > 1)
            {
                fnFraseTmp = new Font(fnFrase.Name, fnFrase.Size / (float)RapFont, fnFrase.Style);
                szPrezzo = srcG.MeasureString(prezzo, fnFraseTmp, Convert.ToInt32(szFormato.Width));
            }

            currentXsx = (szFormato.Width / 2f);
            // Vertical centring offset; text taller than the label gives a negative offset and
            // starts above the top.
            y = ((szFormato.Height - szPrezzo.Height) / 2);

            // The box is as tall as the whole format even after the offset, so only the top offset
            // and horizontal centring affect placement.
            srcG.DrawString(prezzo, fnFraseTmp, new SolidBrush(colEt.prezzo), new RectangleF(new PointF(curPoint.X, curPoint.Y + y), new SizeF(szFormato.Width, szFormato.Height)), format);
        }
        /// <summary>
        /// Draws the description centred in a box that ends one gap above currentYdw and is exactly
        /// as tall as the measured text plus that gap.
        /// </summary>
        private void stampaDescrizione(string descrizione, Graphics srcG, PointF curPoint, SizeF szFormato, ref SizeF szDescrizione, float currentYdw, float singoloMargine, RectangleF bounds, coloreEtichetta colEt)
        {
            PointF puntoDescrizione;

            //descrizione
            StringFormat centroRigaSFormat = new StringFormat();

            centroRigaSFormat.Alignment = StringAlignment.Center;
            centroRigaSFormat.LineAlignment = StringAlignment.Center;
            // Text longer than the box is cut with an ellipsis.
            centroRigaSFormat.Trimming = StringTrimming.EllipsisCharacter;

            float CURPOINTX = curPoint.X;
            // Top of the box: with currentYdw 50, a 12-high description and a 3 gap, the box
            // starts 35 below curPoint.Y.
            float CURPOINTY = curPoint.Y + currentYdw - szDescrizione.Height - singoloMargine;


            float x = (CURPOINTX < curPoint.X) ? curPoint.X : CURPOINTX;
            float y = CURPOINTY;

            puntoDescrizione = new PointF(x, y);

            // Height works out to the text height plus the gap, 15 in the example above, and the
            // box spans the full format width from the left edge.
            SizeF sizeBox = new SizeF(szFormato.Width, curPoint.Y + currentYdw - y);

            // Uses the shared fnDescrizione, the same font etichettaStd measured with, so the box
            // matches the text.
            srcG.DrawString(descrizione, fnDescrizione, new SolidBrush(colEt.descrizione), new RectangleF(puntoDescrizione, sizeBox), centroRigaSFormat);

        }
        /// <summary>
        /// Draws the struck national price top-right and, when stampa_posizione is set, the
        /// espositore text vertically along the right edge. The string "a" suppresses the price, so
        /// the position can be printed without a discount.
        /// </summary>
        private SizeF stampaPrezzoNONScontato(string prezzoNONScontato, Graphics srcG, PointF curPoint, SizeF szFormato, float currentYup, MarginF margini, coloreEtichetta colEt, bool stampa_posizione, string espositore)
        {
            //prezzo NON scontato
            SizeF szPrezzoNONScontato = srcG.MeasureString(prezzoNONScontato, fnPrezzoNONScontato);
            // Compared to the marker "a"; a real price of "a" would also be skipped, but the size
            // is still measured and returned.
            if (prezzoNONScontato != "a")
            {
                // Right-aligned inside the right margin; its top is half of currentYup below the
                // top margin.
                srcG.DrawString(prezzoNONScontato, fnPrezzoNONScontato, new SolidBrush(colEt.prezzoNONScontato), new PointF(curPoint.X + szFormato.Width - margini.Right - szPrezzoNONScontato.Width,
                                                                                                 curPoint.Y + margini.Top + (currentYup / 2)));
                // A single stroke from just above the bottom-left of the text to the top-right
                // corner, with a pen one twentieth of the font size: 12 pt gives 0.6.
                srcG.DrawLine(new Pen(colEt.barraPrezzoNONScontato, fnPrezzoNONScontato.Size / 20), new PointF(curPoint.X + szFormato.Width - margini.Right - szPrezzoNONScontato.Width,
                                                                                             curPoint.Y + margini.Top + ((currentYup / 2) + szPrezzoNONScontato.Height - 0.5f)),
                                                    new PointF(curPoint.X + szFormato.Width - margini.Right - szPrezzoNONScontato.Width + (szPrezzoNONScontato.Width - 0.5f),
                                                                curPoint.Y + margini.Top + (currentYup / 2)));
            }
            // The position is printed whether or not a struck price was drawn.
            if (stampa_posizione)
            {
                // Vertical text direction rotates the string, so its measured width becomes
                // vertical extent and its height horizontal extent in the placement below.
                StringFormat format = new StringFormat(StringFormatFlags.DirectionVertical);
                // Half the struck price size in the same family and style; the same font is built
                // again for drawing.
                SizeF szPosizione = srcG.MeasureString(espositore, new Font(fnPrezzoNONScontato.FontFamily, fnPrezzoNONScontato.Size / (float)2, fnPrezzoNONScontato.Style));

                // Placed against the right margin, one text height wide, and centred on the
                // label's vertical midpoint using the measured width.
                srcG.DrawString(espositore,
                    new Font(fnPrezzoNONScontato.FontFamily, fnPrezzoNONScontato.Size / (float)2, fnPrezzoNONScontato.Style),
                            new SolidBrush(colEt.prezzoNONScontato),
                            new PointF(curPoint.X + szFormato.Width - margini.Right - szPosizione.Height,
                                        curPoint.Y + (szFormato.Height / 2) - (szPosizione.Width / 2)),
                            format);
            }
            // Returned to etichettaStd for the width test; the "a" marker path returns the size of
            // "a", which is discarded.
            return new SizeF(szPrezzoNONScontato.Width + margini.Right, szPrezzoNONScontato.Height + margini.Top);
        }

        /// <summary>
        /// Centres the discount percentage under the caption, starting currentYup below the top
        /// margin.
        /// </summary>
        private SizeF stampaValoreSconto(string sconto, Graphics srcG, PointF curPoint, SizeF szScritta, float currentYup, MarginF margini, coloreEtichetta colEt)
        {
            //valore sconto
            SizeF szSconto = srcG.MeasureString(sconto, fnSconto);
            // szScritta.Width already includes the left margin, so the centre used is a little
            // right of the caption's true centre.
            srcG.DrawString(sconto, fnSconto, new SolidBrush(colEt.sconto), new PointF(curPoint.X + margini.Left + (szScritta.Width / 2) - (szSconto.Width / 2),
                                                                            curPoint.Y + margini.Top + currentYup));

            return new SizeF(szSconto.Width + margini.Left, szSconto.Height + margini.Top);
        }
        /// <summary>
        /// Draws the discount caption one unit in from the top-left margins, in fnSconto, and
        /// returns its size padded by those margins.
        /// </summary>
        private SizeF stampaScritta(string scritta, Graphics srcG, PointF curPoint, MarginF margini, coloreEtichetta colEt)
        {
            //margine bordo sx
            SizeF szScritta = srcG.MeasureString(scritta, fnSconto);
            srcG.DrawString(scritta, fnSconto, new SolidBrush(colEt.scritta), new PointF(curPoint.X + margini.Left + 1, curPoint.Y + margini.Top + 1));

            return new SizeF(szScritta.Width + margini.Left, szScritta.Height + margini.Top);
        }
        /// <summary>
        /// Draws the EAN in the minsan font on the bottom line, indented by its own width from the
        /// left margin. szMinsan is not read.
        /// </summary>
        private SizeF stampaEan(string p, Graphics srcG, PointF curPoint, SizeF szFormato, MarginF marginiInterni, coloreEtichetta colEt, SizeF szMinsan)
        {
            SizeF szEan = srcG.MeasureString(p, fnMinsan);
            // Bottom aligned exactly like the minsan text, one unit above the bottom margin.
            srcG.DrawString(p, fnMinsan, new SolidBrush(colEt.minsan), new PointF(curPoint.X + marginiInterni.Left + szEan.Width - 1, curPoint.Y + (szFormato.Height - szEan.Height - marginiInterni.Bottom - 1)));

            return new SizeF(szEan.Width + marginiInterni.Left, szEan.Height + marginiInterni.Bottom);
        }
        /// <summary>
        /// Draws the given text bottom-left, one unit inside the margins. The text may hold two
        /// lines (code and 30-day line), and it is measured as a whole, so its last line sits on
        /// the bottom margin.
        /// </summary>
        private SizeF stampaMinsan(string minsan, Graphics srcG, PointF curPoint, SizeF szFormato, MarginF margini, coloreEtichetta colEt)
        {
            //margine bordo sx
            SizeF szMinsan = srcG.MeasureString(minsan, fnMinsan);
            // The y offset is the label height minus the text height minus the bottom margin minus
            // 1.
            srcG.DrawString(minsan, fnMinsan, new SolidBrush(colEt.minsan), new PointF(curPoint.X + margini.Left + 1, curPoint.Y + (szFormato.Height - szMinsan.Height - margini.Bottom - 1)));

            return new SizeF(szMinsan.Width + margini.Left, szMinsan.Height + margini.Bottom);
        }
        /// <summary>
        /// Draws the unit price bottom-right, one unit inside the right and bottom margins, when
        /// its numeric part parses to a non-zero value.
        /// </summary>
        private SizeF stampaPrezzoUnitario(string prezzoUnitario, Graphics srcG, PointF curPoint, SizeF szFormato, RectangleF bounds, MarginF margini, string prezzoValStr, coloreEtichetta colEt)
        {
            SizeF szPrezzoUnitario = srcG.MeasureString(prezzoUnitario, fnPrezzoUnitario);
            float prezzo;
            // prezzoValStr is the unit price alone, without the " €/" unit suffix, so it can parse
            // as a number.
            if (float.TryParse(prezzoValStr, out prezzo) && prezzo != 0)
            {
                // Right edge and bottom are inset by the margins plus 1; the rectangle takes the
                // label size, so only its corner places the text.
                RectangleF rectsublist = new RectangleF(new PointF(curPoint.X + (szFormato.Width) - szPrezzoUnitario.Width - margini.Right - 1,
                                        curPoint.Y + (szFormato.Height) - szPrezzoUnitario.Height - margini.Bottom - 1),
                                        bounds.Size);
                srcG.DrawString(prezzoUnitario, fnPrezzoUnitario, new SolidBrush(colEt.prezzoUnitario),
                                                                                rectsublist); //prezzo unitario
            }
            // etichettaStd takes this height off currentYdw even when nothing was drawn.
            return new SizeF(szPrezzoUnitario.Width + margini.Right, szPrezzoUnitario.Height + margini.Bottom);

        }

        #endregion

    }
}
