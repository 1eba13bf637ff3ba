/*
 * Draws a munition-production window: a framed panel listing required and available resources, the
 * munition output, and a run count between two arrow icons, with an optional accept button. Update
 * scales the required amounts and the output by int_Count_Durchlauf. It also rebuilds the border,
 * the inner area and every icon position from Window_Size. LoadContent has to run before Update,
 * because Update writes into the two required-amount slots and reads the textures that LoadContent
 * loads. Callers set Window_Size and give int_Ress_Umwandlung_Vor at least two values. Draw either
 * runs its own sprite batch or draws into one the caller has already begun.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Space_Opera.screens.RessVeredeln
{
    public class Window_Munition
    {
        public Rectangle Window_Size;

        /// <summary>
        /// When true, Draw calls Begin and End itself. When false, the caller must have called
        /// Begin on the batch and must call End afterwards.
        /// </summary>
        public bool bool_Use_Spritebatch = true;
        private int Frame_Size = 2;

        public bool bool_FensterAnzeigen;

        public Rectangle Button_01_Rect;

        private string Button_01 = "Umwandeln";

        private Rectangle Window_Size_Inner;

        private Texture2D pic_Frame_oben;
        private Texture2D pic_Frame_rechts;
        private Texture2D pic_Frame_unten;
        private Texture2D pic_Frame_links;

        private Rectangle Frame_oben;
        private Rectangle Frame_rechts;
        private Rectangle Frame_unten;
        private Rectangle Frame_links;

        private Texture2D BG_Color;
        private Texture2D IG_Color;

        private Texture2D Frame_Titel;
        private Texture2D Frame_02;
        private Texture2D Frame_03;
        private string Titel = "Munitionsproduktion";

        /// <summary>
        /// Each flag adds a full-width divider line, at inner Y+60 or Y+105.
        /// </summary>
        public bool Visible_Frame02;
        public bool Visible_Frame03;

        /// <summary>
        /// Controls whether the accept button is loaded, updated and drawn. Update still moves the
        /// button's rectangle either way.
        /// </summary>
        public bool Buttons_sichtbar = true;

        FontDim10_small Accept_Button = new FontDim10_small();

        public bool bool_Munition_hergestellt;

        private Texture2D pic_Munition;
        private Rectangle rect_Munition;
        /// <summary>
        /// Rewritten on every Update as 5 × int_Count_Durchlauf, so values set from outside do not
        /// survive a frame.
        /// </summary>
        public int int_Munition;

        private Texture2D pic_kleiner;
        public Rectangle rect_kleiner;

        private Texture2D pic_größer;
        public Rectangle rect_größer;

        /// <summary>
        /// The picture lists decide how many rows Draw shows; each count list is indexed in step
        /// with them. The required counts are set here, while the available counts come from the
        /// caller.
        /// </summary>
        private List<Texture2D> pic_Ress_Umwandlung_Nötig = new List<Texture2D>();
        private List<Rectangle> rect_Ress_Umwandlung_Nötig = new List<Rectangle>();
        public List<int> int_Ress_Umwandlung_Nötig = new List<int>();

        private List<Texture2D> pic_Ress_Umwandlung_Vor = new List<Texture2D>();
        private List<Rectangle> rect_Ress_Umwandlung_Vor = new List<Rectangle>();
        public List<int> int_Ress_Umwandlung_Vor = new List<int>();

        /// <summary>
        /// Number of production runs; it starts at 1, and Update multiplies both the costs and the
        /// output by it.
        /// </summary>
        public int int_Count_Durchlauf = 1;

        public Window_Munition()
        {

        }

        public void Initial()
        {
            // Creates a new button, on which this class has not called LoadContent.
            Accept_Button = new FontDim10_small();
        }

        public void LoadContent(ContentManager content)
        {
            // On an empty list, inserting at 0 and then at 1 simply appends, giving two pictures
            // per column.
            pic_Ress_Umwandlung_Vor.Insert(0, content.Load<Texture2D>("content\\gui\\ress\\000"));
            pic_Ress_Umwandlung_Vor.Insert(1, content.Load<Texture2D>("content\\gui\\ress\\005"));

            pic_Ress_Umwandlung_Nötig.Insert(0, content.Load<Texture2D>("content\\gui\\ress\\000"));
            pic_Ress_Umwandlung_Nötig.Insert(1, content.Load<Texture2D>("content\\gui\\ress\\005"));

            // These starting costs of 5 and 2 are replaced on the first Update by 5 × count and
            // count. With count 1 that gives 5 and 1.
            int_Ress_Umwandlung_Nötig.Insert(0, 5);
            int_Ress_Umwandlung_Nötig.Insert(1, 2);

            //Munition

            pic_Munition = content.Load<Texture2D>("content\\gui\\Kampf\\Munition");

            // Window_Size_Inner still has its default value here, so these positions are relative
            // to (0,0) until Update recomputes them.
            rect_Munition.Width = pic_Munition.Width;
            rect_Munition.Height = pic_Munition.Height;
            rect_Munition.X = Window_Size_Inner.X + 200;
            rect_Munition.Y = Window_Size_Inner.Y + 50;

            pic_kleiner = content.Load<Texture2D>("content\\gui\\pfeil_links");

            rect_kleiner.Width = pic_kleiner.Width;
            rect_kleiner.Height = pic_kleiner.Height;
            rect_kleiner.X = Window_Size_Inner.X + 5;
            rect_kleiner.Y = Window_Size_Inner.Y + 125;

            pic_größer = content.Load<Texture2D>("content\\gui\\pfeil_rechts");

            rect_größer.Width = pic_größer.Width;
            rect_größer.Height = pic_größer.Height;
            rect_größer.X = Window_Size_Inner.X + 75;
            rect_größer.Y = Window_Size_Inner.Y + 125;

            if (Buttons_sichtbar)
            {
                Accept_Button.LoadContent(content);
            }

            BG_Color = Data._Pixel;
            IG_Color = Data._Pixel;

            Frame_Titel = Data._Pixel;
            Frame_02 = Data._Pixel;
            Frame_03 = Data._Pixel;

            pic_Frame_oben = Data._Pixel;
            pic_Frame_rechts = Data._Pixel;
            pic_Frame_unten = Data._Pixel;
            pic_Frame_links = Data._Pixel;
        }

        public void Update(GameTime gametime)
        {
            if (Buttons_sichtbar)
            {
                Accept_Button.Update(gametime);
            }

            // With a run count of 3, the window needs 15 of the first resource and 3 of the
            // second, and it shows 15 munition.
            int_Ress_Umwandlung_Nötig[0] = 5 * int_Count_Durchlauf;
            int_Ress_Umwandlung_Nötig[1] = int_Count_Durchlauf;

            int_Munition = 5 * int_Count_Durchlauf;
            rect_Munition.Width = pic_Munition.Width;
            rect_Munition.Height = pic_Munition.Height;
            // These positions are recomputed from the inner area of the previous Update call,
            // because Window_Size_Inner is only refreshed further down.
            rect_Munition.X = Window_Size_Inner.X + 200;
            rect_Munition.Y = Window_Size_Inner.Y + 50;

            rect_kleiner.Width = pic_kleiner.Width;
            rect_kleiner.Height = pic_kleiner.Height;
            rect_kleiner.X = Window_Size_Inner.X + 5;
            rect_kleiner.Y = Window_Size_Inner.Y + 125;

            rect_größer.Width = pic_größer.Width;
            rect_größer.Height = pic_größer.Height;
            rect_größer.X = Window_Size_Inner.X + 75;
            rect_größer.Y = Window_Size_Inner.Y + 125;

            Frame_oben.X = Window_Size.X;
            Frame_oben.Y = Window_Size.Y;
            Frame_oben.Width = Window_Size.Width;
            Frame_oben.Height = Frame_Size;

            Frame_rechts.X = Window_Size.X + Window_Size.Width - Frame_Size;
            Frame_rechts.Y = Window_Size.Y;
            Frame_rechts.Width = Frame_Size;
            Frame_rechts.Height = Window_Size.Height;

            Frame_unten.X = Window_Size.X;
            Frame_unten.Y = Window_Size.Y + Window_Size.Height - Frame_Size;
            Frame_unten.Width = Window_Size.Width;
            Frame_unten.Height = Frame_Size;

            Frame_links.X = Window_Size.X;
            Frame_links.Y = Window_Size.Y;
            Frame_links.Width = Frame_Size;
            Frame_links.Height = Window_Size.Height;

            // With the 350 × 200 size that the debug screen sets and a 2 px frame, the inner area
            // is 346 × 196, offset by 2 px.
            Window_Size_Inner.X = Window_Size.X + Frame_Size;
            Window_Size_Inner.Y = Window_Size.Y + Frame_Size;
            Window_Size_Inner.Width = Window_Size.Width - (Frame_Size * 2);
            Window_Size_Inner.Height = Window_Size.Height - (Frame_Size * 2);

            Accept_Button.rect_Button_Pos.X = Window_Size_Inner.X;
            // Bottom-aligns the accept button using its current height.
            Accept_Button.rect_Button_Pos.Y = Window_Size_Inner.Y + Window_Size_Inner.Height - Accept_Button.rect_Button_Pos.Height;

            Accept_Button.string_Button = Button_01;

            // A copy of the button rectangle, exposed to code outside this class.
            Button_01_Rect = Accept_Button.rect_Button_Pos;

        }

        public void Draw(SpriteBatch spritebatch)
        {
            if (bool_Use_Spritebatch)
            {
                spritebatch.Begin();

                spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);

                spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_Inner);

                // The title rule is 28 px narrower than the inner area; for example, a 346 px
                // inner width gives 318 px.
                spritebatch.Draw(Frame_Titel, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 18, Window_Size_Inner.Width - 12 - 16, 2), Data.Frame_Line);
                spritebatch.DrawString(Data._Font10, Titel, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 2), Color.White);

                if (Visible_Frame02)
                {
                    spritebatch.Draw(Frame_02, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 60, Window_Size_Inner.Width - 6, 2), Data.Frame_Line);
                }
     
                if (Visible_Frame03)
                {
                    spritebatch.Draw(Frame_02, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 105, Window_Size_Inner.Width - 6, 2), Data.Frame_Line);
                }

                // The required column starts 5 px in, with its counts at 25 px, and its rows are
                // 25 px apart starting 50 px down.
                spritebatch.DrawString(Data._Font10, "Benötigt", new Vector2(Window_Size_Inner.X + 5, Window_Size_Inner.Y + 35), Color.White);
                for (int d = 0; d < pic_Ress_Umwandlung_Nötig.Count; d++)
                {
                    spritebatch.Draw(pic_Ress_Umwandlung_Nötig[d], new Vector2(Window_Size_Inner.X + 5, Window_Size_Inner.Y + 50 + (d * 25)), Color.White);
                    spritebatch.DrawString(Data._Font08, int_Ress_Umwandlung_Nötig[d].ToString(), new Vector2(Window_Size_Inner.X + 25, Window_Size_Inner.Y + 50 + (d * 25)), Color.White);
                }

                spritebatch.DrawString(Data._Font10, "Vorhanden", new Vector2(Window_Size_Inner.X + 100, Window_Size_Inner.Y + 35), Color.White);
                // The loop runs once per picture, so int_Ress_Umwandlung_Vor must hold at least
                // that many values or the index throws.
                for (int d = 0; d < pic_Ress_Umwandlung_Vor.Count; d++)
                {
                    spritebatch.Draw(pic_Ress_Umwandlung_Vor[d], new Vector2(Window_Size_Inner.X + 100, Window_Size_Inner.Y + 50 + (d * 25)), Color.White);
                    spritebatch.DrawString(Data._Font08, int_Ress_Umwandlung_Vor[d].ToString(), new Vector2(Window_Size_Inner.X + 125, Window_Size_Inner.Y + 50 + (d * 25)), Color.White);
                }

                spritebatch.Draw(pic_Munition, rect_Munition, Color.White);
                // The munition count is written 5 px to the right of the munition icon.
                spritebatch.DrawString(Data._Font08, int_Munition.ToString(), new Vector2(rect_Munition.Right + 5, rect_Munition.Y + 2), Color.White);

                spritebatch.Draw(pic_kleiner, rect_kleiner, Color.White);
                // The run count appears 10 px to the right of the left arrow, between the two
                // arrows.
                spritebatch.DrawString(Data._Font10, int_Count_Durchlauf.ToString(), new Vector2(rect_kleiner.Right + 10, rect_kleiner.Top), Color.White);
                spritebatch.Draw(pic_größer, rect_größer, Color.White);

                if (Buttons_sichtbar)
                {
                    Accept_Button.Draw(spritebatch);
                }

                spritebatch.End();
            }
            else if (!bool_Use_Spritebatch)
            {
                // This branch draws the same layout without Begin and End, so it relies on a batch
                // the caller has already begun.
                spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);

                spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_Inner);

                spritebatch.Draw(Frame_Titel, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 18, Window_Size_Inner.Width - 12 - 16, 2), Data.Frame_Line);
                spritebatch.DrawString(Data._Font10, Titel, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 2), Color.White);

                if (Visible_Frame02)
                {
                    spritebatch.Draw(Frame_02, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 60, Window_Size_Inner.Width - 6, 2), Data.Frame_Line);
                }

                if (Visible_Frame03)
                {
                    spritebatch.Draw(Frame_02, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 105, Window_Size_Inner.Width - 6, 2), Data.Frame_Line);
                }

                spritebatch.DrawString(Data._Font10, "Benötigt", new Vector2(Window_Size_Inner.X + 5, Window_Size_Inner.Y + 35), Color.White);
                for (int e = 0; e < pic_Ress_Umwandlung_Nötig.Count; e++)
                {
                    spritebatch.Draw(pic_Ress_Umwandlung_Nötig[e], new Vector2(Window_Size_Inner.X + 5, Window_Size_Inner.Y + 50 + (e * 25)), Color.White);
                    spritebatch.DrawString(Data._Font08, int_Ress_Umwandlung_Nötig[e].ToString(), new Vector2(Window_Size_Inner.X + 25, Window_Size_Inner.Y + 50 + (e * 25)), Color.White);
                }

                spritebatch.DrawString(Data._Font10, "Vorhanden", new Vector2(Window_Size_Inner.X + 100, Window_Size_Inner.Y + 35), Color.White);
                for (int e = 0; e < pic_Ress_Umwandlung_Vor.Count; e++)
                {
                    spritebatch.Draw(pic_Ress_Umwandlung_Vor[e], new Vector2(Window_Size_Inner.X + 100, Window_Size_Inner.Y + 50 + (e * 25)), Color.White);
                    spritebatch.DrawString(Data._Font08, int_Ress_Umwandlung_Vor[e].ToString(), new Vector2(Window_Size_Inner.X + 125, Window_Size_Inner.Y + 50 + (e * 25)), Color.White);    
                }

                spritebatch.Draw(pic_Munition, rect_Munition, Color.White);
                spritebatch.DrawString(Data._Font08, int_Munition.ToString(), new Vector2(rect_Munition.Right + 5, rect_Munition.Y + 2), Color.White);

                spritebatch.Draw(pic_kleiner, rect_kleiner, Color.White);
                spritebatch.DrawString(Data._Font10, int_Count_Durchlauf.ToString(), new Vector2(rect_kleiner.Right + 10, rect_kleiner.Top), Color.White);
                spritebatch.Draw(pic_größer, rect_größer, Color.White);

                if (Buttons_sichtbar)
                {
                    // The button draws into the same batch, so it has to draw without a Begin of
                    // its own inside this branch.
                    Accept_Button.Draw(spritebatch);
                }
            }
        }
    }
}
