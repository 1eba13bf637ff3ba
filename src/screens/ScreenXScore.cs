/*
 * Credits screen that shows a logo at half its image size, centered on the screen, with a gray
 * caption above it. LoadContent must run before Draw, since it loads the texture and computes the
 * rectangle.
 */
#region using

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Space_Opera.screens
{
    class ScreenXScore
    {
        #region Variablen

        Texture2D XScore_Logo;
        Rectangle rect_XScore_Logo;

        //rest
        MouseState mStateOld;

        #endregion
        #region Constructor
        public ScreenXScore()
        {

        }
        #endregion
        #region Classen

        #region Initial
        /////////////////// I N I T I A L /////////////////////////
        public void Initial()
        {

        }
        #endregion

        #region Load Content
        /////////////////// L O A D   C O N T E N T //////////////////
        public void LoadContent(ContentManager content)
        {
            XScore_Logo = content.Load<Texture2D>("content\\screens\\xscoreScreen\\X Score FINAL");
            // Half-size logo: a 600 by 400 image becomes 300 by 200, and with half-screen values
            // of 640 and 360 it starts at 490, 260.
            rect_XScore_Logo.Width = XScore_Logo.Width/2;
            rect_XScore_Logo.Height = XScore_Logo.Height/2;
            rect_XScore_Logo.X = Data.Screen_Width_half - rect_XScore_Logo.Width / 2;
            rect_XScore_Logo.Y = Data.Screen_Height_half - rect_XScore_Logo.Height / 2;
        }
        #endregion

        #region Update
        /////////////////// U P  D A T E //////////////////////
        public void Update(GameTime gametime)
        {
        }
        #endregion

        #region Draw
        //////////////////// D R A W /////////////////////
        public void Draw(SpriteBatch spritebatch)
        {
            spritebatch.Begin();

            // The caption is aligned with the logo's left edge, 20 pixels above its top.
            spritebatch.DrawString(Data._Font12, "Space Opera Music by:", 
                new Vector2(rect_XScore_Logo.X, rect_XScore_Logo.Top-20), Color.Gray);
            spritebatch.Draw(XScore_Logo, rect_XScore_Logo, Color.White);

            spritebatch.End();
        }
        #endregion
        #endregion
    }
}
