/*
 * Runs the research screen: it starts basic research items on a click, advances the active item's
 * level when its progress bar reports completion, scrolls the open and completed lists with the
 * mouse wheel, and draws the category buttons, resource frame, message window and cursor. Each
 * Update first restores saved state through Laden, then updates the sub-components, handles input
 * only while the research screen is current, and finally hands state to the save data through
 * Speichern. Clicks count on the frame the left button goes down, by comparing the current mouse
 * state with m_Old_State. At most one research runs at a time, tracked by bool_Forschung_läuft and
 * num_Grdlagforsch_aktiv.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Space_Opera.Game.Forschung;
using Space_Opera.Helper;
using System.Collections.Generic;

namespace Space_Opera
{
    public class ScreenForschung
    {
        Maus mouse = new Maus();
        RessFrame ressframe = new RessFrame();

        bool Playstate_true;
        bool bool_Anzeige_Grundlagen = true;
        bool bool_Anzeige_Entwicklungen;
        bool bool_Anzeige_Prototypen;
        bool Meldung_sichtbar;

        /// <summary>
        /// Holds the list of basic research items still open; its index in
        /// Liste_Grundlagenforschungen is the research index used throughout this class.
        /// </summary>
        Game.Forschung.Grundlagen_offen Grundlagen_offen = new Game.Forschung.Grundlagen_offen();
        /// <summary>
        /// Holds the display and stored lists of completed levels, split into a Logistik list for
        /// research 0 and a Legierung list for every other research.
        /// </summary>
        Game.Forschung.Grundlagen_abgeschlossen Grundlagen_abgeschlossen = new Game.Forschung.Grundlagen_abgeschlossen();

        Game.Forschung.Entwicklung_offen Ent_offen = new Game.Forschung.Entwicklung_offen();
        Game.Forschung.Entwicklung_abgeschlossen Ent_abgeschlossen = new Game.Forschung.Entwicklung_abgeschlossen();

        /// <summary>
        /// Filled in the constructor with the same three button instances stored in the named
        /// fields below, so changes made through either name affect the one object that Draw
        /// renders.
        /// </summary>
        List<FontDim10> Button_Forschung_Kategorie = new List<FontDim10>();
        FontDim10 Button_Forschung = new FontDim10();
        FontDim10 Button_Entwicklung = new FontDim10();
        FontDim10 Button_Prototypen = new FontDim10();

        public FontDim10_small Button_zurück = new FontDim10_small();

        Helper.Window Meldung = new Helper.Window();

        /// <summary>
        /// Research points handed to an item only when it is started or restored as running, not
        /// while it sits idle.
        /// </summary>
        int Forschungspunkte = 25;

        /// <summary>
        /// Maus_Scroll holds the cumulative wheel value of this frame and Maus_Scroll_alt that of
        /// the last handled frame; only their difference decides the scroll direction.
        /// </summary>
        int Maus_Scroll;
        int Maus_Scroll_alt;
        MouseState m_Old_State;
        /// <summary>
        /// Index of the research that is running or last ran; it starts at 0, so the completion
        /// check reads item 0 even before anything was started.
        /// </summary>
        int num_Grdlagforsch_aktiv;
        /// <summary>
        /// Level of the research that just finished, used as a 1-based position into the stored
        /// completed lists.
        /// </summary>
        int num_Grdlagforsch_Level;
        bool bool_Forschung_läuft;

        /// <summary>
        /// Mirrors the level of research item 1 after each completion and after loading.
        /// </summary>
        public int ArmorLevel_Count;

        //Speichern
        public static bool FR_Sammeln_abgeschlossen;

        //-----------------------------------------------------------------------------------------------

        public ScreenForschung()
        {
            Button_zurück = new FontDim10_small();
            Meldung = new Window();

            Grundlagen_offen = new Game.Forschung.Grundlagen_offen();
            Grundlagen_abgeschlossen = new Game.Forschung.Grundlagen_abgeschlossen();

            Ent_offen = new Entwicklung_offen();
            Ent_abgeschlossen = new Entwicklung_abgeschlossen();

            Button_Forschung_Kategorie.Add(Button_Forschung = new FontDim10());
            Button_Forschung_Kategorie.Add(Button_Entwicklung = new FontDim10());
            Button_Forschung_Kategorie.Add(Button_Prototypen = new FontDim10());
        }
        public void Initial()
        {

        }
        public void LoadContent(ContentManager content)
        {
            mouse.LoadContent(content);
            ressframe.LoadContent(content);
            Grundlagen_offen.LoadContent(content);
            Grundlagen_abgeschlossen.LoadContent(content);
            Ent_offen.LoadContent(content);
            Ent_abgeschlossen.LoadContent(content);
            Meldung.LoadContent(content);

            // Places the category buttons side by side in one row; with a button texture 150 wide,
            // the X positions would be 0, 150 and 300 at Y 25.
            for (int a = 0; a < Button_Forschung_Kategorie.Count; a++)
            {
                Button_Forschung_Kategorie[a].LoadContent(content);
                Button_Forschung_Kategorie[a].rect_Button_Pos.X = Data._B_big[0].Width * a;
                Button_Forschung_Kategorie[a].rect_Button_Pos.Y = 25;
            }

            // Labels are assigned by list position, so the order of the Add calls in the
            // constructor fixes which text each button shows.
            Button_Forschung_Kategorie[0].string_Button = localization.language.Forschung000;
            Button_Forschung_Kategorie[1].string_Button = localization.language.Entwicklung000;
            Button_Forschung_Kategorie[2].string_Button = localization.language.Prototypen000;

            Button_zurück.rect_Button_Pos.X = 0;
            Button_zurück.rect_Button_Pos.Y = 760;
            Button_zurück.string_Button = localization.language.String013;
            Button_zurück.LoadContent(content);

            // The development and prototype categories are shown greyed out; only the basic
            // research view is active.
            Button_Prototypen.Button_Grey = true;
            Button_Entwicklung.Button_Grey = true;
        }
        public void Update(GameTime gametime)
        {
            // Loading runs before any input handling so that restored levels and the running flag
            // are in place for this frame's checks.
            Laden();

            MouseState m_State = Mouse.GetState();
            Maus_Scroll = m_State.ScrollWheelValue;

            // Sub-components are updated every frame, even when another screen is current; only
            // the input handling below is limited to this screen.
            mouse.update(gametime);
            ressframe.Update(gametime);
            Grundlagen_offen.Update(gametime);
            Grundlagen_abgeschlossen.Update(gametime);
            Ent_offen.Update(gametime);
            Ent_abgeschlossen.Update(gametime);
            Meldung.Update(gametime);

            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.GameForschung)
            {
                if (ScreenManager.CurrentPlayState == ScreenManager.PlayState.Play)
                    Playstate_true = true;

                for (int a = 0; a < Button_Forschung_Kategorie.Count; a++)
                    Button_Forschung_Kategorie[a].Update(gametime);

                #region Forschung Screen wechsel
                if (bool_Anzeige_Grundlagen == true)
                {
                    for (int a = 0; a < Grundlagen_offen.Liste_Grundlagenforschungen.Count; a++)
                    {
                        //---------------------------------------------------------------------------------------------------------------------------------
                        //Forschung kann Starten wenn der Forschungslevel unter dem maximalen Forschungslevel liegt

                        //Forschung Starten
                        if (mouse.MouseCursor_rect.Intersects(Grundlagen_offen.Liste_Grundlagenforschungen[a].rect_Button_Starten) && m_State.LeftButton == ButtonState.Pressed && bool_Forschung_läuft == true && m_State.LeftButton != m_Old_State.LeftButton)
                        {
                            Meldung.Window_Size.Width = 250;
                            Meldung.Window_Size.Height = 150;
                            Meldung.Window_Size.X = Data.Screen_Width_half - Meldung.Window_Size.Width;
                            Meldung.Window_Size.Y = Data.Screen_Height_half - Meldung.Window_Size.Height;
                            Meldung.Text_01 = "Es läuft bereits eine Forschung.";

                            Meldung_sichtbar = true;
                        }
                        // Starts the clicked research only when none is running and its level is
                        // below the maximum at the same index in List_Forschungen_Max_Level; the
                        // index is stored both here and in the open list so both sides agree on
                        // the active item.
                        if (mouse.MouseCursor_rect.Intersects(Grundlagen_offen.Liste_Grundlagenforschungen[a].rect_Button_Starten) && m_State.LeftButton == ButtonState.Pressed && bool_Forschung_läuft == false && Grundlagen_offen.Liste_Grundlagenforschungen[a].num_Forschungs_lvl < Grundlagen_offen.List_Forschungen_Max_Level[a] && m_State.LeftButton != m_Old_State.LeftButton)
                        {
                            //Forschungspunkte erst hier an jeweiliges Forschungsobjekt übergeben
                            Grundlagen_offen.Liste_Grundlagenforschungen[a].FP = Forschungspunkte;

                            Grundlagen_offen.Liste_Grundlagenforschungen[a].Forschung_Starten = true;
                            Grundlagen_offen.int_aktive_Grundlagenforschung = a;

                            num_Grdlagforsch_aktiv = a;
                            bool_Forschung_läuft = true;
                        }
                        //Forschungsdauer wird erst nach klick auf Starten neu berechnet
                        if (bool_Forschung_läuft == false)
                        {
                            for (int ifor = 0; ifor < Grundlagen_offen.Liste_Grundlagenforschungen.Count; ifor++)
                                Grundlagen_offen.Liste_Grundlagenforschungen[ifor].Berechnung_Forschungspunkte();
                        }

                        // Checked inside the item loop, so it runs once per listed research, with
                        // the same mouse states each time.
                        Meldungsfenster_Schließen(m_State);
                    }

                    //Scrollen
                    if (mouse.MouseCursor_rect.Intersects(Grundlagen_offen.rect_Grundlagen_Forschung_Scissor) == true)
                    {
                        // Scrolling down is allowed only while the bottom marker is above 110;
                        // from 120 one step reaches 105 and further downward scrolling stops.
                        if (Maus_Scroll < Maus_Scroll_alt && (Grundlagen_offen.Grundlagen_Punkt_Unten > 110))
                        {
                            Grundlagen_offen.pos_Forschungs_Screens.Y -= 15;
                            Grundlagen_offen.Grundlagen_Punkt_Oben -= 15;
                            Grundlagen_offen.Grundlagen_Punkt_Unten -= 15;
                        }
                        // Scrolling up is allowed only while the top marker is below 700, which
                        // bounds the list from the other side.
                        if (Maus_Scroll > Maus_Scroll_alt && (Grundlagen_offen.Grundlagen_Punkt_Oben < 700))
                        {
                            Grundlagen_offen.pos_Forschungs_Screens.Y += 15;
                            Grundlagen_offen.Grundlagen_Punkt_Oben += 15;
                            Grundlagen_offen.Grundlagen_Punkt_Unten += 15;
                        }
                    }
                    // The completed list scrolls by the same rules with its own scissor area and
                    // markers.
                    if (mouse.MouseCursor_rect.Intersects(Grundlagen_abgeschlossen.rect_Grundlagen_Forschung_Abgeschlossen_Scissor) == true)
                    {
                        if (Maus_Scroll < Maus_Scroll_alt && (Grundlagen_abgeschlossen.int_abgeschlossen_Grundlagen_unten > 110))
                        {
                            Grundlagen_abgeschlossen.pos_Forschung_abgeschlossen.Y -= 15;
                            Grundlagen_abgeschlossen.int_abgeschlossen_Grundlagen_oben -= 15;
                            Grundlagen_abgeschlossen.int_abgeschlossen_Grundlagen_unten -= 15;
                        }
                        else if (Maus_Scroll > Maus_Scroll_alt && (Grundlagen_abgeschlossen.int_abgeschlossen_Grundlagen_oben < 700))
                        {
                            Grundlagen_abgeschlossen.pos_Forschung_abgeschlossen.Y += 15;
                            Grundlagen_abgeschlossen.int_abgeschlossen_Grundlagen_oben += 15;
                            Grundlagen_abgeschlossen.int_abgeschlossen_Grundlagen_unten += 15;
                        }
                    }
                }

                //--------------------------------------------------------------------------------------------------------------------------------------------
                #endregion

                if (Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].bar_finish == true)
                {
                    // The level rises by one and the finish and start flags are cleared in the
                    // same frame, so the completion is not counted again on the next frame.
                    Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].num_Forschungs_lvl += 1;
                    Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].bar_finish = false;
                    Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].Forschung_Starten = false;
                    Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].Berechnung_Forschungspunkte();
                    Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].ForschungsDauer();

                    // Recomputes which research items can be started now that a level has changed.
                    Grundlagen_offen.Forschungen_Möglich();

                    num_Grdlagforsch_Level = Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].num_Forschungs_lvl;

                    // Must follow the assignment of num_Grdlagforsch_Level, since the completed
                    // entry is chosen by that level.
                    AnzeigeForschungAbgeschlossen();

                    bool_Forschung_läuft = false;

                    ArmorLevel_Count = Grundlagen_offen.Liste_Grundlagenforschungen[1].num_Forschungs_lvl;
                }

                #region Buttons_Screen_wechsel
                //Menü Button Check
                Button_zurück.Update(gametime);
                #endregion

                // The view flags are set back to the basic research view at the end of every
                // handled frame.
                bool_Anzeige_Grundlagen = true;
                bool_Anzeige_Entwicklungen = false;
                bool_Anzeige_Prototypen = false;

                // Stored only while this screen is current, so the first frame after returning
                // compares against the state saved when the screen was last handled.
                m_Old_State = m_State;
                Maus_Scroll_alt = Maus_Scroll;
            }

            Speichern();
        }
        public void Draw(SpriteBatch spritebatch)
        {
            #region Button Style
            // The open and completed panels are drawn before this method opens its own sprite
            // batch, so they are not part of it.
            if (bool_Anzeige_Grundlagen == true)
            {
                Grundlagen_offen.Draw(spritebatch);
                Grundlagen_abgeschlossen.Draw(spritebatch);
            }
            else if (bool_Anzeige_Entwicklungen == true)
            {
                Ent_offen.Draw(spritebatch);
                Ent_abgeschlossen.Draw(spritebatch);
            }
            #endregion            

            #region Basis
            //Grundlage
            spritebatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, Data.RasterState_false);

            ressframe.Draw(spritebatch);

            Button_zurück.Draw(spritebatch);

            for (int a = 0; a < Button_Forschung_Kategorie.Count; a++)
            {
                spritebatch.Draw(Button_Forschung_Kategorie[a].Button, Button_Forschung_Kategorie[a].rect_Button_Pos, Color.White);
                spritebatch.DrawString(Data._Font10, Button_Forschung_Kategorie[a].string_Button, Button_Forschung_Kategorie[a].verctor2_Pos_string, Color.White);
            }

            spritebatch.End();
            spritebatch.GraphicsDevice.RasterizerState = Data.RasterState_false;
            #endregion

            #region Meldung
            // The message window and then the cursor are drawn last, so they appear on top of the
            // panels and buttons.
            if (Meldung_sichtbar == true)
            {
                Meldung.Draw(spritebatch);
            }
            #endregion

            mouse.Draw(spritebatch);
        }

        /// <summary>
        /// Picks one of the three category views on a click over a category button; the first
        /// matching button wins because the checks are chained with else if.
        /// </summary>
        private void Forschung_Kategorie_Auswahl(GameTime gametime, MouseState m_State)
        {
            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.GameForschung)
            {
                if (mouse.MouseCursor_rect.Intersects(Button_Forschung_Kategorie[0].rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && m_Old_State.LeftButton != m_State.LeftButton)
                {
                    bool_Anzeige_Grundlagen = true;
                    bool_Anzeige_Entwicklungen = false;
                    bool_Anzeige_Prototypen = false;
                }
                else if (mouse.MouseCursor_rect.Intersects(Button_Forschung_Kategorie[1].rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && m_Old_State.LeftButton != m_State.LeftButton)
                {
                    bool_Anzeige_Grundlagen = false;
                    bool_Anzeige_Entwicklungen = true;
                    bool_Anzeige_Prototypen = false;
                }
                else if (mouse.MouseCursor_rect.Intersects(Button_Forschung_Kategorie[2].rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && m_Old_State.LeftButton != m_State.LeftButton)
                {
                    bool_Anzeige_Grundlagen = false;
                    bool_Anzeige_Entwicklungen = false;
                    bool_Anzeige_Prototypen = true;
                }
            }
        }
        /// <summary>
        /// Adds the stored entry for the level just reached: research 0 goes to the Logistik list,
        /// any other index to the Legierung list; after level 0 rises to 1, Speicher entry 0 is
        /// added, so the stored list needs at least as many entries as the level.
        /// </summary>
        void AnzeigeForschungAbgeschlossen()
        {
            if(num_Grdlagforsch_aktiv == 0)
                Grundlagen_abgeschlossen.List_Logistik_Abgeschlossen_Anzeige.Add(Grundlagen_abgeschlossen.List_Logistik_Abgeschlossen_Speicher[num_Grdlagforsch_Level - 1]);
            else if (num_Grdlagforsch_aktiv >= 1)
                Grundlagen_abgeschlossen.List_Legierung_Abgeschlossen_Anzeige.Add(Grundlagen_abgeschlossen.List_Legierung_Abgeschlossen_Speicher[num_Grdlagforsch_Level - 1]);
        }
        /// <summary>
        /// Either the window's first button or its close button hides the message on a fresh click;
        /// clicks are ignored while it is hidden.
        /// </summary>
        void Meldungsfenster_Schließen(MouseState m_State)
        {
            if (mouse.MouseCursor_rect.Intersects(Meldung.Button_01_Rect) && m_State.LeftButton == ButtonState.Pressed && Meldung_sichtbar == true && m_State.LeftButton != m_Old_State.LeftButton)
            {
                Meldung_sichtbar = false;
            }
            if (mouse.MouseCursor_rect.Intersects(Meldung.CloseButton_Rect) && m_State.LeftButton == ButtonState.Pressed && Meldung_sichtbar == true && m_State.LeftButton != m_Old_State.LeftButton)
            {
                Meldung_sichtbar = false;
            }
        }
        /// <summary>
        /// Runs each frame while Data.WirdGespeichert is set and copies the running flag, the item
        /// count, every item's level, the active item's researched points and the active index into
        /// Data.
        /// </summary>
        void Speichern()
        {
            if (Data.WirdGespeichert == true)
            {
                Data.Forschung_aktiv_save = bool_Forschung_läuft;

                // The count is saved so that Laden reads back only that many levels.
                Data.Grundlagen_Forschungs_Count_save = Grundlagen_offen.Liste_Grundlagenforschungen.Count;

                for (int a = 0; a < Grundlagen_offen.Liste_Grundlagenforschungen.Count; a++)
                    Data.Grundlagen_Forschung_Level_save.Add(Grundlagen_offen.Liste_Grundlagenforschungen[a].num_Forschungs_lvl);

                Data.Grd_Forschung_FP_Pkt = Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].num_FP_erforscht;
                Data.Grd_Forschung_FP_aktiv = num_Grdlagforsch_aktiv;
                FR_Sammeln_abgeschlossen = true;
            }
        }
        /// <summary>
        /// Restores research state from Data whenever the load flag is set; because it is called
        /// from every Update, it repeats on each frame while that flag stays set.
        /// </summary>
        void Laden()
        {
            if (Data.GrdForschungLevel_laden_zwischengesp == true)
            {
                num_Grdlagforsch_aktiv = Data.Grd_Forschung_FP_aktiv;
                // The saved progress points belong to the saved active item, so the active index
                // must be restored first.
                Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].num_FP_erforscht = Data.Grd_Forschung_FP_Pkt;

                // Recomputes each item's duration after setting its level, then refreshes which
                // items are available.
                for (int a = 0; a < Data.Grundlagen_Forschungs_Count_save; a++)
                {
                    Grundlagen_offen.Liste_Grundlagenforschungen[a].num_Forschungs_lvl = Data.Grundlagen_Forschung_Level_save[a];
                    Grundlagen_offen.Liste_Grundlagenforschungen[a].ForschungsDauer();
                }
                Grundlagen_offen.Forschungen_Möglich();

                ArmorLevel_Count = Grundlagen_offen.Liste_Grundlagenforschungen[1].num_Forschungs_lvl;

                bool_Forschung_läuft = Data.Forschung_aktiv_save;

                // abgeschlossene Forschungen zeigt nur der geladene Spielstand
                Grundlagen_abgeschlossen.List_Logistik_Abgeschlossen_Anzeige.Clear();
                Grundlagen_abgeschlossen.List_Legierung_Abgeschlossen_Anzeige.Clear();
                // Rebuilds the completed lists from saved levels; with levels 2 and 1, Logistik
                // gets stored entries 0 and 1, and Legierung gets entry 0.
                for (int b = 0; b < Data.Grundlagen_Forschungs_Count_save; b++)
                {
                    for (int c = 0; c < Data.Grundlagen_Forschung_Level_save[b]; c++)
                    {
                        if (b == 0)
                            Grundlagen_abgeschlossen.List_Logistik_Abgeschlossen_Anzeige.Add(Grundlagen_abgeschlossen.List_Logistik_Abgeschlossen_Speicher[c]);
                        else if (b >= 1)
                            Grundlagen_abgeschlossen.List_Legierung_Abgeschlossen_Anzeige.Add(Grundlagen_abgeschlossen.List_Legierung_Abgeschlossen_Speicher[c]);
                    }
                }

                // A research saved as running is restarted on the active item with the current
                // research points, matching what a start click does.
                if (bool_Forschung_läuft == true)
                {
                    Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].FP = Forschungspunkte;
                    Grundlagen_offen.Liste_Grundlagenforschungen[num_Grdlagforsch_aktiv].Forschung_Starten = true;
                    Grundlagen_offen.int_aktive_Grundlagenforschung = num_Grdlagforsch_aktiv;
                }
            }
        }
    }
}
