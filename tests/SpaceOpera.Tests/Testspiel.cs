/*
 * Runs the real game in a child process and lets a test script steer it from a second thread.
 * Starte, in the xUnit process, prepares a fresh working folder and relaunches this assembly with
 * dotnet. Main there invokes the same test method, whose Starte call now sees Szenario set and
 * hands over to Lauf; Lauf runs the game loop on the main thread and the script on a background
 * thread. The script reaches the game only through a job queue drained after each Update, the
 * frame counter, and a flag-and-semaphore handshake that copies the back buffer after Draw. Input
 * is sent as X events through xdotool, with a few frames waited after each step.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Space_Opera.Tests
{
    /// <summary>
    /// Game1, wie Program.Main es startet. Der Ablauf eines Tests läuft auf einem zweiten Thread:
    /// Eingaben sind echte X-Ereignisse (xdotool), geprüft wird zwischen zwei Bildern im Spielthread.
    /// </summary>
    public class Testspiel : Game1
    {
        /// <summary>
        /// Frame counter, raised at the end of every Update; Bilder polls it from the script
        /// thread.
        /// </summary>
        public int Bild;
        /// <summary>
        /// Factor applied to game time in Update; 1 leaves time unchanged.
        /// </summary>
        public int Zeitraffer = 1;
        /// <summary>
        /// Set once Run has returned, so pending frame waits stop instead of timing out.
        /// </summary>
        public bool Beendet;
        public event Action<GameTime> NachUpdate;

        /// <summary>
        /// Jobs from the script thread, run on the game thread after each update.
        /// </summary>
        readonly ConcurrentQueue<Action> auftraege = new ConcurrentQueue<Action>();
        /// <summary>
        /// Reused full-screen capture target, stored row by row; Foto hands out a copy.
        /// </summary>
        readonly Color[] bildschirm = new Color[Game1.ScreenX * Game1.ScreenY];
        readonly SemaphoreSlim bildschirmGelesen = new SemaphoreSlim(0);
        volatile bool bildschirmLesen;

        protected override void Update(GameTime gameTime)
        {
            if (Zeitraffer > 1)
            {
                // Both total and elapsed time are scaled: 16 ms elapsed at factor 10 becomes 160
                // ms, so anything timed by game time runs that much faster.
                gameTime = new GameTime(TimeSpan.FromTicks(gameTime.TotalGameTime.Ticks * Zeitraffer), TimeSpan.FromTicks(gameTime.ElapsedGameTime.Ticks * Zeitraffer));
            }
            base.Update(gameTime);
            NachUpdate?.Invoke(gameTime);
            // Jobs run after the game's own update, so they see this frame's state; Bild rises
            // only afterwards, so jobs queued before a frame have run once it counts.
            while (auftraege.TryDequeue(out Action auftrag))
            {
                auftrag();
            }
            Bild++;
        }

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // The copy is taken after the frame is drawn; clearing the flag before releasing the
            // semaphore limits each request to one copy.
            if (bildschirmLesen)
            {
                GraphicsDevice.GetBackBufferData(bildschirm);
                bildschirmLesen = false;
                bildschirmGelesen.Release();
            }
        }

        /// <summary>Führt f zwischen zwei Bildern im Spielthread aus.</summary>
        public T ImSpiel<T>(Func<T> f)
        {
            // Blocks the caller until the next update runs f, so it must not be called from the
            // game thread, which drains the queue. Exceptions from f are rethrown here with their
            // original stack.
            T ergebnis = default(T);
            Exception fehler = null;
            var fertig = new SemaphoreSlim(0);
            auftraege.Enqueue(() =>
            {
                try { ergebnis = f(); }
                catch (Exception e) { fehler = e; }
                fertig.Release();
            });
            // 30 s without an update means the game loop has stopped.
            if (!fertig.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("Das Spiel hat kein Bild mehr gezeichnet.");
            if (fehler != null)
                ExceptionDispatchInfo.Capture(fehler).Throw();
            return ergebnis;
        }

        public void ImSpiel(Action a) => ImSpiel(() => { a(); return true; });

        public ScreenManager.Screen Bildschirm => ImSpiel(() => ScreenManager.mCurrentScreen);

        /// <summary>Ein privates Feld des ScreenManagers, wie Game1 ihn hält (etwa "ScGame").</summary>
        public object Managerfeld(string name)
        {
            const BindingFlags privat = BindingFlags.NonPublic | BindingFlags.Instance;
            // Reads Game1's private ScManager, then the named private field of that manager; this
            // runs on the calling thread, not inside ImSpiel.
            return typeof(ScreenManager).GetField(name, privat).GetValue(typeof(Game1).GetField("ScManager", privat).GetValue(this));
        }

        public void Bilder(int anzahl)
        {
            // Waits until anzahl more frames have finished, polling every 2 ms; it ends early once
            // the game has exited and gives up after 60 s.
            int ziel = Bild + anzahl;
            var uhr = Stopwatch.StartNew();
            while (Bild < ziel && !Beendet)
            {
                if (uhr.Elapsed > TimeSpan.FromSeconds(60))
                    throw new TimeoutException("Das Spiel läuft nicht weiter.");
                Thread.Sleep(2);
            }
        }

        public void WarteBis(Func<bool> bedingung, string was, int maxBilder = 600)
        {
            // Checks the condition on the game thread, then lets one frame pass; maxBilder counts
            // frames, so a raised Zeitraffer covers more game time per attempt.
            for (int i = 0; i < maxBilder; i++)
            {
                if (ImSpiel(bedingung))
                    return;
                Bilder(1);
            }
            throw new Xunit.Sdk.XunitException("Nicht eingetreten: " + was);
        }

        /// <summary>Das nächste gezeichnete Bild, zeilenweise.</summary>
        public Color[] Foto()
        {
            // The next Draw picks up the flag; the wait returns once that frame's back buffer is
            // copied.
            bildschirmLesen = true;
            if (!bildschirmGelesen.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("Kein Bild gezeichnet.");
            return (Color[])bildschirm.Clone();
        }

        /// <summary>
        /// Index y × ScreenX + x into the row-major frame.
        /// </summary>
        public Color Pixel(int x, int y) => Foto()[y * Game1.ScreenX + x];

        public Color[] Ausschnitt(Rectangle r)
        {
            Color[] foto = Foto();
            var teil = new Color[r.Width * r.Height];
            for (int y = 0; y < r.Height; y++)
                Array.Copy(foto, (r.Top + y) * Game1.ScreenX + r.Left, teil, y * r.Width, r.Width);
            return teil;
        }

        /// <summary>Gibt es im Rechteck einen Bildpunkt, auf den die Bedingung zutrifft?</summary>
        public static bool Irgendwo(Color[] foto, Rectangle bereich, Func<Color, bool> bedingung)
        {
            // Right and Bottom are exclusive.
            for (int y = bereich.Top; y < bereich.Bottom; y++)
                for (int x = bereich.Left; x < bereich.Right; x++)
                    if (bedingung(foto[y * Game1.ScreenX + x]))
                        return true;
            return false;
        }

        /// <summary>
        /// Each channel may differ by up to 6; alpha is ignored.
        /// </summary>
        public static bool Farbe(Color c, int r, int g, int b) => Math.Abs(c.R - r) <= 6 && Math.Abs(c.G - g) <= 6 && Math.Abs(c.B - b) <= 6;

        #region Eingabe über xdotool

        static void Xdotool(params string[] argumente)
        {
            // ArgumentList passes each argument as it is, without quoting or splitting; the call
            // waits until xdotool exits.
            var psi = new ProcessStartInfo("xdotool");
            foreach (string a in argumente)
                psi.ArgumentList.Add(a);
            using (var p = Process.Start(psi))
                p.WaitForExit();
        }

        /// <summary>
        /// Mauszeiger setzen; die kleine relative Bewegung danach erzeugt unter Xvfb das Ereignis, an dem SDL die Position abliest.
        /// </summary>
        public void Zeige(int x, int y)
        {
            // The "--" keeps -1 from being read as an option; three frames let the game pick up
            // the new position.
            Xdotool("mousemove", x.ToString(), y.ToString(), "mousemove_relative", "1", "0", "mousemove_relative", "--", "-1", "0");
            Bilder(3);
        }

        public void Klick(int x, int y, int knopf = 1, string gehalten = null)
        {
            Zeige(x, y);
            if (gehalten != null)
                Xdotool("keydown", gehalten);
            // A held key goes down before the button and up after it; three frames between press
            // and release let an update see the button pressed.
            Xdotool("mousedown", knopf.ToString());
            Bilder(3);
            Xdotool("mouseup", knopf.ToString());
            if (gehalten != null)
                Xdotool("keyup", gehalten);
            Bilder(3);
        }

        /// <summary>Linke Taste über (x, y) halten und die Maus dabei etwas bewegen: das ist ein Klick, nicht mehrere.</summary>
        public void Halte(int x, int y)
        {
            Zeige(x, y);
            Xdotool("mousedown", "1");
            for (int i = 0; i < 3; i++)
            {
                Bilder(2);
                // Moving 2, −2 and 2 px in turn leaves the cursor 2 px right of where it was
                // pressed.
                Xdotool("mousemove_relative", "--", i % 2 == 0 ? "2" : "-2", "0");
            }
            Bilder(3);
            Xdotool("mouseup", "1");
            Bilder(3);
        }

        public void Taste(string taste, string gehalten = null)
        {
            if (gehalten != null)
                Xdotool("keydown", gehalten);
            Xdotool("keydown", taste);
            Bilder(3);
            Xdotool("keyup", taste);
            if (gehalten != null)
                Xdotool("keyup", gehalten);
            Bilder(3);
        }

        #endregion

        #region Wege durch die Menüs

        public void Hauptmenue()
        {
            WarteBis(() => ScreenManager.mCurrentScreen == ScreenManager.Screen.Titel, "Titelbild");
            // Two clicks at the same spot lead from the title screen to the main menu.
            Klick(640, 600);
            Klick(640, 600);
            Assert.Equal(ScreenManager.Screen.MainMenu, Bildschirm);
        }

        public void NeuesSpiel()
        {
            Hauptmenue();
            Klick(175, 220);
            Assert.Equal(ScreenManager.Screen.Game, Bildschirm);
        }

        #endregion

        #region Start im eigenen Prozess

        /// <summary>
        /// Null in the xUnit process and set only by Main in the child, which makes Starte run the
        /// game instead of starting another process.
        /// </summary>
        public static string Szenario;

        static int Main(string[] args)
        {
            // args[0] is the test class's full name and args[1] the test method; the method runs
            // on a new instance and reaches Starte again.
            Type klasse = typeof(Testspiel).Assembly.GetType(args[0]);
            Szenario = args[1];
            try
            {
                klasse.GetMethod(args[1]).Invoke(Activator.CreateInstance(klasse), null);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Reflection wraps the test's exception; the inner one goes to stderr, and exit
                // code 1 reports the failure to the parent process.
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
            return 0;
        }

        internal static void Lauf(Action<Testspiel> ablauf, Action vorher)
        {
            // Runs before the game object is constructed.
            vorher?.Invoke();
            using (var spiel = new Testspiel())
            {
                Exception fehler = null;
                var thread = new Thread(() =>
                {
                    try
                    {
                        // Waits for the first frame so the game loop is running before the script
                        // starts.
                        spiel.Bilder(1);
                        ablauf(spiel);
                    }
                    catch (Exception e)
                    {
                        fehler = e;
                    }
                    // Ends the game loop after the script, whether it passed or failed, unless the
                    // game has already exited.
                    if (!spiel.Beendet)
                        spiel.auftraege.Enqueue(spiel.Exit);
                });
                thread.IsBackground = true;
                thread.Start();
                // Blocks this thread until the game exits; meanwhile the script runs on the
                // background thread.
                spiel.Run();
                spiel.Beendet = true;
                // As a background thread, the script cannot keep the process alive if it is still
                // blocked after 30 s.
                thread.Join(TimeSpan.FromSeconds(30));
                if (fehler != null)
                    ExceptionDispatchInfo.Capture(fehler).Throw();
            }
        }

        #endregion
    }

    /// <summary>
    /// Basis der Spieltests: Starte führt den Ablauf in einem eigenen Prozess aus, mit einem frischen
    /// Arbeitsordner (Karte, Spielstände, settings.txt) und den statischen Werten des Spiels im Anfangszustand.
    /// </summary>
    public abstract class Spieltest
    {
        /// <summary>
        /// name is the calling test method, passed to the child so Main can invoke it.
        /// </summary>
        protected void Starte(Action<Testspiel> ablauf, Action vorher = null, [CallerMemberName] string name = "")
        {
            if (Testspiel.Szenario != null)
            {
                Testspiel.Lauf(ablauf, vorher);
                return;
            }

            // Game paths are relative, so each run gets its own folder with only the test map
            // copied in.
            string Arbeitsordner = Path.Combine(Path.GetTempPath(), "spaceopera-" + Guid.NewGuid().ToString("N"));
            string karten = Path.Combine(Arbeitsordner, "content", "content", "map");
            Directory.CreateDirectory(karten);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "content", "content", "map", "testmap.txt"), Path.Combine(karten, "testmap.txt"));

            var psi = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = Arbeitsordner,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.ArgumentList.Add(typeof(Testspiel).Assembly.Location);
            psi.ArgumentList.Add(GetType().FullName);
            psi.ArgumentList.Add(name);
            // Selects OpenAL Soft's null backend, so no audio device is needed.
            psi.Environment["ALSOFT_DRIVERS"] = "null";

            using (var p = Process.Start(psi))
            {
                // Both streams are read asynchronously before waiting, so a full pipe cannot block
                // the child.
                var fehler = p.StandardError.ReadToEndAsync();
                var ausgabe = p.StandardOutput.ReadToEndAsync();
                // The limit is 240 s; Kill(true) ends the whole process tree.
                if (!p.WaitForExit(240000))
                {
                    p.Kill(true);
                    Assert.Fail(name + ": Zeit überschritten\n" + ausgabe.Result + fehler.Result);
                }
                // The wait without a timeout also waits until the redirected output has been read
                // to the end.
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, name + " (Exit " + p.ExitCode + ")\n" + ausgabe.Result + fehler.Result);
            }
            // Reached only after a zero exit code, so a failed run leaves its folder behind.
            Directory.Delete(Arbeitsordner, true);
        }
    }
}
