// Stand-in for the maker's UFI client library (stubs/UFI), written from the calls in src/.
// ufi is the connection to the management server: a plain TCP client, one message a line,
// TAB between fields, as spoken by the server's stand-in in stubs/Gestionale.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace UFI
{
	public class ufi
	{
		public string err_msg="";
		protected string server;
		protected int porta;
		protected TcpClient client;
		private StreamReader lettore;
		private StreamWriter scrittore;

		/// <summary>
		/// Connects to server:porta. On failure err_msg says why and the result is false.
		/// </summary>
		public bool ConOpen()
		{
			try
			{
				client=new TcpClient();
				client.Connect(server,porta);
				lettore=new StreamReader(client.GetStream(),new UTF8Encoding(false));
				scrittore=new StreamWriter(client.GetStream(),new UTF8Encoding(false));
				scrittore.NewLine="\n";
				scrittore.AutoFlush=true;
				return true;
			}
			catch(Exception ex)
			{
				err_msg="Impossibile connettersi al server "+server+":"+porta+".\n"+ex.Message;
				ConClose();
				return false;
			}
		}

		public void ConClose()
		{
			if(client!=null)
				client.Close();
			client=null;
		}

		protected void scriviLinea(string riga)
		{
			scrittore.WriteLine(riga);
		}

		/// <summary>
		/// Reads one message; a connection closed by the server is an IOException.
		/// </summary>
		protected string leggiLinea()
		{
			string riga=lettore.ReadLine();
			if(riga==null)
				throw new IOException("Connessione chiusa dal server.");
			return riga;
		}
	}
}
