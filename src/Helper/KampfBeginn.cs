/*
 * Shows a fixed-layout window built from four 2-pixel border strips, a solid inner area, a title
 * with a separator line, up to three text rows, a close button at the top right and an accept
 * button at the bottom left. The caller sets Window_Size and the strings. Update rebuilds every
 * rectangle from Window_Size on each call and exposes the button rectangles in Button_01_Rect and
 * CloseButton_Rect. The class handles no clicks itself; the buttons only change their look on
 * hover. Data.ContentLoad must run first, then LoadContent, and Update must run before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Space_Opera.Helper
{
    public class KampfBeginn
    {
        public Rectangle Window_Size;
        public Rectangle Button_01_Rect;
        public Rectangle CloseButton_Rect;

        Rectangle Window_Size_Inner;

        Texture2D pic_Frame_oben;
        Texture2D pic_Frame_rechts;
        Texture2D pic_Frame_unten;
        Texture2D pic_Frame_links;

        Rectangle Frame_oben;
        Rectangle Frame_rechts;
        Rectangle Frame_unten;
        Rectangle Frame_links;

        Texture2D BG_Color;
        Texture2D IG_Color;
        Texture2D Frame_Titel;
        Texture2D Frame_02;
        Texture2D Frame_03;

        public bool Visible_Frame02 = false;
        public bool Visible_Frame03 = false;

        public string Button_01 = "";
        public string Titel = "";
        public string Text_01 = "";
        public string Text_02 = "";
        public string Text_03 = "";

        public bool bool_FensterAnzeigen = true; // für den Aufruf bzw. das offensein
        /// <summary>
        /// Gates loading, updating and drawing of both buttons. It must already hold its final
        /// value when LoadContent runs, because turning it on later leaves the buttons without
        /// textures.
        /// </summary>
        public bool Buttons_sichtbar = true; // für den Aufruf bzw. das offensein
        /// <summary>
        /// When true, Draw wraps itself in Begin and End. When false, the caller must already have
        /// called Begin on the batch.
        /// </summary>
        public bool bool_Use_Spritebatch = true; // false: Zeichnen im offenen SpriteBatch des Aufrufers

        private Close_Button C_Button = new Close_Button();
        private FontDim10_small Accept_Button = new FontDim10_small();

        private int Frame_Size = 2;

        public KampfBeginn()
        {
        }

        /// <summary>
        /// Replaces both buttons with new, unloaded instances, so it has to come before
        /// LoadContent.
        /// </summary>
        public void Initial()
        {
            C_Button = new Close_Button();
            Accept_Button = new FontDim10_small();
        }

        public void LoadContent(ContentManager content)
        {
            if (Buttons_sichtbar)
            {
                C_Button.LoadContent(content);
                Accept_Button.LoadContent(content);
            }


            // Every surface shares Data._Pixel and gets its look only from the colour passed when
            // drawing.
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
                C_Button.Update(gametime);
                Accept_Button.Update(gametime);
            }
            

            // Rahmen (außen)
            Frame_oben.X = Window_Size.X;
            Frame_oben.Y = Window_Size.Y;
            Frame_oben.Width = Window_Size.Width;
            Frame_oben.Height = Frame_Size;

            // Example: with Window_Size at 100,50 and size 300×200, the right strip starts at X
            // 398 and the bottom strip at Y 248, and the inner rectangle becomes 102,52 with size
            // 296×196.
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

            // Window (innen)
            Window_Size_Inner.X = Window_Size.X + Frame_Size ;
            Window_Size_Inner.Y = Window_Size.Y + Frame_Size;
            Window_Size_Inner.Width = Window_Size.Width - (Frame_Size*2);
            Window_Size_Inner.Height = Window_Size.Height - (Frame_Size * 2);

          // Close_Button
            C_Button.CloseButton_Pos.X = Window_Size_Inner.X + Window_Size_Inner.Width - C_Button.CloseButton_Pos.Width;
            C_Button.CloseButton_Pos.Y = Window_Size_Inner.Y;

          // Accept_Button
            Accept_Button.rect_Button_Pos.X = Window_Size_Inner.X;
            // The height used here is the one Accept_Button.Update set above from _B_small[0], so
            // the button sits flush with the inner bottom edge.
            Accept_Button.rect_Button_Pos.Y = Window_Size_Inner.Y + Window_Size_Inner.Height - Accept_Button.rect_Button_Pos.Height;
            
            // The text is assigned after the button's Update, which has already centred the
            // previous text, so new text is centred on the next call.
            Accept_Button.string_Button = Button_01;

            // Rectangle is a struct, so these are snapshots that later changes to the buttons do
            // not touch.
            Button_01_Rect= Accept_Button.rect_Button_Pos;
            CloseButton_Rect = C_Button.CloseButton_Pos;
        }

        public void Draw(SpriteBatch spritebatch)
        {
            if (bool_FensterAnzeigen)
            {
                // Only the Begin call depends on this flag; the drawing lines below run in either
                // case.
                if (bool_Use_Spritebatch)
                spritebatch.Begin();
                // Umrandung
                    spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
                    spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
                    spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
                    spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);

                // fensterinners
                    spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_InnerSolid);

                // Titelzeile
                    spritebatch.Draw(Frame_Titel, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 18, Window_Size_Inner.Width - 12 - 16, 2), Data.Frame_Line);
                    spritebatch.DrawString(Data._Font10, Titel, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 2), Color.White);
                    spritebatch.DrawString(Data._Font10, Text_01, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 22), Color.White);

                // Zeile 2
                    if (Visible_Frame02)
                    {
                    spritebatch.Draw(Frame_02, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 60, Window_Size_Inner.Width - 6, 2), Data.Frame_Line);
                    spritebatch.DrawString(Data._Font10, Text_02, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 63), Color.White);
                    }

                // Zeile 3
                    if (Visible_Frame03)
                    {
                    spritebatch.Draw(Frame_02, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 105, Window_Size_Inner.Width - 6, 2), Data.Frame_Line);
                    }

                // Text_03 is drawn whether or not Visible_Frame03 is set; that flag only toggles
                // the line above it.
                spritebatch.DrawString(Data._Font10, Text_03, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 110), Color.White);

                if (Buttons_sichtbar)
                {
                    C_Button.Draw(spritebatch);
                    Accept_Button.Draw(spritebatch);
                }
                if (bool_Use_Spritebatch)
                spritebatch.End();
            }
        }
    }
}
