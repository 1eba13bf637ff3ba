using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Space_Opera
{
    /// <summary>
    /// Like FontDim08 but it keeps the caller's size: B_Rect needs Width and Height from the
    /// caller, and the text is centred on that size. It has no Draw, so the caller draws Button and
    /// SSet at Pos.
    /// </summary>
    public class FontDim08_Frei
    {
        /// <summary>
        /// Stays null until the first Update, because LoadContent doesn't set it.
        /// </summary>
        public Texture2D Button;                //hier liegt die größe des Buttons drin, wichtig, weil sonst die systemfehler kommen
        public Rectangle B_Rect;                // Rect_Size für den Button (Klick klack)
        public Vector2 Pos;                // Position des Buttons
        Maus m = new Maus();                    // das Mousepointen bzw. der Maus

        public string SSet = "";            // der Zettel der für's Porgrammm draufgedruckt wird

        public FontDim08_Frei()                    // welcher Buttontyp wird benutz 1 ist klein
        {
        }//end Button Klasse

        public void LoadContent(ContentManager content) //etwas neues geladen wird
        {
            m.LoadContent(content);                 //die Maus wird beim 1. mal geladen (Maus class)
        }//enbd LoadContent

        public void Update(GameTime gametime)       //Die Aktuallisierung, welche das Programm immer im schlaf macht (2mal die Sek)
        {
            m.update(gametime);                 //.. bzw. Maus aktuallisierung nachsehen

            if (m.MouseCursor_rect.Intersects(B_Rect)) //den Button bei MouseOver aktivieren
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
            Vector2 Str_Pos_befor = Data._Font08.MeasureString(SSet);

            // wird in int umgewandelt (wegen den kommastellen)
            Vector2 Str_Pos_after;
            Str_Pos_after.X = Convert.ToInt32(Str_Pos_befor.X);
            Str_Pos_after.Y = Convert.ToInt32(Str_Pos_befor.Y);
            // hier wird der String (SSet)
            //in der position (Pos) mittig auf das
            //Button (B_Rect) gesetzt;
            Pos.X = B_Rect.X + Convert.ToInt32((B_Rect.Width / 2) - (Str_Pos_after.X / 2));
            Pos.Y = B_Rect.Y + Convert.ToInt32((B_Rect.Height / 2) - (Str_Pos_after.Y / 2));
        }
    }
}
