/*
 * Describes label formats, meaning per-element font scale, family and style, page size, margins
 * and label type, and keeps a named list of them that is stored as XML. Load reads the per-user
 * file first. It then adds only those program-folder formats whose names are not yet present, so a
 * user's format shadows a shipped one with the same name. Save writes only the per-user file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;

namespace MelraRen
{
	public class FormatoEtichetta
	{
		/// <summary>
		/// XmlSerializer builds each format through this constructor, which leaves szFormato at
		/// zero size. Only the named constructor sets 60 by 30 and the Normale type.
		/// </summary>
		public FormatoEtichetta()
		{
		}
		public float molt_sconto=1.0f;
		public float molt_val_sconto=1.0f;
		public float molt_prezzo=1.0f;
		public float molt_prezzo_vend=1.0f;
		public float molt_prezzoUN=1.0f;
		public float molt_descrizione=1.0f;
		public float molt_minsan=1.0f;

		public string fontfam_sconto="Arial";
		public string fontfam_val_sconto="Arial";
		public string fontfam_prezzo="Arial";
		public string fontfam_prezzo_vend="Arial";
		public string fontfam_prezzoUN="Arial";
		public string fontfam_descrizione="Arial";
		public string fontfam_minsan="Arial";

		public FontStyle fontst_sconto;
		public FontStyle fontst_val_sconto=FontStyle.Bold;
		public FontStyle fontst_prezzo=FontStyle.Bold;
		public FontStyle fontst_prezzo_vend=FontStyle.Bold;
		public FontStyle fontst_prezzoUN=FontStyle.Regular;
		public FontStyle fontst_descrizione=FontStyle.Bold;
		public FontStyle fontst_minsan=FontStyle.Regular;

		public SizeF szFormato;
		public bool PrezzoInAlto;

		public float marginTop;
		public float marginLeft;
		public float marginBottom;
		public float marginRight;

		public float margineOrizzontale;
		public float margineVerticale;

		public float moltiplicatore_carattere=1.0f;

		public string Nome;
		
		public tiplogieEtichette tipo_etichetta;

		public FormatoEtichetta(string nome)
		{
			Nome=nome;
			szFormato=new SizeF(60,30);
			PrezzoInAlto=false;
			marginBottom=0.0f;
			marginLeft=0.0f;
			marginRight=0.0f;
			marginTop=0.0f;
			margineOrizzontale=0;
			margineVerticale=0;
			moltiplicatore_carattere=1.0f;
			tipo_etichetta=tiplogieEtichette.Normale;
		}
	}
	[Serializable]
	public class FormatiEtichette:ICollection
	{
		private ArrayList tabArray=new ArrayList();
		/// <summary>
		/// XmlSerializer handles an ICollection through this integer indexer and
		/// Add(FormatoEtichetta). An index at or past Count returns null, while a negative index
		/// reaches ArrayList, which throws.
		/// </summary>
		public FormatoEtichetta this[ int index ] 
		{
			get
			{
				if(index<this.Count)
					return (FormatoEtichetta)tabArray[index];
				else
					return null;
			}
		}

		/// <summary>
		/// Returns the first format whose name matches exactly, or null. Later duplicates can't be
		/// reached by name.
		/// </summary>
		public FormatoEtichetta this[string nome]
		{
			get
			{
				foreach(FormatoEtichetta fe in tabArray)
				{
					if(fe.Nome==nome)
						return fe;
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

		public FormatoEtichetta Add(string nome)
		{
			FormatoEtichetta fe=new FormatoEtichetta(nome);
			tabArray.Add(fe);
			return fe;
		}
		public FormatoEtichetta Add(FormatoEtichetta f)
		{
			tabArray.Add(f);
			return f;
		}
		public FormatoEtichetta Remove(FormatoEtichetta f)
		{
			tabArray.Remove(f);
			return f;
		}
		public void Save()
		{
			System.Xml.Serialization.XmlSerializer s=new System.Xml.Serialization.XmlSerializer(typeof(FormatiEtichette));
			TextWriter w2 = new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)+@"\UFIFormatiEtichetteCfg.xml");
			s.Serialize(w2, this);
			w2.Close();

		}
		public static FormatiEtichette Load()
		{
			FormatiEtichette etic;
			string applicazPath=System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			string path=applicazPath+@"\UFIEtichetteCfg.xml";
			string path2=System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)+@"\UFIFormatiEtichetteCfg.xml";
			// A per-user file that fails to parse is deleted and replaced by an empty list.
			if(File.Exists(path2))
			{
				System.Xml.Serialization.XmlSerializer s=new System.Xml.Serialization.XmlSerializer(typeof(FormatiEtichette));
				TextReader r = new StreamReader(path2);
				try
				{
					etic=(FormatiEtichette)s.Deserialize(lettoreSicuro(r));
					r.Close();
				}
				catch
				{
					r.Close();
					File.Delete(path2);
					etic=new FormatiEtichette();
				}
			}
			else
			{
				etic=new FormatiEtichette();
			}
			// On a name clash the per-user entry wins. For example, user formats A and B plus
			// shipped B and C give A and B from the user, then C.
			if(File.Exists(path))
			{
				System.Xml.Serialization.XmlSerializer s=new System.Xml.Serialization.XmlSerializer(typeof(FormatiEtichette));
				TextReader r = new StreamReader(path);
				FormatiEtichette etic2;
				// A malformed program-folder file still throws out of Load, with the file closed.
				try
				{
					etic2=(FormatiEtichette)s.Deserialize(lettoreSicuro(r));
				}
				finally
				{
					r.Close();
				}
				foreach(FormatoEtichetta fe in etic2)
				{
					if(etic[fe.Nome]==null)
					{
						etic.Add(fe);
					}
				}
			}
			return etic;
		}

		/// <summary>
		/// With these settings a DTD makes reading throw instead of being processed, and with no
		/// resolver no external resource is fetched.
		/// </summary>
		private static System.Xml.XmlReader lettoreSicuro(TextReader r)
		{
			System.Xml.XmlReaderSettings impostazioni=new System.Xml.XmlReaderSettings();
			impostazioni.DtdProcessing=System.Xml.DtdProcessing.Prohibit;
			impostazioni.XmlResolver=null;
			return System.Xml.XmlReader.Create(r,impostazioni);
		}
	}
}
