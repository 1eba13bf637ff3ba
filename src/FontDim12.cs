using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Space_Opera
{
    /// <summary>
    /// Big button with Font12 text and a grey option. It has the same order rules as
    /// FontDim10_small: Data.ContentLoad, then LoadContent, then Update before Draw.
    /// </summary>
    public class FontDim12
    {
        public Texture2D Button;                //hier liegt die größe des Buttons drin, wichtig, weil sonst die systemfehler kommen
        public Rectangle B_Rect;                // Rect_Size für den Button (Klick klack)
        public Vector2 Pos;                // Position des Buttons
        public bool Button_Grey = false;        // Grau - Optik des Button hinzufügen

        public string SSet = "";            // der Zettel der für's Porgrammm draufgedruckt wird
        Maus m = new Maus();                    // das Mousepointen bzw. der Maus

        public FontDim12()                    // welcher Buttontyp wird benutz 1 ist klein
        {
        }//end Button Klasse

        public void LoadContent(ContentManager content) //etwas neues geladen wird
        {
            m.LoadContent(content);                 //die Maus wird beim 1. mal geladen (Maus class)
            
            // Gives Draw a non-null texture before the first Update.
            Button = Data._B_big[0];                //Button für spezialfälle<<das sonst ein errorlogeswarning kommt
        }//enbd LoadContent

        public void Update(GameTime gametime)       //Die Aktuallisierung, welche das Programm immer im schlaf macht (2mal die Sek)
        {
            m.update(gametime);                 //.. bzw. Maus aktuallisierung nachsehen

            // bestimmung Buttongröße // weil die bilder diagonal nicht übereinander liegen
            B_Rect.Width = Data._B_big[0].Width;
            B_Rect.Height = Data._B_big[0].Height;

            // Grey wins over hover, so a grey button never turns red.
            if (Button_Grey)
            {
                Button = Data._B_big[2];  // hier beim Widergablebutton
            }
            else if (m.MouseCursor_rect.Intersects(B_Rect)) //den Button bei MouseOver aktivieren
            {
                Button = Data._B_big[1];  // hier beim Aktiven Button wird der rote genommen
            }
            else
            {
                Button = Data._B_big[0];  // hier beim INAktiven Button wird der weisse genommen
            }
            MessungSchrift();

        }//end Update

        void MessungSchrift()
        {
            // für die Buttons: Messen was der String sich mit der Schrift So all aufwirft
            Vector2 Str_Pos_befor = Data._Font12.MeasureString(SSet);

            // wird in int umgewandelt (wegen den kommastellen)
            Vector2 Str_Pos_after;
            Str_Pos_after.X = Convert.ToInt32(Str_Pos_befor.X);
            Str_Pos_after.Y = Convert.ToInt32(Str_Pos_befor.Y);
            // hier wird der String (SSet)
            //in der position (Pos) mittig auf das
            //Button (B_Rect) gesetzt;
            Pos.X = B_Rect.X + Convert.ToInt32((Data._B_big[0].Width / 2) - (Str_Pos_after.X / 2));
            Pos.Y = B_Rect.Y + Convert.ToInt32((Data._B_big[0].Height / 2) - (Str_Pos_after.Y / 2));

        }
        public void Draw(SpriteBatch spritebatch)
        {
                spritebatch.Draw(Button, B_Rect, Color.White);

                spritebatch.DrawString(Data._Font12, SSet, Pos, Color.White);
        }
    }//end Button Class
}
