// Stand-in for the maker's ZENTEFEN types (stubs/UFI), written from the calls in src/:
// the query protocol (win_zentefen), its enumerations and the window theme.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using UFI;

namespace ZENTEFEN
{
	public static class zentefen
	{
		public enum TipoProgressione { false_senzaAvanzamento, ConAvanzamentoIterativo, AvanzamentoSuTabelle }
	}

	public enum TipologiaForm { SN, SM }

	public static class GesData
	{
		public enum periodi { false_NessunPeriodo, AttualeFLP, AttualeRIF_FLP, RIF_FLP, Libero }
	}

	public enum errori { Errore_tipo_ritorno_progressbar=1, Errore_tipo_progress_bar, Errore_tipo_periodo }
}

namespace ZENTEFEN.WIN
{
	/// <summary>
	/// A query is one line (command, then its arguments). The reply is read piece by piece:
	/// the info line, progress values, table headers and rows, one line each.
	/// </summary>
	public class win_zentefen:ufi
	{
		/// <summary>
		/// The fields of the last info line read by ReadCommand, as bytes of Encoding.Default.
		/// </summary>
		public byte[][] Par=new byte[0][];
		protected FileStream lockAttivo;

		public bool WriteCommand(string comando,object[] parametri)
		{
			try
			{
				StringBuilder riga=new StringBuilder(comando);
				foreach(object p in parametri)
					riga.Append('\t').Append(p);
				scriviLinea(riga.ToString());
				return true;
			}
			catch(Exception ex)
			{
				err_msg=ex.Message;
				return false;
			}
		}

		/// <summary>
		/// False when the server sends no info, as it does for a command it does not know.
		/// </summary>
		public bool ReadCommand()
		{
			string riga=leggiLinea();
			string[] campi=(riga=="")?new string[0]:riga.Split('\t');
			Par=new byte[campi.Length][];
			for(int i=0;i<campi.Length;i++)
				Par[i]=Encoding.Default.GetBytes(campi[i]);
			return campi.Length>0;
		}

		public int leggiAvanzamento()
		{
			return Convert.ToInt32(leggiLinea());
		}

		public string[] leggiTabsHeader()
		{
			return leggiRiga();
		}

		public string[][] leggiIntestazioneColonne()
		{
			return new string[][]{leggiRiga(),leggiRiga()};
		}

		public string[] leggiRiga()
		{
			return leggiLinea().Split('\t');
		}

		public void RlsLock()
		{
			if(lockAttivo!=null)
				lockAttivo.Close();
			lockAttivo=null;
		}
	}

	public class ZENTEFENColor
	{
		public class Tinta
		{
			public Color Colore;
			public Tinta(Color colore)
			{
				Colore=colore;
			}
		}
		public Tinta SfondoFinestra=new Tinta(Color.WhiteSmoke);
		public Tinta SfondoPulsante=new Tinta(Color.Gainsboro);
	}
}
