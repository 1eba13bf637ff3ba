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

        public void Speichern(String SaveSlotName)
        {
            String texturePath = @"Savegame\" + SaveSlotName;

            if (File.Exists(texturePath + SaveSlotName + "Player.txt"))
            {
                File.Delete(texturePath + SaveSlotName + "Player.txt");
            }
            Directory.CreateDirectory(texturePath);
            StreamWriter SaveFile = new StreamWriter(texturePath + @"\Player.txt");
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
            if (File.Exists(texturePath + SaveSlotName + "Energieverwaltung.txt"))
            {
                File.Delete(texturePath + SaveSlotName + "Energieverwaltung.txt");
            }
            Directory.CreateDirectory(texturePath);
            StreamWriter SaveFile_03 = new StreamWriter(texturePath + @"\Energieverwaltung.txt");
            SaveFile_03.WriteLine(ScreenGame.EnergieverwaltungList.Count);
            for (int i = 0; i < ScreenGame.EnergieverwaltungList.Count; i++)
            {
                SaveFile_03.WriteLine(ScreenGame.EnergieverwaltungList[i]);

            }
            SaveFile_03.Dispose();

            // Forschung: die von ScreenForschung gesammelten Werte (die letzten Level der Liste sind die neuesten)
            StreamWriter SaveFile_04 = new StreamWriter(texturePath + @"\Forschung.txt");
            SaveFile_04.WriteLine("### Forschungslevel");
            SaveFile_04.WriteLine(Data.Grundlagen_Forschungs_Count_save);
            for (int i = Data.Grundlagen_Forschung_Level_save.Count - Data.Grundlagen_Forschungs_Count_save; i < Data.Grundlagen_Forschung_Level_save.Count; i++)
            {
                SaveFile_04.WriteLine(Data.Grundlagen_Forschung_Level_save[i]);
            }
            SaveFile_04.WriteLine("### Laufende Forschung");
            SaveFile_04.WriteLine(Data.Forschung_aktiv_save);
            SaveFile_04.WriteLine(Data.Grd_Forschung_FP_aktiv);
            SaveFile_04.WriteLine(Data.Grd_Forschung_FP_Pkt);
            SaveFile_04.Dispose();

            // Sammeln beendet
            Data.WirdGespeichert = false;
            Data.Grundlagen_Forschung_Level_save.Clear();
        }
    }
}
