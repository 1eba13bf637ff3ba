/*
 * Draws a one-line hint box offset from the mouse. The owner's Update clears the text, and the
 * owner sets txt and txtPos again afterwards when a hint applies. SpriteBatch then draws the box
 * in its own Begin/End pair, or draws nothing while the text is empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
    /// <summary>
    /// Hilfetext neben dem Mauszeiger; der Aufrufer setzt txt und txtPos in jedem Update neu
    /// </summary>
    public class HelpText
    {
        public string txt = "";
        public Vector2 txtPos;

        private Texture2D pic_Hintergrund;
        private Rectangle rect_Hintergrund;
        private int Abstand = 15;   // Abstand zum Mauszeiger

        public HelpText()
        {
        }

        public void LoadContent(ContentManager content)
        {
            pic_Hintergrund = Data._Pixel;
        }

        public void Update(GameTime gametime)
        {
            // ohne neuen Text bleibt der Hilfetext leer
            txt = "";
        }

        public void SpriteBatch(SpriteBatch spritebatch)
        {
            if (txt == "")
            {
                return;
            }

            Vector2 txt_Dim = Data._Font10.MeasureString(txt);
            // Example: text measuring 100×14 with txtPos (200, 300) gives a box at (215, 315), 106
            // wide and 18 high, with the text drawn at (218, 317).
            rect_Hintergrund.X = (int)txtPos.X + Abstand;
            rect_Hintergrund.Y = (int)txtPos.Y + Abstand;
            rect_Hintergrund.Width = (int)txt_Dim.X + 6;
            rect_Hintergrund.Height = (int)txt_Dim.Y + 4;

            spritebatch.Begin();
            spritebatch.Draw(pic_Hintergrund, rect_Hintergrund, Data.Frame_Inner);
            spritebatch.DrawString(Data._Font10, txt, new Vector2(rect_Hintergrund.X + 3, rect_Hintergrund.Y + 2), Color.White);
            spritebatch.End();
        }
    }
}
