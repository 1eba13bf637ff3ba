/*
 * Drives the game from the title through the menus, a new game, quitting and the debug views. Each
 * step is judged by ScreenManager's current screen or by pixel colours in the rendered frame. The
 * pixel checks compare fixed colours at fixed coordinates, so moving a menu element means updating
 * these numbers.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace Space_Opera.Tests
{
    /// <summary>Titel, Menüs, Beenden und die Debug-Ansichten (JOBS 1–4, 14, 20–22).</summary>
    public class SpielablaufTests : Spieltest
    {
        [Fact]
        public void Titelbild_zeigt_ein_Zitat() => Starte(s =>
        {
            s.Bilder(30);
            Assert.Equal(ScreenManager.Screen.Titel, s.Bildschirm);
            // Any pixel with strong red and blue in the 680×16 band starting at (300, 600) counts
            // as quote text.
            Assert.True(Testspiel.Irgendwo(s.Foto(), new Rectangle(300, 600, 680, 16), c => c.R > 200 && c.B > 200), "kein Zitat in der Zeile y=600");
        });

        [Fact]
        public void Zwei_Klicks_fuehren_ueber_die_Musikseite_ins_Hauptmenue() => Starte(s =>
        {
            s.Bilder(10);
            s.Klick(640, 600);
            Assert.Equal(ScreenManager.Screen.TitelXScore, s.Bildschirm);
            s.Klick(640, 600);
            Assert.Equal(ScreenManager.Screen.MainMenu, s.Bildschirm);
            Assert.True(Testspiel.Farbe(s.Pixel(335, 355), 50, 80, 150), "Forum-Button fehlt");
            // Colour 85,85,85 is the greyed-out shade at that menu entry.
            Assert.True(Testspiel.Farbe(s.Pixel(110, 355), 85, 85, 85), "ausgegrauter Eintrag fehlt");
        });

        [Fact]
        public void Hilfetext_folgt_dem_Mauszeiger_im_Hauptmenue() => Starte(s =>
        {
            s.Hauptmenue();
            s.Zeige(175, 295);
            // The hint box sits 15 px to the right of and below the pointer, so pointing at (175,
            // 295) puts its background at (192, 322).
            Assert.True(Testspiel.Farbe(s.Pixel(192, 322), 41, 42, 44), "kein Hilfetext an Spiel laden");
            s.Zeige(175, 520);
            Assert.True(Testspiel.Farbe(s.Pixel(192, 547), 41, 42, 44), "kein Hilfetext an Beenden");
            // HelpText clears its text each frame, so once the pointer moves, the box at the old
            // spot gives way to the background colour.
            Assert.True(Testspiel.Farbe(s.Pixel(192, 322), 15, 20, 45), "alter Hilfetext bleibt stehen");
            // A point with no menu entry beneath it must draw no box.
            s.Zeige(640, 600);
            Assert.True(Testspiel.Farbe(s.Pixel(657, 617), 15, 20, 45), "Hilfetext ohne Menüeintrag");
        });

        [Fact]
        public void Neues_Spiel_zeigt_Karte_Schiff_und_rechten_Rahmen() => Starte(s =>
        {
            s.NeuesSpiel();
            s.Bilder(5);
            // A new game starts with 50 in the first resource slot.
            Assert.Equal(50, s.ImSpiel(() => Player.RessList[0]));
            Assert.True(Testspiel.Farbe(s.Pixel(40, 115), 0, 200, 255), "Schiff fehlt");
            Assert.True(Testspiel.Farbe(s.Pixel(1180, 500), 40, 40, 42), "rechter Rahmen fehlt");
            Assert.True(Testspiel.Farbe(s.Pixel(1097, 182), 240, 200, 40), "Energieverwaltung fehlt");
        });

        [Fact]
        public void Spielmenue_fuehrt_zurueck_zum_Spiel_zu_Speichern_Laden_und_Hauptmenue() => Starte(s =>
        {
            s.NeuesSpiel();
            s.Taste("Escape");
            Assert.Equal(ScreenManager.Screen.MainMenuSec, s.Bildschirm);
            s.Klick(175, 145);
            Assert.Equal(ScreenManager.Screen.Game, s.Bildschirm);
            s.Taste("Escape");
            s.Klick(175, 220);
            Assert.Equal(ScreenManager.Screen.Save, s.Bildschirm);
            // The back button at 840,520 on both save and load screens returns to the game menu,
            // not to the game.
            s.Klick(840, 520);
            Assert.Equal(ScreenManager.Screen.MainMenuSec, s.Bildschirm);
            s.Klick(175, 295);
            Assert.Equal(ScreenManager.Screen.loadsec, s.Bildschirm);
            s.Klick(840, 520);
            Assert.Equal(ScreenManager.Screen.MainMenuSec, s.Bildschirm);
            s.Klick(175, 445);
            Assert.Equal(ScreenManager.Screen.MainMenu, s.Bildschirm);
        });

        [Fact]
        public void Beenden_im_Hauptmenue_schliesst_das_Spiel() => Starte(s =>
        {
            s.Hauptmenue();
            s.Klick(175, 520);
            // Thirty frames give the game time to exit before Beendet is read.
            s.Bilder(30);
            Assert.True(s.Beendet);
        });

        [Fact]
        public void Alt_F4_schliesst_das_Spiel() => Starte(s =>
        {
            s.Bilder(10);
            s.Taste("F4", "alt");
            s.Bilder(30);
            Assert.True(s.Beendet);
        });

        [Fact]
        public void Rechtsklick_im_Titel_zeigt_den_Debugbildschirm_und_Shift_Rechtsklick_kehrt_zurueck() => Starte(s =>
        {
            s.Bilder(10);
            // Mouse button 3 is the right button; with shift held, the same click returns to the
            // title.
            s.Klick(640, 400, 3);
            Assert.Equal(ScreenManager.Screen.debug, s.Bildschirm);
            Assert.True(Testspiel.Farbe(s.Pixel(100, 120), 40, 40, 40), "Munitionsfenster fehlt");
            s.Klick(640, 400, 3, "shift");
            Assert.Equal(ScreenManager.Screen.Titel, s.Bildschirm);
        });

        [Fact]
        public void F12_blendet_Bildschirmname_und_Tonzustand_ein_und_aus() => Starte(s =>
        {
            s.Bilder(10);
            s.Taste("F12");
            Assert.True(RotInEcke(s), "keine Debug-Anzeige nach F12");
            s.Taste("F12");
            Assert.False(RotInEcke(s), "Debug-Anzeige bleibt nach zweitem F12");
        });

        /// <summary>
        /// Strong red with little green in the top-left corner is taken as the debug text.
        /// </summary>
        static bool RotInEcke(Testspiel s) => Testspiel.Irgendwo(s.Foto(), new Rectangle(10, 12, 50, 28), c => c.R > 180 && c.G < 60);
    }
}
