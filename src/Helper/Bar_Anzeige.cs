/*
 * Draws a framed horizontal progress bar with a percentage label centred over it. Callers set the
 * rect_* fields and the Eingabe values. LoadContent copies the rect_* values into the frame,
 * background and fill rectangles only once, so changing rect_X or the size later has no effect
 * until LoadContent runs again. Update scales Eingabe_Aktuell against Eingabe_Max into the fill
 * width and hands the label text and the frame to a FontDim08_Frei, which centres it. Draw paints
 * the frame, a red background, the fill and the label.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Space_Opera.Helper
{
    class Bar_Anzeige
    {
        // Eigenschaften des BalkensRect
        public int rect_Height = 0;
        public int rect_Width= 0;
        public int rect_X = 0;
        public int rect_y = 0;

        Rectangle rect_bar_rahmen;             // Das ist das Rectangle vno aussen
        Rectangle rect_bar_background;         // Der Hintergrund
        Rectangle rect_bar_aktuell;            // Der aktuelle Balken innen

        // Variablen Für die Bestimmung der Pixelbreite vom Aktuellen Blaken
        public float Eingabe_Max = 0;
        public float Eingabe_Aktuell = 0;
        float Count_Prozent = 0;

        // Schrift für den Prozenteanteil
        FontDim08_Frei Anzeige_Count = new FontDim08_Frei();

        public Bar_Anzeige()
        {
        }

        public void Initial() // Startwert setzen
        {
        }

        public void LoadContent(ContentManager content) //  Laden der Inhalte
        {
            Anzeige_Count.LoadContent(content);

            rect_bar_rahmen.Width = rect_Width;
            rect_bar_rahmen.Height = rect_Height;
            rect_bar_rahmen.X = rect_X;
            rect_bar_rahmen.Y = rect_y;

            // Der Hintergrund (auf rect_bar_rahmen aufgesetzt)
            rect_bar_background.X = rect_bar_rahmen.X + 1;
            rect_bar_background.Y = rect_bar_rahmen.Y + 1;
            rect_bar_background.Width = rect_bar_rahmen.Width - 2;
            rect_bar_background.Height = rect_bar_rahmen.Height - 2;

            // Der aktuelle Balken (auf rect_bar_rahmen aufgesetzt)
            rect_bar_aktuell.X = rect_bar_background.X;
            rect_bar_aktuell.Y = rect_bar_background.Y;
            rect_bar_aktuell.Height = rect_bar_background.Height;
        }
        public void Update(GameTime gametime) // Updaten des Contents
        {
            // Rechnung aktuellen Balken
            float Einheit = rect_bar_background.Width / Eingabe_Max;
            float Aktuell = Einheit * Eingabe_Aktuell;

            float Prozent = Eingabe_Aktuell / Eingabe_Max * 100;
            Count_Prozent = (float)Math.Round(Prozent, 2);

            // Convert.ToInt16 rounds halves to even, so 24.5 becomes 24 and 25.5 becomes 26. A
            // current value above the max makes the fill wider than the background.
            rect_bar_aktuell.Width = Convert.ToInt16(Aktuell);

            // SchriftUpdate
            Anzeige_Count.Update(gametime);
            Anzeige_Count.SSet = Convert.ToString(Count_Prozent) + " %";
            Anzeige_Count.B_Rect.X = rect_bar_rahmen.X;
            Anzeige_Count.B_Rect.Y = rect_bar_rahmen.Y;
            Anzeige_Count.B_Rect.Width = rect_bar_rahmen.Width;
            Anzeige_Count.B_Rect.Height = rect_bar_rahmen.Height;
        }
        public void Draw(SpriteBatch spriteBatch) // Zeichnen vom Sprite
        {
            spriteBatch.Draw(Data._Pixel, rect_bar_rahmen, Data.Frame_Border);
            spriteBatch.Draw(Data._Pixel, rect_bar_background, Color.Red);
            spriteBatch.Draw(Data._Pixel, rect_bar_aktuell, new Color(111, 166, 203));
            // The label is drawn from its SSet and Pos here, with the same _Font08 its centring
            // measured.
            spriteBatch.DrawString(Data._Font08, Anzeige_Count.SSet, Anzeige_Count.Pos, Color.White);
        }
    } // end Class Bar
}
