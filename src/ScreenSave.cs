/*
 * Runs the save screen, which has five slot buttons, a back button and a confirmation dialog that
 * opens when a slot is clicked. While ScreenManager.mCurrentScreen is Save, update reads the mouse
 * and lets SaveSlotAuswahl open the dialog and mark the chosen slot. It then lets SaveSlotAktion
 * either save that slot through SaveStatsSave.Speichern or cancel. The Hinweisetext flag and the
 * five saveNN flags are the state these steps share. The flag decides whether the dialog or the
 * slot buttons respond, and the saveNN flag decides which slot name is passed when the player
 * confirms. Draw renders the buttons and, while the dialog is open, the dialog over them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Space_Opera.localization;

namespace Space_Opera
{
    public class ScreenSave
    {

        Texture2D save_background;

        /// <summary>
        /// Slot buttons; update places them only while the dialog is closed, so they keep their
        /// last positions while it is open.
        /// </summary>
        FontDim10 saveslot01 = new FontDim10();
        FontDim10 saveslot02 = new FontDim10();
        FontDim10 saveslot03 = new FontDim10();
        FontDim10 saveslot04 = new FontDim10();
        FontDim10 saveslot05 = new FontDim10();
        FontDim10 saveslot_back = new FontDim10();

        /// <summary>
        /// Save helper, called with a slot name from "Slot1" to "Slot5".
        /// </summary>
        SaveStatsSave Slot = new SaveStatsSave();

        FontDim08 Abbruch = new FontDim08();
        FontDim08 Okay = new FontDim08();

        /// <summary>
        /// Public copies of the slot and back button rectangles, refreshed whenever the buttons are
        /// laid out.
        /// </summary>
        public Rectangle bblanco_rect_saveslot1;
        public Rectangle bblanco_rect_saveslot2;
        public Rectangle bblanco_rect_saveslot3;
        public Rectangle bblanco_rect_saveslot4;
        public Rectangle bblanco_rect_saveslot5;
        public Rectangle bblanco_rect_save_back;

        public SpriteFont font12;

        /// <summary>
        /// Dialog area, placed once in LoadContent; both dialog buttons are positioned relative to
        /// it.
        /// </summary>
        Rectangle rect_pic_Hinweistext;

        /// <summary>
        /// Mouse state from the previous Save-screen update; a press edge is the left button
        /// pressed now but not in this stored state.
        /// </summary>
        MouseState mState;

        Maus mouse = new Maus();

        /// <summary>
        /// True while the confirmation dialog is open. Slot clicks are ignored and the dialog
        /// buttons only act while it is set.
        /// </summary>
        public bool Hinweisetext = false;

        /// <summary>
        /// Marks the slot the open dialog belongs to. SaveSlotAuswahl sets it, and it is cleared
        /// when that slot is saved or the dialog is cancelled.
        /// </summary>
        bool save01 = false;
        bool save02 = false;
        bool save03 = false;
        bool save04 = false;
        bool save05 = false;

        /// <summary>
        /// Replaces every control and the cursor with new instances that have no content loaded, so
        /// this must run before LoadContent, not after it.
        /// </summary>
        public void Initialize()
        {
            saveslot01 = new FontDim10();
            saveslot02 = new FontDim10();
            saveslot03 = new FontDim10();
            saveslot04 = new FontDim10();
            saveslot05 = new FontDim10();
            saveslot_back = new FontDim10();
            Abbruch = new FontDim08();
            Okay = new FontDim08();
            mouse = new Maus();
        }

        public void LoadContent(ContentManager Content)
        {
            save_background = Content.Load<Texture2D>("content/Screens/loadscreen/loadscreen");
            saveslot01.LoadContent(Content);
            saveslot02.LoadContent(Content);
            saveslot03.LoadContent(Content);
            saveslot04.LoadContent(Content);
            saveslot05.LoadContent(Content);
            saveslot_back.LoadContent(Content);
            mouse.LoadContent(Content);

            

            // The dialog is 400 by 150 and centred vertically on Data.Screen_Height_half, with its
            // top 75 pixels above the middle.
            rect_pic_Hinweistext.X = 440;
            rect_pic_Hinweistext.Y = Data.Screen_Height_half - 75;
            rect_pic_Hinweistext.Width = 400;
            rect_pic_Hinweistext.Height = 150;

        }

        public void update(GameTime gametime)
        {
            

            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.Save)
            {
                mouse.update(gametime);
                // mOld is the state read now; mState, stored at the end, is the previous frame's.
                MouseState mOld = Mouse.GetState();

                // Selection runs before the action step, so a click that opens the dialog is
                // tested against the dialog buttons in the same frame. Both helpers return the
                // state they were given unchanged.
                mOld = SaveSlotAuswahl(mOld);
                mOld = SaveSlotAktion(mOld, gametime);

                #region Hinweistext
                if (Hinweisetext)
                {
                    Okay.Update(gametime);
                    // Okay sits 25 pixels in from the dialog's left edge and Abbruch 100 pixels in
                    // from its right edge, both 75 pixels below the top. With X 440 and width 400,
                    // Abbruch starts at X 740.
                    Okay.rect_Button_Pos.X = rect_pic_Hinweistext.X + 25;
                    Okay.rect_Button_Pos.Y =  rect_pic_Hinweistext.Y + 75;
                    Okay.string_Button = "Speichern";

                    Abbruch.Update(gametime);
                    Abbruch.rect_Button_Pos.X = rect_pic_Hinweistext.X + rect_pic_Hinweistext.Width - 100;
                    Abbruch.rect_Button_Pos.Y = rect_pic_Hinweistext.Y + 75;
                    Abbruch.string_Button = "Abbruch";


                }
                #endregion

                #region Buttons

                // Slot buttons form a column at X 565, 75 pixels apart from Y 200 to Y 500. The
                // back button shares the last row at X 765.
                if (!Hinweisetext)
                {
                    saveslot01.Update(gametime);
                    saveslot01.rect_Button_Pos.X = 565;
                    saveslot01.rect_Button_Pos.Y = 200;
                    saveslot01.string_Button = language.String008;
                    bblanco_rect_saveslot1 = saveslot01.rect_Button_Pos;
                    


                    saveslot02.Update(gametime);
                    saveslot02.rect_Button_Pos.X = 565;
                    saveslot02.rect_Button_Pos.Y = 275;
                    saveslot02.string_Button = language.String009;
                    bblanco_rect_saveslot2 = saveslot02.rect_Button_Pos;

                    saveslot03.Update(gametime);
                    saveslot03.rect_Button_Pos.X = 565;
                    saveslot03.rect_Button_Pos.Y = 350;
                    saveslot03.string_Button = language.String010;
                    bblanco_rect_saveslot3 = saveslot03.rect_Button_Pos;

                    saveslot04.Update(gametime);
                    saveslot04.rect_Button_Pos.X = 565;
                    saveslot04.rect_Button_Pos.Y = 425;
                    saveslot04.string_Button = language.String011;
                    bblanco_rect_saveslot4 = saveslot04.rect_Button_Pos;

                    saveslot05.Update(gametime);
                    saveslot05.rect_Button_Pos.X = 565;
                    saveslot05.rect_Button_Pos.Y = 500;
                    saveslot05.string_Button = language.String012;
                    bblanco_rect_saveslot5 = saveslot05.rect_Button_Pos;



                    saveslot_back.Update(gametime);
                    saveslot_back.rect_Button_Pos.X = 765;
                    saveslot_back.rect_Button_Pos.Y = 500;
                    saveslot_back.string_Button = language.String013;
                    bblanco_rect_save_back = saveslot_back.rect_Button_Pos;

                #endregion
                }

                // Stored only while this screen is active, so the first edge test after returning
                // compares against the state from the last visit.
                mState = mOld; 
            }
        }

        /// <summary>
        /// Handles a press edge on a dialog button while the dialog is open. A cancel hit is
        /// checked first; it closes the dialog and clears all five slot flags. An Okay hit saves
        /// under the name of the slot whose flag is set, clears that flag and closes the dialog.
        /// The else-if chain lets at most one branch run per call.
        /// </summary>
        private MouseState SaveSlotAktion(MouseState mOld, GameTime gametime)
        {
            if (mouse.MouseCursor_rect.Intersects(Abbruch.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext)
            {
                save01 = false;
                save02 = false;
                save03 = false;
                save04 = false;
                save05 = false;
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Okay.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save01)
            {
                Slot.Speichern("Slot1");
                save01 = false;
                Hinweisetext = false;
            }   
            else if (mouse.MouseCursor_rect.Intersects(Abbruch.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save02)
            {
                save02 = false;
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Okay.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save02)
            {
                Slot.Speichern("Slot2");
                save02 = false;
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Abbruch.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save03)
            {
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Okay.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save03)
            {
                Slot.Speichern("Slot3");
                save03 = false;
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Abbruch.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save04)
            {
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Okay.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save04)
            {
                Slot.Speichern("Slot4");
                save04 = false;
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Abbruch.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save05)
            {
                Hinweisetext = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(Okay.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && Hinweisetext && save05)
            {
                Slot.Speichern("Slot5");
                save05 = false;
                Hinweisetext = false;
            }
            
            return mOld;
        }

        /// <summary>
        /// Draws only on the Save screen: a full-screen background, the six buttons with their
        /// labels and, if the dialog is open, a dark panel at alpha 230 of 255 with its two buttons
        /// on top.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.Save)
            {

                spriteBatch.Begin();
                spriteBatch.Draw(save_background, new Rectangle(0, 0, Data.Screen_Width, Data.Screen_Height), Color.White);
                spriteBatch.Draw(saveslot01.Button, saveslot01.rect_Button_Pos, Color.White);
                spriteBatch.DrawString(Data._Font10, saveslot01.string_Button, saveslot01.verctor2_Pos_string, Color.White);
                spriteBatch.Draw(saveslot02.Button, saveslot02.rect_Button_Pos, Color.White);
                spriteBatch.DrawString(Data._Font10, saveslot02.string_Button, saveslot02.verctor2_Pos_string, Color.White);
                spriteBatch.Draw(saveslot03.Button, saveslot03.rect_Button_Pos, Color.White);
                spriteBatch.DrawString(Data._Font10, saveslot03.string_Button, saveslot03.verctor2_Pos_string, Color.White);
                spriteBatch.Draw(saveslot04.Button, saveslot04.rect_Button_Pos, Color.White);
                spriteBatch.DrawString(Data._Font10, saveslot04.string_Button, saveslot04.verctor2_Pos_string, Color.White);
                spriteBatch.Draw(saveslot05.Button, saveslot05.rect_Button_Pos, Color.White);
                spriteBatch.DrawString(Data._Font10, saveslot05.string_Button, saveslot05.verctor2_Pos_string, Color.White);
                spriteBatch.Draw(saveslot_back.Button, saveslot_back.rect_Button_Pos, Color.White);
                spriteBatch.DrawString(Data._Font10, saveslot_back.string_Button, saveslot_back.verctor2_Pos_string, Color.White);

                if (Hinweisetext)
                {
                    // The dialog panel is drawn after the slot buttons, so it covers the ones that
                    // lie under it.
                    spriteBatch.Draw(Data._Pixel, rect_pic_Hinweistext, new Color(50,50,50,230));
                    Okay.Draw(spriteBatch);

                    Abbruch.Draw(spriteBatch);
                }
                spriteBatch.End();
            }
        }

        /// <summary>
        /// On a press edge over a slot button while no dialog is open, opens the dialog, marks that
        /// slot and sets Data.WirdGespeichert. The else-if chain picks at most one slot, the first
        /// match from 1 to 5.
        /// </summary>
        private MouseState SaveSlotAuswahl(MouseState mOld)
        {
            if (mouse.MouseCursor_rect.Intersects(saveslot01.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && !Hinweisetext && ScreenManager.mCurrentScreen == ScreenManager.Screen.Save)
            {
                Hinweisetext = true;
                save01 = true;
                Data.WirdGespeichert = true;
            }
            else if (mouse.MouseCursor_rect.Intersects(saveslot02.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && !Hinweisetext && ScreenManager.mCurrentScreen == ScreenManager.Screen.Save)
            {
                Hinweisetext = true;
                save02 = true;
                Data.WirdGespeichert = true;
            }
            else if (mouse.MouseCursor_rect.Intersects(saveslot03.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && !Hinweisetext && ScreenManager.mCurrentScreen == ScreenManager.Screen.Save)
            {

                Hinweisetext = true;
                save03 = true;
                Data.WirdGespeichert = true;
            }
            else if (mouse.MouseCursor_rect.Intersects(saveslot04.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && !Hinweisetext && ScreenManager.mCurrentScreen == ScreenManager.Screen.Save)
            {
                Hinweisetext = true;
                save04 = true;
                Data.WirdGespeichert = true;
            }
            else if (mouse.MouseCursor_rect.Intersects(saveslot05.rect_Button_Pos) && mOld.LeftButton == ButtonState.Pressed && mOld.LeftButton != mState.LeftButton && !Hinweisetext && ScreenManager.mCurrentScreen == ScreenManager.Screen.Save)
            {
                Hinweisetext = true;
                save05 = true;
                Data.WirdGespeichert = true;
            }
            
            return mOld;
        }

        /// <summary>
        /// Adds nothing beyond the field initializers, which already create every control.
        /// </summary>
        public ScreenSave()
            : base()
        {
        }
    }
}
