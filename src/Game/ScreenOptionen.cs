/*
 * Runs the options screen: two checkboxes (fullscreen and sound), a volume control with left and
 * right arrows, a save button with a confirmation window, and a back button. Three parallel lists
 * hold each setting's bool, its checkbox texture and its click rectangle. In all three, index 0 is
 * fullscreen and index 1 is sound, so they must be filled in that same order. LoadContent lays out
 * the frame and controls, fills the lists and then reads settings.txt. Update turns left clicks,
 * counted once per press, into toggles, volume steps and saves, and Draw renders the current
 * state. Settings_Speichern and Settings_Laden write and read the same line format.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Media;
using System.IO;

using Space_Opera.Helper;
#endregion

namespace Space_Opera.Game
{
    class ScreenOptionen
    {
        #region Variablen
        //Liste´s
        public List<Rectangle> rect_bool_List = new List<Rectangle>();
        /// <summary>
        /// Current on/off state per checkbox. It holds copies of bool_Fullscreen and bool_Sound, so
        /// toggling here does not change those fields; bool_Sound is refreshed from index 1 in each
        /// Update.
        /// </summary>
        List<bool> Settings_bool = new List<bool>();
        /// <summary>
        /// Texture drawn for each checkbox, swapped between Data._BoxAuswahl[0] (off) and
        /// Data._BoxAuswahl[1] (on) whenever the matching bool changes.
        /// </summary>
        private List<Texture2D> pic_bool_List = new List<Texture2D>();

        //weitere Klassen
        FontDim12 Button_zurück = new FontDim12();
        FontDim10 Button_Settings_Speichern = new FontDim10();  // Normal Font Size 10
        private Maus mouse = new Maus();

        #region Bilder
        //Bilder
        private Texture2D pic_Fullscreen;
        private Texture2D pic_Sound;
        private Texture2D pic_Sound_Leiser;
        private Texture2D pic_Sound_Lauter;
        #endregion

        #region Rechtecke für Bilder
        //Rectangles für Bilder
        private Rectangle rect_Fullscreen;
        private Rectangle rect_Sound;
        /// <summary>
        /// Copy of the back button's rectangle, refreshed in each Update.
        /// </summary>
        public Rectangle Button_back;
        private Rectangle rect_Sound_Leiser;
        private Rectangle rect_Sound_Lauter;
        #endregion

        #region Rechtecke für Rahmen
        // Rand für Überschrift
        private Rectangle Rahmen_Oben;
        private Rectangle Rahmen_Unten;
        private Rectangle Rahmen_Links;
        private Rectangle Rahmen_Rechts;
        private Rectangle Background_Line;
        #endregion

        // Windows
        Window Win_Settings_Save = new Window();
        /// <summary>
        /// While true, the save confirmation window is drawn and the checkboxes and save button
        /// ignore clicks; only a click on the window's button clears it.
        /// </summary>
        private bool Win_Visible = false;

        #region float bool
        //floats & bools
        private bool bool_Fullscreen = false;
        public bool bool_Sound;
        /// <summary>
        /// Volume as a fraction from 0 to 1, stepped by fl_SoundVol_Count and saved as the last
        /// line of settings.txt; it stays 0.50 if the file can't be read.
        /// </summary>
        public float fl_SoundVol = 0.50f;
        private float fl_SoundVol_Count = 0.05f;
        #endregion
        /// <summary>
        /// Mouse state from the previous Update, so a click acts only on the frame where the left
        /// button goes from released to pressed.
        /// </summary>
        MouseState m_Old_State;
        #endregion


        public ScreenOptionen()
        {
            this.Button_zurück = new FontDim12();
            this.Button_Settings_Speichern = new FontDim10();
            this.Win_Settings_Save = new Window();
            this.mouse = new Maus();
        }

        /////  I N I T I A L /////
        public void Initial()
        {

        }

        //////  L O A D C O N T E N T ///////
        //Bilder/ Boxen zuweisen und Rechtecke positionieren
        public void LoadContent(ContentManager content)
        {
            #region Bilder

            // pic_Fullscreen and pic_Sound are still null here; these entries only reserve index 0
            // and 1, and Settings_Laden gives them real textures.
            pic_bool_List.Add(pic_Fullscreen);
            pic_bool_List.Add(pic_Sound);
            #endregion
            mouse.LoadContent(content);
            //Window
            Win_Settings_Save.LoadContent(content);
            Win_Settings_Save.Text_01 = localization.language.Optionen000;
            Win_Settings_Save.Button_01 = localization.language.Optionen002;
            // The confirmation window is 200 by 100 and centered; on a 1280 by 720 screen that
            // puts its corner at 540, 310.
            Win_Settings_Save.Window_Size.Height = 100;
            Win_Settings_Save.Window_Size.Width = 200;
            Win_Settings_Save.Window_Size.X = Data.Screen_Width / 2 - Win_Settings_Save.Window_Size.Width / 2;
            Win_Settings_Save.Window_Size.Y = Data.Screen_Height / 2 - Win_Settings_Save.Window_Size.Height / 2;

            #region Rahmen

            // Umrandung / Rectangle Oben
            Rahmen_Oben.Width = 500;
            Rahmen_Oben.Height = 1;
            Rahmen_Oben.X = Data.Screen_Width / 2 - Rahmen_Oben.Width / 2;
            Rahmen_Oben.Y = 100;

            // Umrandung links runter
            Rahmen_Links.X = Rahmen_Oben.X;
            Rahmen_Links.Y = Rahmen_Oben.Y;
            Rahmen_Links.Width = 1;
            Rahmen_Links.Height = 60;

            //Umrandung rechts
            Rahmen_Rechts.X = Rahmen_Oben.X + Rahmen_Oben.Width;
            Rahmen_Rechts.Y = Rahmen_Oben.Y;
            Rahmen_Rechts.Width = 1;
            Rahmen_Rechts.Height = Rahmen_Links.Height;

            //Umrandung unten
            Rahmen_Unten.X = Rahmen_Oben.X;
            Rahmen_Unten.Y = Rahmen_Oben.Y + Rahmen_Links.Height;
            Rahmen_Unten.Width = Rahmen_Oben.Width;
            Rahmen_Unten.Height = 1;

            // Filled strip inset 3 pixels from the frame's left, top and right, 25 high.
            Background_Line.X = Rahmen_Oben.X + 3;
            Background_Line.Y = Rahmen_Oben.Y + 3;
            Background_Line.Width = Rahmen_Oben.Width - 6;
            Background_Line.Height = 25;
            #endregion

            #region Liste´n
            // Liste
            Settings_bool.Add(bool_Fullscreen);
            Settings_bool.Add(bool_Sound);
            #endregion

            #region Settings / txt Dateien
            // Overwrites the defaults with saved values if settings.txt can be read.
            Settings_Laden();
            #endregion

            #region Buttons
            //Button
            Button_Settings_Speichern.LoadContent(content);
            Button_Settings_Speichern.rect_Button_Pos.X = Data.Screen_Width / 2 - 75;
            Button_Settings_Speichern.rect_Button_Pos.Y = 400;
            Button_Settings_Speichern.string_Button = localization.language.String033;

            Button_zurück.LoadContent(content);
            Button_zurück.B_Rect.X = 0;
            // The back button sits at the bottom-left corner, its top one texture height of
            // Data._B_big[0] above the screen bottom.
            Button_zurück.B_Rect.Y = Data.Screen_Height - Data._B_big[0].Height;
            Button_zurück.SSet = localization.language.String013;
            #endregion

            #region Rechtecke für Bilder
            #region Fullscreen
            // Rechteck: Fullscreen
            rect_Fullscreen.X = Rahmen_Oben.X + 5;
            rect_Fullscreen.Y = Rahmen_Oben.Y + 5;
            rect_Fullscreen.Width = Data._BoxAuswahl[0].Width;
            rect_Fullscreen.Height = Data._BoxAuswahl[0].Height;
            #endregion

            #region Sound
            rect_Sound.X = rect_Fullscreen.X;
            rect_Sound.Y = rect_Fullscreen.Bottom + 10;
            rect_Sound.Width = Data._BoxAuswahl[0].Width;
            rect_Sound.Height = Data._BoxAuswahl[0].Height;

            #endregion
            // Added in index order, 0 fullscreen and 1 sound, to match the other two lists.
            rect_bool_List.Add(rect_Fullscreen); // 0
            rect_bool_List.Add(rect_Sound);
            // Data.Fullscreen is set from the loaded value here; Update does not copy later
            // toggles of Settings_bool[0] into it.
            Data.Fullscreen = Settings_bool[0];

            // Sound in verschiedene LautStärken

            pic_Sound_Leiser = content.Load<Texture2D>("content\\gui\\pfeil_links");
            // The left arrow sits 30 pixels right of the sound checkbox and 10 below it; the right
            // arrow goes 75 further right, leaving room for the percent text drawn between them.
            rect_Sound_Leiser.X = rect_bool_List[1].X + 30;
            rect_Sound_Leiser.Y = rect_bool_List[1].Bottom + 10;
            rect_Sound_Leiser.Width = pic_Sound_Leiser.Width;
            rect_Sound_Leiser.Height = pic_Sound_Leiser.Height;

            pic_Sound_Lauter = content.Load<Texture2D>("content\\gui\\pfeil_rechts");
            rect_Sound_Lauter.X = rect_Sound_Leiser.X + 75;
            rect_Sound_Lauter.Y = rect_Sound_Leiser.Y;
            rect_Sound_Lauter.Width = pic_Sound_Lauter.Width;
            rect_Sound_Lauter.Height = pic_Sound_Lauter.Height;
            #endregion
        }

        /// <summary>
        /// Live state of the sound checkbox; only valid after LoadContent has filled Settings_bool,
        /// otherwise indexing 1 throws.
        /// </summary>
        public bool Soundaktiv
        {
            get
            {
                return Settings_bool[1];
            }
        }

        ////////////////// U P D A T E /////////////////
        public void Update(GameTime gametime)
        {
            #region Update()
            #region Update
            mouse.update(gametime);
            Button_zurück.Update(gametime);
            Button_Settings_Speichern.Update(gametime);
            Win_Settings_Save.Update(gametime);

            // Raw state for detecting button presses; the cursor position used for hit tests comes
            // from mouse.MouseCursor_rect instead.
            MouseState m_state = Microsoft.Xna.Framework.Input.Mouse.GetState();

            Button_back = Button_zurück.B_Rect;

            #region Boolean Settings

            // Toggles and the save button respond only on the options screen while no window is
            // open; when the window is open, only its button is checked.
            if (Win_Visible == false && ScreenManager.mCurrentScreen == ScreenManager.Screen.Optionen)
            {
                for (int i = 0; i < pic_bool_List.Count; i++)
                {
                    // bool an/aus für Bilder
                    if (mouse.MouseCursor_rect.Intersects(rect_bool_List[i]) && m_state.LeftButton == ButtonState.Pressed && m_state.LeftButton != m_Old_State.LeftButton)
                    {
                        if (Settings_bool[i] == true)
                        {
                            Settings_bool[i] = false;
                            pic_bool_List[i] = Data._BoxAuswahl[0];

                        }
                        else if (Settings_bool[i] == false)
                        {
                            Settings_bool[i] = true;
                            pic_bool_List[i] = Data._BoxAuswahl[1];
                        }
                    }
                }

                // Saving writes settings.txt first and then opens the confirmation window, which
                // blocks further toggles until it is closed.
                if (mouse.MouseCursor_rect.Intersects(Button_Settings_Speichern.rect_Button_Pos) && m_state.LeftButton == ButtonState.Pressed && m_state.LeftButton != m_Old_State.LeftButton)
                {
                    Settings_Speichern();
                    Win_Visible = true;
                }
            }
            else if (Win_Visible == true)
            {
                if (mouse.MouseCursor_rect.Intersects(Win_Settings_Save.Button_01_Rect) && m_state.LeftButton == ButtonState.Pressed && m_state.LeftButton != m_Old_State.LeftButton)
                {
                    Win_Visible = false;
                }
            }
            #endregion
            #endregion

            #region Lautstärke
            // The volume arrows check the current screen but not Win_Visible, so they still
            // respond while the window is open.
            bool_Sound = Settings_bool[1];
            // Lowers the volume by one step only while the result stays above -0.01, so 0.05 can
            // still go to 0 but 0 stays at 0.
            if (mouse.MouseCursor_rect.Intersects(rect_Sound_Leiser) && m_state.LeftButton == ButtonState.Pressed && m_state.LeftButton != m_Old_State.LeftButton && (fl_SoundVol - fl_SoundVol_Count > -0.01f ) && ScreenManager.mCurrentScreen == ScreenManager.Screen.Optionen)
            {
                // Works in whole percent so float error does not build up: 0.50 and 0.05 become 50
                // and 5, giving 45 and so 0.45.
                int i_s = Convert.ToInt16(fl_SoundVol * 100);
                int i_l = Convert.ToInt16(fl_SoundVol_Count * 100);
                i_s -= i_l;
                fl_SoundVol = i_s / 100f;
            }
            // Raises the volume only while the result stays below 1.01, so 0.95 can reach 1.00 but
            // not go past it.
            if (mouse.MouseCursor_rect.Intersects(rect_Sound_Lauter) && m_state.LeftButton == ButtonState.Pressed && m_state.LeftButton != m_Old_State.LeftButton && (fl_SoundVol + fl_SoundVol_Count < 1.01f) && ScreenManager.mCurrentScreen == ScreenManager.Screen.Optionen)
            {
                int i_s = Convert.ToInt16(fl_SoundVol * 100);
                int i_l = Convert.ToInt16(fl_SoundVol_Count * 100);
                i_s += i_l;
                fl_SoundVol = i_s / 100f;
                
            }
             #endregion
            // Stored last, so every check above compares against the previous frame.
            m_Old_State = m_state;
            #endregion

        }
        /////////////////// D R A W  //////////////////
        public void Draw(SpriteBatch spritebatch)
        {
            spritebatch.Begin();

                #region Umrandung
                spritebatch.Draw(Data._Pixel, Background_Line, Data.Frame_Inner);
                spritebatch.Draw(Data._Pixel, Rahmen_Oben, Data.Frame_Border);
                spritebatch.Draw(Data._Pixel, Rahmen_Links, Data.Frame_Border);
                spritebatch.Draw(Data._Pixel, new Rectangle(Rahmen_Links.X + 30, Rahmen_Links.Y, Rahmen_Links.Width, Rahmen_Links.Height), Data.Frame_Border);
                spritebatch.Draw(Data._Pixel, Rahmen_Rechts, Data.Frame_Border);
                spritebatch.Draw(Data._Pixel, Rahmen_Unten, Data.Frame_Border);
                #endregion

            #region alle Buttons und Bilder malen
                // Draws each checkbox with its current texture at its rectangle; this relies on
                // both lists having the same length.
                for (int i = 0; i < pic_bool_List.Count; i++)
                spritebatch.Draw(pic_bool_List[i], rect_bool_List[i], Color.White);

                spritebatch.Draw(Button_zurück.Button, Button_zurück.B_Rect, Color.White);
                spritebatch.DrawString(Data._Font12, Button_zurück.SSet, Button_zurück.Pos, Color.White);

                spritebatch.Draw(Button_Settings_Speichern.Button, Button_Settings_Speichern.rect_Button_Pos, Color.White);
                spritebatch.DrawString(Data._Font10, Button_Settings_Speichern.string_Button, Button_Settings_Speichern.verctor2_Pos_string, Color.White);
            #endregion
                spritebatch.DrawString(Data._Font10, localization.language.Optionen001, new Vector2(rect_Fullscreen.Right + 10, rect_Fullscreen.Y + 2), Color.White);
                spritebatch.DrawString(Data._Font10, "Sound an / aus", new Vector2(rect_Sound.Right + 10, rect_Sound.Y+2), Color.White);

                spritebatch.Draw(pic_Sound_Leiser, rect_Sound_Leiser, Color.White);
                // The percent label is drawn just right of the left arrow; for example, 0.45 shows
                // as 45%.
                spritebatch.DrawString(Data._Font10, Convert.ToString(fl_SoundVol * 100) + "%", 
                    new Vector2(rect_Sound_Leiser.Right + 5, rect_Sound_Leiser.Top), Color.White);
                spritebatch.Draw(pic_Sound_Lauter, rect_Sound_Lauter, Color.White);

            spritebatch.End();

            // The window and the cursor are drawn after this batch has ended, with the cursor
            // last.
            if (Win_Visible == true)
            {
                Win_Settings_Save.Draw(spritebatch);
            }
            mouse.Draw(spritebatch);
        }
        
        /// ###### L a d e n   Settings.txt
        private void Settings_Laden()
        {
            // Standard-Bilder passend zu den Standard-Werten
            for (int i = 0; i < Settings_bool.Count && i < pic_bool_List.Count; i++)
            {
                // Each checkbox first gets the texture for its default bool, so it has a texture
                // even if the file is missing or unreadable.
                pic_bool_List[i] = Settings_bool[i] ? Data._BoxAuswahl[1] : Data._BoxAuswahl[0];
            }

            // Any failure, such as a missing file, a bad number or a count larger than the lists,
            // is swallowed, and values read before the failure stay set.
            try
            {
                using StreamReader reader = new StreamReader("settings.txt");

                // File format: a count, then that many True or False lines in list order, then a
                // heading line, then the volume.
                int count = Convert.ToInt16(reader.ReadLine());
                string Text;

                for (int i = 0; i < count; i++)
                {
                    Text = reader.ReadLine();

                    // A line that is neither True nor False leaves that setting and its texture as
                    // they were.
                    if (Text == "False")
                    {
                        Settings_bool[i] = false;
                        pic_bool_List[i] = Data._BoxAuswahl[0];
                    }
                    else if (Text == "True")
                    {
                        Settings_bool[i] = true;
                        pic_bool_List[i] = Data._BoxAuswahl[1];
                    }
                }
                // Skips the heading line that Settings_Speichern writes before the volume.
                reader.ReadLine();
                // Parsed with the current culture, the same culture WriteLine used when saving.
                fl_SoundVol = float.Parse(reader.ReadLine());

                reader.Close();
                reader.Dispose();
            }
            catch (Exception) // falls die Datei nicht vorhanden ist.
            {
            }
        }
        /// ##### S p e i c h e r n      Settings.txt
        private void Settings_Speichern()
        {
            // Overwrites settings.txt in the layout Settings_Laden expects, with the bools written
            // as True or False.
            StreamWriter writer = new StreamWriter("settings.txt");
            writer.WriteLine(Settings_bool.Count);

            for (int i = 0; i < Settings_bool.Count; i++)
            {
                writer.WriteLine(Settings_bool[i]);
            }
            writer.WriteLine("### Lautstärke");
            writer.WriteLine(fl_SoundVol);
            writer.Close();
            writer.Dispose();
        }

    }

}
