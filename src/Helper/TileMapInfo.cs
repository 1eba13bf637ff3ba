/*
 * Describes the map field under the ship from the number in ShipOverTile: a label, the matching
 * resource picture and a random yield. The yield is rolled once per field kind and kept, so calls
 * made every frame show a steady number until ShipOverTile changes. LoadContent must run before
 * TileRessVorhandenBild can return the empty picture.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera.Helper
{
    /// <summary>
    /// Beschreibung, Ressourcenbild und Abbauwert des Feldes unter dem Schiff
    /// (1 leerer Raum, 2 dünnes und 3 dichtes Deuteriumfeld, 4 dünnes und 5 dichtes Asteroidenfeld)
    /// </summary>
    public class TileMapInfo
    {
        public int ShipOverTile;

        // Abbauwerte je Feld
        int count_Ress_Deuterium_dünn_min = 15;
        int count_Ress_Deuterium_dünn_max = 25;
        int count_Ress_Deuterium_dicht_min = 20;
        int count_Ress_Deuterium_dicht_max = 30;
        int count_Ress_Erz_dünn_min = 5;
        int count_Ress_Erz_dünn_max = 15;
        int count_Ress_Erz_dicht_min = 10;
        int count_Ress_Erz_dicht_max = 25;

        Texture2D pic_Leer;

        Random random = new Random();
        /// <summary>
        /// Starts at -1, so the first call rolls a value for whatever ShipOverTile holds, as long
        /// as that is not -1.
        /// </summary>
        int int_Wert_Tile = -1;     // Feld, für das int_Wert gewürfelt wurde
        int int_Wert;

        public TileMapInfo()
        {
        }

        public void LoadContent(ContentManager content)
        {
            pic_Leer = content.Load<Texture2D>("content\\gui\\leer");
        }

        public string TileBeschreibung()
        {
            switch (ShipOverTile)
            {
                case 2: return "Dünnes Deuteriumfeld";
                case 3: return "Dichtes Deuteriumfeld";
                case 4: return "Dünnes Asteroidenfeld";
                case 5: return "Dichtes Asteroidenfeld";
                default: return "Leerer Raum";
            }
        }

        public Texture2D TileRessVorhandenBild()
        {
            if (ShipOverTile == 2 || ShipOverTile == 3)
            {
                return Data._RessList_pic[1];   // Deuterium
            }
            if (ShipOverTile == 4 || ShipOverTile == 5)
            {
                return Data._RessList_pic[2];   // Roherz
            }
            return pic_Leer;
        }

        public int Tile_RessVorhandenWert()
        {
            // gleicher Wert, bis das Schiff über einer anderen Feldart steht
            if (int_Wert_Tile != ShipOverTile)
            {
                // Moving between two fields of the same kind keeps the old value; only a different
                // kind rolls again.
                int_Wert_Tile = ShipOverTile;
                switch (ShipOverTile)
                {
                    // Random.Next excludes its upper bound, hence the +1: a thin deuterium field
                    // yields 15 to 25 inclusive, and a dense one yields 20 to 30.
                    case 2: int_Wert = random.Next(count_Ress_Deuterium_dünn_min, count_Ress_Deuterium_dünn_max + 1); break;
                    case 3: int_Wert = random.Next(count_Ress_Deuterium_dicht_min, count_Ress_Deuterium_dicht_max + 1); break;
                    case 4: int_Wert = random.Next(count_Ress_Erz_dünn_min, count_Ress_Erz_dünn_max + 1); break;
                    case 5: int_Wert = random.Next(count_Ress_Erz_dicht_min, count_Ress_Erz_dicht_max + 1); break;
                    // Empty space and any other number yield 0.
                    default: int_Wert = 0; break;
                }
            }
            return int_Wert;
        }
    }
}
