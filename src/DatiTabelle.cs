/*
 * Sends a command built from a pipe-separated query string, reads back a fixed sequence of reply
 * parameters, then reads a table count followed by each table's header and rows into a list of
 * DatiTabella. LeggiTabella fixes the order: inviaRichiesta, then leggiInfoQuery, and
 * caricaTabella only when that returns true. Reply values are kept in private fields. The progress
 * mode among them decides whether progress is shown once before loading or once before each table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ZENTEFEN;
using ZENTEFEN.WIN;

namespace MelraRen
{
    public class DatiTabelle
    {
        private win_zentefen cn;
        private TipologiaForm tipo;
        /// <summary>
        /// Progress mode set by leggiInfoQuery; it is distinct from progressBar1, the status-strip
        /// control that visualizzaProgressione updates.
        /// </summary>
        private zentefen.TipoProgressione progressBar;
        private string idConfronto;
        private GesData.periodi periodo;
        private string data;
        private string paramQuery;
        public List<DatiTabella> tabelle;
        private ToolStripProgressBar progressBar1;
        /// <summary>
        /// Raw request text; inviaRichiesta treats the piece before the first '|' as the command
        /// name and the rest as arguments.
        /// </summary>
        private string queryParam;

        /// <summary>
        /// Only stores its inputs; nothing is sent until LeggiTabella runs.
        /// </summary>
        public DatiTabelle(win_zentefen cn, ToolStripProgressBar toolStripProgressBar,string query)
        {
            queryParam = query;
            this.cn = cn;
            progressBar1 = toolStripProgressBar;
        }

        /// <summary>
        /// If leggiInfoQuery returns false, tabelle is not assigned and keeps its previous value,
        /// null on a fresh instance.
        /// </summary>
        public void LeggiTabella()
        {
            inviaRichiesta();
            if (leggiInfoQuery())
            {
                if (progressBar == zentefen.TipoProgressione.ConAvanzamentoIterativo) visualizzaProgressione();
                tabelle = caricaTabella();
            }
        }

        /// <summary>
        /// Polls leggiAvanzamento until it returns exactly 100, calling DoEvents each pass so the
        /// form keeps repainting.
        /// </summary>
        protected void visualizzaProgressione()
        {
            int avanzamento = 0;

            try
            {
                progressBar1.Visible = true;
                progressBar1.Maximum = 100;

                while (avanzamento != 100)
                {
                    avanzamento = cn.leggiAvanzamento();
                    // A value outside 0 to 100 makes the ToolStripProgressBar.Value setter throw,
                    // which lands in the catch below.
                    progressBar1.Value = avanzamento;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the message, calls RlsLock, then ends the application thread
                // and the application.
                MessageBox.Show("Errore di comunicazione con il server.\n\nDescrizione: " + ex.Message, "Errore di comunicazione", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cn.RlsLock();
                Application.ExitThread();
                Application.Exit();
                return;
            }
        }

        /// <summary>
        /// The first leggiTabsHeader result gives the table count in element 0. Each table then
        /// gets its own leggiTabsHeader with its row count in element 0 and its name in element 1.
        /// Example: count 2, first table 3 rows, second 0 rows gives one header read and three
        /// leggiRiga calls, then a built-in header for the second table.
        /// </summary>
        public List<DatiTabella> caricaTabella()
        {
            string[] param;

            List<DatiTabella> datiTabelle = new List<DatiTabella>();

            int nTabs = Convert.ToInt32(cn.leggiTabsHeader()[0]);

            if (nTabs != 0)
            {
                for (int i = 0; i < nTabs; i++)
                {
                    Application.DoEvents();

                    // In per-table mode the progress display runs before each table is read.
                    if (progressBar == zentefen.TipoProgressione.AvanzamentoSuTabelle) visualizzaProgressione();

                    param = cn.leggiTabsHeader();

                    string nomeTabella = param[1];
                    int nRigheTab = Convert.ToInt32(param[0]);

                    DatiTabella datiTabella = new DatiTabella();
                    // Added before being filled, so empty tables still take their place in the
                    // returned list.
                    datiTabelle.Add(datiTabella);

                    if (nRigheTab != 0)
                    {
                        datiTabella.intestazione = cn.leggiIntestazioneColonne();

                        for (int j = 0; j < nRigheTab; j++)
                        {
                            Application.DoEvents();
                            datiTabella.righe.Add(cn.leggiRiga());
                        }
                    }
                    else//Tabella vuota
                    {
                        // Empty table: no header is read, and a fixed 2 by 11 header is built
                        // instead, with one-letter codes in row 0 and column titles in row 1 at
                        // matching indexes; righe stays empty.
                        string[][] b = new string[2][];
                        b[0] = new string[11];
                        b[1] = new string[11];

                        b[0][0] = "x";
                        b[0][1] = "c";
                        b[0][2] = "i";
                        b[0][3] = "c";
                        b[0][4] = "f";
                        b[0][5] = "f";
                        b[0][6] = "f";
                        b[0][7] = "f";
                        b[0][8] = "c";
                        b[0][9] = "c";
                        b[0][10] = "i";

                        b[1][0] = "Primario";
                        b[1][1] = "Descrizione";
                        b[1][2] = "Codice MINSAN";
                        b[1][3] = "Codice espositore";
                        b[1][4] = "Prezzo nazionale";
                        b[1][5] = "Prezzo vendita";
                        b[1][6] = "Prezzo unitario";
                        b[1][7] = "Prezzo ultimi 30 gg";
                        b[1][8] = "UM";
                        b[1][9] = "EAN";
                        b[1][10] = "Giacenza";

                        datiTabella.intestazione = b;
                    }
                }
            }

            return datiTabelle;
        }

        /// <summary>
        /// Reads Par[0] to Par[5] in order: form type, progress mode, comparison id, period, date
        /// and query parameters. Numeric values are decoded with the default encoding and then
        /// passed to Convert.ToInt32.
        /// </summary>
        public bool leggiInfoQuery()
        {
            int p = 0;

            if (cn.ReadCommand())
            {
                try
                {
                    tipo = (TipologiaForm)Convert.ToInt32(System.Text.Encoding.Default.GetString(cn.Par[p]));

                    // The inner throw sends invalid values to the same catch as unparsable text,
                    // so both give one message made from the code number and the enum name with
                    // underscores turned into spaces, for example "Errore tipo periodo".
                    if (!(tipo == TipologiaForm.SN || tipo == TipologiaForm.SM)) throw new Exception();
                }
                catch { throw new Exception("Errore n. " + ((int)errori.Errore_tipo_ritorno_progressbar).ToString() + ", " + errori.Errore_tipo_ritorno_progressbar.ToString().Replace("_", " ") + "."); }

                p++;

                try
                {
                    progressBar = (zentefen.TipoProgressione)Convert.ToInt32(System.Text.Encoding.Default.GetString(cn.Par[p]));

                    if (!(progressBar == zentefen.TipoProgressione.AvanzamentoSuTabelle ||
                          progressBar == zentefen.TipoProgressione.ConAvanzamentoIterativo ||
                          progressBar == zentefen.TipoProgressione.false_senzaAvanzamento)) throw new Exception();
                }
                catch { throw new Exception("Errore n. " + ((int)errori.Errore_tipo_progress_bar).ToString() + ", " + errori.Errore_tipo_progress_bar.ToString().Replace("_", " ") + "."); }

                p++;

                // The id, date and query parameters are kept as text without checks.
                idConfronto = System.Text.Encoding.Default.GetString(cn.Par[p]);

                p++;

                try
                {
                    periodo = (GesData.periodi)Convert.ToInt32(System.Text.Encoding.Default.GetString(cn.Par[p]));

                    if (!(periodo == GesData.periodi.false_NessunPeriodo ||
                          periodo == GesData.periodi.AttualeFLP ||
                          periodo == GesData.periodi.AttualeRIF_FLP ||
                          periodo == GesData.periodi.RIF_FLP ||
                          periodo == GesData.periodi.Libero)) throw new Exception();
                }
                catch { throw new Exception("Errore n. " + ((int)errori.Errore_tipo_periodo).ToString() + ", " + errori.Errore_tipo_periodo.ToString().Replace("_", " ") + "."); }

                p++;

                data = System.Text.Encoding.Default.GetString(cn.Par[p]);

                p++;

                paramQuery = System.Text.Encoding.Default.GetString(cn.Par[p]);

                return true;
            }
            else
            {
                // When ReadCommand fails, fields are reset to these defaults and false makes
                // LeggiTabella skip loading.
                tipo = TipologiaForm.SN;
                progressBar = zentefen.TipoProgressione.false_senzaAvanzamento;
                idConfronto = null;
                periodo = GesData.periodi.Libero;
                data = null;
                paramQuery = null;

                return false;
            }
        }

        /// <summary>
        /// Virtual, so a subclass may override how the request is sent. Example: "CMD|a|b" becomes
        /// WriteCommand("CMD", {"a", "b"}); text without '|' sends an empty argument array.
        /// </summary>
        protected virtual bool inviaRichiesta()
        {
            string[] querySepRicevuto = queryParam.Split(new char[] { '|' });

            object[] param = new object[querySepRicevuto.Length - 1];

            for (int i = 1; i < querySepRicevuto.Length; i++) param[i - 1] = querySepRicevuto[i];

            return cn.WriteCommand(querySepRicevuto[0], param);
        }
    }
}
