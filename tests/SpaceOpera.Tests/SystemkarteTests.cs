/*
 * Drives the running game through the star-system map. The tests cover flying field by field at an
 * energy cost, scanning a field to generate and show a random sector, mining inside that sector
 * and the fusion reactor in the energy screen. They also check the map loader, the sector
 * generator and the field info directly. Each test body runs inside the game process that Starte
 * provides: input goes through key and click helpers, and state is read or set on the game thread
 * with ImSpiel, partly by reflection on private fields. The scan tests wait for the sector file to
 * exist; its first four lines are a header and each further line holds one field code.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Space_Opera.Helper;
using Xunit;

namespace Space_Opera.Tests
{
    /// <summary>Fliegen, Scannen, Abbauen und Energieverwaltung (JOBS 5–8) und die Karten, auf denen sie ruhen.</summary>
    public class SystemkarteTests : Spieltest
    {
        /// <summary>
        /// The path is relative, so it resolves inside the working folder that Starte creates for
        /// each test run; tests wait for this file, or delete it, to detect a finished scan.
        /// </summary>
        const string Sektorkarte = "content/content/map/temp.txt";

        /// <summary>Ein Flug im Sonnensystem kann einen Angriff auslösen (10 %): dann wird geflohen.</summary>
        internal static void Fliege(Testspiel s, string taste)
        {
            s.Taste(taste);
            if (KampfTests.ImGefecht(s))
                s.Klick(715, 407);
        }

        /// <summary>
        /// Indices 1 and 2 of PlayerPos_List hold the ship's pixel position, and RessList[0] is the
        /// energy; the fields below are 30 px apart, starting at 25/100.
        /// </summary>
        static int X(Testspiel s) => s.ImSpiel(() => map.PlayerPos_List[1]);
        static int Y(Testspiel s) => s.ImSpiel(() => map.PlayerPos_List[2]);
        static int Energie(Testspiel s) => s.ImSpiel(() => Player.RessList[0]);

        [Fact]
        public void Schiff_fliegt_ein_Feld_kostet_Energie_und_haelt_an_Rand_und_bei_null_Energie() => Starte(s =>
        {
            s.NeuesSpiel();
            // die Energie lädt alle 5 s nach: abgeschaltet, bis das Nachladen geprüft wird
            s.ImSpiel(() => Player.count_EnergieMax = 0);
            var beschreibung = new Rectangle(650, 140, 350, 20);
            Color[] vorher = s.Ausschnitt(beschreibung);

            // Pressing left and up at the start leaves the ship at (25, 100) with energy unchanged
            // at 50, so these moves are blocked and cost nothing.
            s.Taste("a");
            s.Taste("w");
            Assert.Equal((25, 100, 50), (X(s), Y(s), Energie(s)));

            // One field right: x grows by 30 (25 → 55), energy drops by one (50 → 49), and the
            // description strip must change.
            Fliege(s, "d");
            Assert.Equal((55, 100, 49), (X(s), Y(s), Energie(s)));
            Assert.NotEqual(vorher, s.Ausschnitt(beschreibung));
            Fliege(s, "s");
            Assert.Equal((55, 130, 48), (X(s), Y(s), Energie(s)));

            // With energy at zero the key press moves nothing and the value stays 0.
            s.ImSpiel(() => Player.RessList[0] = 0);
            s.Taste("d");
            Assert.Equal((55, 130, 0), (X(s), Y(s), Energie(s)));

            // Restoring the cap turns recharging back on; at tenfold time speed the first tick
            // adds exactly one unit.
            s.ImSpiel(() => Player.count_EnergieMax = 100);
            s.Zeitraffer = 10;
            s.WarteBis(() => Player.RessList[0] > 0, "Energie lädt nach");
            Assert.Equal(1, Energie(s));
        });

        [Fact]
        public void Scannen_eines_Ressourcenfeldes_oeffnet_das_Fenster_mit_Minikarte_und_Schliessen_schliesst_es() => Starte(s =>
        {
            s.NeuesSpiel();
            Fliege(s, "d");
            s.Zeitraffer = 10;
            // The click at (710, 208) starts the scan; the wait allows up to 1200 frames, and the
            // raised time speed shortens it.
            s.Klick(710, 208);
            s.WarteBis(() => File.Exists(Sektorkarte), "Sektorkarte geschrieben", 1200);
            // A few frames pass so the scan window is drawn before its mining button is recognised
            // by its colour (50, 80, 150).
            s.Bilder(5);
            Assert.True(Testspiel.Farbe(s.Pixel(462, 496), 50, 80, 150), "kein Abbauen-Button im Scanfenster");
            s.Klick(815, 280);
            Assert.False(Testspiel.Farbe(s.Pixel(462, 496), 50, 80, 150), "Scanfenster bleibt offen");
        });

        [Fact]
        public void Scan_eines_duennen_Asteroidenfeldes_legt_so_viel_dichtes_Erz_in_den_Sektor_wie_er_meldet() => Starte(s =>
        {
            s.NeuesSpiel();
            // erst ein anderes Feld scannen und mit offenem Ergebnis weiterfliegen
            Fliege(s, "d");
            s.Zeitraffer = 10;
            s.Klick(710, 208);
            s.WarteBis(() => File.Exists(Sektorkarte), "Sektorkarte geschrieben", 1200);
            // Removing the first sector file makes the next wait react only to the second scan.
            File.Delete(Sektorkarte);
            s.Zeitraffer = 1;
            Fliege(s, "a");
            Fliege(s, "s");
            // From (55, 100), one field left and one down gives (25, 130).
            Assert.Equal((25, 130), (X(s), Y(s)));
            s.Zeitraffer = 10;
            s.Klick(710, 208);
            s.WarteBis(() => File.Exists(Sektorkarte), "Sektorkarte geschrieben", 1200);

            // die Menge, die der Scan für dichtes Erz meldet, steht in der Karte des Spielbildschirms (Game1 → ScreenManager → ScreenGame)
            const BindingFlags privat = BindingFlags.NonPublic | BindingFlags.Instance;
            // Game1 holds the ScreenManager privately, and the manager holds the game screen in
            // ScGame; that screen's private Map carries the counts of the last scan.
            object spielbildschirm = s.Managerfeld("ScGame");
            int erzDicht = s.ImSpiel(() => ((map)typeof(ScreenGame).GetField("Map", privat).GetValue(spielbildschirm)).SysCrea_ErzDicht);
            Assert.True(erzDicht > 0, "der Scan meldet kein dichtes Erz");
            // Skipping the four header lines leaves one field code per line; code 5 is dense ore.
            string[] felder = File.ReadAllLines(Sektorkarte).Skip(4).ToArray();
            Assert.Equal(erzDicht, felder.Count(f => f == "5"));
            // das Fenster listet genau die Mengen dieses Sektors, nichts vom ersten Scan
            var fenster = (screens.Game.Win_RessAbbau)typeof(ScreenGame).GetField("Scannfenster", privat).GetValue(spielbildschirm);
            // Range(2, 4) yields codes 2, 3, 4 and 5, so the window's amounts must equal the
            // sector's count of each code, in that order.
            Assert.Equal(Enumerable.Range(2, 4).Select(k => felder.Count(f => f == k.ToString())), s.ImSpiel(() => fenster.int_Ress_Vorhanden.ToArray()));
        });

        [Fact]
        public void Abbauen_fuellt_das_Lager_leert_das_Feld_und_der_Pfeil_fuehrt_zurueck() => Starte(s =>
        {
            s.NeuesSpiel();
            Fliege(s, "d");
            s.Zeitraffer = 10;
            s.Klick(710, 208);
            s.WarteBis(() => File.Exists(Sektorkarte), "Sektorkarte geschrieben", 1200);
            // Entering the sector switches the active map to the generated file.
            s.Klick(515, 510);
            Assert.Equal(Sektorkarte, s.ImSpiel(() => map.AktivesSystem));

            // zum nächsten Ressourcenfeld des Sektors fliegen (im Sektor greift niemand an)
            int[] felder = File.ReadAllLines(Sektorkarte).Skip(4).Select(int.Parse).ToArray();
            // Cell i lies in row i / 20 and column i % 20. Sorting by distance from row 0, column
            // 1 picks the nearest resource cell (code above 1); for example, i = 43 is row 2,
            // column 3, at distance 4.
            int ziel = Enumerable.Range(0, 400).Where(i => felder[i] > 1).OrderBy(i => Math.Abs(i / 20) + Math.Abs(i % 20 - 1)).First();
            s.ImSpiel(() => Player.RessList[0] = 100);
            // From column 1, press right (column − 1) times, or left once for column 0, then down
            // once per row; i = 43 gives two rights and two downs, ending at (115, 160).
            for (int i = 1; i < ziel % 20; i++) s.Taste("d");
            for (int i = 1; i > ziel % 20; i--) s.Taste("a");
            for (int i = 0; i < ziel / 20; i++) s.Taste("s");
            Assert.Equal((25 + ziel % 20 * 30, 100 + ziel / 20 * 30), (X(s), Y(s)));
            // Codes 2 and 3 fill RessList[1] and codes 4 and 5 fill RessList[2], matching the
            // picture indices in the field-info test.
            int index = felder[ziel] <= 3 ? 1 : 2;

            // Storage only four units below its cap leaves too little room, since yields start at
            // 5, so mining adds nothing.
            s.ImSpiel(() => Player.RessList[3] = Player.count_LagerMax - 4);
            s.Klick(710, 208);
            Assert.Equal(0, s.ImSpiel(() => Player.RessList[index]));

            s.ImSpiel(() => Player.RessList[3] = 0);
            // With empty storage, one click yields 5 to 30 (the union of the per-code ranges); a
            // second click adds nothing because the field is empty.
            s.Klick(710, 208);
            int ertrag = s.ImSpiel(() => Player.RessList[index]);
            Assert.InRange(ertrag, 5, 30);
            s.Klick(710, 208);
            Assert.Equal(ertrag, s.ImSpiel(() => Player.RessList[index]));

            // The arrow back restores the system map and the position (55, 100) where the scan
            // started.
            s.Klick(992, 107);
            Assert.Equal("content/content/map/testmap.txt", s.ImSpiel(() => map.AktivesSystem));
            Assert.Equal((55, 100), (X(s), Y(s)));
        });

        [Fact]
        public void Fusionsreaktor_wandelt_Deuterium_in_Energie_auch_bei_geschlossenem_Fenster() => Starte(s =>
        {
            s.NeuesSpiel();
            s.ImSpiel(() => Player.RessList[1] = 10);
            // Opens the energy screen; the click at (400, 285) switches the reactor on, which sets
            // the first flag of EnergieverwaltungList.
            s.Klick(1097, 182);
            Assert.True(Testspiel.Farbe(s.Pixel(397, 516), 50, 80, 150), "Energieverwaltung öffnet nicht");
            s.Klick(400, 285);
            Assert.True(s.ImSpiel(() => ScreenGame.EnergieverwaltungList[0]));
            // One deuterium turns energy 50 into about 60; the range allows one unit either way.
            s.WarteBis(() => Player.RessList[1] == 9, "Deuterium verbraucht", 120);
            Assert.InRange(Energie(s), 59, 61);

            // Closing the window must not stop the reactor, so a second unit is still consumed.
            s.Klick(880, 260);
            Assert.False(Testspiel.Farbe(s.Pixel(397, 516), 50, 80, 150), "Energieverwaltung schließt nicht");
            s.WarteBis(() => Player.RessList[1] == 8, "Fusion läuft weiter", 120);
        });

        [Fact]
        public void Systemkarte_hat_zwanzig_mal_zwanzig_Felder_aller_fuenf_Arten() => Starte(s =>
        {
            // Runs on the game thread because loading uses the game's ContentManager; no menu is
            // opened.
            s.ImSpiel(() =>
            {
                var karte = new map();
                karte.Initial(s.Content);
                // The map is 20 × 20 cells of 30 px, and the layer holds exactly the codes 1 to 5.
                Assert.Equal((20, 20, 30, 30), (karte.mapWidth, karte.mapHeight, karte.tileWidth, karte.tileHeight));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, karte.layer.Cast<int>().Distinct().OrderBy(k => k));
                karte.TileSetAufteiler(karte.Set);
                Assert.Equal(5, karte.tileSet.Count);
            });
        });

        [Fact]
        public void Zufallssektor_enthaelt_die_verlangten_Felder_und_beide_Leser_lesen_ihn() => Starte(s =>
        {
            s.ImSpiel(() =>
            {
                var karte = new map();
                karte.Initial(s.Content);
                // Requested counts for codes 2 to 5. Each expected row sums to 400 cells, with the
                // rest left as code 1: deuterium generators place no code 5 (400 − 120 − 40 − 25 =
                // 215), while asteroid generators add 30 dense ore (185).
                karte.SysCrea_DeutDünn = 120;
                karte.SysCrea_DeutDicht = 40;
                karte.SysCrea_ErzDünn = 25;
                karte.SysCrea_ErzDicht = 30;
                var erzeugung = new (Action erzeuge, int[] anzahl)[]
                {
                    (karte.RandomMapCreation_DünnesDeuteriumFeld, new[] { 215, 120, 40, 25, 0 }),
                    (karte.RandomMapCreation_DichtesDeuteriumFeld, new[] { 215, 120, 40, 25, 0 }),
                    (karte.RandomMapCreation_DünnesAsteroidenFeld, new[] { 185, 120, 40, 25, 30 }),
                    (karte.RandomMapCreation_DichtesAsteroidenFeld, new[] { 185, 120, 40, 25, 30 }),
                };
                foreach (var (erzeuge, anzahl) in erzeugung)
                {
                    erzeuge();
                    // Each generator writes the sector file. Pointing AktivesSystem at it lets
                    // LoadMap read it back, and the mining window's own LoadMap reads the same
                    // file.
                    map.AktivesSystem = Sektorkarte;
                    karte.LoadMap();
                    Assert.Equal(anzahl, Enumerable.Range(1, 5).Select(k => karte.layer.Cast<int>().Count(f => f == k)));
                    var fenster = new screens.Game.Win_RessAbbau();
                    fenster.LoadContent(s.Content);
                    fenster.LoadMap();
                }

                // eine Karte, breiter als hoch, zeilenweise: beide Leser lesen und zeichnen sie, und ein Zufallssektor bleibt in ihr
                File.WriteAllLines(Sektorkarte, new[] { "3", "2", "30", "30", "1", "2", "3", "4", "5", "1" });
                karte.LoadMap();
                // The layer is indexed [row, column], so [1, 0] is the fourth code, 4.
                Assert.Equal((2, 3, 4), (karte.layer.GetLength(0), karte.layer.GetLength(1), karte.layer[1, 0]));
                var zeichner = new Microsoft.Xna.Framework.Graphics.SpriteBatch(s.GraphicsDevice);
                karte.TileSetAufteiler(karte.Set);
                zeichner.Begin();
                karte.MapDraw(zeichner);
                zeichner.End();
                var kleineKarte = new screens.Game.Win_RessAbbau();
                kleineKarte.LoadContent(s.Content);
                kleineKarte.LoadMap();
                kleineKarte.Draw(zeichner);

                (karte.SysCrea_DeutDünn, karte.SysCrea_DeutDicht, karte.SysCrea_ErzDünn, karte.SysCrea_ErzDicht) = (2, 1, 1, 1);
                karte.RandomMapCreation_DichtesAsteroidenFeld();
                karte.LoadMap();
                Assert.Equal(new[] { 1, 2, 1, 1, 1 }, Enumerable.Range(1, 5).Select(k => karte.layer.Cast<int>().Count(f => f == k)));
            });
        });

        [Fact]
        public void Feldinfo_gibt_jeder_Feldart_Bild_und_gleichbleibenden_Ertrag_aus_ihrem_Bereich() => Starte(s =>
        {
            s.ImSpiel(() =>
            {
                var info = new TileMapInfo();
                info.LoadContent(s.Content);
                // For each field code: the picture index into Data._RessList_pic and the inclusive
                // yield range.
                var arten = new (int feld, int bild, int min, int max)[] { (2, 1, 15, 25), (3, 1, 20, 30), (4, 2, 5, 15), (5, 2, 10, 25) };
                foreach (var (feld, bild, min, max) in arten)
                {
                    info.ShipOverTile = feld;
                    Assert.Same(Data._RessList_pic[bild], info.TileRessVorhandenBild());
                    int ertrag = info.Tile_RessVorhandenWert();
                    Assert.InRange(ertrag, min, max);
                    // The yield is fixed once drawn, so a second call returns the same value.
                    Assert.Equal(ertrag, info.Tile_RessVorhandenWert());
                    Assert.NotEqual(info.TileBeschreibung(), new TileMapInfo { ShipOverTile = 1 }.TileBeschreibung());
                }
                // Empty space (code 1) has no yield and no resource picture.
                info.ShipOverTile = 1;
                Assert.Equal(0, info.Tile_RessVorhandenWert());
                Assert.DoesNotContain(info.TileRessVorhandenBild(), Data._RessList_pic);
            });
        });
    }
}
