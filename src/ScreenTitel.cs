/*
 * Shows the title screen background with one quote, chosen at random from the localization.Zitat
 * resources and centered horizontally near the bottom. LoadContent uses reflection to gather every
 * readable non-public static string property of that resource class and reads each value in the
 * de-DE culture. It then picks one quote and measures it so Draw can center it.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Reflection;
using System.Globalization;
using System.Resources;

#endregion

namespace Space_Opera
{
    public class ScreenTitel
    {
        #region Variables
        //Bilder
        private Texture2D titel_background;
        //Vector2
        Vector2 Zitatpos;
        Vector2 ZitatSize;
        //strings
        private bool Zitat_true = true;
        private string Zitat_Ausgabe = "";
        //class'es
        // Durch reflection die ressource holen!
        Dictionary<string, string> ressourceValues = new Dictionary<string, string>();

        /// <summary>
        /// Quotes are read in German whatever the current UI culture is.
        /// </summary>
        CultureInfo ressourceCulture = new CultureInfo("de-DE");

        #endregion

        //Laden
        public void Initialize()
        {

        }
        public void LoadContent(ContentManager Content)
        {
            titel_background = Content.Load<Texture2D>("content/screens/titelscreen/startscreen");

            PropertyInfo[] myPropInfo = typeof(localization.Zitat).GetProperties(BindingFlags.NonPublic | BindingFlags.Static);

            foreach (PropertyInfo myPropInfoItem in myPropInfo)
            {
                // Only string properties are kept, so members like ResourceManager, which isn't a
                // string, are left out.
                if (myPropInfoItem.PropertyType == typeof(string) && myPropInfoItem.CanRead)
                {
                    ressourceValues[myPropInfoItem.Name] = localization.Zitat.ResourceManager.GetString(myPropInfoItem.Name, ressourceCulture);
                }
            }
             {
                Random rand = new Random();
                // Zitat_true makes the pick happen once per instance, even if LoadContent runs
                // again.
                if (Zitat_true == true)
                {
                    // Picks a number from 1 to Count inclusive, e.g. 1 to 10 for ten entries, and
                    // expects keys named String1 to StringN; a missing key throws.
                    int i = rand.Next(1, ressourceValues.Count + 1);
                    Zitat_Ausgabe = ressourceValues["String" + i];
                    Zitat_true = false;
                }
                
                ZitatWidth();
                // The anchor is the screen's horizontal center at y 600; Draw moves the text left
                // by half its measured width.
                Zitatpos.X = Game1.ScreenX / 2;
                Zitatpos.Y = 600;
            }
        }

        ////////////////////// U P D A T E ///////////////////////

        public void update(GameTime gametime)
        {

        }

        ///////////////////// F U N C T I O N ////////////////////
        private void ZitatWidth()
        {
            //Messen des Zitates: wegen breite
            Vector2 ZitatDim = Data._Font12.MeasureString( Zitat_Ausgabe );
            ZitatSize.X = Convert.ToInt32(ZitatDim.X);
        }

        //Malen
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(titel_background, new Rectangle(0, 0, Data.Screen_Width, Data.Screen_Height), Color.White);
            // For example, a 400 pixel wide quote with ScreenX 1280 starts at x 440.
            spriteBatch.DrawString(Data._Font12, Zitat_Ausgabe, new Vector2(Zitatpos.X - Convert.ToInt16(ZitatSize.X / 2), Zitatpos.Y), Color.White);
            spriteBatch.End();
        }
    }
}
