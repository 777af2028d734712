using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelraRen.Tests
{
	public class DatiTest
	{
		public DatiTest()
		{
			Ambiente.Prepara();
		}

		private static DatiTabelleEtichette leggi(string query)
		{
			DatiTabelleEtichette dte=new DatiTabelleEtichette(Ambiente.Connetti(),new ToolStripProgressBar(),query);
			dte.LeggiTabella();
			return dte;
		}

		[Fact]
		public void LeggeProdottiEdEspositoriDalServer()
		{
			DatiTabelleEtichette dte=leggi("ETICHETTE");
			List<DatiProdottiEtichette> prodotti=dte.ListVisualizzabili();
			Assert.Equal(new[]{"P001","P002","P003","P004"},prodotti.ConvertAll(p=>p.primario));
			Assert.Equal("8012745093006",prodotti[0].ean);
			Assert.Equal("16,90",prodotti[1].prezzo30gg);
			Assert.Equal("E02",prodotti[2].espositore);
			// The products are built once: an edit stays.
			prodotti[0].visualizza=false;
			// Four products less the one now hidden gives 3.
			Assert.Equal(3,dte.ListVisualizzabili().Count);
			Assert.Equal(new[]{"E01","E02","E03"},dte.ListEspositoriGestionale().ConvertAll(e=>e.codice));
			Assert.Equal("Vetrina cosmetici",dte.ListEspositoriGestionale()[2].nome);
		}

		[Fact]
		public void RisposteSenzaTabelleOConErrore()
		{
			// Progress before each table, then an empty table with the fixed header.
			DatiTabelleEtichette vuota=new DatiTabelleEtichette(Ambiente.ConnettiRisposta("1\t2\t\t0\t\t\n1\n50\n100\n0\tvuota\n"),new ToolStripProgressBar(),"ETICHETTE");
			vuota.LeggiTabella();
			Assert.Empty(vuota.tabelle[0].righe);
			Assert.Equal("Primario",vuota.tabelle[0].intestazione[1][0]);
			Assert.Empty(vuota.ListVisualizzabili());

			DatiTabelleEtichette errata=new DatiTabelleEtichette(Ambiente.ConnettiRisposta("7\t0\t\t0\t\t\n"),new ToolStripProgressBar(),"ETICHETTE");
			// The expected text matches errori.Errore_tipo_ritorno_progressbar, whose value is 1,
			// with its underscores read as spaces.
			Exception ex=Assert.Throws<Exception>(()=>errata.LeggiTabella());
			Assert.Equal("Errore n. 1, Errore tipo ritorno progressbar.",ex.Message);
			// A failed read leaves the stand list empty and does not throw a second time.
			Assert.Empty(errata.ListEspositoriGestionale());

			// The test expects an unknown command to leave tabelle null, and the lists built from
			// it to be empty rather than to fail.
			DatiTabelleEtichette ignota=leggi("SCONOSCIUTO|a");
			Assert.Null(ignota.tabelle);
			Assert.Empty(ignota.ListVisualizzabili());
		}

		[Fact]
		public void EspositoriUnitiESalvati()
		{
			Espositori salvati=new Espositori();
			salvati.Add("E01","Nome vecchio","Normale 60x30");
			salvati.Add("E02","","Formato rimosso");
			salvati.Save();

			// E01 keeps its saved format but takes its name from the server. E02's saved format is
			// not among the loaded formats, so it is cleared. BARCODE joins as a stand with the
			// format of the same name, and all 4 stands are written back to the file.
			Espositori espositori=Espositori.Load(FormatiEtichette.Load(),leggi("ETICHETTE"));
			Assert.Equal(new[]{"E01","E02","E03","BARCODE"},espositori.Cast<Espositore>().Select(e=>e.codice));
			Assert.Equal("Normale 60x30",espositori["E01"].etichetta);
			Assert.Equal("Banco farmaci",espositori["E01"].nome);
			Assert.Equal("",espositori["E02"].etichetta);
			Assert.Equal("BARCODE",espositori["BARCODE"].etichetta);
			Assert.Equal(4,Ambiente.EspositoriSalvati().Count);
		}

		[Fact]
		public void RegoleDelProdotto()
		{
			// For this row the test expects ean and prezzo30gg to be blank, and prezzo to show
			// 10,00 until prezzoVendita is set.
			DatiProdottiEtichette p=new DatiProdottiEtichette(new[]{"9","P9","Garza","123","E01","10,00","0,00","1,00","PZ","123","3"});
			Assert.Equal("10,00",p.prezzo);
			Assert.Equal("",p.ean);
			Assert.Equal("",p.prezzo30gg);
			p.prezzoVendita="8,50";
			Assert.Equal("8,50",p.prezzo);
			p.descrizioneUser="Garza sterile";
			p.numCopy=2;
			// In array, the values the user set (description and copies) carry a leading ~, and
			// 8,50 stands where 0,00 was.
			Assert.Equal(new[]{"P9","~Garza sterile","123","E01","10,00","8,50","1,00","","PZ","~2","","3"},p.array);
			p.Personale=true;
			// Personale adds a ~ to the third field, 123, as well.
			Assert.Equal("~123",p.array[2]);
			Assert.False(p.isFrase());

			DatiProdottiEtichette frase=new DatiProdottiEtichette(new[]{"","F1","","","E01","Offerta del mese","Offerta del mese","","","","0"});
			frase.Personale=true;
			Assert.True(frase.isFrase());
			// As a phrase, the text, the stand and an empty field get a ~, copies becomes 1 and
			// the last field n/a.
			Assert.Equal(new[]{"F1","~Offerta del mese","","~E01","","","~","","","1","","n/a"},frase.array);
		}
	}
}
