using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Space_Opera
{
    /// <summary>
    /// Big button with centred Font08 text. Call LoadContent, then Update before each Draw.
    /// </summary>
    public class FontDim08//Der Schaltknopf
    {
        Texture2D Button;                //hier liegt die größe des Buttons drin, wichtig, weil sonst die systemfehler kommen
        public Rectangle rect_Button_Pos;       // Rect_Size für den Button (Klick klack)
        Vector2 verctor2_Pos_string;     // Position des Buttons
        public string string_Button = "";       // der Zettel der für's Porgrammm draufgedruckt wird
        Maus m = new Maus();                    // das Mousepointen bzw. der Maus

        public FontDim08()                    // welcher Buttontyp wird benutz 1 ist klein
        {
        }//end Button Klasse

        public void LoadContent(ContentManager content) //etwas neues geladen wird
        {
            m.LoadContent(content);                 //die Maus wird beim 1. mal geladen (Maus class)
            // Gives Draw a non-null texture before the first Update, since SpriteBatch.Draw throws
            // on a null texture.
            Button = Data._B_big[0];                //Button für spezialfälle<<das sonst ein errorlogeswarning kommt
        }//enbd LoadContent

        public void Update(GameTime gametime)       //Die Aktuallisierung, welche das Programm immer im schlaf macht (2mal die Sek)
        {
            m.update(gametime);                 //.. bzw. Maus aktuallisierung nachsehen

            // bestimmung Buttongröße // weil die bilder diagonal nicht übereinander liegen
            rect_Button_Pos.Width = Data._B_big[0].Width;
            rect_Button_Pos.Height = Data._B_big[0].Height;

            if (m.MouseCursor_rect.Intersects(rect_Button_Pos)) //den Button bei MouseOver aktivieren
            {
                Button = Data._B_big[1];  // hier beim Aktiven Button wird der rote genommen
            }
            else
            {
                Button = Data._B_big[0];  // hier beim INAktiven Button wird der weisse genommen
            }
            // Until the first Update the text position stays at (0,0).
            MessungSchrift();

        }//end Update

        //hier bekommt die Schrift ihre Postion so das sie immer
        //in der Mitte des Button untergebracht wird
        public void Draw(SpriteBatch spritebatch)//hier wird alles Gemalt
        {
            spritebatch.Draw(Button, rect_Button_Pos, Color.White);

            spritebatch.DrawString(Data._Font08, string_Button, verctor2_Pos_string, Color.White);
        }//end Draw

        void MessungSchrift()
        {
            // für die Buttons: Messen was der String sich mit der Schrift So all aufwirft
            Vector2 Str_Pos_befor = Data._Font08.MeasureString(string_Button);

            // wird in int umgewandelt (wegen den kommastellen)
            Vector2 Str_Pos_after;
            Str_Pos_after.X = Convert.ToInt32(Str_Pos_befor.X);
            Str_Pos_after.Y = Convert.ToInt32(Str_Pos_befor.Y);
            // hier wird der String (string_Button)
            //in der position (verctor2_Pos_string) mittig auf das
            //Button (rect_Button_Pos) gesetzt;
            verctor2_Pos_string.X = rect_Button_Pos.X + Convert.ToInt32((Data._B_big[0].Width / 2) - (Str_Pos_after.X / 2));
            verctor2_Pos_string.Y = rect_Button_Pos.Y + Convert.ToInt32((Data._B_big[0].Height / 2) - (Str_Pos_after.Y / 2));

        }
    }//end Button Class
}
