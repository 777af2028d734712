using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

namespace MelraRen.Tests
{
	public class FormMainTest
	{
		public FormMainTest()
		{
			Ambiente.Prepara();
		}

		/// <summary>
		/// The server's four products and three stands, plus BARCODE. With 30 copies of the
		/// first product, the 31 labels of the chosen 60x30 format fill two pages (24 a page on
		/// A4 or Letter), and the stand E02, given its own format, starts a third page.
		/// </summary>
		[Fact]
		public void ElencaProdottiEdEspositoriEImpaginaLeEtichette()
		{
			using(FormMain finestra=new FormMain(Ambiente.Connetti()))
			{
				finestra.Show();
				DataGridView prodotti=(DataGridView)finestra.Controls.Find("dgvProdotti",true)[0];
				DataGridView espositori=(DataGridView)finestra.Controls.Find("dgvEspositori",true)[0];
				Assert.Equal(4,prodotti.Rows.Count);
				Assert.Equal("14,80",prodotti.Rows[1].Cells["colPrezzo"].Value);
				Assert.Equal(4,espositori.Rows.Count);
				Assert.Equal("Scaffale integratori",espositori.Rows[1].Cells["colNome"].Value);

				prodotti.Rows[0].Cells["colCopie"].Value="30";
				prodotti.Rows[3].Cells["colStampa"].Value=false;
				espositori.Rows[1].Cells["colFormato"].Value="Cartello 90x40";
				Assert.Equal("Cartello 90x40",Ambiente.EspositoriSalvati()["E02"].etichetta);

				PreviewPrintController anteprima=new PreviewPrintController();
				finestra.printDocument1.PrintController=anteprima;
				finestra.printDocument1.Print();
				Assert.Equal(3,anteprima.GetPreviewPageInfo().Length);
			}
		}
	}
}
