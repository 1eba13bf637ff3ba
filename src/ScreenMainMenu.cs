/*
 * Builds and runs the main menu: five localized buttons stacked on the left, a Forum button next
 * to the third one, a help text that follows the cursor on hover, and a full-screen background.
 * LoadContent creates the button and help-text lists, so it must run before update or Draw, which
 * index into them. Each update refreshes the mouse, places the Forum button, updates every item
 * and decides whether help text shows. Draw renders the menu in one sprite batch, then draws the
 * help texts after that batch ends.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Space_Opera
{
    class ScreenMainMenu
    {
        #region Variable

        private Texture2D mainmenu_background;

        /// <summary>
        /// Filled only by LoadContent; each call adds MenuPunkte_Anzahl more items, but labels go
        /// only to the first five.
        /// </summary>
        public List<FontDim12> MenuPunkte = new List<FontDim12>();
        private List<HelpText> MenuPunkte_Helptext = new List<HelpText>();

        /// <summary>
        /// Number of menu items, and also of help texts; both are created in LoadContent.
        /// </summary>
        int MenuPunkte_Anzahl = 5;
        bool Helptext_Visible;
        Vector2 vector2_MenuPunkte;

        public FontDim12 Button_Forum = new FontDim12();

        string ver_string;

        Maus maus = new Maus();
        System.Version tes = new System.Version();
        #endregion

        #region Methode
        public void Initialize()
        {

        }
        public void LoadContent(ContentManager Content)
        {
            mainmenu_background = Content.Load<Texture2D>("content/Screens/mainmenuscreen/mainmenuscreen");

                       
            maus.LoadContent(Content);

            // Items start at (100, 200) and step down 75 pixels each: Y 200, 275, 350, 425, 500.
            vector2_MenuPunkte.X = 100;
            vector2_MenuPunkte.Y = 200;

            for (int i = 0; i < MenuPunkte_Anzahl; i++)
            {
                MenuPunkte.Add(new FontDim12());
                MenuPunkte[i].LoadContent(Content);
                MenuPunkte[i].B_Rect.X = (int)vector2_MenuPunkte.X;
                MenuPunkte[i].B_Rect.Y = (int)vector2_MenuPunkte.Y + ( 75 * i);
            }

            MenuPunkte[0].SSet = localization.language.String001;
            MenuPunkte[1].SSet = localization.language.String002;
            MenuPunkte[2].SSet = localization.language.String005;
            MenuPunkte[3].SSet = localization.language.String032;
            MenuPunkte[4].SSet = localization.language.String004;


            Button_Forum.LoadContent(Content);
            Button_Forum.SSet = "Forum";


            for (int i = 0; i < MenuPunkte_Anzahl; i++)
            {
                MenuPunkte_Helptext.Add(new HelpText());
                MenuPunkte_Helptext[i].LoadContent(Content);
            }

            // The third item is drawn greyed.
            MenuPunkte[2].Button_Grey = true;
        }
        public void update(GameTime gametime)
        {

            maus.update(gametime);

            Button_Forum.Update(gametime);
            // Recalculated every frame from item 2: 10 pixels to the right of it and aligned with
            // its top.
            Button_Forum.B_Rect.X = MenuPunkte[2].B_Rect.Right + 10;
            Button_Forum.B_Rect.Y = MenuPunkte[2].B_Rect.Top;

            for (int i = 0; i < MenuPunkte.Count; i++)
            {
                MenuPunkte[i].Update(gametime);
            }

            for (int i = 0; i < MenuPunkte_Helptext.Count; i++)
            {
                MenuPunkte_Helptext[i].Update(gametime);
                // Every help text is moved to the cursor rectangle's top-left corner each frame.
                MenuPunkte_Helptext[i].txtPos.X = maus.MouseCursor_rect.X;
                MenuPunkte_Helptext[i].txtPos.Y = maus.MouseCursor_rect.Y;

                // The hover test gives the same result on every pass, so Helptext_Visible ends
                // with the last pass's outcome; hovering item 3 or no item hides the help text.
                if (maus.MouseCursor_rect.Intersects(MenuPunkte[0].B_Rect))
                {
                    MenuPunkte_Helptext[0].txt = localization.Helptextressource.String1;
                    Helptext_Visible = true;
                }
                else if (maus.MouseCursor_rect.Intersects(MenuPunkte[1].B_Rect))
                {
                    MenuPunkte_Helptext[1].txt = localization.Helptextressource.String2;
                    Helptext_Visible = true;
                }
                else if (maus.MouseCursor_rect.Intersects(MenuPunkte[2].B_Rect))
                {
                    MenuPunkte_Helptext[2].txt = localization.Helptextressource.String3;
                    Helptext_Visible = true;
                }
                else if (maus.MouseCursor_rect.Intersects(MenuPunkte[4].B_Rect))
                {
                    MenuPunkte_Helptext[4].txt = localization.Helptextressource.String4;
                    Helptext_Visible = true;
                }
                else
                {
                    Helptext_Visible = false;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
    
            spriteBatch.Begin();
            // The background fills Data.Screen_Width by Data.Screen_Height.
            spriteBatch.Draw(mainmenu_background, new Rectangle(0, 0, Data.Screen_Width, Data.Screen_Height), Color.White);
            for (int i = 0; i < MenuPunkte.Count; i++)
            {
                MenuPunkte[i].Draw(spriteBatch);
            }
            Button_Forum.Draw(spriteBatch);

            spriteBatch.DrawString(Data._Font08, "Ver.: 0.6.1", new Vector2(10, 780), Color.White);

            spriteBatch.End();
            
            // Drawn after End, outside the menu batch. When visible, every help text is drawn,
            // each with the text last assigned to it.
            if (Helptext_Visible)
            {
                for (int i = 0; i < MenuPunkte_Helptext.Count; i++)
                {
                    MenuPunkte_Helptext[i].SpriteBatch(spriteBatch);
                }
            }
        }
        #endregion


    }
}
