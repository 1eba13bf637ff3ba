/*
 * Runs a repair panel that lists four ship values (shield strength, shield structure, armour and
 * structure), each with its energy or energy-and-metal price and a button, and restores a value to
 * its maximum when its button is clicked and the price can be paid. LoadContent must run first: it
 * centres the window, loads the textures and stacks the four sections downward, each placed from
 * the one above it. Update then polls the mouse, updates the window and the buttons, and runs the
 * four repair checks in a fixed order. All four checks share the public energy and metal totals.
 * Stats and resources enter and leave the panel only through its public fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Space_Opera.Helper;

namespace Space_Opera.screens.Game.GUI
{
    public class Window_Reparatur
    {
        /// <summary>
        /// Mouse state from the end of the previous Update. The repair checks compare against it so
        /// that a held button counts as one click, not one per frame. Its default value has the
        /// left button released.
        /// </summary>
        MouseState mStateOld;

        /// <summary>
        /// Cursor rectangle rebuilt on every Update. Each repair check tests it with Intersects
        /// against a button's rectangle.
        /// </summary>
        Rectangle M_Pos;

        /// <summary>
        /// The frame's Window_Size is set in LoadContent, and every other rectangle in this class
        /// is positioned from it.
        /// </summary>
        public Window Window_Frame_Reparatur = new Window();

        Texture2D pic_Player_SchildStärke;
        Texture2D pic_Player_SchildStruktur;
        Texture2D pic_Player_Panzerung;
        Texture2D pic_Player_Struktur;

        /// <summary>
        /// Fixed repair prices. All four repairs cost energy, and only armour and structure also
        /// cost metal. Draw shows these same numbers, and the repair methods subtract them.
        /// </summary>
        int int_SchildStärke_Energie_Rep = 10;
        int int_SchildStruktur_Energie_Rep = 10;
        int int_Panzerung_Energie_Rep = 20;
        int int_Panzerung_Metall_Rep = 10;
        int int_Struktur_Energie_Rep = 10;
        int int_Struktur_Metall_Rep = 15;

        Rectangle Rect_Player_SchildStärke;
        Rectangle Rect_Player_SchildStruktur;
        Rectangle Rect_Player_Panzerung;
        Rectangle Rect_Player_Struktur;

        Texture2D Energie_Symb;
        Texture2D Metall_Symb;

        Rectangle rect_Energie_S_Stärke_Symb;
        Rectangle rect_Energie_S_Struktur_Symb;
        Rectangle rect_Energie_Panzerung_Symb;
        Rectangle rect_Metall_Panzerung_Symb;
        Rectangle rect_Energie_Struktur_Symb;
        Rectangle rect_Metall_Struktur_Symb;

        /// <summary>
        /// Resources available for repairs, set from outside. A repair only runs when each required
        /// amount is at least the price, so these methods never push them below zero by themselves.
        /// </summary>
        public int int_Energie_Aktuell;
        public int int_Metall_Aktuell;

        /// <summary>
        /// Max/current pairs for the four repairable values. A repair is offered while max is
        /// greater than current, and a repair sets current straight to max rather than adding a
        /// fixed amount.
        /// </summary>
        public float player_Schild_Stärke_Max;
        public float player_Schild_Stärke_Aktuell;

        public float player_Schild_Struktur_Max;
        public float player_Schild_Struktur_Aktuell;

        public float player_Panzerung_Max;
        public float player_Panzerung_Aktuell;

        public float player_Struktur_Max;
        public float player_Struktur_Aktuell;

        /// <summary>
        /// Only each button's position, label, Button_Grey flag, LoadContent, Update and Draw are
        /// used here.
        /// </summary>
        FontDim10_small Button_Reparatur_SchildStärke = new FontDim10_small();
        FontDim10_small Button_Reparatur_SchildStruktur = new FontDim10_small();
        FontDim10_small Button_Reparatur_Panzerung = new FontDim10_small();
        FontDim10_small Button_Reparatur_Struktur = new FontDim10_small();

        #region Reparatur Bool
        /// <summary>
        /// Recomputed on every Update from the matching max/current pair, so they say whether that
        /// value is below its maximum; they do not reflect whether the price can be paid.
        /// </summary>
        public bool bool_SchildStärke_Rep;
        public bool bool_SchildStruktur_Rep;
        public bool bool_Panzerung_Rep;
        public bool bool_Struktur_Rep;
        #endregion

        public Window_Reparatur()
        {

        }

        public void Initial()
        {

        }

        /// <summary>
        /// Builds the whole layout once. With a half-width of 640 and a half-height of 360, the
        /// 250x500 window lands at X = 640 - 125 = 515 and Y = 360 - 250 = 110. Each later section
        /// reads the Bottom of the previous button's rectangle, so reordering or resizing one
        /// region shifts every region below it.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            #region Reparaturfenster
            Window_Frame_Reparatur.Titel = "Reparaturkontrolle";
            Window_Frame_Reparatur.Window_Size.Width = 250;
            Window_Frame_Reparatur.Window_Size.Height = 500;
            // Fenster in die Mitte des Bildschirm
            Window_Frame_Reparatur.Window_Size.X = Data.Screen_Width_half - (Window_Frame_Reparatur.Window_Size.Width / 2);
            Window_Frame_Reparatur.Window_Size.Y = Data.Screen_Height_half - (Window_Frame_Reparatur.Window_Size.Height / 2);
            Energie_Symb = content.Load<Texture2D>("content\\gui\\ress\\000");
            Metall_Symb = content.Load<Texture2D>("content\\gui\\ress\\005");

            #region Reparatur Schildstärke
            //Schild
            pic_Player_SchildStärke = content.Load<Texture2D>("content\\module\\schild\\schildstärke_symbol");
            // Ranges von Schildstärke
            Rect_Player_SchildStärke.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            // Icon sits 5 px in from the window's left edge and 35 px below its top. Width and
            // height come from the texture, so the icon draws at its native size.
            Rect_Player_SchildStärke.Y = Window_Frame_Reparatur.Window_Size.Top + 35;
            Rect_Player_SchildStärke.Width = pic_Player_SchildStärke.Width;
            Rect_Player_SchildStärke.Height = pic_Player_SchildStärke.Height;
            // Energie symb an Pos von Schildstärke
            rect_Energie_S_Stärke_Symb.X = Rect_Player_SchildStärke.X;
            // Energy symbol goes 5 px under the icon. Draw puts the price text 5 px to its right,
            // and the symbol shares the 30 px gap above the button.
            rect_Energie_S_Stärke_Symb.Y = Rect_Player_SchildStärke.Bottom + 5;
            rect_Energie_S_Stärke_Symb.Width = Energie_Symb.Width;
            rect_Energie_S_Stärke_Symb.Height = Energie_Symb.Height;
            // Button Reparatur
            Button_Reparatur_SchildStärke.rect_Button_Pos.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            Button_Reparatur_SchildStärke.rect_Button_Pos.Y = Rect_Player_SchildStärke.Bottom + 30;
            // The label holds a line break between its two words.
            Button_Reparatur_SchildStärke.string_Button = "Schildstärke" + "\r\nAufladen";
            
            // Loaded here so the button is ready before the next section reads
            // rect_Button_Pos.Bottom.
            Button_Reparatur_SchildStärke.LoadContent(content);
            #endregion
            #region Reparatur Schildstruktur
            //SchildStruktur
            pic_Player_SchildStruktur = content.Load<Texture2D>("content\\module\\schild\\schildstruktur_symbol");

            // Ranges von SchildStruktur
            Rect_Player_SchildStruktur.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            // Each following section starts 50 px below the bottom of the previous section's
            // button.
            Rect_Player_SchildStruktur.Y = Button_Reparatur_SchildStärke.rect_Button_Pos.Bottom + 50;
            Rect_Player_SchildStruktur.Width = pic_Player_SchildStruktur.Width;
            Rect_Player_SchildStruktur.Height = pic_Player_SchildStruktur.Height;

            // Energie symb an Pos von Schildstruktur
            rect_Energie_S_Struktur_Symb.X = Rect_Player_SchildStruktur.X;
            rect_Energie_S_Struktur_Symb.Y = Rect_Player_SchildStruktur.Bottom + 5;
            rect_Energie_S_Struktur_Symb.Width = Energie_Symb.Width;
            rect_Energie_S_Struktur_Symb.Height = Energie_Symb.Height;

            // Button Reparatur
            Button_Reparatur_SchildStruktur.rect_Button_Pos.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            Button_Reparatur_SchildStruktur.rect_Button_Pos.Y = Rect_Player_SchildStruktur.Bottom + 30;
            Button_Reparatur_SchildStruktur.string_Button = "Schildstruktur" + "\r\nVerstärken";

            Button_Reparatur_SchildStruktur.LoadContent(content);
            #endregion
            #region Reparatur Panzerung
            //Panzerung
            pic_Player_Panzerung = content.Load<Texture2D>("content\\module\\panzerung\\panzerung_symbol");

            // Ranges von Panzerung
            Rect_Player_Panzerung.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            Rect_Player_Panzerung.Y = Button_Reparatur_SchildStruktur.rect_Button_Pos.Bottom + 50;
            Rect_Player_Panzerung.Width = pic_Player_Panzerung.Width;
            Rect_Player_Panzerung.Height = pic_Player_Panzerung.Height;

            // Energie und Metall symb an Pos von Panzerung
            rect_Energie_Panzerung_Symb.X = Rect_Player_Panzerung.X;
            rect_Energie_Panzerung_Symb.Y = Rect_Player_Panzerung.Bottom + 5;
            rect_Energie_Panzerung_Symb.Width = Energie_Symb.Width;
            rect_Energie_Panzerung_Symb.Height = Energie_Symb.Height;

            // Metal symbol sits on the same row, 50 px right of the energy symbol, which leaves
            // room for the energy price drawn at Right + 5.
            rect_Metall_Panzerung_Symb.X = rect_Energie_Panzerung_Symb.Right + 50;
            rect_Metall_Panzerung_Symb.Y = rect_Energie_Panzerung_Symb.Y;
            rect_Metall_Panzerung_Symb.Width = Metall_Symb.Width;
            rect_Metall_Panzerung_Symb.Height = Metall_Symb.Height;

            // Button Reparatur
            Button_Reparatur_Panzerung.rect_Button_Pos.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            Button_Reparatur_Panzerung.rect_Button_Pos.Y = Rect_Player_Panzerung.Bottom + 30;
            Button_Reparatur_Panzerung.string_Button = "Panzerung" + "\r\nReparieren";

            Button_Reparatur_Panzerung.LoadContent(content);
            #endregion
            #region Reparatur Struktur
            //Struktur
            pic_Player_Struktur = content.Load<Texture2D>("content\\module\\struktur\\struktur_symbol");

            // Ranges von Struktur
            Rect_Player_Struktur.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            Rect_Player_Struktur.Y = Button_Reparatur_Panzerung.rect_Button_Pos.Bottom + 50;
            Rect_Player_Struktur.Width = pic_Player_Struktur.Width;
            Rect_Player_Struktur.Height = pic_Player_Struktur.Height;

            // Energie und Metall symb an Pos von Struktur
            rect_Energie_Struktur_Symb.X = Rect_Player_Struktur.X;
            rect_Energie_Struktur_Symb.Y = Rect_Player_Struktur.Bottom + 5;
            rect_Energie_Struktur_Symb.Width = Energie_Symb.Width;
            rect_Energie_Struktur_Symb.Height = Energie_Symb.Height;

            rect_Metall_Struktur_Symb.X = rect_Energie_Struktur_Symb.Right + 50;
            rect_Metall_Struktur_Symb.Y = rect_Energie_Struktur_Symb.Y;
            rect_Metall_Struktur_Symb.Width = Metall_Symb.Width;
            rect_Metall_Struktur_Symb.Height = Metall_Symb.Height;

            // Button Reparatur
            Button_Reparatur_Struktur.rect_Button_Pos.X = Window_Frame_Reparatur.Window_Size.Left + 5;
            Button_Reparatur_Struktur.rect_Button_Pos.Y = Rect_Player_Struktur.Bottom + 30;
            Button_Reparatur_Struktur.string_Button = "Schiffsstruktur" + "\r\nReparieren";

            Button_Reparatur_Struktur.LoadContent(content);
            #endregion

            Window_Frame_Reparatur.Button_01 = "Schließen";
            //Hintergrund soll nicht verdunkelt werden
            Window_Frame_Reparatur.bool_Use_Spritebatch = false;
            // Called after Titel, size, position, Button_01 and bool_Use_Spritebatch are assigned,
            // so the frame loads with those values.
            Window_Frame_Reparatur.LoadContent(content);

            #endregion
        }

        /// <summary>
        /// Must run before Draw each frame. The Button_Grey values written by the repair checks
        /// here are seen by the buttons' Draw this frame, but by their Update only on the next
        /// frame.
        /// </summary>
        public void Update(GameTime gametime)
        {
            MouseState mState = Mouse.GetState();
            M_Pos.X = mState.X;
            M_Pos.Y = mState.Y;
            // A 1x1 size turns the cursor position into a rectangle that Intersects can test
            // against the button rectangles.
            M_Pos.Width = 1;
            M_Pos.Height = 1;

            Window_Frame_Reparatur.Update(gametime);

            Button_Reparatur_SchildStärke.Update(gametime);
            Button_Reparatur_SchildStruktur.Update(gametime);
            Button_Reparatur_Panzerung.Update(gametime);
            Button_Reparatur_Struktur.Update(gametime);

            // Each check hands the same mouse state back unchanged. mStateOld is stored only after
            // all four have run, so every check compares this frame's state with the same previous
            // frame.
            mState = Repair_SchildStärke(mState);
            mState = Repair_SchildStruktur(mState);
            mState = Repair_Panzerung(mState);
            mState = Repair_Struktur(mState);
            mStateOld = mState;
        }

        /// <summary>
        /// Frame first so that everything else is drawn over it; buttons last so they sit on top.
        /// Prices are always drawn in red from the fixed price fields, whether or not they can be
        /// paid.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            Window_Frame_Reparatur.Draw(spriteBatch);

            #region Schild reparatur
            // Schildstärke
            spriteBatch.Draw(pic_Player_SchildStärke, Rect_Player_SchildStärke, Color.White);
            spriteBatch.Draw(Energie_Symb, rect_Energie_S_Stärke_Symb, Color.White);
            spriteBatch.DrawString(Data._Font08, int_SchildStärke_Energie_Rep.ToString(), new Vector2(rect_Energie_S_Stärke_Symb.Right + 5, rect_Energie_S_Stärke_Symb.Y), Color.Red);

            //Schildstruktur
            spriteBatch.Draw(pic_Player_SchildStruktur, Rect_Player_SchildStruktur, Color.White);
            spriteBatch.Draw(Energie_Symb, rect_Energie_S_Struktur_Symb, Color.White);
            spriteBatch.DrawString(Data._Font08, int_SchildStruktur_Energie_Rep.ToString(), new Vector2(rect_Energie_S_Struktur_Symb.Right + 5, rect_Energie_S_Struktur_Symb.Y), Color.Red);
            #endregion
            #region Panzerung Struktur
            //Panzerung
            spriteBatch.Draw(pic_Player_Panzerung, Rect_Player_Panzerung, Color.White);
            spriteBatch.Draw(Energie_Symb, rect_Energie_Panzerung_Symb, Color.White);
            spriteBatch.DrawString(Data._Font08, int_Panzerung_Energie_Rep.ToString(), new Vector2(rect_Energie_Panzerung_Symb.Right + 5, rect_Energie_Panzerung_Symb.Y), Color.Red);
            spriteBatch.Draw(Metall_Symb, rect_Metall_Panzerung_Symb, Color.White);
            spriteBatch.DrawString(Data._Font08, int_Panzerung_Metall_Rep.ToString(), new Vector2(rect_Metall_Panzerung_Symb.Right + 5, rect_Metall_Panzerung_Symb.Y), Color.Red);

            //Struktur
            spriteBatch.Draw(pic_Player_Struktur, Rect_Player_Struktur, Color.White);
            spriteBatch.Draw(Energie_Symb, rect_Energie_Struktur_Symb, Color.White);
            spriteBatch.DrawString(Data._Font08, int_Struktur_Energie_Rep.ToString(), new Vector2(rect_Energie_Struktur_Symb.Right + 5, rect_Energie_Struktur_Symb.Y), Color.Red);
            spriteBatch.Draw(Metall_Symb, rect_Metall_Struktur_Symb, Color.White);
            spriteBatch.DrawString(Data._Font08, int_Struktur_Metall_Rep.ToString(), new Vector2(rect_Metall_Struktur_Symb.Right + 5, rect_Metall_Struktur_Symb.Y), Color.Red);
            #endregion
            
            // Buttons
            Button_Reparatur_SchildStärke.Draw(spriteBatch);
            Button_Reparatur_SchildStruktur.Draw(spriteBatch);
            Button_Reparatur_Panzerung.Draw(spriteBatch);
            Button_Reparatur_Struktur.Draw(spriteBatch);
        }

        /// <summary>
        /// Two steps. First it refreshes the flag and the grey state from max versus current. Then
        /// it repairs on a fresh left press over the button if there is enough energy. Example: max
        /// 100, current 40, energy 25: 25 &gt;= 10, so energy becomes 15 and current becomes 100.
        /// On the next Update max is no longer greater than current, so the button goes grey. With
        /// energy 8 nothing happens, yet the button stays active.
        /// </summary>
        private MouseState Repair_SchildStärke(MouseState mState)
        {
            if (player_Schild_Stärke_Max > player_Schild_Stärke_Aktuell)
            {
                bool_SchildStärke_Rep = true;
                Button_Reparatur_SchildStärke.Button_Grey = false;
            }
            else
            {
                bool_SchildStärke_Rep = false;
                Button_Reparatur_SchildStärke.Button_Grey = true;
            }

            // The last two terms together require the left button to be pressed now and to have
            // been released in the previous Update, so holding the button down repairs only once.
            if (bool_SchildStärke_Rep && int_Energie_Aktuell >= int_SchildStärke_Energie_Rep
                && Button_Reparatur_SchildStärke.rect_Button_Pos.Intersects(M_Pos) && mState.LeftButton == ButtonState.Pressed
                && mStateOld.LeftButton != mState.LeftButton)
            {
                int_Energie_Aktuell -= int_SchildStärke_Energie_Rep;
                player_Schild_Stärke_Aktuell = player_Schild_Stärke_Max;
            }

            return mState;
        }
        /// <summary>
        /// Same two steps as the shield strength check, for shield structure, again paid in energy
        /// only. It runs after that check and sees any energy already spent there in the same
        /// Update.
        /// </summary>
        private MouseState Repair_SchildStruktur(MouseState mState)
        {
            if (player_Schild_Struktur_Max > player_Schild_Struktur_Aktuell)
            {
                bool_SchildStruktur_Rep = true;
                Button_Reparatur_SchildStruktur.Button_Grey = false;
            }
            else
            {
                bool_SchildStruktur_Rep = false;
                Button_Reparatur_SchildStruktur.Button_Grey = true;
            }

            if (bool_SchildStruktur_Rep && int_Energie_Aktuell >= int_SchildStruktur_Energie_Rep
                && Button_Reparatur_SchildStruktur.rect_Button_Pos.Intersects(M_Pos) && mState.LeftButton == ButtonState.Pressed
                && mStateOld.LeftButton != mState.LeftButton)
            {
                int_Energie_Aktuell -= int_SchildStruktur_Energie_Rep;
                player_Schild_Struktur_Aktuell = player_Schild_Struktur_Max;
            }

            return mState;
        }

        /// <summary>
        /// Armour repair needs both resources at once, 20 energy and 10 metal. With energy 30 and
        /// metal 9 the metal test fails and nothing is deducted, so payment is all or nothing.
        /// </summary>
        private MouseState Repair_Panzerung(MouseState mState)
        {
            if (player_Panzerung_Max > player_Panzerung_Aktuell)
            {
                bool_Panzerung_Rep = true;
                Button_Reparatur_Panzerung.Button_Grey = false;
            }
            else
            {
                bool_Panzerung_Rep = false;
                Button_Reparatur_Panzerung.Button_Grey = true;
            }

            // Energy and metal are both checked before either is subtracted. A shortfall in one
            // leaves both totals untouched.
            if (bool_Panzerung_Rep && int_Energie_Aktuell >= int_Panzerung_Energie_Rep                
                && int_Metall_Aktuell >= int_Panzerung_Metall_Rep
                && Button_Reparatur_Panzerung.rect_Button_Pos.Intersects(M_Pos) && mState.LeftButton == ButtonState.Pressed
                && mStateOld.LeftButton != mState.LeftButton)
            {
                int_Energie_Aktuell -= int_Panzerung_Energie_Rep;
                int_Metall_Aktuell -= int_Panzerung_Metall_Rep;
                player_Panzerung_Aktuell = player_Panzerung_Max;
            }

            return mState;
        }

        /// <summary>
        /// Structure repair costs 10 energy and 15 metal and runs last of the four checks. It sees
        /// the energy and metal left after any repair made earlier in the same Update.
        /// </summary>
        private MouseState Repair_Struktur(MouseState mState)
        {
            if (player_Struktur_Max > player_Struktur_Aktuell)
            {
                bool_Struktur_Rep = true;
                Button_Reparatur_Struktur.Button_Grey = false;
            }
            else
            {
                bool_Struktur_Rep = false;
                Button_Reparatur_Struktur.Button_Grey = true;
            }

            // Same click rule as the other checks: pressed now, released in the previous Update,
            // cursor over this button, and both prices covered.
            if (bool_Struktur_Rep && int_Energie_Aktuell >= int_Struktur_Energie_Rep
                && int_Metall_Aktuell >= int_Struktur_Metall_Rep
                && Button_Reparatur_Struktur.rect_Button_Pos.Intersects(M_Pos) && mState.LeftButton == ButtonState.Pressed
                && mStateOld.LeftButton != mState.LeftButton)
            {
                int_Energie_Aktuell -= int_Struktur_Energie_Rep;
                int_Metall_Aktuell -= int_Struktur_Metall_Rep;
                player_Struktur_Aktuell = player_Struktur_Max;
            }

            return mState;
        }



    }
}
