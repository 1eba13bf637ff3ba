/*
 * Restores a saved game from three text files in Savegame\<slot>\ into static state of other
 * classes. Update calls Laden, which does nothing unless the current screen is Load or loadsec,
 * and otherwise re-reads all three files on every call. Each file is read line by line in a fixed
 * order, with header lines skipped into Dummy; a missing file makes the StreamReader constructor
 * throw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
    public class SaveStatsLoad
    {
		//Variablen
        string Folder = "Savegame\\";
		/// <summary>
		/// Folder name under Savegame; for slot 1 the files are read from Savegame\1\.
		/// </summary>
		public string slot;
		string Dummy;
		int PlayerPos_Anzahl_Liste;
		int RessList_Anzahl_Liste;
		int Energieverwaltung_Anzahl_Liste;
		int Grundlagen_Forschung_Count;

        public SaveStatsLoad()
        {

        }

        public void Update(GameTime gametime)
		{
            this.Laden();
			
		}

        private void Laden()
		{
			//Überprüfung wo wir uns befinden
            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.Load || ScreenManager.mCurrentScreen==ScreenManager.Screen.loadsec)
			{
			    #region Player.txt
				string Folder_slot;
				Folder_slot = Folder+slot+"\\";

				//neuen Reader laden
				using System.IO.StreamReader PlayerStats = new System.IO.StreamReader(Folder_slot + "Player.txt");
				
				//<PlayerPos_List>
                Dummy = PlayerStats.ReadLine();
				
				//PlayerPos_Anzahl_Lis Count
				PlayerPos_Anzahl_Liste = Convert.ToInt16(PlayerStats.ReadLine());

				//PlayerPos Lader
				for (int i = 0; i < PlayerPos_Anzahl_Liste; i++)
				{
                    // Assigns by index, so map.PlayerPos_List must already hold at least as many
                    // entries as the count line says.
                    map.PlayerPos_List[i] = Convert.ToInt32(PlayerStats.ReadLine());
				}
				//<RessList>
				Dummy = PlayerStats.ReadLine();
				
				//RessList_Anzahl_Lis Count
				RessList_Anzahl_Liste = Convert.ToInt16(PlayerStats.ReadLine());
				
				//RessList Lader
				Player.RessList.Clear();
				for (int i = 0; i < RessList_Anzahl_Liste; i++)
				{
                    // Values go through Convert.ToInt16, so each must fit in -32768 to 32767 or
                    // the read throws.
                    Player.RessList.Insert(i,Convert.ToInt16(PlayerStats.ReadLine()));
				}
				
				//reader schließen
				PlayerStats.Dispose();
				#endregion
				
				#region Energieverwaltung.txt
				//neuen Reader laden
				using System.IO.StreamReader Energieverwaltung = new System.IO.StreamReader(Folder_slot + "Energieverwaltung.txt");
				
				//EnergieverwaltungList_Anzahl_Lis Count
				Energieverwaltung_Anzahl_Liste = Convert.ToInt16(Energieverwaltung.ReadLine());
				

				for (int i = 0; i < Energieverwaltung_Anzahl_Liste; i++)
				{
                    // Lines must read True or False, and the list must already have that many
                    // entries.
                    ScreenGame.EnergieverwaltungList[i]=Convert.ToBoolean(Energieverwaltung.ReadLine());
				}

				//reader schließen
				Energieverwaltung.Dispose();
                #endregion

				#region Forschung.txt
				using System.IO.StreamReader Forschung = new System.IO.StreamReader(Folder_slot + "Forschung.txt");

				//<Forschungslevel>
				Dummy = Forschung.ReadLine();
				Grundlagen_Forschung_Count = Convert.ToInt16(Forschung.ReadLine());

				Data.Grundlagen_Forschungs_Count_save = Grundlagen_Forschung_Count;
				Data.Grundlagen_Forschung_Level_save.Clear();
				for (int i = 0; i < Grundlagen_Forschung_Count; i++)
				{
					// Levels are appended to a list cleared just before, so its length equals the
					// saved count.
					Data.Grundlagen_Forschung_Level_save.Add(Convert.ToInt32(Forschung.ReadLine()));
				}

				//<Laufende Forschung>
				Dummy = Forschung.ReadLine();
				// The last three lines are the running flag and two integers, read in this order.
				Data.Forschung_aktiv_save = Convert.ToBoolean(Forschung.ReadLine());
				Data.Grd_Forschung_FP_aktiv = Convert.ToInt32(Forschung.ReadLine());
				Data.Grd_Forschung_FP_Pkt = Convert.ToInt32(Forschung.ReadLine());

				//reader schließen
				Forschung.Dispose();

				// ScreenForschung übernimmt die Werte
				Data.GrdForschungLevel_laden_zwischengesp = true;
				#endregion
            }

		}
	}
}
