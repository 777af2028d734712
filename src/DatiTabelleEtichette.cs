using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTEFEN.WIN;

namespace MelraRen
{
	/// <summary>
	/// The reply to the labels query: table 0 holds the products, table 1 the management
	/// system's stands (codice, nome).
	/// </summary>
	public class DatiTabelleEtichette:DatiTabelle
	{
		private List<DatiProdottiEtichette> prodotti;

		public DatiTabelleEtichette(win_zentefen cn,ToolStripProgressBar toolStripProgressBar,string query)
			:base(cn,toolStripProgressBar,query)
		{
		}

		/// <summary>
		/// The products are built once from the rows read, so the user's edits stay on them.
		/// Before any table is read the list is empty.
		/// </summary>
		public List<DatiProdottiEtichette> ListVisualizzabili()
		{
			if(prodotti==null)
			{
				if(tabelle==null || tabelle.Count==0)
					return new List<DatiProdottiEtichette>();
				prodotti=new List<DatiProdottiEtichette>();
				foreach(string[] riga in tabelle[0].righe)
					prodotti.Add(new DatiProdottiEtichette(riga));
			}
			return prodotti.FindAll(delegate(DatiProdottiEtichette p){return p.visualizza;});
		}

		public List<Espositore> ListEspositoriGestionale()
		{
			List<Espositore> espositori=new List<Espositore>();
			if(tabelle!=null && tabelle.Count>1)
			{
				foreach(string[] riga in tabelle[1].righe)
					espositori.Add(new Espositore(riga[0],riga[1],""));
			}
			return espositori;
		}
	}
}
