/*
 * Builds and draws a framed panel with a title, a symbol, a short description, resource icons with
 * required and available amounts, an improvements column, and optional close and accept buttons.
 * The caller sets Window_Size and the public lists, calls LoadContent once, then calls Update each
 * frame so the border, inner area, buttons and text anchors follow Window_Size before Draw. Icon
 * rectangles are built separately by Ress_Nötig_rect_list, Ress_Vorhanden_Auflistung and
 * Ausrichtung_Verbesserung, which place them from Window_Size at the moment of the call. Draw
 * either runs its own Begin/End or draws into a batch the caller has already begun.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Space_Opera.Helper;
using System.Collections.Generic;

namespace Space_Opera.Bau
{
    public class Window_Bau
    {
        /// <summary>
        /// Outer bounds of the panel, set by the caller. Update derives the border strips, the
        /// inner area and every anchor from it, so a change shows on the next Update.
        /// </summary>
        public Rectangle Window_Size;
        /// <summary>
        /// Window_Size shrunk by Frame_Size on every side. The fill, the title line and both
        /// buttons are placed inside it.
        /// </summary>
        private Rectangle Window_Size_Inner;
        public Rectangle Button_01_Rect;
        public Rectangle CloseButton_Rect;

        private Texture2D pic_Frame_oben;
        private Texture2D pic_Frame_rechts;
        private Texture2D pic_Frame_unten;
        private Texture2D pic_Frame_links;
        private Rectangle Frame_oben;
        private Rectangle Frame_rechts;
        private Rectangle Frame_unten;
        private Rectangle Frame_links;
        /// <summary>
        /// Border thickness in pixels. With 2 and Window_Size (100, 50, 300, 200), Update puts the
        /// right strip at X 398 and the inner area at (102, 52, 296, 196).
        /// </summary>
        private int Frame_Size = 2;

        private Texture2D BG_Color;
        private Texture2D IG_Color;
        public string Button_Beschriftung = "";
        public string Titel = "";
        public string Kurzbeschreibung = "";
        private Texture2D Frame_Titel;
        private Texture2D Frame_02;
        private Texture2D Frame_03;

        private Vector2 V2_Kurzbeschreibung;
        public Texture2D Bau_Symb;
        private Rectangle Bau_Symb_rect;

        /// <summary>
        /// The Benötigt and Vorhanden lists run in parallel. Draw indexes all of them by the count
        /// of this list, so each one must hold at least that many entries.
        /// </summary>
        public List<Texture2D> pic_Rohstoffe_Liste_Benötigt = new List<Texture2D>();
        public List<Rectangle> rect_Rohstoffe_Liste_Benötigt = new List<Rectangle>();
        public List<int> Int_Rohstoffe_Liste_Nötig = new List<int>();

        // Werte=Anzahl Roh on top
        public List<Vector2> V2_Ress_Nötig_Werte = new List<Vector2>();
        private Vector2 V2_Ress_Nötig_pic;
        public bool bool_FensterAnzeigen = false;
        public List<Texture2D> pic_Rohstoffe_Liste_Vorhanden = new List<Texture2D>();
        public List<Rectangle> rect_Rohstoffe_Liste_Vorhanden = new List<Rectangle>();
        public List<int> Int_Rohstoffe_Liste_Vorhanden = new List<int>();
        public List<Vector2> V2_Ress_Vorhanden_Werte = new List<Vector2>();
        private Vector2 V2_Ress_Vorhanden_pic;
        // Verbesserungen
        public List<Texture2D> pic_Verbessert = new List<Texture2D>();
        public List<Rectangle> rect_Verbessert = new List<Rectangle>();
        public List<int> int_Verbessert = new List<int>();
        private Vector2 V2_pic_Verbessert = new Vector2();
        // Gemeinsame Methoden in Bau und Forschung
        private Close_Button C_Button = new Close_Button();
        // Bool um etwaige Buttons auszublenden
        public bool Buttons_sichtbar = true;
        /// <summary>
        /// When true, Draw opens and closes its own SpriteBatch. When false, it draws into a batch
        /// the caller has begun and will end.
        /// </summary>
        public bool bool_Use_Spritebatch = true;
        public FontDim10_small Accept_Button = new FontDim10_small();

        private Rectangle Übertrag = new Rectangle();
        /// <summary>
        /// Replaces the accept button with a fresh instance, so it must run before LoadContent or
        /// the loaded button content is lost.
        /// </summary>
        public void Initial()
        {
            Accept_Button = new FontDim10_small();
        }
        /// <summary>
        /// Button content loads only while Buttons_sichtbar is true, so set that flag before this
        /// call. Every other texture is the shared one-pixel texture from Data, tinted at draw
        /// time.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            if (Buttons_sichtbar == true)
            {
                C_Button.LoadContent(content);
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
            // Placeholder size. Update copies the Bau_Symb texture size into it every frame, so
            // assigning another symbol texture later resizes it automatically.
            Bau_Symb_rect.Width = 1;
            Bau_Symb_rect.Height = 1;
            Bau_Symb = Data._Pixel;

        }
        /// <summary>
        /// Buttons are repositioned even when hidden, so Button_01_Rect and CloseButton_Rect stay
        /// current whatever Buttons_sichtbar is.
        /// </summary>
        public void Update(GameTime gametime)
        {
            if (Buttons_sichtbar == true)
            {
                C_Button.Update(gametime);
                Accept_Button.Update(gametime);
            }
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

            Window_Size_Inner.X = Window_Size.X + Frame_Size;
            Window_Size_Inner.Y = Window_Size.Y + Frame_Size;
            Window_Size_Inner.Width = Window_Size.Width - Frame_Size * 2;
            Window_Size_Inner.Height = Window_Size.Height - Frame_Size * 2;

            // Pins the close button to the inner top-right corner using its own width.
            C_Button.CloseButton_Pos.X = Window_Size_Inner.X + Window_Size_Inner.Width - C_Button.CloseButton.Width;
            C_Button.CloseButton_Pos.Y = Window_Size_Inner.Y;

            // Pins the accept button to the inner bottom-left corner using its current height. The
            // label is copied every frame, so a changed Button_Beschriftung shows on the next
            // Update.
            Accept_Button.rect_Button_Pos.X = Window_Size_Inner.X;
            Accept_Button.rect_Button_Pos.Y = Window_Size_Inner.Y + Window_Size_Inner.Height - Accept_Button.rect_Button_Pos.Height;
            Accept_Button.string_Button = Button_Beschriftung;

            Button_01_Rect = Accept_Button.rect_Button_Pos;

            CloseButton_Rect = C_Button.CloseButton_Pos;

            // The symbol sits 25 pixels below the inner top, leaving room for the title and the
            // line drawn under it.
            Bau_Symb_rect.X = Window_Size_Inner.X + 5;
            Bau_Symb_rect.Y = Window_Size_Inner.Y + 25;
            Bau_Symb_rect.Width = Bau_Symb.Width;
            Bau_Symb_rect.Height = Bau_Symb.Height;
            // These anchors use the outer Window_Size X, not the inner area. The three columns
            // therefore start 5, 100 and 200 pixels from the panel edge, matching the icon
            // rectangles built below, and their Y is the symbol bottom plus 5.
            V2_Ress_Vorhanden_pic.X = Window_Size.X + 100;
            V2_Ress_Vorhanden_pic.Y = Bau_Symb_rect.Bottom + 5;
            V2_Ress_Nötig_pic.X = Window_Size.X + 5;
            V2_Ress_Nötig_pic.Y = Bau_Symb_rect.Bottom + 5;
            V2_pic_Verbessert.X = Window_Size.X + 200;
            V2_pic_Verbessert.Y = V2_Ress_Nötig_pic.Y;
            V2_Kurzbeschreibung.X = Bau_Symb_rect.Right + 10;
            V2_Kurzbeschreibung.Y = Bau_Symb_rect.Y;


        }
        /// <summary>
        /// Adds one text position per required resource, 5 pixels right of each icon rectangle. It
        /// reads the rectangle lists by index, so Ress_Nötig_rect_list must run first. Entries are
        /// appended, not replaced.
        /// </summary>
        public void Ress_Vorhanden_Auflistung()
        {
            for (int i = 0; i < pic_Rohstoffe_Liste_Benötigt.Count; i++)
            {

                V2_Ress_Vorhanden_Werte.Add(new Vector2(rect_Rohstoffe_Liste_Vorhanden[i].Right + 5, rect_Rohstoffe_Liste_Vorhanden[i].Y));
                V2_Ress_Nötig_Werte.Add(new Vector2(rect_Rohstoffe_Liste_Benötigt[i].Right + 5, rect_Rohstoffe_Liste_Benötigt[i].Y));
            }
        }
        /// <summary>
        /// Appends a rectangle per required icon in the X + 5 column and a matching one in the X +
        /// 100 column. Rows start at Y + 100 and are 21 pixels apart, so for Y 50 the third row (i
        /// = 2) lands at 192. The available column reuses the required textures, and Update never
        /// moves these rectangles.
        /// </summary>
        public void Ress_Nötig_rect_list()
        {
            for (int i = 0; i < pic_Rohstoffe_Liste_Benötigt.Count; i++)
            {
                rect_Rohstoffe_Liste_Benötigt.Add(new Rectangle(Window_Size.X + 5, Window_Size.Y + 100 + (i * 21), pic_Rohstoffe_Liste_Benötigt[i].Width, pic_Rohstoffe_Liste_Benötigt[i].Height));
                rect_Rohstoffe_Liste_Vorhanden.Add(new Rectangle(Window_Size.X + 100, Window_Size.Y + 100 + (i * 21), pic_Rohstoffe_Liste_Benötigt[i].Width, pic_Rohstoffe_Liste_Benötigt[i].Height));
                pic_Rohstoffe_Liste_Vorhanden.Add(pic_Rohstoffe_Liste_Benötigt[i]);
            }
        }
        /// <summary>
        /// Appends one rectangle per improvement icon at X + 200, using the same start row and
        /// 21-pixel step as the resource rows.
        /// </summary>
        public void Ausrichtung_Verbesserung()
        {
            for (int i = 0; i < pic_Verbessert.Count; i++)
            {
                rect_Verbessert.Add(new Rectangle(Window_Size.X + 200, Window_Size.Y + 100 + (i * 21), pic_Verbessert[i].Width, pic_Verbessert[i].Height));

            }
        }
        public void Draw(SpriteBatch spritebatch)
        {
            if (bool_Use_Spritebatch == true)
            {
                spritebatch.Begin();
                spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);

                spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_InnerSolid);

                // Platz für Baustellenüberschrift
                spritebatch.Draw(Frame_Titel, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 18, Window_Size_Inner.Width - 12 - 16, 2), Data.Frame_Line);

                spritebatch.DrawString(Data._Font10, Titel, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 2), Color.White);

                spritebatch.Draw(Bau_Symb, Bau_Symb_rect, Color.White);
                spritebatch.DrawString(Data._Font08, "Benötigt:", V2_Ress_Nötig_pic, Color.White);
                spritebatch.DrawString(Data._Font08, "Vorhanden:", V2_Ress_Vorhanden_pic, Color.White);
                spritebatch.DrawString(Data._Font08, "Verbessert:", new Vector2(Window_Size.X + 200, V2_Ress_Vorhanden_pic.Y), Color.White);
                spritebatch.DrawString(Data._Font08, Kurzbeschreibung, V2_Kurzbeschreibung, Color.White);
                // Required amounts are drawn in red and available ones in white, each right of its
                // icon.
                for (int i = 0; i < pic_Rohstoffe_Liste_Benötigt.Count; i++)
                {
                    spritebatch.Draw(pic_Rohstoffe_Liste_Benötigt[i], rect_Rohstoffe_Liste_Benötigt[i], Color.White);
                    spritebatch.DrawString(Data._Font08, Int_Rohstoffe_Liste_Nötig[i].ToString(), V2_Ress_Nötig_Werte[i], Color.Red);
                    spritebatch.Draw(pic_Rohstoffe_Liste_Vorhanden[i], rect_Rohstoffe_Liste_Vorhanden[i], Color.White);
                    spritebatch.DrawString(Data._Font08, Int_Rohstoffe_Liste_Vorhanden[i].ToString(), V2_Ress_Vorhanden_Werte[i], Color.White);
                }
                // Each value is drawn in green, 5 pixels right of its icon. int_Verbessert needs
                // at least as many entries as pic_Verbessert.
                for (int i = 0; i < pic_Verbessert.Count; i++)
                {
                    spritebatch.Draw(pic_Verbessert[i], rect_Verbessert[i], Color.White);
                    spritebatch.DrawString(Data._Font08, int_Verbessert[i].ToString(), new Vector2(rect_Verbessert[i].Right + 5, rect_Verbessert[i].Y), Color.Green);
                }
                if (Buttons_sichtbar == true)
                {
                    C_Button.Draw(spritebatch);
                    Accept_Button.Draw(spritebatch);
                }
                spritebatch.End();
            }
            else if (bool_Use_Spritebatch == false)
            {
                // This branch draws only the frame, title, symbol and buttons. It omits the
                // labels, the description and all icon rows.
                spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
                spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);

                spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_InnerSolid);

                // Platz für Baustellenüberschrift
                spritebatch.Draw(Frame_Titel, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 18, Window_Size_Inner.Width - 12 - 16, 2), Data.Frame_Line);

                spritebatch.DrawString(Data._Font10, Titel, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 2), Color.White);

                spritebatch.Draw(Bau_Symb, Bau_Symb_rect, Color.White);
                if (Buttons_sichtbar == true)
                {
                    C_Button.Draw(spritebatch);
                    Accept_Button.Draw(spritebatch);
                }
            }
        }
    }
}
