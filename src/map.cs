/*
 * Loads a tile map from a text file, cuts the tileset texture into tile rectangles, draws the
 * tiles with a grid, and finds which tile the player's pixel position lies over to show it again
 * in a side panel. Expected order: constructor, Initial (textures, system lists, LoadMap), then
 * Update each frame before either draw method, since Update rebuilds tileSet and the tile
 * coordinates drawing uses. Static SystemNo and PlayerPos_List are shared with other classes, and
 * the save loader writes into PlayerPos_List. The RandomMapCreation methods scatter resource tile
 * numbers over a grid and write it to a temp map file.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
    public class map
    {
        //Variablen
	    public static int SystemNo = 0;
        /// <summary>
        /// Display name of the current system, copied from SystName[SystemNo] in every Update.
        /// </summary>
        public static String _SystemName = "";
	    /// <summary>
	    /// Map file paths; SystName holds the matching display names at the same index, and
	    /// SystemNo selects both.
	    /// </summary>
	    public static List<string> SystListe = new List<string>();
        public static List<string> SystName = new List<string>();
        public List<string> SystemEbene = new List<string>();
	    public static string AktivesSystem = "";
	    public Texture2D Set;
	    public Rectangle bounds;
	    /// <summary>
	    /// Tile numbers indexed [row, column]; numbers start at 1, so tile n uses tileSet[n - 1].
	    /// </summary>
	    public int[,] layer;
	    public int tileWidth;
	    public int tileHeight;
	    public int mapWidth;
	    public int mapHeight;
        private Texture2D gitter;
        /// <summary>
        /// Source rectangles into Set, rebuilt in every Update from the current tile size.
        /// </summary>
        public List<Rectangle> tileSet = new List<Rectangle>();
        #region Position
        //Player
        public static Vector2 PlayerPos;
        public static Vector2 PlayerPosOld;
        /// <summary>
        /// Three entries after Initial: [0] system number, [1] X, [2] Y in screen pixels.
        /// </summary>
        public static List<int> PlayerPos_List = new List<int>();
        //Map
        public int MapPosX;
        public int MapPosY;
        public Vector2 MapStartDraw;
        public Rectangle MapDim;
        /// <summary>
        /// Top-left of the side panel that repeats the tile under the ship; set in
        /// ShipOverMapposition.
        /// </summary>
        public Vector2 TileMapInfoPos;
        private string ShipoverPosX = "";
        private string ShipoverPosY = "";
        public string ShipOverTileNo = "";
        #endregion
        #region ZufallsMap
        /// <summary>
        /// Cell chosen by the last RandomPos call, shared by all placement loops.
        /// </summary>
        private int int_X;
        private int int_Y;
        /// <summary>
        /// Requested cell counts per resource tile, set by the caller before a RandomMapCreation
        /// call.
        /// </summary>
        public int SysCrea_DeutDünn;
        public int SysCrea_DeutDicht;
        public int SysCrea_ErzDünn;
        public int SysCrea_ErzDicht;
        private int RandomSeedX;
        private int RandomSeedY;
        public bool MapCreated;
        /// <summary>
        /// Fixed seeds, so each new map instance draws the same sequence of positions on a given
        /// runtime.
        /// </summary>
        private Random RandomX = new Random(654155);
        private Random RandomY = new Random(651218);
        #endregion

        public map()
        {
            // Screen offset of the map's top-left corner; the player starts exactly there, on tile
            // (0, 0).
            MapStartDraw.X = 25;
            MapStartDraw.Y = 100;
            PlayerPos.X = MapStartDraw.X;
            PlayerPos.Y = MapStartDraw.Y;
        }

        public void Initial(ContentManager Content)
        {
            Set = Content.Load<Texture2D>("content\\tileset\\tileset");
            gitter = Content.Load<Texture2D>("content\\gui\\gitter");

            // The lists are static, so each Initial call appends another entry; SystemNo 0 keeps
            // selecting the first.
            SystListe.Add("content/content/map/testmap.txt");
            SystName.Add(localization.language.System001);

            // With the constructor's start and SystemNo 0 this yields [0, 25, 100].
            PlayerPos_List.Add(SystemNo);
            PlayerPos_List.Add((int)PlayerPos.X);
            PlayerPos_List.Add((int)PlayerPos.Y);

            AktivesSystem = SystListe[SystemNo];

            SystemEbene.Add("Sektor");
            SystemEbene.Add("Sonnensystem");

            // Runs after AktivesSystem is set, because LoadMap opens that path.
            LoadMap();
        }

        public void Update(GameTime gameTime)
        {
            _SystemName = SystName[SystemNo];
            // Keeps the stored system number in step when SystemNo changes.
            PlayerPos_List[0] = SystemNo;

            MapDim.X = (int)MapStartDraw.X;
            MapDim.Y = (int)MapStartDraw.Y;
            // Pixel size of the whole map: 10 by 8 tiles of 32 pixels give 320 by 256 at (25,
            // 100).
            MapDim.Width = tileWidth * mapWidth;
            MapDim.Height = tileHeight * mapHeight;

            // tileSet must exist before ShipOverMapposition and the draw methods index it;
            // tileWidth and tileHeight must be nonzero here.
            TileSetAufteiler(Set);
            ShipOverMapposition();
        }

        public void MapDraw(SpriteBatch spritebatch)
        {
            //Tiles zeichnen
            for (int i = 0; i < mapWidth; i++)
            {
                // i is the column and j the row, hence layer[j, i]; a tile number 0 would give
                // index -1 and throw.
                for (int j = 0; j < mapHeight; j++)
                {
                    bounds = tileSet[layer[j, i] - 1];
                    // With 32-pixel tiles, column 2 is drawn at X = 25 + 64 = 89.
                    spritebatch.Draw(Set, new Vector2(MapStartDraw.X + i * tileWidth, MapStartDraw.Y + j * tileHeight), bounds, Color.White);
                }
            }

            //Gitter zeichnen
            for (int spalte = 0; spalte < mapWidth + 1; spalte++)
            {
                // A 1-pixel-wide stretch of the grid texture per column boundary, mapWidth + 1
                // lines spanning the map's full height.
                spritebatch.Draw(gitter, new Rectangle((int)MapStartDraw.X + tileWidth * spalte, (int)MapStartDraw.Y, 1, tileHeight * mapHeight), Data.Frame_Border);
                for (int zeile = 0; zeile < mapHeight + 1; zeile++)
                {
                    // Horizontal 1-pixel lines at each row boundary, spanning the full map width.
                    spritebatch.Draw(gitter, new Rectangle((int)MapStartDraw.X, (int)MapStartDraw.Y + tileHeight * zeile, tileWidth * mapWidth, 1), Data.Frame_Border);
                }
            }
        }

        public void MapDraw_TileInfo(SpriteBatch spritebatch)
        {
            //Tile unter dem Schiff zeichnen
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    // The loops run once; MapPosX and MapPosY come from the last Update and must
                    // lie inside layer.
                    bounds = tileSet[layer[MapPosY, MapPosX] - 1];
                    spritebatch.Draw(Set, new Vector2(TileMapInfoPos.X, TileMapInfoPos.Y), bounds, Color.White);
                }
            }

            //Gitter zeichnen
            for (int spalte = 0; spalte < 2; spalte++)
            {
                // Two vertical and two horizontal lines frame the single tile.
                spritebatch.Draw(gitter, new Rectangle((int)TileMapInfoPos.X + tileWidth * spalte, (int)TileMapInfoPos.Y, 1, tileHeight), Data.Frame_Border);
                for (int zeile = 0; zeile < 2; zeile++)
                {
                    spritebatch.Draw(gitter, new Rectangle((int)TileMapInfoPos.X, (int)TileMapInfoPos.Y + tileHeight * zeile, tileWidth, 1), Data.Frame_Border);
                }
            }
        }

        /// <summary>
        /// Expects four header lines (map width, map height, tile width, tile height) followed by
        /// one tile number per line, row by row.
        /// </summary>
        public void LoadMap()
        {
            // A missing path makes the StreamReader constructor throw FileNotFoundException.
            System.IO.StreamReader InputMapFile = new System.IO.StreamReader(AktivesSystem);
            mapWidth = Convert.ToInt32(InputMapFile.ReadLine());
            mapHeight = Convert.ToInt32(InputMapFile.ReadLine());
            tileWidth = Convert.ToInt32(InputMapFile.ReadLine());
            tileHeight = Convert.ToInt32(InputMapFile.ReadLine());

            // Rows first, matching the [row, column] indexing used by MapDraw.
            layer = new int[mapHeight, mapWidth];

            for (int z = 0; z < mapHeight; z++)
            {
                for (int j = 0; j < mapWidth; j++)
                {
                    // Convert.ToInt32 turns a null from a missing trailing line into 0.
                    layer[z, j] = Convert.ToInt32(InputMapFile.ReadLine());
                }
            }

            InputMapFile.Close();
            InputMapFile.Dispose();
        }

        public void TileSetAufteiler(Texture2D tileset)
        {
            // Integer division drops leftover pixels: a 256 by 64 tileset with 32-pixel tiles
            // gives 8 by 2 = 16 rectangles.
            int tilesX = tileset.Width / tileWidth;
            int tilesY = tileset.Height / tileHeight;

            tileSet = new List<Rectangle>(tilesX * tilesY);

            for (int y = 0; y < tilesY; y++)
            {
                for (int x = 0; x < tilesX; x++)
                {
                    // Row-major order, so tile number 9 maps to index 8, the rectangle at (0, 32).
                    bounds = new Rectangle(x * tileWidth, y * tileHeight, tileWidth, tileHeight);
                    tileSet.Add(bounds);
                }
            }
        }

        private void ShipOverMapposition()
        {
            // Pixel offset from the map corner divided by tile size, plus 1: X = 89 with 32-pixel
            // tiles gives (89 - 25) / 32 + 1 = 3.
            ShipoverPosX = Convert.ToString((PlayerPos_List[1] - MapStartDraw.X) / tileWidth + 1f);
            ShipoverPosY = Convert.ToString((PlayerPos_List[2] - MapStartDraw.Y) / tileHeight + 1f);

            // The text must parse as a whole number, so the position has to sit on a tile corner;
            // subtracting 1 turns 3 back into column 2.
            MapPosX = Convert.ToInt32(ShipoverPosX) - 1;
            MapPosY = Convert.ToInt32(ShipoverPosY) - 1;

            ShipOverTileNo = Convert.ToString(layer[MapPosY, MapPosX]);

            // The panel sits 25 pixels right of the map: 10 tiles of 32 give X = 25 + 320 + 25 =
            // 370.
            TileMapInfoPos.X = MapStartDraw.X + mapWidth * tileWidth + 25;
            TileMapInfoPos.Y = MapStartDraw.Y;
        }

        public void RandomMapCreation_DünnesDeuteriumFeld()
        {
            // False while generating and true only after the file is closed.
            MapCreated = false;
            // Indexed [x, y], the reverse of layer's [row, column].
            int[,] _TempMap = new int[mapWidth, mapHeight];

            //Map mit Grundtile füllen
            for (int x = 0; x < mapWidth; x++)
            {
                for (int y = 0; y < mapHeight; y++)
                {
                    // 1 is the base tile; only cells still holding 1 receive a resource.
                    _TempMap[x, y] = 1;
                }
            }
            RandomPos();

            // A placed cell no longer holds 1, so the next pass rerolls; each loop ends only when
            // enough cells with 1 remain, so the requested counts together must not exceed
            // mapWidth * mapHeight.
            int count_DeutDünn = 0;
            while (count_DeutDünn < SysCrea_DeutDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 2;
                    count_DeutDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_DeutDicht = 0;
            // Same scheme for tile 3, then tile 4 below, starting from the last rolled position.
            while (count_DeutDicht < SysCrea_DeutDicht)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 3;
                    count_DeutDicht++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_ErzDünn = 0;
            while (count_ErzDünn < SysCrea_ErzDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 4;
                    count_ErzDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            // Any earlier temp map is removed before the new one is written.
            if (System.IO.File.Exists("content/content/map/temp.txt"))
            {
                System.IO.File.Delete("content/content/map/temp.txt");
            }
            #region Schreibe Map mit zufälligem Planeten
            // Writes the same four header lines LoadMap reads, then the cells with x in the outer
            // loop.
            System.IO.StreamWriter OutputMapFile = new System.IO.StreamWriter("content/content/map/temp.txt");
            OutputMapFile.WriteLine(mapWidth);
            OutputMapFile.WriteLine(mapHeight);
            OutputMapFile.WriteLine(tileWidth);
            OutputMapFile.WriteLine(tileHeight);

            for (int z = 0; z < mapWidth; z++)
            {
                for (int j = 0; j < mapHeight; j++)
                {
                    OutputMapFile.WriteLine(_TempMap[z, j]);
                }
            }

            OutputMapFile.Close();
            OutputMapFile.Dispose();
            #endregion
            MapCreated = true;
        }

        public void RandomMapCreation_DichtesDeuteriumFeld()
        {
            // Same steps and tile numbers as RandomMapCreation_DünnesDeuteriumFeld: tiles 2, 3 and
            // 4 are placed and the result goes to the same temp file.
            MapCreated = false;
            int[,] _TempMap = new int[mapWidth, mapHeight];

            //Map mit Grundtile füllen
            for (int x = 0; x < mapWidth; x++)
            {
                for (int y = 0; y < mapHeight; y++)
                {
                    _TempMap[x, y] = 1;
                }
            }
            RandomPos();

            int count_DeutDünn = 0;
            while (count_DeutDünn < SysCrea_DeutDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 2;
                    count_DeutDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_DeutDicht = 0;
            while (count_DeutDicht < SysCrea_DeutDicht)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 3;
                    count_DeutDicht++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_ErzDünn = 0;
            while (count_ErzDünn < SysCrea_ErzDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 4;
                    count_ErzDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            if (System.IO.File.Exists("content/content/map/temp.txt"))
            {
                System.IO.File.Delete("content/content/map/temp.txt");
            }
            #region Schreibe Map mit zufälligem Planeten
            System.IO.StreamWriter OutputMapFile = new System.IO.StreamWriter("content/content/map/temp.txt");
            OutputMapFile.WriteLine(mapWidth);
            OutputMapFile.WriteLine(mapHeight);
            OutputMapFile.WriteLine(tileWidth);
            OutputMapFile.WriteLine(tileHeight);

            for (int z = 0; z < mapWidth; z++)
            {
                for (int j = 0; j < mapHeight; j++)
                {
                    OutputMapFile.WriteLine(_TempMap[z, j]);
                }
            }

            OutputMapFile.Close();
            OutputMapFile.Dispose();
            #endregion
            MapCreated = true;
        }

        public void RandomMapCreation_DünnesAsteroidenFeld()
        {
            // Same as the deuterium methods, with a fourth pass that places SysCrea_ErzDicht cells
            // of tile 5.
            MapCreated = false;
            int[,] _TempMap = new int[mapWidth, mapHeight];

            //Map mit Grundtile füllen
            for (int x = 0; x < mapWidth; x++)
            {
                for (int y = 0; y < mapHeight; y++)
                {
                    _TempMap[x, y] = 1;
                }
            }
            RandomPos();

            int count_DeutDünn = 0;
            while (count_DeutDünn < SysCrea_DeutDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 2;
                    count_DeutDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_DeutDicht = 0;
            while (count_DeutDicht < SysCrea_DeutDicht)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 3;
                    count_DeutDicht++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_ErzDünn = 0;
            while (count_ErzDünn < SysCrea_ErzDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 4;
                    count_ErzDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_ErzDicht = 0;
            // Tile 5 is placed last, so it only takes cells left at 1 after tiles 2 to 4.
            while (count_ErzDicht < SysCrea_ErzDicht)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 5;
                    count_ErzDicht++;
                }
                else
                {
                    RandomPos();
                }
            }

            if (System.IO.File.Exists("content/content/map/temp.txt"))
            {
                System.IO.File.Delete("content/content/map/temp.txt");
            }
            #region Schreibe Map mit zufälligem Planeten
            System.IO.StreamWriter OutputMapFile = new System.IO.StreamWriter("content/content/map/temp.txt");
            OutputMapFile.WriteLine(mapWidth);
            OutputMapFile.WriteLine(mapHeight);
            OutputMapFile.WriteLine(tileWidth);
            OutputMapFile.WriteLine(tileHeight);

            for (int z = 0; z < mapWidth; z++)
            {
                for (int j = 0; j < mapHeight; j++)
                {
                    OutputMapFile.WriteLine(_TempMap[z, j]);
                }
            }

            OutputMapFile.Close();
            OutputMapFile.Dispose();
            #endregion
            MapCreated = true;
        }

        public void RandomMapCreation_DichtesAsteroidenFeld()
        {
            // Same passes as RandomMapCreation_DünnesAsteroidenFeld: tiles 2 to 5, written to the
            // same temp file, which each call replaces.
            MapCreated = false;
            int[,] _TempMap = new int[mapWidth, mapHeight];

            //Map mit Grundtile füllen
            for (int x = 0; x < mapWidth; x++)
            {
                for (int y = 0; y < mapHeight; y++)
                {
                    _TempMap[x, y] = 1;
                }
            }
            RandomPos();

            int count_DeutDünn = 0;
            while (count_DeutDünn < SysCrea_DeutDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 2;
                    count_DeutDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_DeutDicht = 0;
            while (count_DeutDicht < SysCrea_DeutDicht)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 3;
                    count_DeutDicht++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_ErzDünn = 0;
            while (count_ErzDünn < SysCrea_ErzDünn)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 4;
                    count_ErzDünn++;
                }
                else
                {
                    RandomPos();
                }
            }

            int count_ErzDicht = 0;
            while (count_ErzDicht < SysCrea_ErzDicht)
            {
                if (_TempMap[int_X, int_Y] == 1)
                {
                    _TempMap[int_X, int_Y] = 5;
                    count_ErzDicht++;
                }
                else
                {
                    RandomPos();
                }
            }

            if (System.IO.File.Exists("content/content/map/temp.txt"))
            {
                System.IO.File.Delete("content/content/map/temp.txt");
            }
            #region Schreibe Map mit zufälligem Planeten
            System.IO.StreamWriter OutputMapFile = new System.IO.StreamWriter("content/content/map/temp.txt");
            OutputMapFile.WriteLine(mapWidth);
            OutputMapFile.WriteLine(mapHeight);
            OutputMapFile.WriteLine(tileWidth);
            OutputMapFile.WriteLine(tileHeight);

            for (int z = 0; z < mapWidth; z++)
            {
                for (int j = 0; j < mapHeight; j++)
                {
                    OutputMapFile.WriteLine(_TempMap[z, j]);
                }
            }

            OutputMapFile.Close();
            OutputMapFile.Dispose();
            #endregion
            MapCreated = true;
        }

        private void RandomPos()
        {
            // Next's upper bound is exclusive, so X falls in 0 to mapWidth - 1 and Y in 0 to
            // mapHeight - 1, each from its own generator.
            int_X = RandomX.Next(0, mapWidth);
            int_Y = RandomY.Next(0, mapHeight);
        }
    }
}
