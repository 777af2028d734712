/*
 * Models display units (Espositore), each keyed by a code, and a collection of them (Espositori).
 * Load merges codes found in the product data and in the management list. It copies label
 * assignments from an XML configuration saved earlier, clears labels that no longer match an
 * existing label format and makes sure a BARCODE entry exists. It then writes the merged list back
 * to the same file.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml.Serialization;

namespace MelraRen
{
	// DESCRIZIONE:
	// Classe che mi definisce un espositore
    public class Espositore : IComparable
    {

        /// <summary>
        /// The three-argument constructor trims this value, lookups in Espositori compare trimmed
        /// values on both sides, and CompareTo orders entries by it.
        /// </summary>
        public string codice;
        public string nome;
        public string etichetta;
        /// <summary>
        /// The parameterless constructor sets this to 1, and Load resets it to 0 for every entry
        /// present before BARCODE is added.
        /// </summary>
        public int NumProdotti;

        private bool _descrizione;
        public bool descrizione {
            get {
                return _descrizione;
            }
            // Setting false overwrites nome with "Senza Descrizione". Setting true leaves nome as
            // it was.
            set {
                _descrizione = value;
                if (!value)
                    nome = "Senza Descrizione";
            }
        }

        public Espositore() { 
            NumProdotti =1;
        }

		/// <summary>
		/// Chains to the parameterless constructor so NumProdotti starts at 1. Only codice is
		/// trimmed, so a null codice throws here.
		/// </summary>
		public Espositore(string codice,string nome,string etichetta)
            : this()
		{
				this.codice = codice.Trim();
				this.nome = nome;
				this.etichetta = etichetta;
				
		}

        public int CompareTo(object obj)
        {
            // Compares the other code to this one and negates the result, giving ascending order:
            // for "A" against "B", "B".CompareTo("A") is 1, times -1 gives -1, so "A" sorts first.
            return ((Espositore)obj).codice.CompareTo(this.codice) * -1;
        }

        }
    
        #region "Espositori"
        /// <summary>
        /// Classe che mi definisce l'array degli espositori
        /// </summary>
        [Serializable]
		public class Espositori: ICollection
		{
            public void Ordina() {
                // ArrayList.Sort relies on Espositore.CompareTo, so every element must be an
                // Espositore.
                tabArray.Sort();
            }
			public Espositore this[int index]  
			{
				get  {
                    // An index at or past Count returns null instead of throwing.
                    if (index < Count)
						return (Espositore)(tabArray[index]);
                    else return null;
                }
  
			}
            public Espositore this[string codice]
            {
                get
                {
                    // Linear search that returns the first match, so " A " finds "A".
                    foreach(Espositore s in tabArray){
                        if(s.codice.Trim()==codice.Trim())
                            return s;
                    }
                    return null;
                }

            }
            /// <summary>
            /// A new entry gets descrizione false, and the setter then replaces its name with
            /// "Senza Descrizione". An existing entry is returned unchanged.
            /// </summary>
            public Espositore AddIfNotExist(string codice) {
                if (this[codice] == null)
                    return Add(codice, "Senza descrizione", "",false);
                else return this[codice];
            }

            private ArrayList tabArray = new ArrayList();

            public void CopyTo(Array a, int index)
            {
                this.tabArray.CopyTo(a,index);
            }
            public int Count
            {
                get { return this.tabArray.Count; }
            }
            public object SyncRoot
            {
                get { return this; }
            }
            public bool IsSynchronized
            {
                get { return false; }
            }            
            public IEnumerator GetEnumerator()
            {
                return tabArray.GetEnumerator();
            }

            /// <summary>
            /// When the code already exists, only nome is updated, and the etichetta and
            /// descrizione arguments are ignored.
            /// </summary>
            public Espositore Add(string codice, string nome, string etichetta,bool descrizione)
            {
                if (this[codice] == null)
                {
                    Espositore s = new Espositore(codice, nome, etichetta);
                    // Set after construction so the setter can overwrite the name when false.
                    s.descrizione = descrizione;
                    
                    tabArray.Add(s);
                }
                else this[codice].nome = nome;
                return this[codice];
            }
            public Espositore Add(string codice, string nome, string etichetta)
            {
                return Add(codice, nome, etichetta, true);
            }

            /// <summary>
            /// Stores the given instance itself when the code is new. Otherwise only its nome is
            /// copied onto the existing entry.
            /// </summary>
            public Espositore Add(Espositore s)
            {
                if (this[s.codice] == null)
                    tabArray.Add(s);
                else
                    this[s.codice].nome = s.nome;
                return this[s.codice];
            }
            public Espositore Remove(Espositore f)
            {
                // Espositore does not override Equals, so this removes the same instance, not just
                // an entry with the same code.
                tabArray.Remove(f);
                return f;
            }

            public void Save()
            {
                XmlSerializer writer = new XmlSerializer(typeof(Espositori));
                // Load reads back the same path under the local application data folder.
                TextWriter textWriter = new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\ZENTEFENEtichetteEspositoriCfg.xml");
                writer.Serialize(textWriter, this);
                textWriter.Close();
            }

            public static Espositori Load(FormatiEtichette forEtichette,DatiTabelleEtichette dte)
            {
                String CaricaConfigXML = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\ZENTEFENEtichetteEspositoriCfg.xml";
                Espositori categoriesCfg=new Espositori();
                Espositori categories= new Espositori();

                if (File.Exists(CaricaConfigXML))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(Espositori));
                    TextReader textReader = new StreamReader(CaricaConfigXML);
                    try
                    {
                        // If deserialization fails, the file is deleted and categoriesCfg stays
                        // empty, so no saved labels are restored.
                        categoriesCfg = (Espositori)reader.Deserialize(textReader);
                        textReader.Close();
                    }
                    catch
                    {
                        textReader.Close();
                        File.Delete(CaricaConfigXML);
                    }
                }
                #region "Espositori usati nel dbf prodotti"
                foreach (DatiProdottiEtichette dr in dte.ListVisualizzabili())
                {
                    // Product codes are added first with placeholder names. A later management
                    // entry with the same code only replaces the name.
                    categories.AddIfNotExist(dr.espositore);
                }
                #endregion
                #region "Espositori usati nel Gestionale"

                foreach (Espositore es in dte.ListEspositoriGestionale())
                {
                    categories.Add(es);
                }
                #endregion

                foreach (Espositore s in categories)
                {
                    // Only the label is taken from the saved configuration. Names come from the
                    // current data.
                    if (categoriesCfg[s.codice] != null)
                    {
                        s.etichetta = categoriesCfg[s.codice].etichetta;
                    }
                }
                // cancello le etichette non più esistenti
                foreach (Espositore s in categories)
                {
                    s.NumProdotti = 0;
                    // Labels not found in forEtichette are cleared, and empty labels are skipped.
                    if (s.etichetta != "" && forEtichette[s.etichetta] == null)
                        s.etichetta = "";
                }
                //aggiunnge Le Etichette per il barcode
                if (categories["BARCODE"] == null)
                {
                    // Added after the clearing loop, so its BARCODE label is kept and its
                    // NumProdotti stays 1.
                    categories.Add("BARCODE", "Stampa BARCODE", "BARCODE");
                }

                // Writing the merged list means saved entries missing from the current data are
                // dropped from the file.
                categories.Save();
                return categories;
            }

		}

        #endregion
        // formati disponibili per le etichette
        //Minsan,Sconto,Scritta,Prezzo,PrezzoNS,Descrizione,Unitario
    public enum elemEtich { minsan=0, sconto=1, scritta=2, prezzo=3, prezzoNONScont=4, descrizione=5, unitario=6,sfondo=7, barraPrezzoNonScontato=8, nessuno=9 };
    #region "Formati di stampa Etichetta"
    public enum tiplogieEtichette { Normale, Allungata, Barcode, BarcodePrezzo, Cartello };
    #endregion
}
