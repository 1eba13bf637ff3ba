/*
 * Draws a button from one of three textures with a label centered on it. Update refreshes a Maus
 * instance, sizes the button rectangle from the first texture, picks the texture by state and
 * recomputes the label position. Draw uses those stored values, so LoadContent must run before the
 * first Update, and Update must run after any change to the label or position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
	/// <summary>
	/// Font und Buttons mit der Richtigen Dimension berechnen
	/// </summary>
public class FontDim10
	{
		//Variablen
        public Texture2D Button;
        /// <summary>
        /// Only Width and Height are set in Update; X and Y must be set by the caller before
        /// Update.
        /// </summary>
        public Rectangle rect_Button_Pos;
        public Vector2 verctor2_Pos_string;
        public bool Button_Grey = false;
        public string string_Button = "";

        Maus m = new Maus();

		public FontDim10()
		{

		}

		public void LoadContent(ContentManager content)
		{
			m.LoadContent (content);
            Button = Data._B_big[0];
		}

		public void Update(GameTime gametime)
		{
			m.update (gametime);

            rect_Button_Pos.Width = Data._B_big[0].Width;
            rect_Button_Pos.Height = Data._B_big[0].Height;

            #region mouse Abfrage Button normal, mouseover,Greyd
            // Grey takes precedence over hover, so a greyed button never shows the hover texture.
            if (this.Button_Grey == true)
            {
                Button = Data._B_big[2];
            }
            else if (m.MouseCursor_rect.Intersects(this.rect_Button_Pos))
            {
            	Button = Data._B_big[1];
            }
            else
            {
            	Button = Data._B_big[0];
            }
            #endregion

            #region Button und Schriftposition und Schriftgröße ermitteln
			this.MessungSchrift();
            #endregion
        }
        
        #region Funktion
        private void MessungSchrift()
        {
            Vector2 FontPos = Data._Font10.MeasureString(string_Button);
            	Vector2 FontOrigin;
            	FontOrigin.X = Convert.ToInt32(FontPos.X);
            	FontOrigin.Y = Convert.ToInt32(FontPos.Y);
            // Centers the text: with a button 200 wide and a label 60 wide, X = rect.X + 100 - 30
            // = rect.X + 70; the same rule gives Y.
            verctor2_Pos_string.X = rect_Button_Pos.X + Convert.ToInt32((Data._B_big[0].Width / 2 ) - (FontOrigin.X / 2));
            verctor2_Pos_string.Y = rect_Button_Pos.Y + Convert.ToInt32((Data._B_big[0].Height / 2) - (FontOrigin.Y / 2));	 	
        }
        #endregion

        /// <summary>
        /// Draws into an already begun batch; it neither begins nor ends it.
        /// </summary>
        public void Draw(SpriteBatch spritebatch)
		{
            spritebatch.Draw(this.Button, this.rect_Button_Pos, Color.White);
            spritebatch.DrawString(Data._Font10, this.string_Button, this.verctor2_Pos_string, Color.White);
		}
	}
}
