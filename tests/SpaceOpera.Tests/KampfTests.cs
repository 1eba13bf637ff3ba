using Microsoft.Xna.Framework;
using Space_Opera.Game.Kampf;
using Xunit;

namespace Space_Opera.Tests
{
    /// <summary>Gefecht und Reparatur (JOBS 9, 10) und die Schadensregeln einer Runde.</summary>
    public class KampfTests : Spieltest
    {
        /// <summary>
        /// Colour of an undamaged bar; a damaged part turns pure red (255, 0, 0).
        /// </summary>
        static readonly Color Balken = new Color(111, 166, 203);

        /// <summary>Der Rahmen des eigenen Schiffes im Gefechtsbildschirm.</summary>
        internal static bool ImGefecht(Testspiel s) => Testspiel.Farbe(s.Pixel(800, 150), 41, 41, 42);

        /// <summary>Hin und her fliegen, bis ein Angriff kommt (10 % je Zug; der Zufall hängt an der Spielzeit zwischen den Zügen).</summary>
        internal static void BisZumAngriff(Testspiel s)
        {
            var pause = new System.Random();
            for (int zug = 0; zug < 200; zug++)
            {
                s.Bilder(pause.Next(1, 40));
                // RessList[0] is held at 100 before every move, so its level is the same on each
                // move.
                s.ImSpiel(() => Player.RessList[0] = 100);
                s.Taste(zug % 2 == 0 ? "d" : "a");
                if (ImGefecht(s))
                    return;
            }
            // At 10 % per move, no attack in 200 moves has a chance of 0.9^200, about 7e-10.
            Assert.Fail("kein Angriff in 200 Zügen");
        }

        [Fact]
        public void Gefecht_mit_Runde_und_Flucht_und_spaeter_ein_neues_Gefecht() => Starte(s =>
        {
            s.NeuesSpiel();
            BisZumAngriff(s);
            Assert.True(Testspiel.Farbe(s.Pixel(522, 466), 50, 80, 150), "kein Fenster 'Wir werden Angegriffen'");
            // The battle-station button closes the alert window.
            s.Klick(575, 480);
            Assert.False(Testspiel.Farbe(s.Pixel(522, 466), 50, 80, 150), "Fenster bleibt nach Gefechtsstation");

            // Both bars start full, before any round is fought.
            Assert.True(Testspiel.Farbe(s.Pixel(1201, 210), Balken.R, Balken.G, Balken.B));
            Assert.True(Testspiel.Farbe(s.Pixel(774, 210), Balken.R, Balken.G, Balken.B));
            // Selecting the guns and then firing once damages both sides.
            s.Klick(660, 287);
            s.Klick(715, 357);
            Assert.True(Testspiel.Farbe(s.Pixel(1201, 210), 255, 0, 0), "Gegner ohne Schaden");
            Assert.True(Testspiel.Farbe(s.Pixel(774, 210), 255, 0, 0), "Spieler ohne Schaden");

            // The flee button.
            s.Klick(715, 407);
            Assert.False(ImGefecht(s), "Flucht beendet das Gefecht nicht");
            Assert.True(Testspiel.Farbe(s.Pixel(1178, 104), 255, 0, 0), "rechter Rahmen ohne den Schaden aus dem Gefecht");

            BisZumAngriff(s);
            // After 30 more frames the battle must still be open, so the first flight leaves no
            // state that ends the next battle.
            s.Bilder(30);
            Assert.True(ImGefecht(s), "ein späteres Gefecht endet sofort");
        });

        [Fact]
        public void Reparatur_stellt_den_Balken_wieder_her_und_kostet_Energie() => Starte(s =>
        {
            s.NeuesSpiel();
            BisZumAngriff(s);
            s.Klick(575, 480);
            s.Klick(715, 357);
            s.Klick(715, 407);
            Assert.True(Testspiel.Farbe(s.Pixel(1178, 104), 255, 0, 0), "kein Schaden am Schild");

            s.Klick(1127, 182);
            // die Energie lädt alle 5 s nach: für die Messung abgeschaltet
            int energie = s.ImSpiel(() => { Player.count_EnergieMax = 0; return Player.RessList[0]; });
            s.Klick(580, 253);
            // One repair costs exactly 10 energy.
            Assert.Equal(energie - 10, s.ImSpiel(() => Player.RessList[0]));
            Assert.True(Testspiel.Farbe(s.Pixel(1178, 104), Balken.R, Balken.G, Balken.B), "Schild nicht repariert");

            s.Klick(576, 630);
            Assert.False(Testspiel.Farbe(s.Pixel(522, 616), 50, 80, 150), "Reparaturfenster schließt nicht");

            // ein Rahmen, dem (wie vom ScreenManager) nur die Module, noch keine Höchstwerte gegeben sind, rechnet ohne Fehler
            s.ImSpiel(() =>
            {
                var rahmen = new screens.Game.GUI.RightFrame();
                rahmen.LoadContent(s.Content);
                rahmen.modul_bug_actual = rahmen.modul_rumpf_actual = rahmen.modul_antrieb_actual = Data._Pixel;
                rahmen.Update(new GameTime());
            });
        });

        [Fact]
        public void Runde_verteilt_Schaden_ueber_Schild_Panzerung_und_Struktur_bis_zum_Sieg() => Starte(s =>
        {
            // The combat screen runs on its own here, updated after each game update.
            var kampf = new Kampfscreen();
            s.ImSpiel(() =>
            {
                // wie ScreenGame den Kampf anlegt und bei einem Angriff füllt
                kampf.V2_Pos = new Vector2(640, 82);
                kampf.LoadContent(s.Content);
                kampf.player_Schild_Stärke_Max = kampf.player_Schild_Stärke_Aktuell = 1000;
                kampf.player_Schild_Struktur_Max = kampf.player_Schild_Struktur_Aktuell = 1000;
                kampf.player_Panzerung_Max = kampf.player_Panzerung_Aktuell = 5000;
                kampf.player_Struktur_Max = kampf.Player_Struktur_Aktuell = 10000;
                kampf.Enemy_Schild_Stärke_Max = kampf.Enemy_Schild_Stärke_Aktuell = 100;
                kampf.Enemy_Schild_Struktur_Max = kampf.Enemy_Schild_Struktur_Aktuell = 250;
                kampf.Enemy_Panzerung_Max = kampf.Enemy_Panzerung_Aktuell = 100;
                kampf.Enemy_Struktur_Max = kampf.Enemy_Struktur_Aktuell = 200;
                s.NachUpdate += kampf.Update;
            });
            s.Bilder(3);
            (float, float, float, float) Gegner() => s.ImSpiel(() => (kampf.Enemy_Schild_Struktur_Aktuell, kampf.Enemy_Schild_Stärke_Aktuell, kampf.Enemy_Panzerung_Aktuell, kampf.Enemy_Struktur_Aktuell));

            // ohne Waffe: nur der Gegner trifft
            s.Klick(715, 357);
            // With no weapon selected the enemy keeps its values, and the enemy hit of 25 takes
            // the player's shield structure and strength from 1000 to 975.
            Assert.Equal((250f, 100f, 100f, 200f), Gegner());
            Assert.Equal((975f, 975f), s.ImSpiel(() => (kampf.player_Schild_Struktur_Aktuell, kampf.player_Schild_Stärke_Aktuell)));
            // The gun uses one round per shot.
            Assert.Equal(30, kampf.int_Munition);

            // Bordgeschütze: die Schildstruktur deckt die Stärke anteilig, der Rest trifft die Panzerung;
            // gehalten und bewegt sind Kästchen und Knopf ein Klick
            s.Halte(660, 287);
            s.Halte(715, 357);
            // First gun hit: structure 250 -> 175, and 15 goes to strength (100 -> 85). Because
            // the structure is still full, it covers all 15.
            Assert.Equal((175f, 85f, 100f, 200f), Gegner());
            Assert.Equal(29, kampf.int_Munition);
            s.Klick(715, 357);
            // Second hit: the structure was 175/250 = 0.7 before the hit, so 0.7 × 15 = 10.5
            // reaches the strength (85 -> 74.5) and 4.5 reaches the armour (100 -> 95.5).
            Assert.Equal((100f, 74.5f, 95.5f, 200f), Gegner());

            // ohne Munition und ohne Waffe trifft nichts mehr
            s.ImSpiel(() => kampf.int_Munition = 0);
            s.Klick(715, 357);
            s.ImSpiel(() => kampf.int_Munition = 28);
            // A second click on the gun box deselects it, so this shot is fired with no weapon.
            s.Klick(660, 287);
            s.Klick(715, 357);
            Assert.Equal((100f, 74.5f, 95.5f, 200f), Gegner());

            // Raketen brechen den Schild, danach Panzerung (der Überschuss einmal an die Struktur), dann Struktur bis zum Sieg
            s.Klick(660, 312);
            s.Klick(715, 357);
            // A rocket clears what is left of the shield and takes 75 from the armour: 95.5 ->
            // 20.5.
            Assert.Equal((0f, 0f, 20.5f, 200f), Gegner());
            Assert.True(s.ImSpiel(() => kampf.bool_Enemy_Schild_Down));
            s.Klick(715, 357);
            // The next 75 empties the armour (20.5). The excess of 54.5 goes once to the
            // structure: 200 -> 145.5.
            Assert.Equal((0f, 0f, 0f, 145.5f), Gegner());
            s.Klick(715, 357);
            Assert.Equal((0f, 0f, 0f, 70.5f), Gegner());
            Assert.False(s.ImSpiel(() => kampf.bool_Gewonnen));
            // The structure goes 70.5 -> 0. Each of the four rocket shots used one round: 28 ->
            // 24.
            s.Klick(715, 357);
            Assert.Equal(0f, Gegner().Item4);
            Assert.True(s.ImSpiel(() => kampf.bool_Gewonnen));
            Assert.Equal(24, kampf.int_Munition);

            // der Spieler: Panzerung genau so stark wie der Treffer, dann Struktur genau so stark: verloren, nicht gewonnen
            s.Klick(660, 312);
            s.ImSpiel(() =>
            {
                // The flag is cleared first, so the checks below show it is not set again while
                // the player takes damage.
                kampf.bool_Gewonnen = false;
                kampf.player_Schild_Struktur_Aktuell = kampf.player_Schild_Stärke_Aktuell = 10;
                kampf.player_Panzerung_Aktuell = 50;
                kampf.Player_Struktur_Aktuell = 50;
            });
            (float, float, bool, bool) Spieler() => s.ImSpiel(() => (kampf.player_Panzerung_Aktuell, kampf.Player_Struktur_Aktuell, kampf.bool_Verloren, kampf.bool_Gewonnen));
            s.Klick(715, 357);
            // The enemy hit of 25 takes the armour 50 -> 25 -> 0, then the structure 50 -> 25 ->
            // 0. Only a structure of 0 sets the lost flag.
            Assert.Equal((25f, 50f, false, false), Spieler());
            s.Klick(715, 357);
            Assert.Equal((0f, 50f, false, false), Spieler());
            s.Klick(715, 357);
            Assert.Equal((0f, 25f, false, false), Spieler());
            s.Klick(715, 357);
            Assert.Equal((0f, 0f, true, false), Spieler());

            // weniger Panzerung als der Treffer: nur der Überschuss trifft die Struktur
            s.ImSpiel(() => { kampf.player_Panzerung_Aktuell = 10; kampf.Player_Struktur_Aktuell = 100; kampf.bool_Verloren = false; });
            s.Klick(715, 357);
            // Armour 10 against a hit of 25: it drops to 0 and the excess of 15 takes the
            // structure 100 -> 85.
            Assert.Equal((0f, 85f, false, false), Spieler());

            s.Klick(715, 407);
            Assert.True(s.ImSpiel(() => kampf.bool_Flucht));

            // ein Fenster ohne Knöpfe lädt und rechnet ohne Fehler
            s.ImSpiel(() =>
            {
                var fenster = new Helper.KampfBeginn { Buttons_sichtbar = false };
                fenster.LoadContent(s.Content);
                fenster.Update(new GameTime());
            });
        });
    }
}
