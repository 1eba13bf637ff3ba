using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Space_Opera.Helper
{
    class Checkbox
    {
        // Graifik der CheckBox
        Texture2D Pic_Checkbox;
        Texture2D True;
        Texture2D False;
        public bool Bool_Checkbox;

        // Rect_Size für die CheckBox
        public Rectangle Rect_Checkbox; // Buttonfläche der Checkbox

        // Veriablen für den Maus eingriff
        MouseState mStateOld;
        Rectangle MRect;

        public Checkbox()
        {

        }

        /// <summary>
        /// The 1x1 rectangle stands for the mouse pointer in the hit test.
        /// </summary>
        public void Initial()
        {
            MRect.Width = 1;
            MRect.Height = 1;
        }

        public void LoadContent(ContentManager content)
        {
            True = content.Load<Texture2D>("content\\gui\\box\\true");
            False = content.Load<Texture2D>("content\\gui\\box\\false");
            Pic_Checkbox = False; // weil es aus ist

            // Only the size comes from the texture; the caller sets the position in Rect_Checkbox.
            Rect_Checkbox.Width = True.Width;
            Rect_Checkbox.Height = True.Height;
        }

        public void Update(GameTime gametime)
        {
            MouseState _Mstate = Mouse.GetState();
            MRect.X = _Mstate.X;
            MRect.Y = _Mstate.Y;

            // Anzeigen der im Update geänderten Grafik
            if (Bool_Checkbox)  // Checkbox ist Aktiv -> Button soll True Anzeigen
            {
                Pic_Checkbox = True;
            }
            else                // Checkbox ist inaktiv -> Button soll False Anzeigen
            {
                Pic_Checkbox = False;
            }

            // Bool_Checkbox auf true setzen bei -> wenn links auf den Button geklickt wird
            if (_Mstate.LeftButton == ButtonState.Pressed
                && MRect.Intersects(Rect_Checkbox)
                && mStateOld.LeftButton != _Mstate.LeftButton
                && Bool_Checkbox == false)
            {
                Bool_Checkbox = true;   // geht auf True
            }

            // sonst Bool_Checkbox auf false setzen
            else if (_Mstate.LeftButton == ButtonState.Pressed
                && MRect.Intersects(Rect_Checkbox)
                && mStateOld.LeftButton != _Mstate.LeftButton
                && Bool_Checkbox == true)
            {
                Bool_Checkbox = false;   // geht auf false
            }
            // Stored every frame, even off the box, so a press started elsewhere and dragged onto
            // the box does not toggle.
            mStateOld = _Mstate;
        }

        public void Draw(SpriteBatch spritebatch)
        {
            spritebatch.Draw(Pic_Checkbox, Rect_Checkbox, Color.White);
        }

        // Set für andere Klassen
        // CheckBox auf True stellen
        public void Checkbox_True()
        {
            Bool_Checkbox = true;
        }

        // CheckBox auf False stellen
        public void Checkbox_False()
        {
            Bool_Checkbox = false;
        }
    }
}
