/*
 * Holds named colour schemes for the parts of a label, plus two flags, and a list of schemes
 * stored with BinaryFormatter. A scheme can be read or written per element through the elemEtich
 * indexer, or switched in place to the green set or to black and white. Load reads the per-user
 * file, merges in schemes from the program folder by name, and always returns at least one scheme.
 * Every read goes through ColoriEtichetteBinder, which rebuilds only the listed types.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;

namespace MelraRen
{
	[Serializable]
	public class coloreEtichetta
	{
		public Color prezzo;
		public Color descrizione;
		public Color minsan;
		public Color prezzoUnitario;
		public Color sconto;
		public Color prezzoNONScontato;
		public Color barraPrezzoNONScontato;
		public Color scritta;
		public Color sfondo;
		public bool rettangolo;
		public bool tratteggio;

		public string Nome;

		/// <summary>
		/// Starts from the default red-and-blue-on-white set and sets only the name.
		/// </summary>
		public coloreEtichetta(string nome):this()
		{
			Nome=nome;
		}

		/// <summary>
		/// Copies every field, Nome included, so the copy is found under the same name as its
		/// source.
		/// </summary>
		public coloreEtichetta(coloreEtichetta ce)
		{
			Nome=ce.Nome;
			prezzo=ce.prezzo;
			descrizione=ce.descrizione;
			minsan=ce.minsan;
			prezzoUnitario=ce.prezzoUnitario;
			sconto=ce.sconto;
			prezzoNONScontato=ce.prezzoNONScontato;
			barraPrezzoNONScontato=ce.barraPrezzoNONScontato;
			scritta=ce.scritta;
			rettangolo=ce.rettangolo;
			tratteggio=ce.tratteggio;
			sfondo=ce.sfondo;
		}

		/// <summary>
		/// Passing false keeps the default set from this(); true gives an unnamed all-black set on
		/// white with both flags off.
		/// </summary>
		public coloreEtichetta(bool biancoNero):this()
		{
			if(biancoNero)
			{
				Nome="";
				prezzo=Color.Black;
				descrizione=Color.Black;
				minsan=Color.Black;
				prezzoUnitario=Color.Black;
				sconto=Color.Black;
				prezzoNONScontato=Color.Black;
				barraPrezzoNONScontato=Color.Black;
				scritta=Color.Black;
				rettangolo=false;
				tratteggio=false;
				sfondo=Color.White;
			}
		}

		public coloreEtichetta()
		{
			Nome="";
			prezzo=Color.Red;
			descrizione=Color.Blue;
			minsan=Color.Blue;
			prezzoUnitario=Color.Blue;
			sconto=Color.Red;
			prezzoNONScontato=Color.Red;
			barraPrezzoNONScontato=Color.Blue;
			scritta=Color.Red;
			rettangolo=false;
			tratteggio=false;
			sfondo=Color.White;
		}
		/// <summary>
		/// Changes the colours only; Nome is kept and both flags are reset to false.
		/// </summary>
		public void coloriEtichettaUFI()
		{
			prezzo=Color.Green;
			descrizione=Color.GreenYellow;
			minsan=Color.GreenYellow;
			prezzoUnitario=Color.GreenYellow;
			sconto=Color.Green;
			prezzoNONScontato=Color.Green;
			barraPrezzoNONScontato=Color.GreenYellow;
			scritta=Color.Green;
			sfondo=Color.White;
			rettangolo=false;
			tratteggio=false;
		}

		/// <summary>
		/// Maps an element to its colour field; rettangolo and tratteggio have no element here. An
		/// unlisted element reads as White, and writing one is ignored.
		/// </summary>
		public Color this[elemEtich ee]
		{
			get
			{
				switch(ee)
				{
					case elemEtich.minsan:
					{
						return minsan;
					}
					case elemEtich.sconto:
					{
						return sconto;
					}
					case elemEtich.scritta:
					{
						return scritta;
					}
					case elemEtich.prezzo:
					{
						return prezzo;
					}
					case elemEtich.prezzoNONScont:
					{
						return prezzoNONScontato;
					}
					case elemEtich.descrizione:
					{
						return descrizione;
					}
					case elemEtich.unitario:
					{
						return prezzoUnitario;
					}
					case elemEtich.sfondo:
					{
						return sfondo;
					}
					case elemEtich.barraPrezzoNonScontato:
					{
						return barraPrezzoNONScontato;
					}
				}
				return Color.White;
			}
			set
			{
				switch(ee)
				{
					case elemEtich.minsan:
					{
						minsan=value;
						break;
					}
					case elemEtich.sconto:
					{
						sconto=value;
						break;
					}
					case elemEtich.scritta:
					{
						scritta=value;
						break;
					}
					case elemEtich.prezzo:
					{
						prezzo=value;
						break;
					}
					case elemEtich.prezzoNONScont:
					{
						prezzoNONScontato=value;
						break;
					}
					case elemEtich.descrizione:
					{
						descrizione=value;
						break;
					}
					case elemEtich.unitario:
					{
						prezzoUnitario=value;
						break;
					}
					case elemEtich.sfondo:
					{
						sfondo=value;
						break;
					}
					case elemEtich.barraPrezzoNonScontato:
					{
						barraPrezzoNONScontato=value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Unlike coloriEtichettaUFI, leaves rettangolo, tratteggio and Nome untouched.
		/// </summary>
		public void makeBW()
		{
			prezzo=Color.Black;
			descrizione=Color.Black;
			minsan=Color.Black;
			prezzoUnitario=Color.Black;
			sconto=Color.Black;
			prezzoNONScontato=Color.Black;
			barraPrezzoNONScontato=Color.Black;
			sfondo=Color.White;
			scritta=Color.Black;
		}
	}
	[Serializable]
	public class schemiColoriEtich:ICollection
	{
		private ArrayList tabArray=new ArrayList();
		public coloreEtichetta this[ int index ] 
		{
			get
			{
				if(index<this.Count)
					return (coloreEtichetta)tabArray[index];
				else
					return null;
			}
		}

		/// <summary>
		/// If no scheme is literally named "", an empty name falls back to the first scheme. With
		/// schemes A and B, a lookup of "" returns A; only an empty list gives null.
		/// </summary>
		public coloreEtichetta this[string nome]
		{
			get
			{
				foreach(coloreEtichetta fe in tabArray)
				{
					if(fe.Nome==nome)
						return fe;
				}
				if(nome=="" && tabArray.Count>0)
				{
					return (coloreEtichetta)tabArray[0];
				}
				return null;
			}
		}

		public void CopyTo(Array a, int index)
		{
			this.tabArray.CopyTo(a,index);
		}
		public int Count
		{
			get	{	return this.tabArray.Count;	}
		}
		public object SyncRoot
		{	get	{	return this;	}	}
		public bool IsSynchronized
		{	get{	return false;	}	}

		public System.Collections.IEnumerator GetEnumerator()
		{	return this.tabArray.GetEnumerator(); }

		public coloreEtichetta Add(string nome)
		{
			coloreEtichetta fe=new coloreEtichetta(nome);
			tabArray.Add(fe);
			return fe;
		}
		public coloreEtichetta Add(coloreEtichetta f)
		{
			tabArray.Add(f);
			return f;
		}
		public coloreEtichetta Remove(coloreEtichetta f)
		{
			tabArray.Remove(f);
			return f;
		}
		public void Save()
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			// The content is binary although the file is named .xml; this is the same per-user
			// path that Load reads first.
			BinaryWriter bw=new BinaryWriter(File.OpenWrite(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)+@"\UFIColoriEtichetteCfg.xml"));
			bf.Serialize(bw.BaseStream,this);
			bw.Close();
		}
		public static schemiColoriEtich Load()
		{
			schemiColoriEtich etic;
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			// The binder is set before either file is read, so both files are limited to the
			// allowed types.
			bf.Binder=new ColoriEtichetteBinder();
			string applicazPath=System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			string dirAppDataUFI=System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			string path=applicazPath+@"\UFIColoriEtichetteCfg.xml";
			string path2=dirAppDataUFI+@"\UFIColoriEtichetteCfg.xml";
			if(File.Exists(path2))
			{
				// Any failure here, including a type the binder refuses, deletes the per-user file
				// and starts from an empty list.
				BinaryReader br=new BinaryReader(File.OpenRead(path2));
				try
				{
					etic=(schemiColoriEtich)bf.Deserialize(br.BaseStream);
					br.Close();
				}
				catch
				{
					br.Close();
					File.Delete(path2);
					etic=new schemiColoriEtich();
				}
			}
			else
			{
				etic=new schemiColoriEtich();
			}
			if(File.Exists(path))
			{
				BinaryReader br=new BinaryReader(File.OpenRead(path));
				schemiColoriEtich etic2;
				// An unreadable program-folder file still throws out of Load, with the file closed.
				try
				{
					etic2=(schemiColoriEtich)bf.Deserialize(br.BaseStream);
				}
				finally
				{
					br.Close();
				}
				// An empty name resolves to the first user scheme, so a program-folder scheme
				// named "" is added only when the user list is empty.
				foreach(coloreEtichetta fe in etic2)
				{
					if(etic[fe.Nome]==null)
					{
						etic.Add(fe);
					}
				}
			}
			// With neither file giving a scheme, the list holds one unnamed black-and-white
			// scheme, so the result is never empty.
			if(etic.Count==0)
				etic.Add(new coloreEtichetta(true));
			return etic;
		}
	}

	internal sealed class ColoriEtichetteBinder:System.Runtime.Serialization.SerializationBinder
	{
		private static readonly Type[] tipiAmmessi=new Type[]{typeof(schemiColoriEtich),
																typeof(coloreEtichetta),
																typeof(ArrayList),
																typeof(Color),
																typeof(object[])};

		/// <summary>
		/// Matches on the full type name alone and ignores the assembly name. ArrayList and
		/// object[] cover the inner list; any other type throws SerializationException.
		/// </summary>
		public override Type BindToType(string assemblyName,string typeName)
		{
			foreach(Type t in tipiAmmessi)
			{
				if(t.FullName==typeName)
					return t;
			}
			throw new System.Runtime.Serialization.SerializationException("Tipo non ammesso: "+typeName);
		}
	}
}
