/*
 * UI tests for the options screen, the music played per screen and the forum button. They drive a
 * started game through clicks and keys and read the volume, the active song and settings.txt. Two
 * tests first write settings.txt so the start picks up volume 0.3, and the forum test puts its own
 * xdg-open script first on PATH.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Space_Opera.Tests
{
    /// <summary>Optionen, Musik und Forum (JOBS 17–19).</summary>
    public class OptionenTests : Spieltest
    {
        static void MitTon() => File.WriteAllLines("settings.txt", new[] { "2", "False", "True", "### Lautstärke", 0.3f.ToString() });

        /// <summary>
        /// Returns an empty string when nothing is playing, so a stopped player compares equal to
        /// "".
        /// </summary>
        static string Lied(Testspiel s) => s.ImSpiel(() => MediaPlayer.State == MediaState.Playing ? MediaPlayer.Queue.ActiveSong.Name : "");

        [Fact]
        public void Optionen_schalten_Ton_regeln_die_Lautstaerke_in_Grenzen_und_speichern_settings_txt() => Starte(s =>
        {
            s.Hauptmenue();
            s.Klick(175, 445);
            Assert.Equal(ScreenManager.Screen.Optionen, s.Bildschirm);
            Assert.Equal(0.5f, s.ImSpiel(() => MediaPlayer.Volume), 3);

            // Each click on the volume buttons moves the volume by 0.05: 0.5 becomes 0.55 here.
            s.Klick(508, 173);
            Assert.Equal(0.55f, s.ImSpiel(() => MediaPlayer.Volume), 3);
            // Twelve steps down from 0.55 would reach -0.05; the volume stops at 0.
            for (int i = 0; i < 12; i++)
                s.Klick(433, 173);
            Assert.Equal(0f, s.ImSpiel(() => MediaPlayer.Volume), 3);
            // Twenty-one steps up from 0 would reach 1.05, but the volume stops at 1. The one step
            // down afterwards leaves 0.95, the value saved below.
            for (int i = 0; i < 21; i++)
                s.Klick(508, 173);
            Assert.Equal(1f, s.ImSpiel(() => MediaPlayer.Volume), 3);
            s.Klick(433, 173);

            // gehalten und bewegt schaltet das Kästchen einmal
            s.Halte(405, 145);
            s.Klick(690, 410);
            Assert.Equal(new[] { "2", "False", "True", "### Lautstärke", 0.95f.ToString() }, File.ReadAllLines("settings.txt"));
            Assert.True(Testspiel.Farbe(s.Pixel(546, 416), 50, 80, 150), "keine Bestätigung nach dem Speichern");
            s.Klick(600, 430);
            Assert.False(Testspiel.Farbe(s.Pixel(546, 416), 50, 80, 150), "Bestätigung schließt nicht");

            s.Klick(75, 780);
            Assert.Equal(ScreenManager.Screen.MainMenu, s.Bildschirm);
        });

        [Fact]
        public void Gespeicherte_Einstellungen_gelten_beim_naechsten_Start() => Starte(s =>
        {
            s.Bilder(10);
            Assert.Equal(0.3f, s.ImSpiel(() => MediaPlayer.Volume), 3);
            Assert.Equal("Space Opera Main Theme", Lied(s));
        }, vorher: MitTon);

        [Fact]
        public void Musik_folgt_Bildschirm_und_Gefecht_und_Ton_aus_haelt_sie_an() => Starte(s =>
        {
            s.Hauptmenue();
            Assert.Equal("Space Opera Main Theme", Lied(s));
            s.Klick(175, 220);
            Assert.Equal("Space Opera Main Atmo 1", Lied(s));
            KampfTests.BisZumAngriff(s);
            Assert.Equal("battle loop", Lied(s));
            s.Klick(715, 407);
            Assert.Equal("Space Opera Main Atmo 1", Lied(s));

            s.Taste("Escape");
            s.Klick(175, 445);
            Assert.Equal("Space Opera Main Theme", Lied(s));
            s.Klick(175, 445);
            // This click switches the sound off on the options screen, which stops playback.
            s.Klick(405, 145);
            Assert.Equal("", Lied(s));
        }, vorher: MitTon);

        [Fact]
        public void Forum_uebergibt_die_Adresse_dem_Browser_des_Systems_und_das_Spiel_laeuft_weiter() => Starte(s =>
        {
            s.Hauptmenue();
            s.Klick(335, 370);
            s.WarteBis(() => File.Exists("forum.txt"), "xdg-open aufgerufen");
            // Ten more frames show that the game stays on the main menu after handing off the
            // address.
            s.Bilder(10);
            Assert.Equal("http://forum.example/", File.ReadAllText("forum.txt").Trim());
            Assert.Equal(ScreenManager.Screen.MainMenu, s.Bildschirm);
        },
        vorher: () =>
        {
            // ein xdg-open, das nur festhält, was es bekommt
            Directory.CreateDirectory("bin");
            // The script appends its arguments to forum.txt by absolute path, so the file is found
            // whatever the working directory. The user execute bit is set next so the shell can
            // run it.
            File.WriteAllText("bin/xdg-open", "#!/bin/sh\necho \"$@\" >> \"" + Path.GetFullPath("forum.txt") + "\"\n");
            File.SetUnixFileMode("bin/xdg-open", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            // Prepending bin makes this script the first xdg-open found.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath("bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
        });
    }
}
