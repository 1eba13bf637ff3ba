/*
 * Runs the resource screen, which has a panel that turns raw ore into metal at a fixed ratio and
 * an embedded ammunition window that spends resources from Player.RessList. The mouse and the
 * resource frame are updated every call. The rest of Update acts only while
 * ScreenManager.mCurrentScreen is GameRessManager. On each such frame it rebuilds the panel layout
 * from texture and font sizes, reads click edges, and either changes the pending counters or the
 * player's stock. The SpriteBatch method then draws from the fields Update last filled, so before
 * the first active Update all layout rectangles are still empty. LoadContent must run before both,
 * since it loads the textures and creates the two entries in the ammunition window's resource
 * list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Space_Opera.screens.RessVeredeln;
using Space_Opera.localization;

namespace Space_Opera
{
    public class ScreenRessManager
    {
    
        /// <summary>
        /// Public copy of the back button's rectangle, refreshed on every active Update. It can be
        /// read from outside this class.
        /// </summary>
        public Rectangle rect_Button_zurück;

        private Texture2D BG;
        /// <summary>
        /// Cursor helper; its MouseCursor_rect is the hit area for the arrow, start, ammunition and
        /// production click tests in Update.
        /// </summary>
        private Maus mouse = new Maus();
        private RessFrame ressframe = new RessFrame();
        private FontDim10_small Button_zurück = new FontDim10_small();

        #region Konvertierung 1

        #region Bilder und Rectangle

        private Vector2 pic_MetallTitel;
        private Vector2 pos_txt_ErzBeschreibung;
        private Vector2 pos_txt_MetallKonvertRoherz;
        /// <summary>
        /// Pending conversion state. This is the number of runs chosen with the arrows. The three
        /// counters below it follow it at one energy, five ore and one metal per run, and all four
        /// are zeroed together when the conversion is started.
        /// </summary>
        private int count_Konvertierung_Roherz = 0;
        private int count_txt_Ben_Energie = 0;
        private int count_txt_Ben_Roherz = 0;
        private int count_txt_Erg_Metall = 0;

        private Rectangle rect_pic_Konv1_Backlayer;
        private Rectangle rect_pic_Metall_Roherz;
        private Rectangle rect_Button_ErzMinus;
        private Rectangle rect_Button_ErzPlus;
        private Rectangle rect_pic_Konv1_Vorh_Energie;
        private Rectangle rect_pic_Konv1_Ben_Energie;
        private Rectangle rect_pic_Konv1_Vorh_Roherz;
        private Rectangle rect_pic_Konv1_Ben_Roherz;
        private Vector2 pos_txt_Konv1_Vorh_Energie;
        private Vector2 pos_txt_Konv1_Ben_Energie;
        private Vector2 pos_txt_Konv1_Vorh_Roherz;
        private Vector2 pos_txt_Konv1_Ben_Roherz;
        private Vector2 pos_txt_Konv1_Erg_Metall;
        private Rectangle rect_pic_Konv1_Erg_Metall;
        private FontDim08_Frei DurchgängeKonv1 = new FontDim08_Frei();

        #endregion

        private FontDim10_small Konv1Start = new FontDim10_small();
        #endregion

        /// <summary>
        /// Mouse state from the previous active Update. It is compared with the freshly read state
        /// so a click acts on the frame the left button changes, not on every frame it is held.
        /// </summary>
        MouseState mState;

        public List<int> RessList = new List<int>();

        /// <summary>
        /// Ammunition window. Its first two int_Ress_Umwandlung_Vor entries mirror
        /// Player.RessList[0] and Player.RessList[3] and are compared with
        /// int_Ress_Umwandlung_Nötig before ammunition can be made.
        /// </summary>
        public Window_Munition W_Munition = new Window_Munition();
    
        /// <summary>
        /// Assigns fresh instances over the controls already created by the field initializers;
        /// mouse and W_Munition keep their initializer instances.
        /// </summary>
        public ScreenRessManager()
        {
            ressframe = new RessFrame();
            Button_zurück = new FontDim10_small();
            DurchgängeKonv1 = new FontDim08_Frei();
            Konv1Start = new FontDim10_small();
        }

        public void Initial()
        {
        }

        

        public void LoadContent(ContentManager content)
        {
            mouse.LoadContent(content);
            ressframe.LoadContent(content);
            Konv1Start.LoadContent(content);
            Button_zurück.LoadContent(content);

            BG = content.Load<Texture2D>("content\\screens\\gamescreen\\Background");

            // Insert creates the two entries that Update later overwrites by index every frame, so
            // they must exist before Update runs.
            W_Munition.int_Ress_Umwandlung_Vor.Insert(0, Player.RessList[0]);
            W_Munition.int_Ress_Umwandlung_Vor.Insert(1, Player.RessList[3]);
            // The window's size and position are set before its LoadContent call. At X 350 it sits
            // right of the conversion panel, which spans X 20 to 330.
            W_Munition.Window_Size.X = 350;
            W_Munition.Window_Size.Y = 45;
            W_Munition.Window_Size.Width = 350;
            W_Munition.Window_Size.Height = 200;
            W_Munition.bool_Use_Spritebatch = false;
            W_Munition.LoadContent(content);
        }

        public void Update(GameTime gametime)
        {
            mouse.update(gametime);
            ressframe.Update(gametime);
            // Despite its name, mOld holds the state read now, while mState holds the previous
            // frame's. Their difference is the press edge used by every click test below.
            MouseState mOld = Mouse.GetState();
            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.GameRessManager)
            {
                // Refreshes the window's available amounts from the player's stock before its own
                // Update and before the production check further down.
                W_Munition.int_Ress_Umwandlung_Vor[0] = Player.RessList[0];
                W_Munition.int_Ress_Umwandlung_Vor[1] = Player.RessList[3];
                W_Munition.Update(gametime);

                #region Konvertierung 1

                Konv1Start.Update(gametime);


                // The layout is rebuilt every frame from fixed coordinates and current texture and
                // text sizes, so numbers whose width or height changes stay centred on their icon
                // rows.
                rect_pic_Konv1_Backlayer.X = 20;
                rect_pic_Konv1_Backlayer.Y = 45;
                rect_pic_Konv1_Backlayer.Width = 310;
                rect_pic_Konv1_Backlayer.Height = 200;

                pic_MetallTitel.X = 25;
                pic_MetallTitel.Y = 50;

                Vector2 size_txt_ErzBeschreibung = Data._Font10.MeasureString(language.String025);
                pos_txt_ErzBeschreibung.X = 50;
                // Text is centred on the icon row in integer steps: Y = row + icon height / 2 −
                // text height / 2. For example, an icon 24 high and text 15 high at row 50 give 50
                // + 12 − 7 = 55.
                pos_txt_ErzBeschreibung.Y = 50 + ((Data._RessList_pic[2].Height / 2) - ((int)size_txt_ErzBeschreibung.Y / 2));

                rect_pic_Metall_Roherz.X = 25;
                rect_pic_Metall_Roherz.Y = 75;
                rect_pic_Metall_Roherz.Width = Data._RessList_pic[2].Width;
                rect_pic_Metall_Roherz.Height = Data._RessList_pic[2].Height;

                Vector2 size_txt_MetallKonvertRoherz = Data._Font10.MeasureString(Convert.ToString(Player.RessList[2]));
                pos_txt_MetallKonvertRoherz.X = 50;
                pos_txt_MetallKonvertRoherz.Y = 100 + ((Data._RessList_pic[3].Height / 2) - ((int)size_txt_MetallKonvertRoherz.Y / 2));


                rect_Button_ErzMinus.X = 25;
                rect_Button_ErzMinus.Y = 100;
                rect_Button_ErzMinus.Width = Data._PfeilKlein_links.Width;
                rect_Button_ErzMinus.Height = Data._PfeilKlein_links.Height;

                DurchgängeKonv1.Update(gametime);

                DurchgängeKonv1.B_Rect.X = 41;
                DurchgängeKonv1.B_Rect.Y = 100;
                DurchgängeKonv1.B_Rect.Width = 50;
                DurchgängeKonv1.B_Rect.Height = 16;

                // The counter text shows the chosen number of runs, placed between the minus arrow
                // at X 25 and the plus arrow at X 91.
                DurchgängeKonv1.SSet = Convert.ToString(count_Konvertierung_Roherz);

                rect_Button_ErzPlus.X = 91;
                rect_Button_ErzPlus.Y = 100;
                rect_Button_ErzPlus.Width = Data._PfeilKlein_rechts.Width;
                rect_Button_ErzPlus.Height = Data._PfeilKlein_rechts.Height;

                #region obere Darstellung

                // Upper row at Y 150 shows the player's RessList[0] stock at X 25 and the amount
                // that will be spent at X 125. The metal result sits in the same row at X 225,
                // under the third header.
                rect_pic_Konv1_Vorh_Energie.X = 25;
                rect_pic_Konv1_Vorh_Energie.Y = 150;
                rect_pic_Konv1_Vorh_Energie.Width = Data._RessList_pic[0].Width;
                rect_pic_Konv1_Vorh_Energie.Height = Data._RessList_pic[0].Height;

                Vector2 size_txt_Konv1_Vorh_Energie = Data._Font10.MeasureString(Convert.ToString(Player.RessList[0]));
                pos_txt_Konv1_Vorh_Energie.X = 50;
                pos_txt_Konv1_Vorh_Energie.Y = 150 + ((Data._RessList_pic[0].Height / 2) - ((int)size_txt_Konv1_Vorh_Energie.Y / 2));


                rect_pic_Konv1_Ben_Energie.X = 125;
                rect_pic_Konv1_Ben_Energie.Y = 150;
                rect_pic_Konv1_Ben_Energie.Width = Data._RessList_pic[0].Width;
                rect_pic_Konv1_Ben_Energie.Height = Data._RessList_pic[0].Height;

                Vector2 size_txt_Konv1_Ben_Energie = Data._Font10.MeasureString(Convert.ToString(count_txt_Ben_Energie));
                pos_txt_Konv1_Ben_Energie.X = 150;
                pos_txt_Konv1_Ben_Energie.Y = 150 + ((Data._RessList_pic[0].Height / 2) - ((int)size_txt_Konv1_Ben_Energie.Y / 2));
                #endregion

                #region Untere Darstellung

                // Lower row at Y 171 shows the RessList[2] stock and the ore that will be spent,
                // in the same two columns as the upper row.
                rect_pic_Konv1_Vorh_Roherz.X = 25;
                rect_pic_Konv1_Vorh_Roherz.Y = 171;
                rect_pic_Konv1_Vorh_Roherz.Width = Data._RessList_pic[2].Width;
                rect_pic_Konv1_Vorh_Roherz.Height = Data._RessList_pic[2].Height;

                Vector2 size_txt_Konv1_Vorh_Roherz = Data._Font10.MeasureString(Convert.ToString(Player.RessList[2]));
                pos_txt_Konv1_Vorh_Roherz.X = 50;
                pos_txt_Konv1_Vorh_Roherz.Y = 171 + ((Data._RessList_pic[2].Height / 2) - ((int)size_txt_Konv1_Vorh_Roherz.Y / 2));


                rect_pic_Konv1_Ben_Roherz.X = 125;
                rect_pic_Konv1_Ben_Roherz.Y = 171;
                rect_pic_Konv1_Ben_Roherz.Width = Data._RessList_pic[2].Width;
                rect_pic_Konv1_Ben_Roherz.Height = Data._RessList_pic[2].Height;


                rect_pic_Konv1_Erg_Metall.X = 225;
                rect_pic_Konv1_Erg_Metall.Y = 150;
                rect_pic_Konv1_Erg_Metall.Width = Data._RessList_pic[3].Width;
                rect_pic_Konv1_Erg_Metall.Height = Data._RessList_pic[3].Height;

                Vector2 size_txt_Konv1_Erg_Metall = Data._Font10.MeasureString(Convert.ToString(count_txt_Erg_Metall));
                pos_txt_Konv1_Erg_Metall.X = 250;
                pos_txt_Konv1_Erg_Metall.Y = 150 + ((Data._RessList_pic[3].Height / 2) - ((int)size_txt_Konv1_Erg_Metall.Y / 2));
                #endregion

                // The start button sits under both rows at Y 200 and takes its label from the
                // localization table.
                Konv1Start.rect_Button_Pos.X = 25;
                Konv1Start.rect_Button_Pos.Y = 200;
                Konv1Start.string_Button = language.String029;

                Vector2 size_txt_Konv1_Ben_Roherz = Data._Font10.MeasureString(Convert.ToString(count_txt_Ben_Roherz));
                pos_txt_Konv1_Ben_Roherz.X = 150;
                pos_txt_Konv1_Ben_Roherz.Y = 171 + ((Data._RessList_pic[2].Height / 2) - ((int)size_txt_Konv1_Ben_Roherz.Y / 2));
                #region Konvertierung 1 Button

                // Plus adds one run only if five more ore are still in stock and RessList[0]
                // exceeds the energy already reserved. For example, with 12 ore the count can
                // reach 2 (10 ore) but not 3, because 10 + 5 > 12. With 3 energy it can reach 3,
                // because the last check is 3 > 2.
                if (mouse.MouseCursor_rect.Intersects(rect_Button_ErzPlus) &&
                    mouse.mouse_Old.LeftButton == ButtonState.Pressed && count_txt_Ben_Roherz + 5 <= Player.RessList[2]
                    && Player.RessList[0] > count_txt_Ben_Energie && RessFrame.count_Ress_Lager <= RessFrame.count_Ress_Lager + count_Konvertierung_Roherz && mState.LeftButton != mOld.LeftButton)
                {
                    count_Konvertierung_Roherz++;
                    count_txt_Ben_Energie++;
                    // Ore is recomputed from the run count rather than added to, so it stays five
                    // times the count. For example, three runs reserve 3 energy and 15 ore for 3
                    // metal.
                    count_txt_Ben_Roherz = 5 * count_Konvertierung_Roherz;
                    count_txt_Erg_Metall = count_Konvertierung_Roherz;
                    
                }
                else
                    if (mouse.MouseCursor_rect.Intersects(rect_Button_ErzMinus) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && count_Konvertierung_Roherz > 0 && mState.LeftButton != mOld.LeftButton )
                {
                    count_Konvertierung_Roherz--;
                    count_txt_Ben_Energie--;
                    count_txt_Ben_Roherz = count_txt_Ben_Roherz - 5;
                    count_txt_Erg_Metall = count_Konvertierung_Roherz;
                    
                }

                // Starting applies the reservation to the stock: metal grows by the number of
                // runs, ore and energy shrink by the reserved amounts, and then all four counters
                // reset so the next batch begins at zero. The amounts were compared with the stock
                // when runs were added, not at this point.
                if (mouse.MouseCursor_rect.Intersects(Konv1Start.rect_Button_Pos) &&
                    mouse.mouse_Old.LeftButton == ButtonState.Pressed && mState.LeftButton != mOld.LeftButton)
                {
                    Player.RessList[3] = Player.RessList[3] + count_Konvertierung_Roherz;
                    Player.RessList[2] = Player.RessList[2] - count_txt_Ben_Roherz;
                    count_txt_Ben_Roherz = 0;
                    Player.RessList[0] = Player.RessList[0] - count_txt_Ben_Energie;
                    count_txt_Ben_Energie = 0;
                    count_Konvertierung_Roherz = 0;
                    count_txt_Erg_Metall = 0;
                }
                #endregion

                #endregion

                #region Button zurück

                Button_zurück.Update(gametime);

                // The back button is pinned at X 0, 40 pixels above the bottom edge, and its label
                // comes from the localization table.
                Button_zurück.rect_Button_Pos.X = 0;
                Button_zurück.rect_Button_Pos.Y = Data.Screen_Height - 40;

                Button_zurück.string_Button = language.String013;
                rect_Button_zurück = Button_zurück.rect_Button_Pos;

                #endregion

                #region Munition Herstellung

                // Ammunition run count: the smaller arrow lowers it while it is above zero, and
                // the larger arrow raises it from any value of zero or more.
                if (mouse.MouseCursor_rect.Intersects(W_Munition.rect_kleiner) && mState.LeftButton == ButtonState.Pressed && W_Munition.int_Count_Durchlauf > 0 && mState.LeftButton != mOld.LeftButton)
                    W_Munition.int_Count_Durchlauf--;
                if (mouse.MouseCursor_rect.Intersects(W_Munition.rect_größer) && mState.LeftButton == ButtonState.Pressed && W_Munition.int_Count_Durchlauf > -1 && mState.LeftButton != mOld.LeftButton)
                    W_Munition.int_Count_Durchlauf++;
                // Production needs both available amounts at or above the required ones. It then
                // deducts the required amounts from RessList[0] and RessList[3] and flags the
                // window that ammunition was made. The comparison uses the amounts copied at the
                // top of this Update, not the values after this frame's conversion.
                if (W_Munition.int_Ress_Umwandlung_Vor[0] >= W_Munition.int_Ress_Umwandlung_Nötig[0] && W_Munition.int_Ress_Umwandlung_Vor[1] >= W_Munition.int_Ress_Umwandlung_Nötig[1]
                    && mState.LeftButton == ButtonState.Pressed && mouse.MouseCursor_rect.Intersects(W_Munition.Button_01_Rect) && mState.LeftButton != mOld.LeftButton)
                {
                    Player.RessList[0] = Player.RessList[0] - W_Munition.int_Ress_Umwandlung_Nötig[0];
                    Player.RessList[3] = Player.RessList[3] - W_Munition.int_Ress_Umwandlung_Nötig[1];
                    W_Munition.bool_Munition_hergestellt = true;
                }

                #endregion
                // Stored only while this screen is active, so after returning the first comparison
                // uses the state saved when the screen was last shown.
                mState = mOld;
            }
        }

        /// <summary>
        /// Draws one batch in back-to-front order: background, resource frame, conversion panel,
        /// ammunition window and back button. Later draws cover earlier ones.
        /// </summary>
        public void SpriteBatch(SpriteBatch spritebatch)
        {
            spritebatch.Begin();
            spritebatch.Draw(BG, new Vector2(0, 0), Color.White);

            ressframe.Draw(spritebatch);

            

            #region Konvertierung 1
            // The panel background is drawn first, tinted by Data.Frame_InnerSolid, so every panel
            // element after it appears on top.
            spritebatch.Draw(Data._Pixel, rect_pic_Konv1_Backlayer, Data.Frame_InnerSolid);
            spritebatch.Draw(Data._RessList_pic[3], pic_MetallTitel, Color.White);
            spritebatch.DrawString(Data._Font10, language.String025, pos_txt_ErzBeschreibung, Color.White);
            // One-pixel grey lines separate the title, the run selector and the result rows.
            spritebatch.Draw(Data._Pixel, new Rectangle(25, 70, 300, 1), new Color(75, 75, 75));

            spritebatch.DrawString(Data._Font10, language.String026, new Vector2(25, 75), Color.White);
            spritebatch.Draw(Data._PfeilKlein_links, rect_Button_ErzMinus, Color.White);

            spritebatch.DrawString(Data._Font08, DurchgängeKonv1.SSet, DurchgängeKonv1.Pos, Color.White);
            spritebatch.Draw(Data._PfeilKlein_rechts, rect_Button_ErzPlus, Color.White);

            spritebatch.Draw(Data._Pixel, new Rectangle(25, 145, 300, 1), new Color(75, 75, 75));

            spritebatch.DrawString(Data._Font10, language.String027, new Vector2(25, 130), Color.White);
            spritebatch.DrawString(Data._Font10, language.String028, new Vector2(125, 130), Color.White);
            spritebatch.DrawString(Data._Font10, language.String030, new Vector2(225, 130), Color.White);
            #region obere Darstellung

            spritebatch.Draw(Data._RessList_pic[0], rect_pic_Konv1_Vorh_Energie, Color.White);
            spritebatch.DrawString(Data._Font10, Convert.ToString(Player.RessList[0]), pos_txt_Konv1_Vorh_Energie, Color.White);

            spritebatch.Draw(Data._RessList_pic[0], rect_pic_Konv1_Ben_Energie, Color.White);
            // Reserved amounts are shown in red and the metal result in green, all read from the
            // counters Update keeps.
            spritebatch.DrawString(Data._Font10, Convert.ToString(count_txt_Ben_Energie), pos_txt_Konv1_Ben_Energie, Color.Red);
            #endregion

            #region Untere Darstellung
            spritebatch.Draw(Data._RessList_pic[2], rect_pic_Konv1_Vorh_Roherz, Color.White);
            spritebatch.DrawString(Data._Font10, Convert.ToString(Player.RessList[2]), pos_txt_Konv1_Vorh_Roherz, Color.White);

            spritebatch.Draw(Data._RessList_pic[2], rect_pic_Konv1_Ben_Roherz, Color.White);
            spritebatch.DrawString(Data._Font10, Convert.ToString(count_txt_Ben_Roherz), pos_txt_Konv1_Ben_Roherz, Color.Red);


            spritebatch.Draw(Data._RessList_pic[3], rect_pic_Konv1_Erg_Metall, Color.White);
            spritebatch.DrawString(Data._Font10, Convert.ToString(count_txt_Erg_Metall), pos_txt_Konv1_Erg_Metall, Color.Green);

            #endregion
            spritebatch.Draw(Konv1Start.Button, Konv1Start.rect_Button_Pos, Color.White);
            spritebatch.DrawString(Data._Font08, Konv1Start.string_Button, Konv1Start.verctor2_Pos_string, Color.White);
            #endregion

            #region Window 1
            W_Munition.Draw(spritebatch);

            #endregion


            spritebatch.Draw(Button_zurück.Button, Button_zurück.rect_Button_Pos, Color.White);
            spritebatch.DrawString(Data._Font10, Button_zurück.string_Button, Button_zurück.verctor2_Pos_string, Color.White);

            W_Munition.Draw(spritebatch);
            spritebatch.End();

            // The cursor is drawn after End, outside this batch, so it lands over everything the
            // screen drew.
            mouse.Draw(spritebatch);
            
        }
    }
}
