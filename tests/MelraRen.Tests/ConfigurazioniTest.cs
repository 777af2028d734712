/*
 * Checks that label formats and colour schemes survive a save and a reload, and that a saved file
 * that can't be read is deleted on load, leaving only the program's own entries. xUnit builds a
 * new instance for each test, so the constructor runs Ambiente.Prepara before every test and each
 * one starts with no saved files.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace MelraRen.Tests
{
	public class ConfigurazioniTest
	{
		public ConfigurazioniTest()
		{
			Ambiente.Prepara();
		}

		[Fact]
		public void FormatiSalvatiEUnitiAQuelliDelProgramma()
		{
			FormatiEtichette formati=FormatiEtichette.Load();
			// The five formats come from the program's file, which Ambiente.Prepara copies beside
			// the test host; 6 after the reload shows that saved formats are added to these, not
			// put in their place.
			Assert.Equal(5,formati.Count);
			Assert.Equal(tiplogieEtichette.Barcode,formati["BARCODE"].tipo_etichetta);
			formati["BARCODE"].molt_descrizione=1.5f;
			formati.Add("Mio formato");
			formati.Save();

			FormatiEtichette riletti=FormatiEtichette.Load();
			Assert.Equal(6,riletti.Count);
			Assert.Equal(1.5f,riletti["BARCODE"].molt_descrizione);

			// An unreadable file of the user's is deleted, leaving the program's formats.
			System.IO.File.WriteAllText(Ambiente.File("UFIFormatiEtichetteCfg.xml"),"<ArrayOfFormatoEtichetta>");
			Assert.Equal(5,FormatiEtichette.Load().Count);
			Assert.False(System.IO.File.Exists(Ambiente.File("UFIFormatiEtichetteCfg.xml")));
		}

		[Fact]
		public void SchemiSalvatiETipiEstraneiRifiutati()
		{
			schemiColoriEtich schemi=schemiColoriEtich.Load();
			// With no saved file there is still a scheme under the empty name, and its price
			// colour is black.
			Assert.Equal(Color.Black,schemi[""].prezzo);
			schemi.Add("UFI").coloriEtichettaUFI();
			schemi.Save();

			schemiColoriEtich riletti=schemiColoriEtich.Load();
			// 2 is the scheme under the empty name plus "UFI".
			Assert.Equal(2,riletti.Count);
			Assert.Equal(Color.Green,riletti["UFI"].prezzo);

			string percorso=Ambiente.File("UFIColoriEtichetteCfg.xml");
			// This is a valid binary file but of the wrong type, and Load is expected to fall back
			// to the single default scheme and delete it.
			using(FileStream fs=System.IO.File.Create(percorso))
				new BinaryFormatter().Serialize(fs,new Hashtable());
			Assert.Equal(1,schemiColoriEtich.Load().Count);
			Assert.False(System.IO.File.Exists(percorso));
		}
	}
}
