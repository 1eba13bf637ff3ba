/*
 * Shows a debug screen that draws one munition-production window and the mouse cursor over it. The
 * game has to call LoadContent before Update and Draw, because the window's counts and textures
 * are set up there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Space_Opera
{
    public class ScreenDebug
    {
        private Maus mouse = new Maus();

        private Space_Opera.screens.RessVeredeln.Window_Munition W_Munition = new screens.RessVeredeln.Window_Munition();

        public ScreenDebug()
        {

        }

        public void Initial()
        {
        }

        public void LoadContent(ContentManager content)
        {
            mouse.LoadContent(content);
            W_Munition.Window_Size.Width = 350;
            W_Munition.Window_Size.Height = 200;
            // Slots 0 and 1 of the window's available counts come from the player's resource
            // entries 0 and 3; the window's Draw reads exactly these two slots.
            W_Munition.int_Ress_Umwandlung_Vor.Insert(0, Player.RessList[0]);
            W_Munition.int_Ress_Umwandlung_Vor.Insert(1, Player.RessList[3]);
            W_Munition.LoadContent(content);
        }

        public void Update(GameTime gametime)
        {
            mouse.update(gametime);

            W_Munition.Update(gametime);
        }

        public void Draw(SpriteBatch spritebatch)
        {
            spritebatch.Begin();
            spritebatch.End();

            W_Munition.Draw(spritebatch);

            // The mouse is drawn last so the cursor stays on top of the window.
            mouse.Draw(spritebatch);
        }

        }
    }
