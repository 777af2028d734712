/*
 * Starts the application. When a database-change marker file exists, it first moves the product
 * settings aside. It then loops: each pass closes the previous session, may show the configuration
 * dialog, connects, takes the single-instance lock, opens the connection and stats, checks the
 * version, and runs the main form. Failures that point to bad settings set richiediConfigurazione
 * and retry; other failures show a message and exit.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using UFI.WIN;

namespace MelraRen
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			win_ufi winUfi=null;
			Form_conf conf=new Form_conf("UFI Label",true);
			bool richiediConfigurazione=false;
			string titolo="UFI Label";
			string dirAppData=Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			string prodottiCfg=dirAppData+@"\UFIEtichetteProdottiCfg.xml";
			// Makes a timestamped backup (colons become dashes), overwrites the Codifa copy, then
			// deletes the original. File.Copy throws if the products file is missing.
			if(File.Exists(dirAppData+@"\UFIEtichetteCambioBancaDati.xml"))
			{
				File.Copy(prodottiCfg,prodottiCfg+DateTime.Now.ToString("s").Replace(":","-"));
				File.Copy(prodottiCfg,dirAppData+@"\UFIEtichetteProdottiCfgCodifa.xml",true);
				File.Delete(prodottiCfg);
			}
			while(true)
			{
				chiudiSessione(winUfi,conf);
				if(richiediConfigurazione)
				{
					conf.ShowDialogStdInizio();
					if(conf.ret_type==btnClicked.Annulla)
						break;
					// A dialog result other than Annulla or Ok falls through and tries the current
					// settings again.
					if(conf.ret_type==btnClicked.Ok)
					{
						richiediConfigurazione=false;
						continue;
					}
				}
				UFI.WIN.SplashScreen.ShowSplashScreen(titolo);
				// A connection is tried only when the chosen mode, remote or local, has both a
				// server and a port.
				if(conf.cfg.Remoto && conf.cfg.ServerRemoto!="" && conf.cfg.PortaRemota!="")
				{
					winUfi=win_ufi.LoadFromSettings(conf.cfg,"UFI Label");
				}
				else if(!conf.cfg.Remoto && conf.cfg.ServerLocale!="" && conf.cfg.PortaLocale!="")
				{
					winUfi=win_ufi.LoadFromSettings(conf.cfg,"UFI Label");
				}
				else
				{
					richiediConfigurazione=true;
					UFI.WIN.SplashScreen.CloseForm();
					continue;
				}
				if(winUfi==null)
				{
					richiediConfigurazione=true;
					UFI.WIN.SplashScreen.CloseForm();
					continue;
				}
				if(!winUfi.InitLock("MelraRen"))
				{
					UFI.WIN.SplashScreen.CloseForm();
					System.Windows.Forms.MessageBox.Show("UFI Label e' gia' in esecuzione","Errore",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					return;
				}
				if(!((UFI.ufi)winUfi).ConOpen())
				{
					UFI.WIN.SplashScreen.CloseForm();
					System.Windows.Forms.MessageBox.Show(((UFI.ufi)winUfi).err_msg,titolo+" ERRORE",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					richiediConfigurazione=true;
					continue;
				}
				winUfi.TTimeout=10000;
				winUfi.RTimeout=10000;
				winUfi.SetTimeout();
				UFI.WIN.SplashScreen.CloseForm();
				if(!winUfi.StatsOpen(0))
				{
					System.Windows.Forms.MessageBox.Show(((UFI.ufi)winUfi).err_msg,titolo+" ERRORE",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					break;
				}
				try
				{
					if(winUfi.ControllaVersione("MelraRen",Assembly.GetExecutingAssembly().GetName().Version.ToString()))
					{
						((UFI.ufi)winUfi).ConClose();
						return;
					}
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message,"Errore",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					return;
				}
				try
				{
					Application.Run(new FormMain(winUfi));
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Errore Interno. "+ex.Message);
					Application.ExitThread();
					Application.Exit();
				}
				break;
			}
			chiudiSessione(winUfi,conf);
		}

		/// <summary>
		/// Does nothing for a null session. Otherwise it releases the lock and closes the
		/// connection, and for an SSH tunnel it removes the forward on PortaLocale, which must
		/// convert to an integer, before disconnecting.
		/// </summary>
		private static void chiudiSessione(win_ufi winUfi,Form_conf conf)
		{
			if(winUfi==null)
				return;
			winUfi.CloseLock();
			((UFI.ufi)winUfi).ConClose();
			if(winUfi.SSHsession!=null)
			{
				winUfi.SSHsession.delPortForwardingL(Convert.ToInt32(conf.cfg.PortaLocale));
				winUfi.SSHsession.disconnect();
			}
		}
	}
}
