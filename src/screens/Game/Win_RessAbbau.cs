/*
 * Builds a framed window with a title, a text, caller-filled resource icons with their amounts, a
 * miniature tile map and two buttons. LoadContent loads the tileset and the button content, and
 * points every fill texture at the shared pixel. Update rebuilds the border strips, the inner area
 * and the button positions from Window_Size on every call. LoadMap reads the map size and tile
 * numbers from a text file and slices the tileset into cells. Draw renders everything inside its
 * own Begin/End pair, and it needs LoadContent to have run so that Set exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Space_Opera.Helper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Space_Opera.screens.Game
{
    class Win_RessAbbau
    {
        public Rectangle Window_Size;
        public Rectangle rect_Button_Abbauen;

        /// <summary>
        /// Border thickness in pixels; Update subtracts it twice from each dimension to get
        /// Window_Size_Inner.
        /// </summary>
        int Frame_Size = 2;

        private Texture2D pic_Frame_oben;
        private Texture2D pic_Frame_rechts;
        private Texture2D pic_Frame_unten;
        private Texture2D pic_Frame_links;

        private Rectangle Frame_oben;
        private Rectangle Frame_rechts;
        private Rectangle Frame_unten;
        private Rectangle Frame_links;

        public Rectangle Window_Size_Inner;

        private Texture2D BG_Color;
        private Texture2D IG_Color;

        private string Button_01 = Space_Opera.localization.language.String035;

        private string Titel = Space_Opera.localization.language.String036;

        private string Text_01 = Space_Opera.localization.language.String037;

        private Texture2D Frame_Titel;
        private Texture2D Frame_02;

        /// <summary>
        /// These four lists are filled by callers and are drawn in two pairs. Entry i of
        /// Ress_Vorhanden uses rect_Ress_Vorhanden[i], and int_Ress_Vorhanden[i] uses
        /// string_Ress_Vorhanden_Pos[i]. Each second list must therefore be at least as long as the
        /// first list of its pair.
        /// </summary>
        public List<Texture2D> Ress_Vorhanden = new List<Texture2D>();
        public List<Rectangle> rect_Ress_Vorhanden = new List<Rectangle>();
        public List<int> int_Ress_Vorhanden = new List<int>();
        public List<Vector2> string_Ress_Vorhanden_Pos = new List<Vector2>();

        public Rectangle CloseButton_Rect;

        /// <summary>
        /// Source cells cut from Set by TileSetAufteiler, in row-major order; map values index it
        /// starting at 1.
        /// </summary>
        public List<Rectangle> tileSet = new List<Rectangle>();
        public Texture2D Set;
        /// <summary>
        /// Tile numbers read by LoadMap, indexed as [row, column].
        /// </summary>
        private int[,] layer;
        private int mapWidth;
        private int mapHeight;
        private int tileWidth;
        private int tileHeight;
        /// <summary>
        /// Scratch rectangle overwritten by both TileSetAufteiler and Draw.
        /// </summary>
        private Rectangle bounds;

        private Vector2 MapStartDraw;

        Close_Button C_Button = new Close_Button();
        FontDim10_small Accept_Button = new FontDim10_small();

        public Win_RessAbbau()
        {

        }

        /// <summary>
        /// Replaces both buttons with new instances, on which this class has not yet called
        /// LoadContent.
        /// </summary>
        public void Initial()
        {
            C_Button = new Close_Button();
            Accept_Button = new FontDim10_small();
        }

        public void LoadContent(ContentManager content)
        {
            Set = content.Load<Texture2D>("content\\tileset\\tileset");

            C_Button.LoadContent(content);
            Accept_Button.LoadContent(content);

            // All fill and frame textures are the same pixel; Draw gives each one its colour.
            BG_Color = Data._Pixel;
            IG_Color = Data._Pixel;

            Frame_Titel = Data._Pixel;
            Frame_02 = Data._Pixel;

            pic_Frame_oben = Data._Pixel;
            pic_Frame_rechts = Data._Pixel;
            pic_Frame_unten = Data._Pixel;
            pic_Frame_links = Data._Pixel;
        }

        public void Update(GameTime gametime)
        {
            C_Button.Update(gametime);
            Accept_Button.Update(gametime);

            // With Window_Size (100,50,350,200) and Frame_Size 2, the right strip starts at X 448
            // and the bottom strip at Y 248. The inner area becomes (102,52,346,196).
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
            Window_Size_Inner.Width = Window_Size.Width - (Frame_Size * 2);
            Window_Size_Inner.Height = Window_Size.Height - (Frame_Size * 2);

            // Puts the close button flush with the inner top-right corner, using its own width.
            C_Button.CloseButton_Pos.X = Window_Size_Inner.X + Window_Size_Inner.Width - C_Button.CloseButton.Width;
            C_Button.CloseButton_Pos.Y = Window_Size_Inner.Y;

            Accept_Button.rect_Button_Pos.X = Window_Size_Inner.X;
            // Aligns the accept button with the inner bottom-left corner, using the button's
            // current height.
            Accept_Button.rect_Button_Pos.Y = Window_Size_Inner.Y + Window_Size_Inner.Height - Accept_Button.rect_Button_Pos.Height;

            Accept_Button.string_Button = Button_01;
            // Rectangle is a value type, so these are copies of the button positions made for this
            // frame.
            rect_Button_Abbauen = Accept_Button.rect_Button_Pos;

            CloseButton_Rect = C_Button.CloseButton_Pos;

            // The map's top-left corner sits 150 px right of and 45 px below the inner area's
            // origin.
            MapStartDraw.X = Window_Size_Inner.X + 150;
            MapStartDraw.Y = Window_Size_Inner.Y + 45;
        }

        /// <summary>
        /// The file holds one integer per line: width, height, tile width, tile height, then width
        /// × height tile numbers. Any line that is not a number makes Convert throw.
        /// </summary>
        public void LoadMap()
        {
            StreamReader file = new StreamReader("content/content/map/temp.txt");
            mapWidth = Convert.ToInt32(file.ReadLine());
            mapHeight = Convert.ToInt32(file.ReadLine());
            tileWidth = Convert.ToInt32(file.ReadLine());
            tileHeight = Convert.ToInt32(file.ReadLine());

            // This has to follow the header reads, because the cells are sized from tileWidth and
            // tileHeight.
            TileSetAufteiler(Set);

            // Rows are read in the outer loop, so the file lists the map row by row.
            layer = new int[mapHeight, mapWidth];
            for (int y = 0; y < mapHeight; y++)
            {
                for (int x = 0; x < mapWidth; x++)
                {
                    layer[y, x] = Convert.ToInt32(file.ReadLine());
                }
            }

            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// Empties all four resource lists together, which keeps the pairs drawn by Draw aligned.
        /// </summary>
        public void Clear()
        {
            Ress_Vorhanden.Clear();
            int_Ress_Vorhanden.Clear();
            rect_Ress_Vorhanden.Clear();
            string_Ress_Vorhanden_Pos.Clear();
        }

        public void Draw(SpriteBatch spritebatch)
        {
            spritebatch.Begin();

            spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
            spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
            spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
            spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);

            spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_Inner);

            spritebatch.DrawString(Data._Font12, Titel, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 2), Color.White);
            spritebatch.Draw(Frame_Titel, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 20, Window_Size_Inner.Width - 6, 2), Data.Frame_Border);

            spritebatch.DrawString(Data._Font10, Text_01, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 25), Color.White);
            for (int x = 0; x < Ress_Vorhanden.Count; x++)
            {
                // Each icon is shifted down by 35 px per index, so entries stored with the same Y
                // still stack. For example, index 2 lands 70 px lower.
                spritebatch.Draw(Ress_Vorhanden[x], new Rectangle(rect_Ress_Vorhanden[x].X, rect_Ress_Vorhanden[x].Y + (x * 35), rect_Ress_Vorhanden[x].Width, rect_Ress_Vorhanden[x].Height), Color.White); 
            }

            for (int t = 0; t < int_Ress_Vorhanden.Count; t++)
            {
                spritebatch.DrawString(Data._Font10, Convert.ToString(int_Ress_Vorhanden[t]), new Vector2(string_Ress_Vorhanden_Pos[t].X, string_Ress_Vorhanden_Pos[t].Y + (t * 35)), Color.White); 
            }

            // Map

            for (int x = 0; x < mapWidth; x++)
            {
                for (int y = 0; y < mapHeight; y++)
                {
                    // Every stored tile number must lie between 1 and 100, because it is used
                    // minus one as an index into the 100 cells. Value 1 is the top-left cell and
                    // 11 is the first cell of the second row. Before LoadMap the map size is 0, so
                    // this loop does not run.
                    bounds = tileSet[layer[y, x] - 1];
                    // Tiles are placed one third of a tile apart. Because the source rectangle is
                    // the top-left third of the cell drawn at 1:1, the image is cropped rather
                    // than scaled. A 48 px tile, for example, gives 16 px steps from a 16 × 16
                    // corner. The products are divided as integers.
                    spritebatch.Draw(Set, new Vector2(MapStartDraw.X + x * tileWidth / 3, MapStartDraw.Y + y * tileHeight / 3), new Rectangle(bounds.X, bounds.Y, bounds.Width / 3, bounds.Height / 3), Color.White);
                }
            }

            C_Button.Draw(spritebatch);
            Accept_Button.Draw(spritebatch);

            spritebatch.End();
        }

        /// <summary>
        /// Cuts a fixed 10 × 10 grid of cells sized tileWidth × tileHeight. With 32 × 32 tiles,
        /// index 23 is row 2, column 3, at (96,64).
        /// </summary>
        public void TileSetAufteiler(Texture2D tileset)
        {
            int TileSetSizeX = 10;
            int TileSetSizeY = 10;
            tileSet = new List<Rectangle>(TileSetSizeX * TileSetSizeY);

            for (int y = 0; y < TileSetSizeY; y++)
            {
                for (int x = 0; x < TileSetSizeX; x++)
                {
                    bounds = new Rectangle(x * tileWidth, y * tileHeight, tileWidth, tileHeight);
                    tileSet.Add(bounds);
                }
            }
        }
    }
}
