using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENTEFEN.WIN;

namespace MelraRen.Tests
{
	public class DisegnoTest
	{
		public DisegnoTest()
		{
			Ambiente.Prepara();
		}

		private static bool simile(Color a,Color b)
		{
			return System.Math.Abs(a.R-b.R)<60 && System.Math.Abs(a.G-b.G)<60 && System.Math.Abs(a.B-b.B)<60;
		}

		private static Bitmap disegna(FormatoEtichetta fe,DatiProdottiEtichette dpe,coloreEtichetta colori)
		{
			Bitmap bmp=new Bitmap(1420,710);
			bmp.SetResolution(600,600);
			using(Graphics g=Graphics.FromImage(bmp))
			{
				g.Clear(Color.Gray);
				g.PageUnit=GraphicsUnit.Millimeter;
				new LibEtichette().stampaEtichetta(fe,dpe,g,new PointF(0,0),fe.szFormato,colori,false);
			}
			return bmp;
		}

		/// <summary>
		/// The default product is discounted: its price is drawn in the price colour (red) and
		/// its description in the description colour (blue); a barcode type draws many bars in
		/// one row. A description edited by the user, on two lines, changes the label.
		/// </summary>
		[Theory]
		[InlineData(tiplogieEtichette.Normale)]
		[InlineData(tiplogieEtichette.Allungata)]
		[InlineData(tiplogieEtichette.Barcode)]
		[InlineData(tiplogieEtichette.BarcodePrezzo)]
		[InlineData(tiplogieEtichette.Cartello)]
		public void DisegnaOgniTipoInMillimetri(tiplogieEtichette tipo)
		{
			FormatoEtichetta fe=new FormatoEtichetta("prova");
			fe.tipo_etichetta=tipo;
			coloreEtichetta colori=new coloreEtichetta();
			DatiProdottiEtichette dpe=new DatiProdottiEtichette();
			int descrizione=0,prezzo=0,barre=0,diversi=0;
			using(Bitmap bmp=disegna(fe,dpe,colori))
			{
				dpe.descrizioneUser="Garza sterile/10 x 10 cm";
				using(Bitmap modificata=disegna(fe,dpe,colori))
				{
					for(int y=0;y<bmp.Height;y++)
					{
						int cambi=0;
						for(int x=0;x<bmp.Width;x++)
						{
							Color c=bmp.GetPixel(x,y);
							if(simile(c,colori.descrizione)) descrizione++;
							if(simile(c,colori.prezzo)) prezzo++;
							if(x>0 && simile(c,colori.minsan)!=simile(bmp.GetPixel(x-1,y),colori.minsan)) cambi++;
							if(c!=modificata.GetPixel(x,y)) diversi++;
						}
						barre=System.Math.Max(barre,cambi/2);
					}
				}
			}
			Assert.True(descrizione>0);
			Assert.True(diversi>0);
			if(tipo==tiplogieEtichette.Barcode || tipo==tiplogieEtichette.BarcodePrezzo)
				Assert.True(barre>=50,"barre: "+barre);
			else
				Assert.True(prezzo>0);
		}

		/// <summary>
		/// A 30-day price that is not a number stops the layouts that show it, as one of zero
		/// does: the label stays empty.
		/// </summary>
		[Theory]
		[InlineData(tiplogieEtichette.Normale)]
		[InlineData(tiplogieEtichette.Barcode)]
		public void UnPrezzo30ggIllegibileLasciaLEtichettaVuota(tiplogieEtichette tipo)
		{
			FormatoEtichetta fe=new FormatoEtichetta("prova");
			fe.tipo_etichetta=tipo;
			DatiProdottiEtichette dpe=new DatiProdottiEtichette();
			dpe.prezzo30gg="n/d";
			using(Bitmap bmp=disegna(fe,dpe,new coloreEtichetta()))
				for(int y=0;y<bmp.Height;y+=10)
					for(int x=0;x<bmp.Width;x+=10)
						Assert.Equal(Color.Gray.ToArgb(),bmp.GetPixel(x,y).ToArgb());
		}

		/// <summary>
		/// Eight lines of twenty "m" too wide for the label, though not too tall, shrink until
		/// they fit both ways.
		/// </summary>
		[Fact]
		public void IlTestoTroppoLargoVieneRidotto()
		{
			using(Bitmap bmp=new Bitmap(10,10))
			using(Graphics g=Graphics.FromImage(bmp))
			{
				g.PageUnit=GraphicsUnit.Millimeter;
				string righe=string.Concat(Enumerable.Repeat("mmmmmmmmmmmmmmmmmmmm\n",8));
				SizeF pieno=g.MeasureString(righe,new Font("Arial",10,FontStyle.Bold));
				SizeF formato=new SizeF(pieno.Width/2,pieno.Height*3);
				float molt=(float)typeof(LibEtichette).GetMethod("calcolaIncremento",BindingFlags.NonPublic|BindingFlags.Static).Invoke(null,new object[]{g,formato,8});
				SizeF sz=g.MeasureString(righe,new Font("Arial",10*molt,FontStyle.Bold));
				Assert.True(sz.Width<formato.Width && sz.Height<formato.Height,"molt: "+molt);
			}
		}

		private static void clicca(Form finestra,string nome)
		{
			LinkLabel link=(LinkLabel)finestra.Controls.Find(nome,true)[0];
			typeof(LinkLabel).GetMethod("OnLinkClicked",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(link,new object[]{new LinkLabelLinkClickedEventArgs(link.Links[0])});
		}

		/// <summary>
		/// A link and then the spinner set that element's multiplier alone; a font dialog for
		/// the discount caption, cancelled, leaves the discount value's multiplier as it was.
		/// </summary>
		[Fact]
		public void AvanzateUnLinkEPoiLoSpinnerCambianoIlMoltiplicatore()
		{
			FormatoEtichetta fe=new FormatoEtichetta("prova");
			fe.molt_val_sconto=2.5f;
			using(FormEtichAvanzato avanzate=new FormEtichAvanzato(fe,new ZENTEFENColor()))
			{
				avanzate.Show();
				clicca(avanzate,"linkPrezzoUN");
				((NumericUpDown)avanzate.Controls.Find("txtDimCarattere",true)[0]).Value=2.5m;
				clicca(avanzate,"linkSconto");
				Timer annulla=new Timer();
				annulla.Interval=200;
				annulla.Tick+=(s,e)=>
				{
					foreach(Form f in Application.OpenForms.Cast<Form>().ToArray())
						if(f!=avanzate) f.DialogResult=DialogResult.Cancel;
				};
				annulla.Start();
				((Button)avanzate.Controls.Find("btnCambia",true)[0]).PerformClick();
				annulla.Stop();
			}
			Assert.Equal(2.5f,fe.molt_prezzoUN);
			Assert.Equal(1.0f,fe.molt_descrizione);
			Assert.Equal(2.5f,fe.molt_val_sconto);
		}

		[Fact]
		public void AvanzateSenzaEtichettaLAnteprimaEBianca()
		{
			using(FormEtichAvanzato avanzate=new FormEtichAvanzato(null,new ZENTEFENColor()))
			using(Bitmap bmp=new Bitmap(100,50))
			{
				avanzate.Controls.Find("pnlPreview",true)[0].DrawToBitmap(bmp,new Rectangle(0,0,100,50));
				Assert.Equal(Color.White.ToArgb(),bmp.GetPixel(50,25).ToArgb());
			}
		}
	}
}
