/*
 * Lays out and draws the panel of completed basic research at X 655. The panel is split into a
 * Logistik block and a Legierung block, and each has a title bar, an icon and a stack of
 * Win_Forschung_Abgeschlossen windows taken from its display list. LoadContent must run before
 * Update and Draw, because it loads the icons and sets the frame, the clip rectangle and the texts
 * of the stored entries. Update places the title bars first, then the windows, and then derives
 * the panel's lower scroll bound from the spacing the window loops leave behind. Draw paints the
 * frame without clipping and the contents clipped to the panel.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

using Space_Opera.localization;
using Space_Opera.screens.Game;
using System.ComponentModel.Design;


namespace Space_Opera.Game.Forschung
{
    class Grundlagen_abgeschlossen
    {
        #region var
        //Forschungsnamen rechtecke
        Rectangle Forschungen_Abgeschlossen_Rahmen_Oben;
        Rectangle Forschungen_Abgeschlossen_Rahmen_Links;
        Rectangle Forschungen_Abgeschlossen_Rahmen_Rechts;
        Rectangle Forschungen_Abgeschlossen_Rahmen_Unten;

        /// <summary>
        /// Set to Data._Pixel in LoadContent. Draw stretches it over the title rectangle and tints
        /// it with Data.Frame_Inner, which turns it into a solid title bar.
        /// </summary>
        Texture2D Forschung_Logistik_Abgeschlossen_Titel;
        
        /// <summary>
        /// Logistik title bar, rebuilt on each Update at X 660 and the current
        /// pos_Forschung_abgeschlossen.Y, 600 by 20 pixels.
        /// </summary>
        Rectangle rect_Forschung_Logistik_abgeschlossen;

        Texture2D Forschung_Legierung_Abgeschlossen_Titel;

        /// <summary>
        /// Legierung title bar, placed below the Logistik block at a distance of
        /// num_Logistik_Legierung_Abstand.
        /// </summary>
        Rectangle rect_Forschung_Legierung_abgeschlossen;

        //abgeschlossen ausgabebereich
        public int int_abgeschlossen_Grundlagen_unten;
        public int int_abgeschlossen_Grundlagen_oben = 90;

        /// <summary>
        /// Clip rectangle applied to the graphics device in Draw before the windows are drawn. It
        /// starts at Y 85 and shares the frame's X, width and height.
        /// </summary>
        public Rectangle rect_Grundlagen_Forschung_Abgeschlossen_Scissor;
        /// <summary>
        /// gibt den globalen abstand einer Forschung an
        /// </summary>
        int int_abgeschlossen_Grundlagen_abstand = 20;

        /// <summary>
        /// Anchor of the panel content. Update copies X into every window and builds both title
        /// bars from Y, so moving Y shifts all of them together.
        /// </summary>
        public Vector2 pos_Forschung_abgeschlossen; 
        int Forschungsfenster_Abstand = 10;

        #region logistik Forschung asnzeige

        /// <summary>
        /// Replaced in the constructor by the instance that becomes the first stored Logistik
        /// entry.
        /// </summary>
        Win_Forschung_Abgeschlossen Abgeschlossen_Logistik = new Win_Forschung_Abgeschlossen();

        /// <summary>
        /// Windows that Update lays out and whose count Draw uses. Nothing in this class adds to
        /// it, so it stays empty unless it is filled from outside.
        /// </summary>
        public List<Win_Forschung_Abgeschlossen> List_Logistik_Abgeschlossen_Anzeige = new List<Win_Forschung_Abgeschlossen>();
        /// <summary>
        /// speicher alle möglichen abgeschlossenen Logistik forschungen
        /// </summary>
        public List<Win_Forschung_Abgeschlossen> List_Logistik_Abgeschlossen_Speicher = new List<Win_Forschung_Abgeschlossen>();
        /// <summary>
        /// abstand zw. den Forschunsgtiteln
        /// </summary>
        public int num_Logistik_Legierung_Abstand = 20;
        #endregion

        #region Legierung Forschung

        /// <summary>
        /// Replaced in the constructor by the instance that becomes the first stored Legierung
        /// entry.
        /// </summary>
        Win_Forschung_Abgeschlossen Abgeschlossen_Legierungen = new Win_Forschung_Abgeschlossen();

        /// <summary>
        /// Legierung windows stacked under the Legierung title bar. Like the Logistik display list,
        /// this class never fills it.
        /// </summary>
        public List<Win_Forschung_Abgeschlossen> List_Legierung_Abgeschlossen_Anzeige = new List<Win_Forschung_Abgeschlossen>();
        /// <summary>
        /// speicher alle möglichen abgeschlossenen Legierung forschungen
        /// </summary>
        public List<Win_Forschung_Abgeschlossen> List_Legierung_Abgeschlossen_Speicher = new List<Win_Forschung_Abgeschlossen>();

        #endregion
        // maximale Forschungs Level
        List<int> List_Forschungen_Max_Level = new List<int>();

       /// <summary>
       /// Icons loaded in LoadContent. Draw uses index 0 for Logistik and index 1 for Legierung.
       /// </summary>
       List<Texture2D> Liste_Forschung_Abgeschlossen_Bilder = new List<Texture2D>();
      
  
        #endregion
        /// <summary>
        /// Puts exactly one entry into each storage list, and LoadContent later addresses it as
        /// index 0 when it assigns the texts.
        /// </summary>
        public Grundlagen_abgeschlossen() 
        {
            List_Logistik_Abgeschlossen_Speicher.Add(Abgeschlossen_Logistik = new Win_Forschung_Abgeschlossen());
            List_Legierung_Abgeschlossen_Speicher.Add(Abgeschlossen_Legierungen = new Win_Forschung_Abgeschlossen());
        }

        public void Initial()
        { }
        /// <summary>
        /// Needs Data._B_big and Data._Pixel to be ready, because the frame top and both title
        /// textures come from them.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            #region grundlagen forschung abgeschlossen 

           
            pos_Forschung_abgeschlossen.X = 660;
            pos_Forschung_abgeschlossen.Y = 90;

            int_abgeschlossen_Grundlagen_oben = 90;
            //forschung bild
            Liste_Forschung_Abgeschlossen_Bilder.Add(content.Load<Texture2D>("content/module/forschung/forschung/logistik"));
            Liste_Forschung_Abgeschlossen_Bilder.Add(content.Load<Texture2D>("content/module/forschung/forschung/legierung"));
            Liste_Forschung_Abgeschlossen_Bilder.Add(content.Load<Texture2D>("content/module/forschung/forschung/balistik"));
            #region rechtecke Rahmen
            //grundlagen forschung Abgeschlossen Fenster
            Forschungen_Abgeschlossen_Rahmen_Oben.X = 655;
            // The frame top lies 10 pixels below a band of 25 plus the height of Data._B_big[0].
            // For a height of 40 that gives 25 + 40 + 10 = 75.
            Forschungen_Abgeschlossen_Rahmen_Oben.Y = (25 + Data._B_big[0].Height) + 10;
            Forschungen_Abgeschlossen_Rahmen_Oben.Width = 610;
            Forschungen_Abgeschlossen_Rahmen_Oben.Height = 1;

            Forschungen_Abgeschlossen_Rahmen_Links.X = Forschungen_Abgeschlossen_Rahmen_Oben.X;
            Forschungen_Abgeschlossen_Rahmen_Links.Y = Forschungen_Abgeschlossen_Rahmen_Oben.Y ;
            Forschungen_Abgeschlossen_Rahmen_Links.Width = 1;
            Forschungen_Abgeschlossen_Rahmen_Links.Height = 655;

            Forschungen_Abgeschlossen_Rahmen_Rechts.X = Forschungen_Abgeschlossen_Rahmen_Oben.X + Forschungen_Abgeschlossen_Rahmen_Oben.Width;
            Forschungen_Abgeschlossen_Rahmen_Rechts.Y = Forschungen_Abgeschlossen_Rahmen_Oben.Y;
            Forschungen_Abgeschlossen_Rahmen_Rechts.Width = 1;
            Forschungen_Abgeschlossen_Rahmen_Rechts.Height = Forschungen_Abgeschlossen_Rahmen_Links.Height;


            Forschungen_Abgeschlossen_Rahmen_Unten.X = Forschungen_Abgeschlossen_Rahmen_Oben.X;
            // The bottom edge sits exactly one frame height (655) below the top edge.
            Forschungen_Abgeschlossen_Rahmen_Unten.Y = Forschungen_Abgeschlossen_Rahmen_Oben.Y + Forschungen_Abgeschlossen_Rahmen_Links.Height;
            Forschungen_Abgeschlossen_Rahmen_Unten.Width = Forschungen_Abgeschlossen_Rahmen_Oben.Width;
            Forschungen_Abgeschlossen_Rahmen_Unten.Height = 1;

            //grundlagenforschung ausgabebereich abgeschlossenen Forschungen
            rect_Grundlagen_Forschung_Abgeschlossen_Scissor.X = Forschungen_Abgeschlossen_Rahmen_Oben.X;
            // The clip starts at a fixed Y of 85, independent of the frame top, so content between
            // Y 85 and the frame top can still appear.
            rect_Grundlagen_Forschung_Abgeschlossen_Scissor.Y = 85;
            rect_Grundlagen_Forschung_Abgeschlossen_Scissor.Width = 610;
            rect_Grundlagen_Forschung_Abgeschlossen_Scissor.Height = 655;
            #endregion

            #region logistik forschungen bilden

           
        
            // Every stored entry, not only the displayed ones, loads its content and gets a width
            // of 600. That is 10 pixels narrower than the 610-pixel frame.
            for (int i = 0; i < List_Logistik_Abgeschlossen_Speicher.Count; i++)
            {
                List_Logistik_Abgeschlossen_Speicher[i].LoadContent(content);
                List_Logistik_Abgeschlossen_Speicher[i].Window_Size.Width = 600;
            }
            for (int i = 0; i < List_Legierung_Abgeschlossen_Speicher.Count; i++)
            {
                List_Legierung_Abgeschlossen_Speicher[i].LoadContent(content);
                List_Legierung_Abgeschlossen_Speicher[i].Window_Size.Width = 600;
            }
     
            Forschung_Logistik_Abgeschlossen_Titel = Data._Pixel;
            // Only index 0 gets texts, which matches the single entry the constructor adds to each
            // list.
            List_Logistik_Abgeschlossen_Speicher[0].Titel =language.Logistik_Titel0;
            List_Logistik_Abgeschlossen_Speicher[0].str_Beschreibung = language.Logistik_Text0;


            Forschung_Legierung_Abgeschlossen_Titel = Data._Pixel;
            List_Legierung_Abgeschlossen_Speicher[0].Titel = language.Legierung_Titel0;
            List_Legierung_Abgeschlossen_Speicher[0].str_Beschreibung = language.Legierung_Text0;

            #endregion


            #endregion
        }
        /// <summary>
        /// The order matters. The title bars are placed first, then the windows below them, and
        /// last the scroll bound, which uses the spacing computed by the window loops.
        /// </summary>
        public void Update(GameTime gametime)
        {

            #region grundlagen forschung abgeschlossen

            #region Logistik Titelrechtecke positionieren

            rect_Forschung_Logistik_abgeschlossen.X = 660;
            rect_Forschung_Logistik_abgeschlossen.Y = (int)pos_Forschung_abgeschlossen.Y;
            rect_Forschung_Logistik_abgeschlossen.Width = 600;
            rect_Forschung_Logistik_abgeschlossen.Height = 20;


            rect_Forschung_Legierung_abgeschlossen.X = 660;
            // This Y is overwritten below. In both assignments the Legierung Height is still the
            // previous frame's value: 0 on the first Update and 20 afterwards.
            // num_Logistik_Legierung_Abstand also comes from the previous Update, because the
            // loops below recompute it only later. So the first Update gives 90 + 0 + 20 = 110,
            // and later calls give 90 + 20 + spacing.
            rect_Forschung_Legierung_abgeschlossen.Y = (int)pos_Forschung_abgeschlossen.Y + rect_Forschung_Legierung_abgeschlossen.Height;
            #endregion


            //berechnung der Rechtecke
            rect_Forschung_Legierung_abgeschlossen.Y = (int)pos_Forschung_abgeschlossen.Y + rect_Forschung_Legierung_abgeschlossen.Height + num_Logistik_Legierung_Abstand;
            rect_Forschung_Legierung_abgeschlossen.Width = 600;
            rect_Forschung_Legierung_abgeschlossen.Height = 20;

            #region logistik Forschung

            // Updates each Logistik window and sets its X. The spacing keeps the value computed
            // for the last index.
            for (int i = 0; i < List_Logistik_Abgeschlossen_Anzeige.Count; i++)
            {
                //forschungsupdaten aktualisieren
                List_Logistik_Abgeschlossen_Anzeige[i].Update(gametime);


                List_Logistik_Abgeschlossen_Anzeige[i].Window_Size.X = (int)pos_Forschung_abgeschlossen.X;  //Fenster in der Mitte
                // The height of the whole Logistik stack plus 20. For three windows of height 100
                // this is 100*3 + 2*4 + 20 = 328. With an empty list it keeps its previous value,
                // which is 20 at the start.
                num_Logistik_Legierung_Abstand = List_Logistik_Abgeschlossen_Anzeige[i].Window_Size.Height * (i + 1) + (i * 4) + int_abgeschlossen_Grundlagen_abstand;


            }
           
            for (int i = 0; i < List_Logistik_Abgeschlossen_Anzeige.Count; i++)
            {
                if (List_Logistik_Abgeschlossen_Anzeige.Count > 0)
                {
                    // Windows start 5 pixels below the 20-pixel title bar and sit 4 pixels apart.
                    // With the title at Y 90 and a window height of 100, index 0 lands at 115 and
                    // index 1 at 219.
                    List_Logistik_Abgeschlossen_Anzeige[i].Window_Size.Y = ((rect_Forschung_Logistik_abgeschlossen.Y ) + rect_Forschung_Logistik_abgeschlossen.Height) + 5 + (List_Logistik_Abgeschlossen_Anzeige[i].Window_Size.Height + 4) * i; //Fenster Ausrichtung
                    // Same formula as in the first loop, and no height changes in between, so the
                    // value after this loop is the same.
                    num_Logistik_Legierung_Abstand = List_Logistik_Abgeschlossen_Anzeige[i].Window_Size.Height * (i + 1) + (i * 4) + int_abgeschlossen_Grundlagen_abstand;
                }
            }

            #endregion

            #region Legierung Forschung abgeschlossen

            for (int i = 0; i < List_Legierung_Abgeschlossen_Anzeige.Count; i++)
            {
                //forschungsupdaten aktualisieren
                List_Legierung_Abgeschlossen_Anzeige[i].Update(gametime);

                List_Legierung_Abgeschlossen_Anzeige[i].Window_Size.X = (int)pos_Forschung_abgeschlossen.X;  //Fenster in der Mitte
                // The first Legierung window sits 25 pixels below its title bar (the 20-pixel bar
                // plus a 5-pixel gap). Each later window goes 4 pixels below the previous window's
                // bottom, so windows of different heights still stack without overlapping.
                if (i == 0)
                {
                    List_Legierung_Abgeschlossen_Anzeige[i].Window_Size.Y = (rect_Forschung_Legierung_abgeschlossen.Y  + 25); //Fenster Ausrichtung
                }
                if (i > 0)
                {
                    List_Legierung_Abgeschlossen_Anzeige[i].Window_Size.Y = List_Legierung_Abgeschlossen_Anzeige[i - 1].Window_Size.Bottom + 4; //Fenster Ausrichtung unter dem vorigen
                }
            }
            #endregion
            #endregion
           
            // Runs last so that it sees the spacing computed in this Update.
            Berrechnung_Scrollpunkte();
        }

        /// <summary>
        /// Needs LoadContent and at least one Update first. The frame is drawn in its own batch
        /// with Data.RasterState_false. The contents are drawn in a second batch with
        /// Data.RasterState_true, after the clip rectangle is set.
        /// </summary>
        public void Draw(SpriteBatch spritebatch)
        {
            #region abgeschlossen

            #region Rahmen Zeichnen

            spritebatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, Data.RasterState_false);

            spritebatch.Draw(Data._Pixel, Forschungen_Abgeschlossen_Rahmen_Oben, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Forschungen_Abgeschlossen_Rahmen_Links, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Forschungen_Abgeschlossen_Rahmen_Rechts, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, Forschungen_Abgeschlossen_Rahmen_Unten, Data.Frame_Border);

            spritebatch.End();

            #endregion

            #region Forschungen

            // Set before the second Begin, so the content batch is drawn within this rectangle.
            spritebatch.GraphicsDevice.ScissorRectangle = rect_Grundlagen_Forschung_Abgeschlossen_Scissor;

            #region zeichnung positionen

            spritebatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, Data.RasterState_true);
            #region Logistik
            //titel logistik
            spritebatch.Draw(Forschung_Logistik_Abgeschlossen_Titel, rect_Forschung_Logistik_abgeschlossen, Data.Frame_Inner);
            //icon logistik
            spritebatch.Draw(Liste_Forschung_Abgeschlossen_Bilder[0], new Vector2(662, rect_Forschung_Logistik_abgeschlossen.Y + 2), Color.White);
            //grundlagenforschungen anzeige
            for (int i = 0; i < List_Logistik_Abgeschlossen_Anzeige.Count; i++)
            {
                // The count comes from the display list, but the entry drawn is the one at the
                // same index in the storage list. The storage list must therefore hold at least as
                // many entries as the display list, or the index throws.
                List_Logistik_Abgeschlossen_Speicher[i].Draw(spritebatch);
            }
            #endregion
            #region Legierung
            //titel legierung
            spritebatch.Draw(Forschung_Legierung_Abgeschlossen_Titel, rect_Forschung_Legierung_abgeschlossen, Data.Frame_Inner);
            //icon legierung
            spritebatch.Draw(Liste_Forschung_Abgeschlossen_Bilder[1], new Vector2(662, rect_Forschung_Legierung_abgeschlossen.Y + 2), Color.White);
            //grundlagenforschungen anzeige
            for (int i = 0; i < List_Legierung_Abgeschlossen_Anzeige.Count; i++)
            {
                // Same pairing as for Logistik: indices of the Legierung display list select
                // entries in the Legierung storage list.
                List_Legierung_Abgeschlossen_Speicher[i].Draw(spritebatch);
            }
            #endregion

            #endregion

            spritebatch.End();

            // Leaves the device with Data.RasterState_false after the content batch, matching the
            // state used for the frame.
            spritebatch.GraphicsDevice.RasterizerState = Data.RasterState_false;

            #endregion


            #endregion



        }
        #region Berrechung der Scrollweite


        /// <summary>
        /// Lower bound = upper bound + 20 + spacing + 20. With an upper bound of 90 and a spacing
        /// of 328 this gives 90 + 20 + 328 + 20 = 458.
        /// </summary>
        private void Berrechnung_Scrollpunkte()
        {
            //angabe unten
            int_abgeschlossen_Grundlagen_unten = int_abgeschlossen_Grundlagen_oben + 20 + num_Logistik_Legierung_Abstand+20;
        }
        

        #endregion
    }
}
