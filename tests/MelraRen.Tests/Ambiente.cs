using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using UFI.WIN;
using Xunit;

// The tests share LocalApplicationData files and the stand-in server: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelraRen.Tests
{
	/// <summary>
	/// What the tests run in: an empty LocalApplicationData of their own, the program's
	/// Italian culture, and the management server's stand-in started in this process.
	/// </summary>
	internal static class Ambiente
	{
		private static int portaServer;

		public static void Prepara()
		{
			string cartella=Path.Combine(Path.GetTempPath(),"MelraRen.Tests",Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(cartella);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME",cartella);
			CultureInfo.DefaultThreadCurrentCulture=new CultureInfo("it-IT");
			Thread.CurrentThread.CurrentCulture=CultureInfo.DefaultThreadCurrentCulture;
			// The program reads its formats beside the running exe, here the test host.
			System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"UFIEtichetteCfg.xml"),Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),"UFIEtichetteCfg.xml"),true);
		}

		public static string File(string nome)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),nome);
		}

		public static Espositori EspositoriSalvati()
		{
			using(StreamReader r=new StreamReader(File("ZENTEFENEtichetteEspositoriCfg.xml")))
				return (Espositori)new System.Xml.Serialization.XmlSerializer(typeof(Espositori)).Deserialize(r);
		}

		public static win_ufi Connetti()
		{
			if(portaServer==0)
			{
				portaServer=portaLibera();
				new Thread(()=>Gestionale.Program.Main(new string[]{portaServer.ToString()})){IsBackground=true}.Start();
			}
			return Connetti(portaServer);
		}

		/// <summary>
		/// A server of one reply: it reads one line and answers with risposta.
		/// </summary>
		public static win_ufi ConnettiRisposta(string risposta)
		{
			TcpListener ascolto=new TcpListener(IPAddress.Loopback,0);
			ascolto.Start();
			new Thread(()=>
			{
				using(TcpClient c=ascolto.AcceptTcpClient())
				{
					new StreamReader(c.GetStream()).ReadLine();
					StreamWriter w=new StreamWriter(c.GetStream());
					w.Write(risposta);
					w.Flush();
				}
				ascolto.Stop();
			}){IsBackground=true}.Start();
			return Connetti(((IPEndPoint)ascolto.LocalEndpoint).Port);
		}

		private static win_ufi Connetti(int porta)
		{
			Configurazione cfg=new Configurazione();
			cfg.ServerLocale=IPAddress.Loopback.ToString();
			cfg.PortaLocale=porta.ToString();
			win_ufi cn=win_ufi.LoadFromSettings(cfg,"UFI Label");
			for(int i=0;i<50 && !cn.ConOpen();i++)
				Thread.Sleep(100);
			return cn;
		}

		private static int portaLibera()
		{
			TcpListener l=new TcpListener(IPAddress.Loopback,0);
			l.Start();
			int porta=((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return porta;
		}
	}
}
