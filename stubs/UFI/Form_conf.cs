// Stand-in for the maker's UFI client library (stubs/UFI), written from the calls in src/:
// a plain settings dialog for the connection, kept in a file in LocalApplicationData, and a
// plain splash window.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace UFI.WIN
{
	public enum btnClicked { Ok, Annulla }

	public class Configurazione
	{
		public bool Remoto;
		public string ServerRemoto="";
		public string PortaRemota="";
		public string ServerLocale="";
		public string PortaLocale="";
	}

	public class Form_conf:Form
	{
		public Configurazione cfg=new Configurazione();
		public btnClicked ret_type=btnClicked.Annulla;
		private CheckBox chkRemoto=new CheckBox();
		private TextBox txtServerRemoto=new TextBox();
		private TextBox txtPortaRemota=new TextBox();
		private TextBox txtServerLocale=new TextBox();
		private TextBox txtPortaLocale=new TextBox();

		private static string percorso
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"UFIConnessioneCfg.xml"); }
		}

		/// <summary>
		/// With carica true the saved settings are read at once.
		/// </summary>
		public Form_conf(string titolo,bool carica)
		{
			Text=titolo+" - Configurazione";
			FormBorderStyle=FormBorderStyle.FixedDialog;
			StartPosition=FormStartPosition.CenterScreen;
			MaximizeBox=false;
			MinimizeBox=false;
			ClientSize=new Size(330,200);
			chkRemoto.Text="Remoto";
			aggiungi("Connessione",chkRemoto,0);
			aggiungi("Server remoto",txtServerRemoto,1);
			aggiungi("Porta remota",txtPortaRemota,2);
			aggiungi("Server locale",txtServerLocale,3);
			aggiungi("Porta locale",txtPortaLocale,4);
			Button btnOk=new Button();
			btnOk.Text="Ok";
			btnOk.DialogResult=DialogResult.OK;
			btnOk.Location=new Point(150,165);
			Button btnAnnulla=new Button();
			btnAnnulla.Text="Annulla";
			btnAnnulla.DialogResult=DialogResult.Cancel;
			btnAnnulla.Location=new Point(240,165);
			Controls.Add(btnOk);
			Controls.Add(btnAnnulla);
			AcceptButton=btnOk;
			CancelButton=btnAnnulla;
			if(carica && File.Exists(percorso))
			{
				using(StreamReader r=new StreamReader(percorso))
					cfg=(Configurazione)new XmlSerializer(typeof(Configurazione)).Deserialize(r);
			}
		}

		private void aggiungi(string etichetta,Control c,int riga)
		{
			Label l=new Label();
			l.Text=etichetta;
			l.Location=new Point(12,15+riga*30);
			l.AutoSize=true;
			c.Location=new Point(120,12+riga*30);
			c.Width=195;
			Controls.Add(l);
			Controls.Add(c);
		}

		/// <summary>
		/// Ok keeps and saves the settings typed in; Annulla leaves the old ones.
		/// </summary>
		public void ShowDialogStdInizio()
		{
			chkRemoto.Checked=cfg.Remoto;
			txtServerRemoto.Text=cfg.ServerRemoto;
			txtPortaRemota.Text=cfg.PortaRemota;
			txtServerLocale.Text=cfg.ServerLocale;
			txtPortaLocale.Text=cfg.PortaLocale;
			if(ShowDialog()!=DialogResult.OK)
			{
				ret_type=btnClicked.Annulla;
				return;
			}
			ret_type=btnClicked.Ok;
			cfg=new Configurazione();
			cfg.Remoto=chkRemoto.Checked;
			cfg.ServerRemoto=txtServerRemoto.Text.Trim();
			cfg.PortaRemota=txtPortaRemota.Text.Trim();
			cfg.ServerLocale=txtServerLocale.Text.Trim();
			cfg.PortaLocale=txtPortaLocale.Text.Trim();
			Directory.CreateDirectory(Path.GetDirectoryName(percorso));
			using(StreamWriter w=new StreamWriter(percorso))
				new XmlSerializer(typeof(Configurazione)).Serialize(w,cfg);
		}
	}

	public static class SplashScreen
	{
		private static Form finestra;

		public static void ShowSplashScreen(string titolo)
		{
			CloseForm();
			finestra=new Form();
			finestra.FormBorderStyle=FormBorderStyle.FixedSingle;
			finestra.ControlBox=false;
			finestra.StartPosition=FormStartPosition.CenterScreen;
			finestra.ClientSize=new Size(300,90);
			Label l=new Label();
			l.Text=titolo+"\n\nConnessione in corso...";
			l.Dock=DockStyle.Fill;
			l.TextAlign=ContentAlignment.MiddleCenter;
			finestra.Controls.Add(l);
			finestra.Show();
			finestra.Refresh();
		}

		public static void CloseForm()
		{
			if(finestra!=null)
				finestra.Dispose();
			finestra=null;
		}
	}
}
