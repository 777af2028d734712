/*
 * Holds one product's label data, either as sample values or read from a split record, and turns
 * it into a 12-slot string array. In that array a user override such as descrizioneUser or
 * unitaUser replaces the stored value and is marked with a leading "~". When isFrase holds, the
 * array uses a different layout that carries the sale-price text and espositore.
 */
using System;
namespace MelraRen
{
	public class DatiProdottiEtichette
	{
		public string ean="";
		public DatiProdottiEtichette()
		{
			attivo=true;
			primario="123456789";
			descrizione="Descrizione abcabc Descrizione 123123";
			descrizioneUser="";
			minsan="123456789";
			espositore="";
			prezzoNazionale="100,00";
			prezzoVendita="70,00";
			prezzoUN="10,00";
			prezzoUNUser="";
			unita="KG";
			unitaUser="";
			ean="";
			prezzo30gg="";
			visualizza=true;
			numCopy=1;
		}
		/// <summary>
		/// Reads slots 1 to 10, so the record needs at least 11 elements and slot 0 is skipped.
		/// Slot 11 is read only when the record has exactly 12; any other length leaves prezzo30gg
		/// empty.
		/// </summary>
		public DatiProdottiEtichette(string[] s)
		{
			attivo=true;
			primario=s[1];
			descrizione=s[2];
			descrizioneUser="";
			minsan=s[3];
			espositore=s[4].Trim();
			prezzoNazionale=s[5];
			prezzoVendita=s[6];
			prezzoUN=s[7];
			prezzoUNUser="";
			unita=s[8];
			// A barcode is kept as read only if its trimmed length is at least 12, so "12345"
			// becomes empty.
			if(s[9].Trim().Length>=12)
			{
				ean=s[9];
			}
			else
			{
				ean="";	
			}
			unitaUser="";
			visualizza=true;
			numCopy=1;
			giacenza=s[10];
			prezzo30gg=(s.Length==12)?s[11]:"";
		}

		/// <summary>
		/// Returns prezzoVendita when it parses, in the current culture, to a value above zero;
		/// zero or unparsable text falls back to prezzoNazionale.
		/// </summary>
		public string prezzo
		{
			get
			{
				float ff;
				if(!Single.TryParse(prezzoVendita,out ff))
				{
					return prezzoNazionale;
				}
				if(ff>0)
					return prezzoVendita;
				return prezzoNazionale;
			}
		}
		public bool attivo;

		public string primario;
		public string descrizione;
		public string descrizioneUser;
		public string minsan;
		public string espositore;

		public string prezzoNazionale;
		public string prezzoVendita;
		public string prezzo30gg;
		public string prezzoUN;
		public string prezzoUNUser;
		public string unita;
		public string unitaUser;
		public string giacenza="n/a";
		public bool visualizza;
		public int numCopy;
		public bool Personale;

		/// <summary>
		/// Both layouts have 12 slots. A copy count other than 1 gets a "~" prefix, so 3 becomes
		/// "~3" while 1 stays "1".
		/// </summary>
		public string[] array
		{
			get
			{
				if(isFrase()==true)
				{
					return	new string[]{primario,
											"~"+prezzoVendita,
											"",
											"~"+espositore,
											"",
											"",
											"~"+((prezzo30gg!=null)?prezzo30gg:""),
											"",
											"",
											(numCopy!=1)?"~"+numCopy.ToString():numCopy.ToString(),
											"",
											"n/a"};
				}
				// Personale puts "~" before minsan, espositore and both prices. Description, unit
				// price and unit show "~" only when their non-empty user override is used.
				return	new string[]{primario,
										(descrizioneUser!="")?"~"+descrizioneUser:descrizione,
										((Personale==true)?"~":"")+minsan,
										((Personale==true)?"~":"")+espositore,
										((Personale==true)?"~":"")+prezzoNazionale,
										((Personale==true)?"~":"")+prezzoVendita,
										(prezzoUNUser!="")?"~"+prezzoUNUser:prezzoUN,
										prezzo30gg,
										(unitaUser!="")?"~"+unitaUser:unita,
										(numCopy!=1)?"~"+numCopy.ToString():numCopy.ToString(),
										ean,
										giacenza};
			}
		}

		/// <summary>
		/// Verifica se seg. frase:
		///  1. È Personale.
		///  2. Niente descrizione personale.
		/// 3. Niente unità personale
		/// 4. Niente minsan
		/// 5. Niente prezzo U personale
		/// 6. Pezza nazional uguale a pezzo vendita
		/// 7. Nessun prezzo30gg
		/// 8. Prezzo vendita non numerico
		/// </summary>
		public bool isFrase()
		{
			float ff;
			return 	Personale==true	&& 
					descrizioneUser=="" &&
					unitaUser=="" &&
					minsan=="" &&
					prezzoUNUser=="" &&
					prezzoNazionale==prezzoVendita &&
					prezzo30gg=="" &&
					Single.TryParse(prezzoVendita,out ff)==false;
		}

	}
}
