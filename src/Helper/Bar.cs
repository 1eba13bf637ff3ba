using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Space_Opera.Helper
{
    /// <summary>
    /// Progress bar that fills in 100 steps spread over Max_timer milliseconds. The caller sets
    /// bar_start and reads bar_finish.
    /// </summary>
    public class Bar
    {
        // Objekt Bar zu Rectangle formen
        public Rectangle Rect_Pos;          // Enthält die Größe und Position des Bar's
        Rectangle Inner_Rect_Pos;           // Enthält die Größe und Position des Inneren
        public Rectangle Actual_Rect_Pos;   // Enthält die Größe und Position des BarWidght

        public double Max_timer = 0;		// Max Zeit Timer in double
        public bool bar_start = false;		// Lässt den Balken füllen, über true/false
        public bool bar_finish = false;		// Gibt den Bool zurrück ob der Balken voll oder angehalten ist
        public double bar_timer = 0.0;		// Timer für den tatsächlichen Balken (in MiliSekunden)
        private double bar_tick = 0.0;		// Anzahl der Pixel die pro sekunde gefüllt werden soll (rundet ein weng)
        public double bar_Width_Helper = 0.0;	// Hilfe um die Pixel, die sich mit OR/Math.Round ein weng verschoben haben wieder zu berichtigen

        public int Counter = 0;    // ZählInt nach COunt nach Max_int in 100 unterteilt

        // Variabeln für dei eigenschfaten des Balkens
        Color B_Layer = new Color(75, 75, 75);
        Color B_Status = new Color(255, 0, 0);
        Color B_Actual = new Color(0, 255, 0);

        // Texturen für den Balken
        Texture2D Outer;	// Grafik für das Rectangle 
        Texture2D Inner;	// Grafik für das verkleinerte Rectangle
        Texture2D Actual;	// Grafik für das Aktuelle Rect

        /// <summary>
        /// Resets Rect_Pos to 0,0,150,22, so any position or size must be set after LoadContent.
        /// </summary>
        public void LoadContent(ContentManager content) //  Laden der Inhalte
        {
            Outer = Data._Pixel;                  // aus der Data Klasse das Pixel
            Inner = Data._Pixel;                  // aus der Data Klasse das Pixel
            Actual = Data._Pixel;        // aus der Data Klasse das Pixel
            
            Rect_Pos.X = 0;                     // Bar X Position
            Rect_Pos.Y = 0;                     // Bar Y Position
            Rect_Pos.Width = 150;               // Bar Länge
            Rect_Pos.Height = 22;               // Bar Höhe
        }
        /// <summary>
        /// The inner rectangles are rebuilt from Rect_Pos every frame, so moving or resizing
        /// Rect_Pos takes effect on the next Update.
        /// </summary>
        public void Update(GameTime gametime) // Updaten des Contents
        {
            Inner_Rect_Pos.X = Rect_Pos.X + 2;          // Inner_Pos X Position verschoben
            Inner_Rect_Pos.Y = Rect_Pos.Y + 2;          // Inner_Pos Y Position verschoben
            Inner_Rect_Pos.Width = Rect_Pos.Width - 4;  // Inner_Pos Länge verkürzt      2(rechts) + 2(links) = 4
            Inner_Rect_Pos.Height = Rect_Pos.Height - 4;// Inner_Pos Höhe verkürzt        2(oben) + 2(unten) = 4

            Actual_Rect_Pos.X = Inner_Rect_Pos.X;           // Inner_Pos X_Pos gleichgesetzt
            Actual_Rect_Pos.Y = Inner_Rect_Pos.Y;           // Inner_Pos Y_Pos gleichgesetzt
            Actual_Rect_Pos.Width = 0;                      // Actual_Pos Länge = 0      Länge wird vari gemacht
            Actual_Rect_Pos.Height = Inner_Rect_Pos.Height; // Inner_Pos Höhe gleichgesetzt

            // For example, Max_timer 5000 gives 50 ms per step. With Max_timer 0 the step time is
            // 0 and the loop below runs all 100 steps in the first started Update.
            double _Max_tick = Max_timer / 100;                  // Max_timer in 100 Schritte geteilt (Millisekunden pro Schritt)
            bar_tick = Inner_Rect_Pos.Width / _Max_tick;        // Pixel der Innere_Rect durch _Max_tick
            
            // Math für den Zeitpunkt ein
            if (bar_start == true)
            {
                bar_timer += gametime.ElapsedGameTime.TotalMilliseconds;        // zählt den Timer hoch

                // A long frame can complete several steps at once. Counter < 100 stops it from
                // ever going past 100 steps.
                while (bar_timer >= _Max_tick && Counter < 100)         // Checkt ob der BarTimer schon größer als der _Max_Tick ist, so oft Schritte in die Zeit passen
                {
                    bar_Width_Helper += bar_tick;   // Die Pixelweite werden je Schritt addiert
                    bar_timer -= _Max_tick;         // bar_Timer behält die Restzeit für den nächsten Schritt
                    Counter += 1;                   // Count wird um 1 erhöht, dient zur zählung für 100 Druchläufe
                }
            } // bar_start end

            // bar_timer is not reset, so its leftover milliseconds carry into the next run.
            // bar_finish is never cleared here and stays true until the caller resets it.
            if (Counter >= 100)     // Counter zählt bis 100 (100 mal +1)
            {
                bar_start = false;          //schaltet den Balken aus
                // The fill width drops to 0 in the same Update that completes the bar, so a full
                // bar is never drawn.
                bar_Width_Helper = 0;       // setzt den Width_Helper auf 0
                Counter = 0;                // setzt den Counter auf 0
                bar_finish = true;          // meldet, dass der Balken voll ist
            }  // bar_finish end
        }
        /// <summary>
        /// Draws without Begin/End, so it needs the caller's open batch. The order outer, inner,
        /// fill puts the fill on top. The fill width comes from bar_Width_Helper, not from
        /// Actual_Rect_Pos.Width.
        /// </summary>
        public void Draw(SpriteBatch spritebatch) // Zeichnen vom Sprite
        {
            spritebatch.Draw(Outer, Rect_Pos, B_Layer); // Draw Äußeren Rect
            spritebatch.Draw(Inner, Inner_Rect_Pos, B_Status); // Draw inneren Rect

            spritebatch.Draw(Actual, new Rectangle(Actual_Rect_Pos.X, Actual_Rect_Pos.Y,
                (int)bar_Width_Helper, Actual_Rect_Pos.Height), B_Actual); // Draw aktuellen Füllstand

        }
    } // end Class Bar
}
