/*
 * Keeps the textures, fonts, colours, screen sizes and raster states that the UI classes read
 * through static fields, so every button, bar and window draws from one shared set. An instance's
 * ContentLoad fills those fields from a ContentManager. It must run before any class indexes
 * _B_big or _B_small or reads _Pixel or the fonts; until then the lists are empty and the fields
 * are null. ContentLoad appends to the lists rather than replacing them, so a second call doubles
 * each list while indexes 0 to 2 still hold the first loads. GameTime and Draw do nothing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Space_Opera
{
    public class Data
    {
        /// <summary>
        /// Filled in the order 000, 001, 004, 005, so from index 2 on the index no longer matches
        /// the file number: index 2 holds 004 and index 3 holds 005.
        /// </summary>
        public static List<Texture2D> _RessList_pic = new List<Texture2D>();
        /// <summary>
        /// Index 0 holds the box/false image and index 1 holds box/true.
        /// </summary>
        public static List<Texture2D> _BoxAuswahl = new List<Texture2D>();

        // grafische List für fonts
        public static List<Texture2D> _B_big = new List<Texture2D>();
        /// <summary>
        /// Both button lists share one index layout set in ContentLoad: 0 plain, 1 red (the hover
        /// look in the FontDim classes), 2 grey (used there when Button_Grey is set). Those classes
        /// also take their rectangle size from index 0, so all three images of a list should have
        /// the same size.
        /// </summary>
        public static List<Texture2D> _B_small = new List<Texture2D>();

        // spezielle lisitenm für das Programm
            public static Texture2D _Button_small;

        // allgemeine Darstellung für Symbole
        public static Texture2D _PfeilKlein_links;
        public static Texture2D _PfeilKlein_rechts;
        public static Texture2D _PfeilKlein_oben;
        public static Texture2D _PfeilKlein_unten;

        // allg. Pixel
        public static Texture2D _Pixel;

        // allgemeine Übersicht der Aktuell Genutzten Schriftgröße
        public static SpriteFont _Font08;               //Schriftart 08
        public static SpriteFont _Font10;
        public static SpriteFont _Font10Info;
        public static SpriteFont _Font12;

        // Frame Böx
        public static Color Frame_Border = new Color(75,75,75);
        /// <summary>
        /// Alpha 230 makes this fill slightly see-through; Frame_InnerSolid is the opaque variant
        /// that KampfBeginn uses.
        /// </summary>
        public static Color Frame_Inner = new Color(40,40,40,230);
        public static Color Frame_InnerSolid = new Color(40,40,40);
        public static Color Frame_Line = new Color(50,50,50);

        // Screengröße bzw. Komplettgröße
        public static int Screen_Width = 1280;
        public static int Screen_Height = 800;

        // Windows Screen
        public static int Screen_Width_half = 640;
        /// <summary>
        /// These are literals, not derived from Screen_Width and Screen_Height, so they stay 640
        /// and 400 if the full size is changed.
        /// </summary>
        public static int Screen_Height_half = 400;
        public static bool Fullscreen;

        // Forschungszwischenspeicher 
        public static int Grundlagen_Forschungs_Count_save;
        

        public static List<int> Grundlagen_Forschung_Level_save = new List<int>();

        // Schnell Save
        public static bool WirdGespeichert = false;

        // Trick beim Laden
        public static bool GrdForschungLevel_laden_zwischengesp = false;
        public static bool Forschung_aktiv_save;
        public static int Grd_Forschung_FP_Pkt;
        public static int Grd_Forschung_FP_aktiv;

        /// <summary>
        /// The two states differ only in ScissorTestEnable, which ContentLoad sets. XNA does not
        /// allow a rasterizer state to be changed once it has been bound to a device, so that setup
        /// must run before either state is first used.
        /// </summary>
        public static RasterizerState RasterState_true = new RasterizerState();
        public static RasterizerState RasterState_false = new RasterizerState();

        public Data()
        {
        } // constructor end

        public void ContentLoad(ContentManager Content)
        {
            // Grafiken für die Buttons in große
            _Button_small = Content.Load<Texture2D>("content/gui/buttonblanco_small");

            // allg. Symbole/Pfeile
            _PfeilKlein_links = Content.Load<Texture2D>("content\\gui\\pfeil_links");
            _PfeilKlein_rechts = Content.Load<Texture2D>("content\\gui\\pfeil_rechts");
            _PfeilKlein_oben = Content.Load<Texture2D>("content\\gui\\pfeil_oben");
            _PfeilKlein_unten = Content.Load<Texture2D>("content\\gui\\pfeil_unten");

            // allg.Transparenz_Px
            _Pixel = Content.Load<Texture2D>("content\\gui\\gitter");

            // FontArt 1 = 08
            _Font08 = Content.Load<SpriteFont>("content/font/font08");

            _Font10 = Content.Load<SpriteFont>("content/font/font10");

            _Font10Info = Content.Load<SpriteFont>("content/font/font10_Info");

            _Font12 = Content.Load<SpriteFont>("content/font/font12");

            // Grafikbox huhu
            _BoxAuswahl.Add(Content.Load<Texture2D>("content/gui/box/false"));
            _BoxAuswahl.Add(Content.Load<Texture2D>("content/gui/box/true"));
            _RessList_pic.Add(Content.Load<Texture2D>("content/gui/ress/000"));
            _RessList_pic.Add(Content.Load<Texture2D>("content/gui/ress/001"));
            _RessList_pic.Add(Content.Load<Texture2D>("content/gui/ress/004"));
            _RessList_pic.Add(Content.Load<Texture2D>("content/gui/ress/005"));

            // FontBilder laden
            _B_big.Add(Content.Load<Texture2D>("content/gui/buttonblanco"));            // 0 IS; weil readonly
            _B_big.Add(Content.Load<Texture2D>("content/gui/buttonblancored"));         // 1 is; weil Selectondiese gut überschrieben wird
            _B_big.Add(Content.Load<Texture2D>("content/gui/buttonblanco_grey"));       // 2 grey

            // This loads the same asset name as _Button_small; the ContentManager returns its
            // cached texture for a repeated name.
            _B_small.Add(Content.Load<Texture2D>("content/gui/buttonblanco_small"));    // 0 IS; weil readonly
            _B_small.Add(Content.Load<Texture2D>("content/gui/buttonblancored_small"));// 1 is; weil Selectondiese gut überschrieben wird
            _B_small.Add(Content.Load<Texture2D>("content/gui/buttonblancogrey_small"));// 2 grey

            // ScissorTest für die RasterStates setzen
            RasterState_true.ScissorTestEnable = true;
            RasterState_false.ScissorTestEnable = false;
        }

        public void GameTime(GameTime gametime)
        {
        }

        public void Draw(GraphicsDevice Draw)
        {
        }
    }//end Class Data
}//end Namespace
