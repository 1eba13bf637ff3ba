/*
 * Draws a right-hand HUD panel: a scaled ship miniature built from three module textures, four
 * bars with percentage text (shield structure, shield strength, armour, hull structure), and a
 * repair icon that opens and closes a repair window. LoadContent must run first, because it loads
 * every texture and lays out all rectangles relative to Right_Frame.Window_Size. Update then turns
 * the public current and max values, written by other code, into bar widths and percent strings,
 * and handles clicks on the repair icon and window buttons. Draw paints everything in layer order.
 * The three public module textures must be assigned before the first Update, because the miniature
 * layout reads their sizes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Space_Opera.Helper;

namespace Space_Opera.screens.Game.GUI
{
    public class RightFrame
    {

        #region Vars
        /// <summary>
        /// Mouse state from the previous Update. Comparing it with the current state turns a held
        /// button into a single click, on the frame where it changes to Pressed.
        /// </summary>
        private MouseState mStateOld;

        /// <summary>
        /// Panel frame whose Window_Size rectangle is the anchor for every position computed in
        /// LoadContent and PlayerSchiff_Miniatur.
        /// </summary>
        public Rahmen Right_Frame = new Rahmen();

        // Schiff Miniatur
        public Texture2D modul_bug_actual;
        /// <summary>
        /// Bow, hull and drive textures set from outside. PlayerSchiff_Miniatur reads their Width
        /// and Height on every Update, so they must be non-null by then.
        /// </summary>
        public Texture2D modul_rumpf_actual;
        public Texture2D modul_antrieb_actual;

        /// <summary>
        /// Destination rectangles for the miniature, recomputed each frame from the textures above.
        /// </summary>
        public Rectangle rect_pic_Ship_Rumpf;
        public Rectangle rect_pic_Ship_Bug;
        public Rectangle rect_pic_Ship_Heck;

        // Schild Struktur
        public float player_Schild_Struktur_Max = 0;
        /// <summary>
        /// Max and current shield structure, written by other code. With Max at 0 or below, Update
        /// shows an empty bar and "0 %".
        /// </summary>
        public float player_Schild_Struktur_Aktuell = 0;
        /// <summary>
        /// Percentage of current over max, rounded to two decimals, that feeds the text.
        /// </summary>
        private float Count_Schild_Struktur = 0;

        private Texture2D pic_Schild_Struktur;
        private Rectangle rect_Schild_Struktur;

        /// <summary>
        /// Each bar uses three rectangles: the outer border (rahmen), a background inset by one
        /// pixel, and the filled part (aktuell). The filled part shares the background's origin and
        /// height, and its width is set in Update.
        /// </summary>
        private Rectangle rect_Schild_Struktur_bar_rahmen;
        private Rectangle rect_Schild_Struktur_bar_background;
        private Rectangle rect_Schild_Struktur_bar_aktuell;
        
        /// <summary>
        /// Text helper for the percentage. Update fills SSet and B_Rect, and Draw prints SSet at
        /// its Pos.
        /// </summary>
        private FontDim08_Frei Schild_Struktur_Count = new FontDim08_Frei();

        // Schild Stärke
        public float player_Schild_Stärke_Max = 0;
        /// <summary>
        /// Same layout as the shield structure group: max and current come from outside, and the
        /// count holds the rounded percentage.
        /// </summary>
        public float player_Schild_Stärke_Aktuell = 0;
        private float Count_Schild_Stärke = 0;

        private Texture2D pic_Schild_Stärke;
        private Rectangle rect_Schild_Stärke;

        private Rectangle rect_Schild_Stärke_bar_rahmen;
        private Rectangle rect_Schild_Stärke_bar_background;
        private Rectangle rect_Schild_Stärke_bar_aktuell;

        private FontDim08_Frei Schild_Stärke_Count = new FontDim08_Frei();

        // Panzerung
        public float player_Panzerung_Max = 0;
        /// <summary>
        /// Armour values, same scheme. The armour bar is wider than the shield bars, so each unit
        /// maps to more pixels.
        /// </summary>
        public float player_Panzerung_Aktuell = 0;
        private float Count_Panzerung = 0;

        private Texture2D pic_Panzerung;
        private Rectangle rect_Panzerung;

        private Rectangle rect_Panzerung_bar_rahmen;
        private Rectangle rect_Panzerung_bar_background;
        private Rectangle rect_Panzerung_bar_aktuell;

        private FontDim08_Frei Panzerung_Count = new FontDim08_Frei();

        // Schiff Struktur
        public float player_Schiff_Struktur_Max = 0;
        /// <summary>
        /// Hull structure values, same scheme. Its bar has a fixed height rather than one taken
        /// from the icon.
        /// </summary>
        public float player_Schiff_Struktur_Aktuell = 0;
        private float Count_Struktur = 0;

        private Texture2D pic_Struktur;
        private Rectangle rect_Struktur;

        private Rectangle rect_Struktur_bar_rahmen;
        private Rectangle rect_Struktur_bar_background;
        private Rectangle rect_Struktur_bar_aktuell;

        private FontDim08_Frei Struktur_Count = new FontDim08_Frei();

        // Reparatur Symbol
        private Texture2D pic_Reparatur_Symbol;
        private Rectangle rect_Reparatur_Symbol;

        /// <summary>
        /// True while the repair window is open. Update toggles it on clicks, and Draw only renders
        /// the window while it is true.
        /// </summary>
        private bool bool_Window_Reparatur_Vis = false;
        public Window_Reparatur Window_Reparatur = new Window_Reparatur();

        /// <summary>
        /// One-pixel rectangle at the mouse position, used with Intersects for all click hit tests.
        /// </summary>
        private Rectangle M_Pos;

        #endregion

        #region Konstruktor
        public RightFrame()
        {
        }
        #endregion


        #region Initial
        private void Initial()
        {
            Right_Frame = new Rahmen();           
        }
        #endregion


        #region LoadContent
        /// <summary>
        /// Loads all textures and computes every rectangle once. The positions are absolute, so a
        /// change to Window_Size after this call does not move the bars.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            #region Right_Frame

            Right_Frame.LoadContent(content);
            // Panel is 200 wide, from x 1080 to 1280, and runs from y 25 down to the bottom of the
            // screen.
            Right_Frame.Window_Size.Width = 200;
            Right_Frame.Window_Size.Height = Data.Screen_Height - 25;
            Right_Frame.Window_Size.X = 1080;
            Right_Frame.Window_Size.Y = 25;

            Schild_Struktur_Count.LoadContent(content);

            pic_Schild_Struktur = content.Load<Texture2D>("content/module/schild/schildstruktur_symbol");
            rect_Schild_Struktur.Width = pic_Schild_Struktur.Width;
            rect_Schild_Struktur.Height = pic_Schild_Struktur.Height;
            // Right-aligns the icon 5 px inside the panel edge. For a 24-px-wide icon, X = 1280 -
            // 29 = 1251, and Y = 25 + 70 = 95.
            rect_Schild_Struktur.X = Right_Frame.Window_Size.Right - (rect_Schild_Struktur.Width + 5);
            rect_Schild_Struktur.Y = Right_Frame.Window_Size.Y + 70;

            // Bar sits 5 px left of the icon. Its height is icon height minus 4, and its Y is
            // offset by 2, so it is centred vertically on the icon.
            rect_Schild_Struktur_bar_rahmen.Width = 70;
            rect_Schild_Struktur_bar_rahmen.Height = pic_Schild_Struktur.Height - 4;
            rect_Schild_Struktur_bar_rahmen.X = rect_Schild_Struktur.X - (rect_Schild_Struktur_bar_rahmen.Width + 5);
            rect_Schild_Struktur_bar_rahmen.Y = rect_Schild_Struktur.Y + 2;

            // Insetting by one pixel on each side leaves a one-pixel border of the rahmen colour
            // around the background.
            rect_Schild_Struktur_bar_background.X = (rect_Schild_Struktur_bar_rahmen.X + 1);
            rect_Schild_Struktur_bar_background.Y = (rect_Schild_Struktur_bar_rahmen.Y + 1);
            rect_Schild_Struktur_bar_background.Width = rect_Schild_Struktur_bar_rahmen.Width - 2;
            rect_Schild_Struktur_bar_background.Height = rect_Schild_Struktur_bar_rahmen.Height - 2;

            rect_Schild_Struktur_bar_aktuell.X = rect_Schild_Struktur_bar_background.X;
            rect_Schild_Struktur_bar_aktuell.Y = rect_Schild_Struktur_bar_background.Y;
            // Only X, Y and Height are fixed here; the width of the filled part is recalculated
            // every Update.
            rect_Schild_Struktur_bar_aktuell.Height = rect_Schild_Struktur_bar_background.Height;
            #endregion

            #region Schild_Stärke

            Schild_Stärke_Count.LoadContent(content);

            pic_Schild_Stärke = content.Load<Texture2D>("content/module/schild/schildstärke_symbol");
            // Shield strength mirrors shield structure: the icon is 5 px from the panel's left
            // edge (x 1085) on the same row, y 95.
            rect_Schild_Stärke.X = Right_Frame.Window_Size.X + 5;
            rect_Schild_Stärke.Y = Right_Frame.Window_Size.Y + 70;
            rect_Schild_Stärke.Width = pic_Schild_Stärke.Width;
            rect_Schild_Stärke.Height = pic_Schild_Stärke.Height;

            // Bar sits 5 px right of the icon, so the two 70-px shield bars grow towards the panel
            // centre from opposite sides.
            rect_Schild_Stärke_bar_rahmen.X = rect_Schild_Stärke.Right + 5;
            rect_Schild_Stärke_bar_rahmen.Y = rect_Schild_Stärke.Y + 2;
            rect_Schild_Stärke_bar_rahmen.Width = 70;
            rect_Schild_Stärke_bar_rahmen.Height = pic_Schild_Stärke.Height - 4;

            rect_Schild_Stärke_bar_background.X = (rect_Schild_Stärke_bar_rahmen.X + 1);
            rect_Schild_Stärke_bar_background.Y = (rect_Schild_Stärke_bar_rahmen.Y + 1);
            rect_Schild_Stärke_bar_background.Width = rect_Schild_Stärke_bar_rahmen.Width - 2;
            rect_Schild_Stärke_bar_background.Height = rect_Schild_Stärke_bar_rahmen.Height - 2;

            rect_Schild_Stärke_bar_aktuell.X = rect_Schild_Stärke_bar_background.X;
            rect_Schild_Stärke_bar_aktuell.Y = rect_Schild_Stärke_bar_background.Y;
            rect_Schild_Stärke_bar_aktuell.Height = rect_Schild_Stärke_bar_background.Height;
            #endregion

            #region Panzerung

            Panzerung_Count.LoadContent(content);

            pic_Panzerung = content.Load<Texture2D>(@"content\module\panzerung\panzerung_symbol");
            rect_Panzerung.X = rect_Schild_Stärke.X;
            // Next row starts below the shield structure icon's height plus 5 px. The row height
            // is taken from that icon, not from the shield strength icon.
            rect_Panzerung.Y = rect_Schild_Struktur.Y + pic_Schild_Struktur.Height + 5;
            rect_Panzerung.Width = pic_Panzerung.Width;
            rect_Panzerung.Height = pic_Panzerung.Height;

            rect_Panzerung_bar_rahmen.X = rect_Panzerung.Right + 5;
            rect_Panzerung_bar_rahmen.Y = rect_Panzerung.Y + 2;
            // Width spans the panel minus the 5-px left margin, the icon, the 5-px gap and a 5-px
            // right margin. For a 24-px icon: 200 - 39 = 161, starting at 1085 + 24 + 5 = 1114 and
            // ending at 1275.
            rect_Panzerung_bar_rahmen.Width = Right_Frame.Window_Size.Width - (10 + 5 + pic_Panzerung.Width);
            rect_Panzerung_bar_rahmen.Height = pic_Panzerung.Height - 4;

            rect_Panzerung_bar_background.X = (rect_Panzerung_bar_rahmen.X + 1);
            rect_Panzerung_bar_background.Y = (rect_Panzerung_bar_rahmen.Y + 1);
            rect_Panzerung_bar_background.Width = rect_Panzerung_bar_rahmen.Width - 2;
            rect_Panzerung_bar_background.Height = rect_Panzerung_bar_rahmen.Height - 2;

            rect_Panzerung_bar_aktuell.X = rect_Panzerung_bar_background.X;
            rect_Panzerung_bar_aktuell.Y = rect_Panzerung_bar_background.Y;
            rect_Panzerung_bar_aktuell.Height = rect_Panzerung_bar_background.Height;
            #endregion

            #region Struktur

            Struktur_Count.LoadContent(content);

            pic_Struktur = content.Load<Texture2D>(@"content\module\struktur\struktur_symbol");
            rect_Struktur.X = rect_Panzerung.X;
            // Hull row sits below the armour icon with a 5-px gap and uses the same left edge.
            rect_Struktur.Y = rect_Panzerung.Y + rect_Panzerung.Height + 5;
            rect_Struktur.Width = pic_Struktur.Width;
            rect_Struktur.Height = pic_Struktur.Height;

            rect_Struktur_bar_rahmen.X = rect_Struktur.Right + 5;
            rect_Struktur_bar_rahmen.Y = rect_Struktur.Y + 2;
            rect_Struktur_bar_rahmen.Width = Right_Frame.Window_Size.Width - (10 + 5 + pic_Struktur.Width);
            // Fixed 12-px border height, which leaves a 10-px background and fill.
            rect_Struktur_bar_rahmen.Height = 12;

            rect_Struktur_bar_background.X = (rect_Struktur_bar_rahmen.X + 1);
            rect_Struktur_bar_background.Y = (rect_Struktur_bar_rahmen.Y + 1);
            rect_Struktur_bar_background.Width = rect_Struktur_bar_rahmen.Width - 2;
            rect_Struktur_bar_background.Height = rect_Struktur_bar_rahmen.Height - 2;

            rect_Struktur_bar_aktuell.X = rect_Struktur_bar_background.X;
            rect_Struktur_bar_aktuell.Y = rect_Struktur_bar_background.Y;
            rect_Struktur_bar_aktuell.Height = rect_Struktur_bar_background.Height;
            #endregion

            #region Reparatur  Symbol
            pic_Reparatur_Symbol = content.Load<Texture2D>("content/gui/Reparatur");
            rect_Reparatur_Symbol.Width = pic_Reparatur_Symbol.Width;
            rect_Reparatur_Symbol.Height  = pic_Reparatur_Symbol.Height;
            // Icon is 35 px from the panel's left edge. Y 170 is an absolute screen coordinate and
            // does not follow Window_Size.Y.
            rect_Reparatur_Symbol.X = Right_Frame.Window_Size.Left + 35;
            rect_Reparatur_Symbol.Y = 170;
            // Repair window content is loaded here too, so it is ready before the icon can first
            // be clicked.
            Window_Reparatur.LoadContent(content);
            #endregion
        }
        #endregion


        #region Update
        public void Update(GameTime gametime)
        {
            // Mouse state is polled once and reused for every hit test this frame, and it becomes
            // mStateOld at the end.
            MouseState mState = Mouse.GetState();
            M_Pos.X = mState.X;
            M_Pos.Y = mState.Y;
            M_Pos.Width = 1;
            M_Pos.Height = 1;

            Right_Frame.Update(gametime);
            #region schiff Miniatur
            // Recomputed every frame, so newly assigned module textures show up without another
            // LoadContent.
            PlayerSchiff_Miniatur();
            #endregion
            #region Schild Struktur
            double PW_Prozent_Schild_Struktur;
            float float_Bar_Einheit_Schild_Struktur;
            float float_Bar_Aktuell_Schild_Struktur;

            // Pixels per unit of shield structure. The Max > 0 guard avoids division by zero.
            // Example: background width 68, Max 200, current 150 gives 0.34 px per unit and a
            // 51-px fill.
            float_Bar_Einheit_Schild_Struktur = player_Schild_Struktur_Max > 0 ? rect_Schild_Struktur_bar_background.Width / player_Schild_Struktur_Max : 0;
            float_Bar_Aktuell_Schild_Struktur = float_Bar_Einheit_Schild_Struktur * player_Schild_Struktur_Aktuell;

            // Same example gives 75, shown as "75 %". Convert.ToString uses the current culture,
            // so the decimal separator can be a comma.
            PW_Prozent_Schild_Struktur = player_Schild_Struktur_Max > 0 ? ((player_Schild_Struktur_Aktuell / player_Schild_Struktur_Max) * 100) : 0;
            Count_Schild_Struktur = (float)Math.Round(PW_Prozent_Schild_Struktur, 2);

            // Convert.ToInt16 rounds to the nearest integer, with ties to even, and throws
            // OverflowException beyond the short range. Current values are not clamped, so a
            // current above Max draws past the background.
            rect_Schild_Struktur_bar_aktuell.Width = Convert.ToInt16(float_Bar_Aktuell_Schild_Struktur);

            // Runs before this frame's text and box are assigned, so it works with the values set
            // in the previous Update.
            Schild_Struktur_Count.Update(gametime);

            Schild_Struktur_Count.SSet = Convert.ToString(Count_Schild_Struktur) + " %";
            // Text box equals the bar's outer rectangle, placing the percentage over the bar.
            Schild_Struktur_Count.B_Rect.X = rect_Schild_Struktur_bar_rahmen.X;
            Schild_Struktur_Count.B_Rect.Y = rect_Schild_Struktur_bar_rahmen.Y;
            Schild_Struktur_Count.B_Rect.Width = rect_Schild_Struktur_bar_rahmen.Width;
            Schild_Struktur_Count.B_Rect.Height = rect_Schild_Struktur_bar_rahmen.Height;

            #endregion

            #region Schild Stärke
            double PW_Prozent_Schild_Stärke;
            float float_Bar_Einheit_Schild_Stärke;
            float float_Bar_Aktuell_Schild_Stärke;

            // Same computation for shield strength, over its 68-px background.
            float_Bar_Einheit_Schild_Stärke = player_Schild_Stärke_Max > 0 ? rect_Schild_Stärke_bar_background.Width / player_Schild_Stärke_Max : 0;
            float_Bar_Aktuell_Schild_Stärke = float_Bar_Einheit_Schild_Stärke * player_Schild_Stärke_Aktuell;

            PW_Prozent_Schild_Stärke = player_Schild_Stärke_Max > 0 ? ((player_Schild_Stärke_Aktuell / player_Schild_Stärke_Max) * 100) : 0;
            Count_Schild_Stärke = (float)Math.Round(PW_Prozent_Schild_Stärke, 2);

            rect_Schild_Stärke_bar_aktuell.Width = Convert.ToInt16(float_Bar_Aktuell_Schild_Stärke);

            Schild_Stärke_Count.Update(gametime);

            Schild_Stärke_Count.SSet = Convert.ToString(Count_Schild_Stärke) + " %";
            Schild_Stärke_Count.B_Rect.X = rect_Schild_Stärke_bar_rahmen.X;
            Schild_Stärke_Count.B_Rect.Y = rect_Schild_Stärke_bar_rahmen.Y;
            Schild_Stärke_Count.B_Rect.Width = rect_Schild_Stärke_bar_rahmen.Width;
            Schild_Stärke_Count.B_Rect.Height = rect_Schild_Stärke_bar_rahmen.Height;
            #endregion

            #region Panzerung
            double PW_Prozent_Panzerung;
            float float_Bar_Einheit_Panzerung;
            float float_Bar_Aktuell_Panzerung;

            // Armour uses its wider background. In the 24-px icon case that is 159 px, so Max 200
            // gives 0.795 px per unit.
            float_Bar_Einheit_Panzerung = player_Panzerung_Max > 0 ? rect_Panzerung_bar_background.Width / player_Panzerung_Max : 0;
            float_Bar_Aktuell_Panzerung = float_Bar_Einheit_Panzerung * player_Panzerung_Aktuell;

            PW_Prozent_Panzerung = player_Panzerung_Max > 0 ? ((player_Panzerung_Aktuell / player_Panzerung_Max) * 100) : 0;

            Count_Panzerung = (float)Math.Round(PW_Prozent_Panzerung, 2);

            rect_Panzerung_bar_aktuell.Width = Convert.ToInt16(float_Bar_Aktuell_Panzerung);

            Panzerung_Count.Update(gametime);

            Panzerung_Count.SSet = Convert.ToString(Count_Panzerung) + " %";
            Panzerung_Count.B_Rect.X = rect_Panzerung_bar_rahmen.X;
            Panzerung_Count.B_Rect.Y = rect_Panzerung_bar_rahmen.Y;
            Panzerung_Count.B_Rect.Width = rect_Panzerung_bar_rahmen.Width;
            Panzerung_Count.B_Rect.Height = rect_Panzerung_bar_rahmen.Height;
            #endregion

           #region Struktur
            double PW_Prozent_Struktur;
            float float_Bar_Einheit_Struktur;
            float float_Bar_Aktuell_Struktur;

            // Hull structure follows the same rule. Its percentage and fill are 0 when the max is
            // 0 or below.
            float_Bar_Einheit_Struktur = player_Schiff_Struktur_Max > 0 ? rect_Struktur_bar_background.Width / player_Schiff_Struktur_Max : 0;
            float_Bar_Aktuell_Struktur = float_Bar_Einheit_Struktur * player_Schiff_Struktur_Aktuell;

            PW_Prozent_Struktur = player_Schiff_Struktur_Max > 0 ? ((player_Schiff_Struktur_Aktuell / player_Schiff_Struktur_Max) * 100) : 0;

            Count_Struktur = (float)Math.Round(PW_Prozent_Struktur, 2);

            rect_Struktur_bar_aktuell.Width = Convert.ToInt16(float_Bar_Aktuell_Struktur);

            Struktur_Count.Update(gametime);

            Struktur_Count.SSet = Convert.ToString(Count_Struktur) + " %";
            Struktur_Count.B_Rect.X = rect_Struktur_bar_rahmen.X;
            Struktur_Count.B_Rect.Y = rect_Struktur_bar_rahmen.Y;
            Struktur_Count.B_Rect.Width = rect_Struktur_bar_rahmen.Width;
            Struktur_Count.B_Rect.Height = rect_Struktur_bar_rahmen.Height;
            #endregion


            #region Reparatur Symbol

            // While the window is closed, only a fresh press on the repair icon opens it. Clicks
            // on the icon are ignored while it is open.
            if (bool_Window_Reparatur_Vis == false)
            {
                // Pressed now and different from last frame means the button went down on this
                // frame, so holding it does not retrigger.
                if (mState.LeftButton == ButtonState.Pressed &&
                   rect_Reparatur_Symbol.Intersects(M_Pos) &&
                   mState.LeftButton != mStateOld.LeftButton)
                {
                    bool_Window_Reparatur_Vis = true;
                }
            }

            else
            {
                // Window logic runs only while the window is visible.
                Window_Reparatur.Update(gametime);
                // Either the window's first button or its close button hides the window on a fresh
                // press. Both branches have the same effect.
                if (mState.LeftButton == ButtonState.Pressed &&
                   Window_Reparatur.Window_Frame_Reparatur.Button_01_Rect.Intersects(M_Pos) &&
                   mState.LeftButton != mStateOld.LeftButton)
                {
                    bool_Window_Reparatur_Vis = false;
                }
                else if (mState.LeftButton == ButtonState.Pressed &&
                   Window_Reparatur.Window_Frame_Reparatur.CloseButton_Rect.Intersects(M_Pos) &&
                   mState.LeftButton != mStateOld.LeftButton)
                {
                    bool_Window_Reparatur_Vis = false;
                }

            }
            // Stored after both branches on every frame. Moving this into a branch would break the
            // click edge detection in the other.
            mStateOld = mState;
            #endregion

        }
        #endregion


        #region Draw
        /// <summary>
        /// Later draws overlap earlier ones, so the frame comes first as the backdrop and the
        /// repair window comes last.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            Right_Frame.Draw(spriteBatch);

            #region Schiff Miniatur
            // Schiff Miniatur
            spriteBatch.Draw(modul_bug_actual, rect_pic_Ship_Bug, Color.White);
            // Uses the rectangles computed in the last Update, so Update must have run at least
            // once before Draw.
            spriteBatch.Draw(modul_rumpf_actual, rect_pic_Ship_Rumpf, Color.White);
            spriteBatch.Draw(modul_antrieb_actual, rect_pic_Ship_Heck, Color.White);
            #endregion

            #region Schild Struktur

            // Schild Struktur
            spriteBatch.Draw(pic_Schild_Struktur, rect_Schild_Struktur, Color.White);
            // Schild Struktur bar
            spriteBatch.Draw(Data._Pixel, rect_Schild_Struktur_bar_rahmen, Data.Frame_Border);
            // For each bar the order is border, red background, then blue fill from the left, so
            // the visible red shows the missing share.
            spriteBatch.Draw(Data._Pixel, rect_Schild_Struktur_bar_background, Color.Red);
            spriteBatch.Draw(Data._Pixel, rect_Schild_Struktur_bar_aktuell, new Color(111, 166, 203));
            // Percentage text goes on top of its bar.
            spriteBatch.DrawString(Data._Font08, Schild_Struktur_Count.SSet, Schild_Struktur_Count.Pos, Color.White);       
            #endregion

            #region Schild Stärke
            // Schild Stärke
            spriteBatch.Draw(pic_Schild_Stärke, rect_Schild_Stärke, Color.White);
            // Schild Stärke bar
            spriteBatch.Draw(Data._Pixel, rect_Schild_Stärke_bar_rahmen, Data.Frame_Border);
            spriteBatch.Draw(Data._Pixel, rect_Schild_Stärke_bar_background, Color.Red);
            spriteBatch.Draw(Data._Pixel, rect_Schild_Stärke_bar_aktuell, new Color(111, 166, 203));
            spriteBatch.DrawString(Data._Font08, Schild_Stärke_Count.SSet, Schild_Stärke_Count.Pos, Color.White);
            #endregion

            #region Panzerung

            // Panzerung
            spriteBatch.Draw(pic_Panzerung, rect_Panzerung, Color.White);
            // Panzerung bar
            spriteBatch.Draw(Data._Pixel, rect_Panzerung_bar_rahmen, Data.Frame_Border);
            spriteBatch.Draw(Data._Pixel, rect_Panzerung_bar_background, Color.Red);
            spriteBatch.Draw(Data._Pixel, rect_Panzerung_bar_aktuell, new Color(111, 166, 203));
            spriteBatch.DrawString(Data._Font08, Panzerung_Count.SSet, Panzerung_Count.Pos, Color.White);        

            #endregion

            #region Schiff Struktur

            // Schiff Struktur

            spriteBatch.Draw(pic_Struktur, rect_Struktur, Color.White);
            // Schiff Struktur bar
            spriteBatch.Draw(Data._Pixel, rect_Struktur_bar_rahmen, Data.Frame_Border);
            spriteBatch.Draw(Data._Pixel, rect_Struktur_bar_background, Color.Red);
            spriteBatch.Draw(Data._Pixel, rect_Struktur_bar_aktuell, new Color(111, 166, 203));
            spriteBatch.DrawString(Data._Font08, Struktur_Count.SSet, Struktur_Count.Pos, Color.White);         

            #endregion
            #region Reparatur Symbol
            // Icon is always drawn. The window is drawn only while open, and last, so it covers
            // the panel.
            spriteBatch.Draw(pic_Reparatur_Symbol, rect_Reparatur_Symbol, Color.White);
            if (bool_Window_Reparatur_Vis == true)
            {
                Window_Reparatur.Draw(spriteBatch);
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Scales the three module textures to 24 percent using integer division, centres the hull
        /// on the panel, and places the bow directly left and the drive directly right, all
        /// top-aligned at y 30. Example: a 150-wide hull gives 36; 1180 - 18 puts it at x 1162, and
        /// a 130-wide bow gives 31 (3120 / 100 truncated) at x 1131.
        /// </summary>
        private void PlayerSchiff_Miniatur()
        {
            int set_Miniatur_Prozent = 24;

            // The full-size values set here are overwritten by the scaled sizes below.
            rect_pic_Ship_Bug.Width = modul_bug_actual.Width;
            rect_pic_Ship_Bug.Height = modul_bug_actual.Height;

            rect_pic_Ship_Rumpf.Width = modul_rumpf_actual.Width;
            rect_pic_Ship_Rumpf.Height = modul_rumpf_actual.Height;

            rect_pic_Ship_Heck.Width = modul_antrieb_actual.Width;
            rect_pic_Ship_Heck.Height = modul_antrieb_actual.Height;

            rect_pic_Ship_Rumpf.Width = (modul_rumpf_actual.Width * set_Miniatur_Prozent) / 100;
            rect_pic_Ship_Rumpf.Height = (modul_rumpf_actual.Height * set_Miniatur_Prozent) / 100;

            // Centre X of the panel comes from Window_Size, while Y 30 is an absolute screen
            // coordinate.
            rect_pic_Ship_Rumpf.X = Right_Frame.Window_Size.Center.X - (rect_pic_Ship_Rumpf.Width / 2);
            rect_pic_Ship_Rumpf.Y = 30;

            rect_pic_Ship_Bug.Width = (modul_bug_actual.Width * set_Miniatur_Prozent) / 100;
            rect_pic_Ship_Bug.Height = (modul_bug_actual.Height * set_Miniatur_Prozent) / 100;

            // Bow's right edge meets the hull's left edge.
            rect_pic_Ship_Bug.X = rect_pic_Ship_Rumpf.X - rect_pic_Ship_Bug.Width;
            rect_pic_Ship_Bug.Y = rect_pic_Ship_Rumpf.Y;

            // Drive X depends only on the hull, so setting its size afterwards does not change its
            // position.
            rect_pic_Ship_Heck.X = rect_pic_Ship_Rumpf.X + rect_pic_Ship_Rumpf.Width;
            rect_pic_Ship_Heck.Y = rect_pic_Ship_Rumpf.Y;
            rect_pic_Ship_Heck.Width = (modul_antrieb_actual.Width * set_Miniatur_Prozent) / 100;
            rect_pic_Ship_Heck.Height = (modul_antrieb_actual.Height * set_Miniatur_Prozent) / 100;
        }
    }
}
