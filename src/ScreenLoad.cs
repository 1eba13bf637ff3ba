/*
 * Runs the load-game screen. Five save-slot buttons and a back button are placed and labelled
 * every frame and drawn over a full-screen background. A click on a slot loads that save and
 * switches to the game screen. Each update reads the mouse, lays out the buttons and checks
 * ScreenManager to decide whether clicks count. It then passes the current mouse state to LoadSlot
 * and keeps it in mState for the next frame's click check. LoadContent must run before update and
 * Draw, because the textures come from it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Space_Opera
{
    public class ScreenLoad
    {
        #region Variable
        
        /// <summary>
        /// Slot buttons, one per save slot, in top-to-bottom order; their rectangles are used both
        /// for drawing and for hit testing.
        /// </summary>
        private FontDim10 loadslot01 = new FontDim10();  
        private FontDim10 loadslot02 = new FontDim10();  
        private FontDim10 loadslot03 = new FontDim10();  
        private FontDim10 loadslot04 = new FontDim10();  
        private FontDim10 loadslot05 = new FontDim10();
        /// <summary>
        /// A single loader for all slots; LoadSlot sets its slot name just before calling its
        /// Update.
        /// </summary>
        private SaveStatsLoad slotload = new SaveStatsLoad();

        private FontDim10 load_Back = new FontDim10();
        private Texture2D load_background;

        /// <summary>
        /// Copies of each button's rectangle, refreshed in every update after the position is set;
        /// Rectangle is a struct, so these are snapshots rather than references.
        /// </summary>
        public Rectangle b_rect_loadslot1;
        public Rectangle b_rect_loadslot2;
        public Rectangle b_rect_loadslot3;
        public Rectangle b_rect_loadslot4;
        public Rectangle b_rect_loadslot5;
        public Rectangle b_rect_load_back;

        Maus mouse = new Maus();
        /// <summary>
        /// Mouse state from the previous update; LoadSlot compares its left button with the current
        /// one, so a click counts only when the button state changes between frames.
        /// </summary>
        private MouseState mState;

        /// <summary>
        /// Static, so there is one flag for the whole program: it is true once a slot load has
        /// begun and reset to false if that load throws.
        /// </summary>
        public static bool bool_load_true = false;
        /// <summary>
        /// Gate for clicks, true only while the current screen is Load or loadsec.
        /// </summary>
        private bool loadAktiv;
        #endregion

        #region Variable Forschung
        public static int Grundlagen_Forschung_Anzahl;
        public static List<int> Grundlagen_ForschungLevel = new List<int>();

        #endregion

        #region Methode

        /// <summary>
        /// Replaces the buttons and the mouse helper with fresh instances, so it must come before
        /// LoadContent; content already loaded into the old instances would be dropped.
        /// </summary>
        public void Initialize()
        {
            loadslot01 = new FontDim10();
            loadslot02 = new FontDim10();
            loadslot03 = new FontDim10();
            loadslot04 = new FontDim10();
            loadslot05 = new FontDim10();

            load_Back = new FontDim10();

            mouse = new Maus();
        }
        /// <summary>
        /// Loads the background plus the content of all six buttons and the cursor.
        /// </summary>
        public void LoadContent(ContentManager Content)
        {
            load_background = Content.Load<Texture2D>("content/Screens/loadscreen/loadscreen");

            loadslot01.LoadContent(Content);
            loadslot02.LoadContent(Content);
            loadslot03.LoadContent(Content);
            loadslot04.LoadContent(Content);
            loadslot05.LoadContent(Content);

            load_Back.LoadContent(Content);

            mouse.LoadContent(Content);
        }
        public void update(GameTime gametime)
        {
            // Despite the name, this is the current mouse state; it becomes mState at the end of
            // this update.
            MouseState mOld = Mouse.GetState();

            mouse.update(gametime);


            #region Position ladnung
            // Positions are set again every frame after Update, with the slots stacked 75 pixels
            // apart at X 565: Y 200, 275, 350, 425, 500.
            loadslot01.Update(gametime);
            loadslot01.rect_Button_Pos.X = 565;
            loadslot01.rect_Button_Pos.Y = 200;
            // Labels are read from localization every frame rather than once at load.
            loadslot01.string_Button = localization.language.String014;
            b_rect_loadslot1 = loadslot01.rect_Button_Pos;

            loadslot02.Update(gametime);
            loadslot02.rect_Button_Pos.X = 565;
            loadslot02.rect_Button_Pos.Y = 275;
            loadslot02.string_Button = localization.language.String015;
            b_rect_loadslot2 = loadslot02.rect_Button_Pos;

            loadslot03.Update(gametime);
            loadslot03.rect_Button_Pos.X = 565;
            loadslot03.rect_Button_Pos.Y = 350;
            loadslot03.string_Button = localization.language.String016;
            b_rect_loadslot3 = loadslot03.rect_Button_Pos;

            loadslot04.Update(gametime);
            loadslot04.rect_Button_Pos.X = 565;
            loadslot04.rect_Button_Pos.Y = 425;
            loadslot04.string_Button = localization.language.String017;
            b_rect_loadslot4 = loadslot04.rect_Button_Pos;

            loadslot05.Update(gametime);
            loadslot05.rect_Button_Pos.X = 565;
            loadslot05.rect_Button_Pos.Y = 500;
            loadslot05.string_Button = localization.language.String018;
            b_rect_loadslot5 = loadslot05.rect_Button_Pos;
            #endregion

            #region back button
            load_Back.Update(gametime);
            // The back button sits at X 765, level with the fifth slot at Y 500.
            load_Back.rect_Button_Pos.X = 765;
            load_Back.rect_Button_Pos.Y = 500;
            load_Back.string_Button = localization.language.String013;
            b_rect_load_back = load_Back.rect_Button_Pos;
            #endregion

            #region loadAktiv
            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.Load || ScreenManager.mCurrentScreen == ScreenManager.Screen.loadsec)
            {
                loadAktiv = true;
            }
            else
            {
                loadAktiv = false;
            }
            #endregion

            // LoadSlot has to see mState from the previous frame, so mState is overwritten only
            // after it returns.
            mOld = LoadSlot(gametime, mOld);
            mState = mOld;
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            // The background is stretched to a fixed 1280x720 area whatever the texture size.
            spriteBatch.Draw(load_background, new Rectangle(0, 0, 1280, 720), Color.White);

            // Each button draws its texture in its rectangle, then its label in Data._Font10 at
            // the text position the button object supplies.
            spriteBatch.Draw(loadslot01.Button, loadslot01.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, loadslot01.string_Button, loadslot01.verctor2_Pos_string, Color.White);

            spriteBatch.Draw(loadslot02.Button, loadslot02.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, loadslot02.string_Button, loadslot02.verctor2_Pos_string, Color.White);

            spriteBatch.Draw(loadslot03.Button, loadslot03.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, loadslot03.string_Button, loadslot03.verctor2_Pos_string, Color.White);

            spriteBatch.Draw(loadslot04.Button, loadslot04.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, loadslot04.string_Button, loadslot04.verctor2_Pos_string, Color.White);

            spriteBatch.Draw(loadslot05.Button, loadslot05.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, loadslot05.string_Button, loadslot05.verctor2_Pos_string, Color.White);

            spriteBatch.Draw(load_Back.Button, load_Back.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, load_Back.string_Button, load_Back.verctor2_Pos_string, Color.White);

            spriteBatch.End();
        }
        #endregion
        /// <summary>
        /// The else-if chain handles at most one slot per frame, checked from slot 1 down. A slot
        /// fires when four things hold: the cursor overlaps it, the mouse helper's stored old state
        /// has the left button pressed, the left button differs between mState and mOld, and
        /// loadAktiv is true.
        /// </summary>
        private MouseState LoadSlot(GameTime gametime, MouseState mOld)
        {
            if (mouse.MouseCursor_rect.Intersects(loadslot01.rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && mState.LeftButton != mOld.LeftButton && loadAktiv)
            {
                // The flag is set before loading. If slotload.Update throws, the switch to Game is
                // skipped and the flag is cleared, so the screen stays where it was.
                try
                {
                bool_load_true = true;
                // Slot names run from Slot1 to Slot5 and match the button order.
                slotload.slot = "Slot1";
                slotload.Update(gametime);
                ScreenManager.mCurrentScreen = ScreenManager.Screen.Game;
                }
                catch 
                {
                    bool_load_true = false;
                }
            }
            else if (mouse.MouseCursor_rect.Intersects(loadslot02.rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && mState.LeftButton != mOld.LeftButton && loadAktiv)
            {
                try
                {
                    bool_load_true = true;
                    slotload.slot = "Slot2";
                    slotload.Update(gametime);
                    ScreenManager.mCurrentScreen = ScreenManager.Screen.Game;
                }
                catch 
                {
                    bool_load_true = false;
                }
            }
            else if (mouse.MouseCursor_rect.Intersects(loadslot03.rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && mState.LeftButton != mOld.LeftButton && loadAktiv)
            {
                try
                {
                    bool_load_true = true;
                    slotload.slot = "Slot3";
                slotload.Update(gametime);
                ScreenManager.mCurrentScreen = ScreenManager.Screen.Game;
                }
                catch 
                {
                    bool_load_true = false;
                }
            }
            else if (mouse.MouseCursor_rect.Intersects(loadslot04.rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && mState.LeftButton != mOld.LeftButton && loadAktiv)
            {
                try
                {
                    bool_load_true = true;
                    slotload.slot = "Slot4";
                slotload.Update(gametime);
                ScreenManager.mCurrentScreen = ScreenManager.Screen.Game;
                }
                catch 
                {
                    bool_load_true = false;
                }
            }
            else if (mouse.MouseCursor_rect.Intersects(loadslot05.rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && mState.LeftButton != mOld.LeftButton && loadAktiv)
            {
                try
                {
                    bool_load_true = true;
                    slotload.slot = "Slot5";
                slotload.Update(gametime);
                ScreenManager.mCurrentScreen = ScreenManager.Screen.Game;
                }
                catch 
                {
                    bool_load_true = false;
                }
            }

            // Returned unchanged; update stores it as mState.
            return mOld;
        }
    }
}
