// Stand-in for the pharmacy's management server (stubs/Gestionale). It listens on 127.0.0.1
// at the port it is given and answers the UFI client's lines (stubs/UFI), reading at each
// request the products, stands and program versions from the CSV files beside it.
//   mono Gestionale.exe <port> [progress mode: 0 none, 1 iterative, 2 per table]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Gestionale
{
	public static class Program
	{
		private static int modoAvanzamento;
		private static string cartella=AppDomain.CurrentDomain.BaseDirectory;

		public static void Main(string[] args)
		{
			if(args.Length>1)
				modoAvanzamento=int.Parse(args[1]);
			TcpListener ascolto=new TcpListener(IPAddress.Loopback,int.Parse(args[0]));
			ascolto.Start();
			Console.WriteLine("Gestionale in ascolto su 127.0.0.1:"+args[0]);
			while(true)
			{
				TcpClient client=ascolto.AcceptTcpClient();
				new Thread(()=>servi(client)){IsBackground=true}.Start();
			}
		}

		private static void servi(TcpClient client)
		{
			using(client)
			using(StreamReader r=new StreamReader(client.GetStream(),new UTF8Encoding(false)))
			using(StreamWriter w=new StreamWriter(client.GetStream(),new UTF8Encoding(false)))
			{
				w.NewLine="\n";
				string riga;
				while((riga=leggi(r))!=null)
				{
					string[] campi=riga.Split('\t');
					switch(campi[0])
					{
						case "ETICHETTE":
							rispondiTabelle(w,string.Join("|",campi,1,campi.Length-1),"prodotti.csv","espositori.csv");
							break;
						case "StatsOpen":
							w.WriteLine("1");
							break;
						case "ControllaVersione":
							w.WriteLine(versione(campi[1]));
							break;
						default:
							w.WriteLine("");
							break;
					}
					w.Flush();
				}
			}
		}

		private static string leggi(StreamReader r)
		{
			try
			{
				return r.ReadLine();
			}
			catch(IOException)
			{
				return null;
			}
		}

		/// <summary>
		/// The info line (tipo SN, progress mode, idConfronto, periodo, data, paramQuery), then
		/// the table count and each table: row count and name, for a table with rows its two
		/// header rows (type letters, names) and its rows. Progress values come before the
		/// tables or before each of them, as the mode says.
		/// </summary>
		private static void rispondiTabelle(StreamWriter w,string paramQuery,params string[] files)
		{
			w.WriteLine(string.Join("\t",new string[]{"0",modoAvanzamento.ToString(),"","0",DateTime.Now.ToString("yyyyMMdd"),paramQuery}));
			if(modoAvanzamento==1)
				avanzamento(w);
			w.WriteLine(files.Length);
			foreach(string file in files)
			{
				if(modoAvanzamento==2)
					avanzamento(w);
				List<string> righe=new List<string>();
				foreach(string riga in File.ReadAllLines(Path.Combine(cartella,file),Encoding.UTF8))
				{
					if(riga.Trim()!="")
						righe.Add(riga.Replace(';','\t'));
				}
				w.WriteLine((righe.Count-2)+"\t"+Path.GetFileNameWithoutExtension(file));
				if(righe.Count>2)
				{
					foreach(string riga in righe)
						w.WriteLine(riga);
				}
			}
		}

		private static void avanzamento(StreamWriter w)
		{
			for(int i=25;i<=100;i+=25)
				w.WriteLine(i);
		}

		private static string versione(string programma)
		{
			foreach(string riga in File.ReadAllLines(Path.Combine(cartella,"versioni.csv")))
			{
				string[] campi=riga.Split(';');
				if(campi[0]==programma)
					return campi[1].Trim();
			}
			return "";
		}
	}
}
