// Stand-in for the third-party DSBarCode barcode control (stubs/DSBarCode), written from the
// calls in src/LibEtichette.cs: a plain class, not a Control, that draws the Code 39 bars of
// BarCode into the area it is handed, with the texts and colours it is handed.
using System;
using System.Drawing;

namespace DSBarCode
{
	public class BarCodeCtrl
	{
		public enum AlignType { Center }

		public AlignType VertAlign;
		public int BarCodeHeight;
		public bool ShowFooter;
		public bool ShowHeader;
		public string BarCode="";

		private const string simboli="0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. *$/+%";
		// Code 39, one pattern a symbol: bar, space, bar... with w for a wide element.
		private static readonly string[] schemi={
			"nnnwwnwnn","wnnwnnnnw","nnwwnnnnw","wnwwnnnnn","nnnwwnnnw","wnnwwnnnn","nnwwwnnnn","nnnwnnwnw","wnnwnnwnn","nnwwnnwnn",
			"wnnnnwnnw","nnwnnwnnw","wnwnnwnnn","nnnnwwnnw","wnnnwwnnn","nnwnwwnnn","nnnnnwwnw","wnnnnwwnn","nnwnnwwnn","nnnnwwwnn",
			"wnnnnnnww","nnwnnnnww","wnwnnnnwn","nnnnwnnww","wnnnwnnwn","nnwnwnnwn","nnnnnnwww","wnnnnnwwn","nnwnnnwwn","nnnnwnwwn",
			"wwnnnnnnw","nwwnnnnnw","wwwnnnnnn","nwnnwnnnw","wwnnwnnnn","nwwnwnnnn","nwnnnnwnw","wwnnnnwnn","nwwnnnwnn","nwnnwnwnn",
			"nwnwnwnnn","nwnwnnnwn","nwnnnwnwn","nnnwnwnwn"};

		/// <summary>
		/// Description on top, the bars of BarCode below it, and at the bottom the code text on
		/// the left and the price on the right.
		/// </summary>
		public void stampa_bar(ref Graphics g,PointF punto,SizeF area,Font fnCodice,string codice,string descrizione,Color colCodice,Color colDescrizione,string prezzo,Font fnPrezzo,Font fnDescrizione)
		{
			float alto=scriviDescrizione(g,punto,area,descrizione,fnDescrizione,colDescrizione);
			SizeF szCodice=g.MeasureString(codice,fnCodice);
			SizeF szPrezzo=g.MeasureString(prezzo,fnPrezzo);
			float basso=Math.Max(szCodice.Height,szPrezzo.Height);
			g.DrawString(codice,fnCodice,new SolidBrush(colCodice),punto.X,punto.Y+area.Height-szCodice.Height);
			g.DrawString(prezzo,fnPrezzo,new SolidBrush(colDescrizione),punto.X+area.Width-szPrezzo.Width,punto.Y+area.Height-szPrezzo.Height);
			disegnaBarre(g,new RectangleF(punto.X,punto.Y+alto,area.Width,area.Height-alto-basso),colCodice,fnCodice);
		}

		/// <summary>
		/// As stampa_bar, with the code text alone at the bottom.
		/// </summary>
		public void stampa_bar_no_prezzo(ref Graphics g,PointF punto,SizeF area,Font fnTesto,string testo,string descrizione,Color colTesto,Color colDescrizione)
		{
			float alto=scriviDescrizione(g,punto,area,descrizione,fnTesto,colDescrizione);
			SizeF szTesto=g.MeasureString(testo,fnTesto);
			g.DrawString(testo,fnTesto,new SolidBrush(colTesto),punto.X,punto.Y+area.Height-szTesto.Height);
			disegnaBarre(g,new RectangleF(punto.X,punto.Y+alto,area.Width,area.Height-alto-szTesto.Height),colTesto,fnTesto);
		}

		private static float scriviDescrizione(Graphics g,PointF punto,SizeF area,string descrizione,Font fn,Color colore)
		{
			StringFormat centro=new StringFormat();
			centro.Alignment=StringAlignment.Center;
			SizeF sz=g.MeasureString(descrizione,fn,(int)area.Width,centro);
			float alto=Math.Min(sz.Height,area.Height/3);
			g.DrawString(descrizione,fn,new SolidBrush(colore),new RectangleF(punto.X,punto.Y,area.Width,alto),centro);
			return alto;
		}

		/// <summary>
		/// Bars three modules wide for a wide element, one for a narrow one, one module between
		/// symbols, between the start and stop '*'. ShowHeader and ShowFooter add BarCode as
		/// text above and below.
		/// </summary>
		private void disegnaBarre(Graphics g,RectangleF spazio,Color colore,Font fn)
		{
			string testo="*"+BarCode.ToUpperInvariant().Replace("*","")+"*";
			SizeF szTesto=g.MeasureString(BarCode,fn);
			if(ShowHeader)
			{
				g.DrawString(BarCode,fn,new SolidBrush(colore),spazio.X+(spazio.Width-szTesto.Width)/2,spazio.Y);
				spazio.Y+=szTesto.Height;
				spazio.Height-=szTesto.Height;
			}
			if(ShowFooter)
			{
				spazio.Height-=szTesto.Height;
				g.DrawString(BarCode,fn,new SolidBrush(colore),spazio.X+(spazio.Width-szTesto.Width)/2,spazio.Bottom);
			}
			float altezza=Math.Min(BarCodeHeight,spazio.Height);
			if(altezza<=0)
				return;
			float y=(VertAlign==AlignType.Center)?spazio.Y+(spazio.Height-altezza)/2:spazio.Y;
			string elementi="";
			foreach(char c in testo)
			{
				int i=simboli.IndexOf(c);
				if(i>=0)
					elementi+=schemi[i]+"n";
			}
			float modulo=spazio.Width/(elementi.Replace("w","www").Length+20);
			float x=spazio.X+10*modulo;
			Brush pennello=new SolidBrush(colore);
			for(int i=0;i<elementi.Length;i++)
			{
				float larghezza=(elementi[i]=='w')?3*modulo:modulo;
				// Even places in each ten (nine elements and the gap) are bars.
				if(i%10%2==0)
					g.FillRectangle(pennello,x,y,larghezza,altezza);
				x+=larghezza;
			}
		}
	}
}
