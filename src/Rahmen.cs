/*
 * Draws a bordered panel from Window_Size. Update derives four 2-pixel border strips and the inner
 * area, and Draw paints them with one pixel texture into a SpriteBatch the caller has already
 * begun. Update must run after each change to Window_Size, or Draw uses the old rectangles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
    /// <summary>
    /// Rahmen mit Umrandung und Innenfläche; wird im offenen SpriteBatch des Aufrufers gezeichnet
    /// </summary>
    public class Rahmen
    {
        public Rectangle Window_Size;
        private Rectangle Window_Size_Inner;

        private Texture2D pic_Frame;

        private Rectangle Frame_oben;
        private Rectangle Frame_rechts;
        private Rectangle Frame_unten;
        private Rectangle Frame_links;

        private int Frame_Size = 2;

        public Rahmen()
        {
        }

        public void LoadContent(ContentManager content)
        {
            pic_Frame = Data._Pixel;
        }

        public void Update(GameTime gametime)
        {
            // Rahmen (außen)
            Frame_oben = new Rectangle(Window_Size.X, Window_Size.Y, Window_Size.Width, Frame_Size);
            // The right and bottom strips start Frame_Size before Right and Bottom so they stay
            // inside Window_Size. Example: Window_Size (100, 50, 200, 80) gives top (100, 50, 200,
            // 2), right (298, 50, 2, 80), bottom (100, 128, 200, 2), left (100, 50, 2, 80) and
            // inner (102, 52, 196, 76).
            Frame_rechts = new Rectangle(Window_Size.Right - Frame_Size, Window_Size.Y, Frame_Size, Window_Size.Height);
            Frame_unten = new Rectangle(Window_Size.X, Window_Size.Bottom - Frame_Size, Window_Size.Width, Frame_Size);
            Frame_links = new Rectangle(Window_Size.X, Window_Size.Y, Frame_Size, Window_Size.Height);

            // Fenster (innen)
            Window_Size_Inner = new Rectangle(Window_Size.X + Frame_Size, Window_Size.Y + Frame_Size, Window_Size.Width - (Frame_Size * 2), Window_Size.Height - (Frame_Size * 2));
        }

        public void Draw(SpriteBatch spritebatch)
        {
            // Umrandung
            spritebatch.Draw(pic_Frame, Frame_oben, Data.Frame_Border);
            spritebatch.Draw(pic_Frame, Frame_rechts, Data.Frame_Border);
            spritebatch.Draw(pic_Frame, Frame_unten, Data.Frame_Border);
            spritebatch.Draw(pic_Frame, Frame_links, Data.Frame_Border);

            // Fensterinneres
            spritebatch.Draw(pic_Frame, Window_Size_Inner, Data.Frame_Inner);
        }
    }
}
