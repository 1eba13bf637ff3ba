using Microsoft.Xna.Framework;
using Xunit;

namespace Space_Opera.Tests
{
    /// <summary>Schiffskonfiguration, Forschung und Ressourcenmanager (JOBS 11–13).</summary>
    public class SchiffTests : Spieltest
    {
        /// <summary>
        /// These areas are compared pixel by pixel before and after, so only a change is checked,
        /// never the digits themselves.
        /// </summary>
        static readonly Rectangle PanzerungMax = new Rectangle(505, 30, 40, 14);
        static readonly Rectangle SchildStaerkeMax = new Rectangle(505, 50, 40, 14);
        static readonly Rectangle MunitionImGefecht = new Rectangle(775, 157, 25, 14);

        [Fact]
        public void Panzerung_bauen_kostet_Ressourcen_und_erhoeht_die_maximale_Panzerung() => Starte(s =>
        {
            s.NeuesSpiel();
            s.Klick(75, 45);
            Assert.Equal(ScreenManager.Screen.GameShipConf, s.Bildschirm);
            Color[] vorher = s.Ausschnitt(PanzerungMax);
            Color[] schildVorher = s.Ausschnitt(SchildStaerkeMax);

            // erst ein Versuch mit zu wenig Ressourcen: Bauen ist grau und schließt das Fenster
            // (die Liste öffnet auch, wenn die Maus beim Klick etwas wandert)
            s.Halte(120, 420);
            s.Klick(65, 415);
            // Grey (85, 85, 85) marks the build button while resources are short.
            Assert.True(Testspiel.Farbe(s.Pixel(497, 523), 85, 85, 85), "Bauen-Button ohne Ressourcen nicht grau");
            s.Klick(550, 537);

            // mit offener Rumpfliste kostet ein Bau am Bug einmal
            s.ImSpiel(() => { Player.RessList[0] = 100; Player.RessList[1] = 50; Player.RessList[3] = 50; });
            s.Klick(120, 420);
            s.Klick(520, 620);
            s.Klick(65, 415);
            Assert.True(Testspiel.Farbe(s.Pixel(497, 523), 50, 80, 150), "Baufenster ohne aktiven Bauen-Button");
            s.Klick(550, 537);
            // Build cost from 100/50/50: 50 of RessList[0], 25 of RessList[1] and 40 of
            // RessList[3].
            Assert.Equal(new[] { 50, 25, 10 }, s.ImSpiel(() => new[] { Player.RessList[0], Player.RessList[1], Player.RessList[3] }));
            // The maximum armour display changed, so the build took effect.
            Assert.NotEqual(vorher, s.Ausschnitt(PanzerungMax));

            // ohne Baufenster baut ein Klick an seiner Stelle nichts
            s.ImSpiel(() => { Player.RessList[0] = 100; Player.RessList[1] = 50; Player.RessList[3] = 50; });
            s.Klick(550, 537);
            // The stock stays at 100/50/50, so a click with no build window open charges nothing.
            Assert.Equal(new[] { 100, 50, 50 }, s.ImSpiel(() => new[] { Player.RessList[0], Player.RessList[1], Player.RessList[3] }));
            s.Klick(520, 620);

            // ein zweites Stück am Heck erhöht wieder die Panzerung, nicht die Schildstärke
            Color[] nachBug = s.Ausschnitt(PanzerungMax);
            s.Klick(1120, 420);
            s.Klick(1065, 415);
            s.Klick(550, 537);
            // A build at the stern must change the armour display and leave the shield strength
            // display as it was.
            Assert.NotEqual(nachBug, s.Ausschnitt(PanzerungMax));
            Assert.Equal(schildVorher, s.Ausschnitt(SchildStaerkeMax));

            s.Klick(60, 778);
            Assert.Equal(ScreenManager.Screen.Game, s.Bildschirm);
        });

        [Fact]
        public void Forschung_laeuft_erhoeht_den_Level_und_schaltet_Panzerung_frei_zweiter_Start_meldet() => Starte(s =>
        {
            s.NeuesSpiel();
            s.Klick(75, 45);
            s.Klick(120, 420);   // Liste der Panzerungen am Bug aufklappen
            // 150, 150, 165 marks an armour entry that can be chosen, so this one must not be
            // offered yet.
            Assert.False(Testspiel.Farbe(s.Pixel(65, 415), 150, 150, 165), "Panzerung ohne Forschung");
            s.Klick(60, 778);

            s.Klick(225, 45);
            Assert.Equal(ScreenManager.Screen.GameForschung, s.Bildschirm);
            s.Klick(80, 316);
            // Starting a second research while one runs brings up the message window.
            s.Klick(80, 188);
            Assert.True(Testspiel.Farbe(s.Pixel(397, 366), 50, 80, 150), "keine Meldung beim zweiten Start");
            s.Klick(452, 380);
            Assert.False(Testspiel.Farbe(s.Pixel(397, 366), 50, 80, 150), "Meldung schließt nicht");

            // Time runs ten times faster, for at most 600 frames, until the finished entry turns
            // 40, 40, 40.
            s.Zeitraffer = 10;
            for (int i = 0; i < 60 && !Testspiel.Farbe(s.Pixel(1150, 188), 40, 40, 40); i++)
                s.Bilder(10);
            Assert.True(Testspiel.Farbe(s.Pixel(1150, 188), 40, 40, 40), "Legierung erscheint nicht unter den abgeschlossenen Forschungen");
            // Back to normal speed, so later steps run at normal time.
            s.Zeitraffer = 1;

            s.Klick(60, 778);
            s.Klick(75, 45);
            Assert.True(Testspiel.Farbe(s.Pixel(65, 415), 150, 150, 165), "Panzerung nach der Legierungsforschung nicht in der Schiffskonfiguration");

            // eine Forschung ab Level 1 braucht mehr Punkte als die Grundzahl: ihr Balken wächst trotzdem vom Anfang an
            s.ImSpiel(() =>
            {
                var forschung = new screens.Game.Win_Forschung { num_FP_Basis = 1000, num_Forschungs_lvl = 1, FP = 25 };
                forschung.LoadContent(s.Content);
                forschung.Forschung_Starten = true;
                forschung.Update(new GameTime(System.TimeSpan.FromSeconds(1), System.TimeSpan.FromSeconds(1)));
                Assert.InRange(forschung.bar_Width_Helper, 0.1, 10);
            });
        });

        [Fact]
        public void Ressourcenmanager_veredelt_Erz_und_macht_Munition_die_das_Gefecht_hat() => Starte(s =>
        {
            s.NeuesSpiel();
            KampfTests.BisZumAngriff(s);
            Color[] munitionVorher = s.Ausschnitt(MunitionImGefecht);
            s.Klick(715, 407);

            // Energie für zwei Durchgänge: ein dritter Klick auf + reserviert nicht mehr, als da ist
            // (die Energie lädt alle 5 s nach: für die Messung abgeschaltet)
            s.ImSpiel(() => { Player.count_EnergieMax = 0; Player.RessList[0] = 2; Player.RessList[2] = 50; Player.RessList[3] = 0; });
            s.Klick(375, 45);
            Assert.Equal(ScreenManager.Screen.GameRessManager, s.Bildschirm);
            s.Klick(99, 108);
            s.Klick(99, 108);
            s.Klick(99, 108);
            // Three clicks on + stop at 2. A click on - then drops to 1 and the next + brings it
            // back to 2.
            s.Klick(33, 108);
            s.Klick(99, 108);
            s.Klick(85, 218);
            // Two runs: energy 2 -> 0, RessList[2] 50 -> 40 and RessList[3] 0 -> 2, so each run
            // costs 1 energy and 5 of RessList[2] and makes 1.
            Assert.Equal(new[] { 0, 40, 2 }, s.ImSpiel(() => new[] { Player.RessList[0], Player.RessList[2], Player.RessList[3] }));

            s.ImSpiel(() => { Player.count_EnergieMax = 100; Player.RessList[0] = 98; Player.RessList[3] = 10; });
            s.Klick(411, 225);
            // One round of ammunition costs 5 energy and 1 of RessList[3]: 98 -> 93 and 10 -> 9.
            Assert.Equal(new[] { 93, 9 }, s.ImSpiel(() => new[] { Player.RessList[0], Player.RessList[3] }));
            // die vorhandenen Ressourcen des Munitionsfensters stehen in zwei Einträgen, Bild für Bild überschrieben
            var ressManager = (ScreenRessManager)s.Managerfeld("ScRessManager");
            Assert.Equal(new[] { 93, 9 }, s.ImSpiel(() => ressManager.W_Munition.int_Ress_Umwandlung_Vor.ToArray()));
            s.Klick(60, 778);

            KampfTests.BisZumAngriff(s);
            // The next battle shows a different ammunition count than the first one did.
            Assert.NotEqual(munitionVorher, s.Ausschnitt(MunitionImGefecht));
        });
    }
}
