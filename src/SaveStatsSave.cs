/*
 * Writes game state as text files into a folder named Savegame\ plus the slot name, resolved
 * against the working directory. The files hold player positions and resources, the energy list,
 * and research levels with the running research. Each list is written as its count followed by one
 * entry per line in the entry's ToString form. Player.txt and Forschung.txt also get "###" header
 * lines.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Space_Opera;

namespace Space_Opera
{
    public class SaveStatsSave
    {
        String SaveFolder = @"Savegame\";
        string SaveSlot;
        int Ressource_Anzahl_Liste;
        public SaveStatsSave()
        {
        }
        public void Update(GameTime gametime)
        {
        }

        /// <summary>
        /// Each StreamWriter here replaces any existing file of the same name. CreateDirectory does
        /// nothing when the folder already exists.
        /// </summary>
        public void Speichern(String SaveSlotName)
        {
            String SaveSlotPath = @"Savegame\" + SaveSlotName;

            if (File.Exists(SaveSlotPath + SaveSlotName + "Player.txt"))
            {
                File.Delete(SaveSlotPath + SaveSlotName + "Player.txt");
            }
            Directory.CreateDirectory(SaveSlotPath);
            // Player.txt starts with the position count and positions, followed by the resource
            // count and resources.
            StreamWriter SaveFile = new StreamWriter(SaveSlotPath + @"\Player.txt");
            SaveFile.WriteLine("### Spielerposition");
            SaveFile.WriteLine(map.PlayerPos_List.Count);
            for (int i = 0; i < map.PlayerPos_List.Count; i++)
            {
                SaveFile.WriteLine(map.PlayerPos_List[i]);
            }
            SaveFile.WriteLine("### Spielerressourcen");
            SaveFile.WriteLine(Player.RessList.Count);
            for (int i = 0; i < Player.RessList.Count; i++)
            {
                SaveFile.WriteLine(Player.RessList[i]);
            }
            SaveFile.Close();
            SaveFile.Dispose();
            if (File.Exists(SaveSlotPath + SaveSlotName + "Energieverwaltung.txt"))
            {
                File.Delete(SaveSlotPath + SaveSlotName + "Energieverwaltung.txt");
            }
            Directory.CreateDirectory(SaveSlotPath);
            StreamWriter SaveFile_Energieverwaltung = new StreamWriter(SaveSlotPath + @"\Energieverwaltung.txt");
            // The energy file has no header: just the count, then one entry per line.
            SaveFile_Energieverwaltung.WriteLine(ScreenGame.EnergieverwaltungList.Count);
            for (int i = 0; i < ScreenGame.EnergieverwaltungList.Count; i++)
            {
                SaveFile_Energieverwaltung.WriteLine(ScreenGame.EnergieverwaltungList[i]);

            }
            SaveFile_Energieverwaltung.Dispose();

            // Forschung: die von ScreenForschung gesammelten Werte (die letzten Level der Liste sind die neuesten)
            StreamWriter SaveFile_Forschung = new StreamWriter(SaveSlotPath + @"\Forschung.txt");
            SaveFile_Forschung.WriteLine("### Forschungslevel");
            SaveFile_Forschung.WriteLine(Data.Grundlagen_Forschungs_Count_save);
            // Writes only the last Grundlagen_Forschungs_Count_save entries. With 10 entries and a
            // count of 4, that is indices 6 to 9.
            for (int i = Data.Grundlagen_Forschung_Level_save.Count - Data.Grundlagen_Forschungs_Count_save; i < Data.Grundlagen_Forschung_Level_save.Count; i++)
            {
                SaveFile_Forschung.WriteLine(Data.Grundlagen_Forschung_Level_save[i]);
            }
            SaveFile_Forschung.WriteLine("### Laufende Forschung");
            // Three single values follow the header, in a fixed order that a reader must keep.
            SaveFile_Forschung.WriteLine(Data.Forschung_aktiv_save);
            SaveFile_Forschung.WriteLine(Data.Grd_Forschung_FP_aktiv);
            SaveFile_Forschung.WriteLine(Data.Grd_Forschung_FP_Pkt);
            SaveFile_Forschung.Dispose();

            // Sammeln beendet
            Data.WirdGespeichert = false;
            // Emptied after writing, so levels collected for this save do not carry into the next
            // one.
            Data.Grundlagen_Forschung_Level_save.Clear();
        }
    }
}
