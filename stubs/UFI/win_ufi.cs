// Stand-in for the maker's UFI client library (stubs/UFI), written from the calls in src/:
// the connection built from the settings, the single-instance lock, the server's version
// check, and a plain stand-in for the SSH session (a local TCP port forward, no SSH).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ZENTEFEN.WIN;

namespace UFI.WIN
{
	public class win_ufi:win_zentefen
	{
		public int TTimeout;
		public int RTimeout;
		public SessioneSSH SSHsession;
		private string titolo;

		/// <summary>
		/// Null when a port is not a number. In remote mode the connection goes through a
		/// forward from 127.0.0.1:PortaLocale to ServerRemoto:PortaRemota.
		/// </summary>
		public static win_ufi LoadFromSettings(Configurazione cfg,string titolo)
		{
			int portaLocale,portaRemota;
			if(!int.TryParse(cfg.PortaLocale,out portaLocale))
				return null;
			win_ufi w=new win_ufi();
			w.titolo=titolo;
			w.porta=portaLocale;
			w.server=cfg.ServerLocale;
			if(cfg.Remoto)
			{
				if(!int.TryParse(cfg.PortaRemota,out portaRemota))
					return null;
				w.server=IPAddress.Loopback.ToString();
				try
				{
					w.SSHsession=new SessioneSSH(portaLocale,cfg.ServerRemoto,portaRemota);
				}
				catch(SocketException)
				{
					return null;
				}
			}
			return w;
		}

		/// <summary>
		/// Takes a lock on a file named after nome in the temporary folder. The lock is the
		/// operating system's, so another process holding it makes this false.
		/// </summary>
		public bool InitLock(string nome)
		{
			FileStream fs=new FileStream(Path.Combine(Path.GetTempPath(),nome+".lock"),FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.ReadWrite);
			try
			{
				fs.Lock(0,1);
			}
			catch(IOException)
			{
				fs.Close();
				return false;
			}
			lockAttivo=fs;
			return true;
		}

		public void CloseLock()
		{
			RlsLock();
		}

		public void SetTimeout()
		{
			client.SendTimeout=TTimeout;
			client.ReceiveTimeout=RTimeout;
		}

		public bool StatsOpen(int archivio)
		{
			try
			{
				if(WriteCommand("StatsOpen",new object[]{archivio}) && leggiLinea()=="1")
					return true;
				err_msg="Il server non ha aperto l'archivio "+archivio+".";
			}
			catch(Exception ex)
			{
				err_msg=ex.Message;
			}
			return false;
		}

		/// <summary>
		/// Asks the server which version of programma it holds. True, after telling the user,
		/// when it is newer than versione.
		/// </summary>
		public bool ControllaVersione(string programma,string versione)
		{
			WriteCommand("ControllaVersione",new object[]{programma,versione});
			string versioneServer=leggiLinea();
			if(versioneServer=="" || new Version(versioneServer)<=new Version(versione))
				return false;
			MessageBox.Show("E' disponibile la versione "+versioneServer+" di "+titolo+" (installata: "+versione+").\nAggiornare il programma prima di usarlo.",titolo,MessageBoxButtons.OK,MessageBoxIcon.Information);
			return true;
		}
	}

	/// <summary>
	/// Plain stand-in for an SSH session: forwards each connection to 127.0.0.1:portaLocale to
	/// serverRemoto:portaRemota, with no SSH in between.
	/// </summary>
	public class SessioneSSH
	{
		private TcpListener ascolto;
		private List<TcpClient> connessioni=new List<TcpClient>();

		public SessioneSSH(int portaLocale,string serverRemoto,int portaRemota)
		{
			ascolto=new TcpListener(IPAddress.Loopback,portaLocale);
			ascolto.Start();
			new Thread(()=>
			{
				while(true)
				{
					TcpClient locale;
					try
					{
						locale=ascolto.AcceptTcpClient();
					}
					catch(SocketException)
					{
						return;
					}
					try
					{
						TcpClient remoto=new TcpClient(serverRemoto,portaRemota);
						lock(connessioni)
							connessioni.AddRange(new TcpClient[]{locale,remoto});
						inoltra(locale,remoto);
						inoltra(remoto,locale);
					}
					catch(SocketException)
					{
						locale.Close();
					}
				}
			}){IsBackground=true}.Start();
		}

		private static void inoltra(TcpClient da,TcpClient a)
		{
			new Thread(()=>
			{
				try
				{
					da.GetStream().CopyTo(a.GetStream());
				}
				catch(Exception)
				{
				}
				da.Close();
				a.Close();
			}){IsBackground=true}.Start();
		}

		public void delPortForwardingL(int portaLocale)
		{
			if(((IPEndPoint)ascolto.LocalEndpoint).Port==portaLocale)
				ascolto.Stop();
		}

		public void disconnect()
		{
			ascolto.Stop();
			lock(connessioni)
			{
				foreach(TcpClient c in connessioni)
					c.Close();
				connessioni.Clear();
			}
		}
	}
}
