/*
 * Holds, lays out and draws the three open basic research entries (Logistik, Legierung, Balistik)
 * as Win_Forschung windows in a framed, clipped panel at X 15. The constructor fixes the entries
 * and their maximum levels by index. LoadContent sets sizes, research values and texts, and
 * Forschungen_Möglich marks any entry whose level has reached its maximum as no longer possible.
 * Update applies levels from a loaded save once, stacks the windows 10 pixels apart and computes
 * the scroll bounds on its first call. Draw paints the frame first and then the clipped windows.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Space_Opera.screens.Game;
using Space_Opera.localization;

namespace Space_Opera.Game.Forschung
{
    class Grundlagen_offen
    {
        #region var

        // Hilfsbox offen fenster
        int Forschungsfenster_Abstand = 10;

        //klasse Fenster
        Win_Forschung Forschung_Logistik = new Win_Forschung();
        Win_Forschung Forschung_Legierung = new Win_Forschung();
        Win_Forschung Forschung_Balistik = new Win_Forschung();
        /// <summary>
        /// Index order matters: LoadContent, Forschungen_Möglich and the save loading all address
        /// entries by position, and that position must match the max-level list.
        /// </summary>
        public List<Win_Forschung> Liste_Grundlagenforschungen = new List<Win_Forschung>();

        //grundlagenforschung ausgabebereich
        public int Grundlagen_Punkt_Oben;
        /// <summary>
        /// Set once by Berrechnung_Scrollpunkte to the total height of the stacked windows, not to
        /// an absolute Y.
        /// </summary>
        public int Grundlagen_Punkt_Unten;
        /// <summary>
        /// Clip rectangle for the windows, applied to the device in Draw.
        /// </summary>
        public Rectangle rect_Grundlagen_Forschung_Scissor;

        // maximale Forschungs Level
        public List<int> List_Forschungen_Max_Level = new List<int>();

        Rectangle rect_Grundlagen_Forschung_Abgeschlossen_Scissor;

        // Forschungen rahmen
        Rectangle Forschungen_Rahmen_Oben;
        Rectangle Forschungen_Rahmen_Links;
        Rectangle Forschungen_Rahmen_Rechts;
        Rectangle Forschungen_Rahmen_Unten;

        /// <summary>
        /// Top-left of the first window. Update places every window relative to it.
        /// </summary>
        public Vector2 pos_Forschungs_Screens;

        /// <summary>
        /// Copied to Data.Forschung_aktiv_save on every Update.
        /// </summary>
        bool bool_Forschung_Aktiv = false;
        public int int_aktive_Grundlagenforschung = 0;
        int int_aktive_Grundlagenforschung_Level = 0;

        /// <summary>
        /// Lets Berrechnung_Scrollpunkte compute the bounds only once. After the first Update it is
        /// false and the bounds stay fixed.
        /// </summary>
        bool bool_GrundOffen_Höhe = true;
        int Dummy = 0;
        #endregion
        /// <summary>
        /// Index i of the max-level list belongs to entry i. Logistik and Legierung may reach level
        /// 1, while Balistik has a maximum of 0, so Forschungen_Möglich switches it off at any
        /// level of 0 or more.
        /// </summary>
        public Grundlagen_offen()
        {

            Liste_Grundlagenforschungen.Add(Forschung_Logistik = new Win_Forschung());
            Liste_Grundlagenforschungen.Add(Forschung_Legierung = new Win_Forschung());
            Liste_Grundlagenforschungen.Add(Forschung_Balistik = new Win_Forschung());
            List_Forschungen_Max_Level.Add(1);
            List_Forschungen_Max_Level.Add(1);
            List_Forschungen_Max_Level.Add(0);


        }

        public void Initial() { }
        /// <summary>
        /// Expects the three entries from the constructor, because texts and pictures are assigned
        /// directly to indices 0 to 2.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            #region Grundlagen Forschung Neu

            //grundlagen forschungs anzeige
            pos_Forschungs_Screens.X = 20;
            pos_Forschungs_Screens.Y = 90;

             
            Forschungen_Rahmen_Oben.X = 15;
            // Same frame geometry as the panel of completed research, only at X 15 instead of 655.
            Forschungen_Rahmen_Oben.Y = (25 + Data._B_big[0].Height) + 10;
            Forschungen_Rahmen_Oben.Width = 610;
            Forschungen_Rahmen_Oben.Height = 1;

            Forschungen_Rahmen_Links.X = Forschungen_Rahmen_Oben.X;
            Forschungen_Rahmen_Links.Y = Forschungen_Rahmen_Oben.Y ;
            Forschungen_Rahmen_Links.Width = 1;
            Forschungen_Rahmen_Links.Height = 655;

            Forschungen_Rahmen_Rechts.X = Forschungen_Rahmen_Oben.X + Forschungen_Rahmen_Oben.Width;
            Forschungen_Rahmen_Rechts.Y = Forschungen_Rahmen_Oben.Y;
            Forschungen_Rahmen_Rechts.Width = 1;
            Forschungen_Rahmen_Rechts.Height = Forschungen_Rahmen_Links.Height;

            Forschungen_Rahmen_Unten.X = Forschungen_Rahmen_Oben.X;
            Forschungen_Rahmen_Unten.Y = Forschungen_Rahmen_Oben.Y + Forschungen_Rahmen_Links.Height;
            Forschungen_Rahmen_Unten.Width = Forschungen_Rahmen_Oben.Width;
            Forschungen_Rahmen_Unten.Height = 1;

            //grundlagenforschung ausgabebereich
            rect_Grundlagen_Forschung_Scissor.X = 20;
            rect_Grundlagen_Forschung_Scissor.Y = 85;
            rect_Grundlagen_Forschung_Scissor.Width = 600;
            rect_Grundlagen_Forschung_Scissor.Height = 655;

            // For each entry, the 600 by 150 window, base research points of 1000 and Max_timer of
            // 10000 are set before Berechnung_Forschungspunkte and ForschungsDauer are called. Its
            // content is loaded after that.
            for (int i = 0; i < Liste_Grundlagenforschungen.Count; i++)
            {
                //var
                Liste_Grundlagenforschungen[i].Fenster_Größe.Width = 600;
                Liste_Grundlagenforschungen[i].Fenster_Größe.Height = 150;

                Liste_Grundlagenforschungen[i].num_FP_Basis = 1000;
                Liste_Grundlagenforschungen[i].Max_timer = 10000;

                Liste_Grundlagenforschungen[i].Berechnung_Forschungspunkte();
                Liste_Grundlagenforschungen[i].ForschungsDauer();
                //bilder,schrift laden
                Liste_Grundlagenforschungen[i].LoadContent(content);
            }

            Liste_Grundlagenforschungen[0].Titel = language.Forschung001;
            Liste_Grundlagenforschungen[0].Beschreibung = language.Forschung002;
            Liste_Grundlagenforschungen[0].pic_Forschung = content.Load<Texture2D>("content/module/forschung/forschung/logistik");

            Liste_Grundlagenforschungen[1].Titel = language.Forschung003;
            Liste_Grundlagenforschungen[1].Beschreibung = language.Forschung004;
            Liste_Grundlagenforschungen[1].pic_Forschung = content.Load<Texture2D>("content/module/forschung/forschung/legierung");

            Liste_Grundlagenforschungen[2].Titel = language.Forschung005;
            Liste_Grundlagenforschungen[2].Beschreibung = language.Forschung006;
            Liste_Grundlagenforschungen[2].pic_Forschung = content.Load<Texture2D>("content/module/forschung/forschung/balistik");

            // Publishes the entry count (3) through Data.
            Data.Grundlagen_Forschungs_Count_save = Liste_Grundlagenforschungen.Count;

            #endregion
            // Evaluates which research is possible with the levels present right after content
            // loading.
            Forschungen_Möglich();
        }
        
        public void Update(GameTime gametime)
        {

            #region Grundlagen  Forschungen offen

            //startfunktion zum setzen der Werte Level
            if (ScreenLoad.bool_load_true == true)
            {
                // Copies saved levels only for the count the save reports; a count above the
                // number of entries would index past the list. Forschungen_Möglich then
                // re-evaluates with those levels, and clearing the flag stops this from repeating
                // every frame.
                for (int i = 0; i < ScreenLoad.Grundlagen_Forschung_Anzahl; i++)
                {
                    Liste_Grundlagenforschungen[i].num_Forschungs_lvl = ScreenLoad.Grundlagen_ForschungLevel[i];
                }
                Forschungen_Möglich();
                ScreenLoad.bool_load_true = false;
            }

            //berechung der größeneinteilung
            //aktuelle größe der Fenster
            for (int i = 0; i < Liste_Grundlagenforschungen.Count; i++)
            {
                //forschungsupdaten aktualisieren
                Liste_Grundlagenforschungen[i].Update(gametime);

                Liste_Grundlagenforschungen[i].Fenster_Größe.X = (int)pos_Forschungs_Screens.X;  //Fenster in der Mitte
                // Windows stack 150 + 10 pixels apart starting at Y 90, so indices 0, 1 and 2 land
                // at 90, 250 and 410.
                Liste_Grundlagenforschungen[i].Fenster_Größe.Y = ((int)pos_Forschungs_Screens.Y + (Liste_Grundlagenforschungen[i].Fenster_Größe.Height + Forschungsfenster_Abstand) * i); //Fenster Ausrichtung
            }
            //speichert wert in data
            Data.Forschung_aktiv_save = bool_Forschung_Aktiv;
            #endregion

            Berrechnung_Scrollpunkte();

           

        }
        /// <summary>
        /// The frame is drawn in its own batch with Data.RasterState_false. The windows follow in a
        /// second batch with Data.RasterState_true after the clip rectangle is set, and the device
        /// is left with RasterState_false.
        /// </summary>
        public void Draw(SpriteBatch spritebatch)
        {
            #region Grundlagen

            #region Rahmen Zeichnen

            spritebatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, Data.RasterState_false);

            spritebatch.Draw(Data._Pixel, Forschungen_Rahmen_Oben, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Forschungen_Rahmen_Links, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Forschungen_Rahmen_Rechts, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Forschungen_Rahmen_Unten, Data.Frame_Border);

            spritebatch.End();

            #endregion

            #region Forschungen

            spritebatch.GraphicsDevice.ScissorRectangle = rect_Grundlagen_Forschung_Scissor;

            spritebatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, Data.RasterState_true);

            //grundlagen forschung malen
            for (int i = 0; i < Liste_Grundlagenforschungen.Count; i++)
            {
                //forschung zeichnung
                Liste_Grundlagenforschungen[i].Draw(spritebatch);

            }

            spritebatch.End();

            spritebatch.GraphicsDevice.RasterizerState = Data.RasterState_false;

            #endregion

            #endregion

        }

        /// <summary>
        /// The summed heights are replaced by Count*150 + (Count-1)*10. For three entries this is
        /// 450 + 20 = 470, the span from the first window's top (90) to the last window's bottom
        /// (560).
        /// </summary>
        private void Berrechnung_Scrollpunkte()
        {
            //angabe oben
            if (bool_GrundOffen_Höhe)
            {
                Grundlagen_Punkt_Oben = (int)pos_Forschungs_Screens.Y;

                for (int i = 0; i < Liste_Grundlagenforschungen.Count; i++)
                {
                    Grundlagen_Punkt_Unten = Grundlagen_Punkt_Unten + Liste_Grundlagenforschungen[i].Fenster_Größe.Height;

                }
            //angabe unten
                Grundlagen_Punkt_Unten = Liste_Grundlagenforschungen.Count * 150 + (Liste_Grundlagenforschungen.Count - 1) * Forschungsfenster_Abstand;
                bool_GrundOffen_Höhe = false;
            }
        }
        #region Grundlagenforschungen möglich Programm
        /// <summary>
        /// Only ever sets Forschung_möglich to false, never back to true, and needs at least as
        /// many max-level entries as research entries. A level equal to the maximum counts as
        /// reached, for example Logistik at level 1 with a maximum of 1.
        /// </summary>
        public void Forschungen_Möglich()
        {
            for (int i = 0; i < Liste_Grundlagenforschungen.Count; i++)
            {
                if (Liste_Grundlagenforschungen[i].num_Forschungs_lvl >= List_Forschungen_Max_Level[i])
                {
                    Liste_Grundlagenforschungen[i].Forschung_möglich = false;
                }
            }
        }
        #endregion
    }
}
