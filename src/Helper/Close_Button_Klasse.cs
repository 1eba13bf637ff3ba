using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace Space_Opera.Helper
{
    /// <summary>
    /// Close icon that shows its "on" image while the cursor is over it. Only the image changes
    /// here.
    /// </summary>
    public class Close_Button
    {
        public Texture2D CloseButton;
        public Rectangle CloseButton_Pos; // Buttonfläche

        Texture2D InActiv;
        Texture2D OnActiv;

        // Hilfklassen Mouse
        Maus mouse = new Maus();

        public Close_Button()
        {
        }

        public void Initial() // Startwert setzen
        {
            // Replaces the Maus, and only LoadContent loads the new one, so call Initial before
            // LoadContent.
            mouse = new Maus();
        }

        public void LoadContent(ContentManager content) //  Laden der Inhalte
        {
            // allg Class Object load Content
            mouse.LoadContent(content);

            // Anzeigen Button passend machen
            InActiv = content.Load<Texture2D>("content/gui/box/close_off");
            OnActiv = content.Load<Texture2D>("content/gui/box/close_on");
            // Lets Draw work before the first Update.
            CloseButton = InActiv;

            // Buttongröße ermittlen in der Handling
            CloseButton_Pos.X = 0;
            CloseButton_Pos.Y = 0;
            CloseButton_Pos.Width = InActiv.Width;
            CloseButton_Pos.Height = InActiv.Height;
        }

        public void Update(GameTime gametime) // Updaten des Contents
        {
            // Update für Mousebenutzung
            mouse.update(gametime);

            if (mouse.MouseCursor_rect.Intersects(CloseButton_Pos)) // prüft ob die MousePosition auf dem Button ist
            {
                CloseButton = OnActiv;  // wenn ja darf er die Grafik tauschen
            }
            else
            {
                CloseButton = InActiv;  // wenn nicht zeigt er wieder das normale an
            }

        }   // End Update

        public void Draw(SpriteBatch spritebatch) // Zeichnen vom Sprite
        {
            spritebatch.Draw(CloseButton, CloseButton_Pos,Color.White);
        }
    } // End Class
}
