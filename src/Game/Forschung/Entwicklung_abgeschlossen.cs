/*
 * Draws a one-pixel outline, 610 wide and 655 tall, at X 655, below the first Data._B_big texture
 * plus 35 pixels of margin. LoadContent computes the four edges once, and Draw renders them with
 * the shared pixel texture in its own Begin/End pair.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Space_Opera;

namespace Space_Opera.Game.Forschung
{
    class Entwicklung_abgeschlossen
    {
        Rectangle Entwicklung_Rahmen_Oben;
        Rectangle Entwicklung_Rahmen_Links;
        Rectangle Entwicklung_Rahmen_Rechts;
        Rectangle Entwicklung_Rahmen_Unten;

        public Entwicklung_abgeschlossen()
        {
        }
        public void Initial()
        {
        }
        /// <summary>
        /// Requires Data._B_big to be filled first. If that texture is 40 high, the top edge sits
        /// at Y 75 and the bottom edge at 730. The right edge at X 1265 lies one pixel past the top
        /// edge's last pixel.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            Entwicklung_Rahmen_Oben.X = 655;
            Entwicklung_Rahmen_Oben.Y = 25+Data._B_big[0].Height+10;
            Entwicklung_Rahmen_Oben.Width = 610;
            Entwicklung_Rahmen_Oben.Height = 1;

            Entwicklung_Rahmen_Links.X = Entwicklung_Rahmen_Oben.X;
            Entwicklung_Rahmen_Links.Y = Entwicklung_Rahmen_Oben.Y;
            Entwicklung_Rahmen_Links.Width = 1;
            Entwicklung_Rahmen_Links.Height = 655;

            Entwicklung_Rahmen_Rechts.X = Entwicklung_Rahmen_Oben.X + Entwicklung_Rahmen_Oben.Width;
            Entwicklung_Rahmen_Rechts.Y = Entwicklung_Rahmen_Oben.Y;
            Entwicklung_Rahmen_Rechts.Width = 1;
            Entwicklung_Rahmen_Rechts.Height = Entwicklung_Rahmen_Links.Height;

            Entwicklung_Rahmen_Unten.X = Entwicklung_Rahmen_Oben.X;
            Entwicklung_Rahmen_Unten.Y = Entwicklung_Rahmen_Oben.Y + Entwicklung_Rahmen_Links.Height;
            Entwicklung_Rahmen_Unten.Width = Entwicklung_Rahmen_Oben.Width;
            Entwicklung_Rahmen_Unten.Height = 1;
        }
        public void Update(GameTime gametime)
        {

        }
        /// <summary>
        /// Opens its own batch, so it must not be called while another Begin on the same
        /// SpriteBatch is active.
        /// </summary>
        public void Draw(SpriteBatch spritebatch)
        {
            spritebatch.Begin();
            spritebatch.Draw(Data._Pixel, Entwicklung_Rahmen_Oben, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Entwicklung_Rahmen_Links, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Entwicklung_Rahmen_Rechts, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Entwicklung_Rahmen_Unten, Data.Frame_Border);
            spritebatch.End();
        }
    }
}
