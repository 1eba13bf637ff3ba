/*
 * End-to-end tests for saving and loading game slots. They drive the save and load screens by
 * clicks and prepare or read the slot files Player.txt, Energieverwaltung.txt and Forschung.txt.
 * They also call SaveStatsSave and SaveStatsLoad directly to check that collected research levels
 * travel through a slot. Datei rebuilds the game's backslash path string so the tests touch the
 * same files.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace Space_Opera.Tests
{
    /// <summary>Speichern und Laden (JOBS 15, 16) und die Spielstanddateien.</summary>
    public class SpeichernTests : Spieltest
    {
        // Die Pfade baut das Spiel als "Savegame\" + Slot + Datei; unter Linux ist das ein Dateiname im Arbeitsordner.
        static string Datei(int slot, string name) => "Savegame\\Slot" + slot + "\\" + name;

        [Fact]
        public void Speichern_schreibt_die_Dateien_des_Slots_und_Abbruch_schreibt_nichts() => Starte(s =>
        {
            s.NeuesSpiel();
            SystemkarteTests.Fliege(s, "d");
            s.Taste("Escape");
            s.Klick(175, 220);
            // Choosing a slot opens a confirmation first; 540,420 confirms it, and 815,420 further
            // down cancels.
            s.Klick(640, 220);
            Assert.True(Testspiel.Farbe(s.Pixel(470, 405), 50, 80, 150), "keine Rückfrage nach der Slotwahl");
            s.Klick(540, 420);
            // Only the first five lines are compared: the position header and its values after one
            // step to the right.
            Assert.Equal(new[] { "### Spielerposition", "3", "0", "55", "100" }, File.ReadAllLines(Datei(1, "Player.txt"))[..5]);
            Assert.True(File.Exists(Datei(1, "Energieverwaltung.txt")));
            Assert.True(File.Exists(Datei(1, "Forschung.txt")));

            // Choosing slot 2 and then cancelling must leave no Player.txt for that slot.
            s.Klick(640, 295);
            s.Klick(815, 420);
            Assert.False(Testspiel.Farbe(s.Pixel(470, 405), 50, 80, 150), "Rückfrage bleibt nach Abbruch");
            Assert.False(File.Exists(Datei(2, "Player.txt")));
        });

        [Fact]
        public void Laden_bringt_Position_Ressourcen_Fusion_und_Forschung_zurueck_ein_leerer_Slot_nicht() => Starte(s =>
        {
            s.Hauptmenue();
            s.Klick(175, 295);
            Assert.Equal(ScreenManager.Screen.Load, s.Bildschirm);
            // Only slot 2 is prepared by vorher, so clicking the other two slot rows keeps the
            // load screen.
            s.Klick(640, 370);
            s.Klick(640, 220);
            s.Bilder(10);
            Assert.Equal(ScreenManager.Screen.Load, s.Bildschirm);

            s.Klick(640, 295);
            Assert.Equal(ScreenManager.Screen.Game, s.Bildschirm);
            // The loaded values match the prepared Player.txt: position 115, 160 and the four
            // resources that follow the count 4.
            Assert.Equal((115, 160), s.ImSpiel(() => (map.PlayerPos_List[1], map.PlayerPos_List[2])));
            Assert.Equal(new[] { 70, 12, 8, 4 }, s.ImSpiel(() => Player.RessList.ToArray()));
            Assert.True(s.ImSpiel(() => ScreenGame.EnergieverwaltungList[0]));

            s.Klick(225, 45);
            Assert.True(Testspiel.Farbe(s.Pixel(1150, 188), 40, 40, 40), "abgeschlossene Legierung fehlt nach dem Laden");
            // A grey start button at 26,316 shows that the loaded alloy research is at its highest
            // level.
            Assert.True(Testspiel.Farbe(s.Pixel(26, 316), 85, 85, 85), "Legierung auf höchstem Level lässt sich nach dem Laden noch starten");
            s.Klick(60, 778);
            s.Klick(75, 45);
            s.Klick(120, 420);   // Liste der Panzerungen am Bug aufklappen
            Assert.True(Testspiel.Farbe(s.Pixel(65, 415), 150, 150, 165), "Panzerung der geladenen Legierung fehlt in der Schiffskonfiguration");

            // derselbe Slot noch einmal aus dem Spielmenü: die Forschung öffnet mit der abgeschlossenen Legierung
            s.Klick(60, 778);
            s.Taste("Escape");
            s.Klick(175, 295);
            s.Klick(640, 295);
            s.Klick(225, 45);
            Assert.Equal(ScreenManager.Screen.GameForschung, s.Bildschirm);
            Assert.True(Testspiel.Farbe(s.Pixel(1150, 188), 40, 40, 40), "abgeschlossene Legierung fehlt nach dem zweiten Laden");
        },
        vorher: () =>
        {
            // Slot 2 so, wie SaveStatsSave ihn schreibt: Schiff auf (3, 2), Fusion an, Legierung erforscht
            File.WriteAllLines(Datei(2, "Player.txt"), new[] { "### Spielerposition", "3", "0", "115", "160", "### Spielerressourcen", "4", "70", "12", "8", "4" });
            // The file holds a count followed by that many flags; here the single flag is True,
            // which the assertion on EnergieverwaltungList[0] reads back.
            File.WriteAllLines(Datei(2, "Energieverwaltung.txt"), new[] { "1", "True" });
            File.WriteAllLines(Datei(2, "Forschung.txt"), new[] { "### Forschungslevel", "3", "0", "1", "0", "### Laufende Forschung", "False", "1", "1100" });
        });

        [Fact]
        public void Spielstand_traegt_die_gesammelte_Forschung_und_beendet_das_Sammeln() => Starte(s =>
        {
            s.Bilder(5);
            s.ImSpiel(() =>
            {
                // wie ScreenSave und ScreenForschung es vor dem Speichern hinterlassen: die neuesten Level stehen hinten
                Data.WirdGespeichert = true;
                // With six levels and a count of 3, the last three entries 1, 1, 0 are the current
                // ones, and these are what the load must bring back.
                Data.Grundlagen_Forschung_Level_save.AddRange(new[] { 0, 0, 0, 1, 1, 0 });
                Data.Grundlagen_Forschungs_Count_save = 3;
                Data.Forschung_aktiv_save = true;
                Data.Grd_Forschung_FP_aktiv = 2;
                Data.Grd_Forschung_FP_Pkt = 375;
                map.PlayerPos_List[1] = 205;
                Player.RessList[1] = 17;
                ScreenGame.EnergieverwaltungList[0] = true;

                // Saving ends the collection: the assertions require WirdGespeichert to be cleared
                // and the level list to be emptied.
                new SaveStatsSave().Speichern("Slot4");
                Assert.False(Data.WirdGespeichert);
                Assert.Empty(Data.Grundlagen_Forschung_Level_save);

                // Every saved value is reset here, so the load below must restore each one.
                Data.Forschung_aktiv_save = false;
                Data.Grd_Forschung_FP_aktiv = 0;
                Data.Grd_Forschung_FP_Pkt = 0;
                map.PlayerPos_List[1] = 25;
                Player.RessList[1] = 0;
                ScreenGame.EnergieverwaltungList[0] = false;

                // The screen is set to Load only around the SaveStatsLoad.Update call and is put
                // back to Titel right after it.
                ScreenManager.mCurrentScreen = ScreenManager.Screen.Load;
                new SaveStatsLoad { slot = "Slot4" }.Update(new GameTime());
                ScreenManager.mCurrentScreen = ScreenManager.Screen.Titel;

                Assert.Equal(new[] { 1, 1, 0 }, Data.Grundlagen_Forschung_Level_save);
                Assert.Equal((true, 2, 375), (Data.Forschung_aktiv_save, Data.Grd_Forschung_FP_aktiv, Data.Grd_Forschung_FP_Pkt));
                Assert.True(Data.GrdForschungLevel_laden_zwischengesp);
                Assert.Equal((205, 17, true), (map.PlayerPos_List[1], Player.RessList[1], ScreenGame.EnergieverwaltungList[0]));
            });
        });
    }
}
