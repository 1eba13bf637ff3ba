/*
 * Keeps the player's shield structure, shield strength, armor and hull values as public pairs of
 * maximum and current figures, each with a Count field meant to hold a percentage. Update is the
 * only method with a body, and it fills only Count_Schild_Struktur; this class never writes the
 * other Count fields.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera.screens.Game
{
    public class Player
    {
        //BAR
        public int Width_Schild_Struktur_bar_background = 75;
        //Schild : Struktur -------------------------
        public float player_Schild_Struktur_Max = 1000;
        public float player_Schild_Struktur_Aktuell = 1000;
        /// <summary>
        /// Percent of shield structure left, rounded to two decimals by Update.
        /// </summary>
        public float Count_Schild_Struktur;
        //Schild : Stärke ---------------------------
        public float player_Schild_Stärke_Max = 1000;                          //max
        public float player_Schild_Stärke_Aktuell = 1000;     // aktuelle Zahl Stärke
        public float Count_Schild_Stärke;                                      // Endprozent Stärke
        
        //Panzerung ---------------------------------
        public float player_Panzerung_Max = 5000;                          //max
        public float player_Panzerung_Aktuell = 5000;              // aktuelle Zahl
        public float Count_Panzerung;                                      // Endprozent
        
        //Schiff Struktur ---------------------------
        public float player_Schiff_Struktur_Max = 10000;
        /// <summary>
        /// Starts at half the maximum, while the other current values start at their maximum.
        /// </summary>
        public float player_Schiff_Struktur_Aktuell = 5000;
        public float Count_Struktur;
        //---------------------------------
        public Player()
        {

        }

        public void Initial()
        {
            
        }

        public void LoadContent(ContentManager content)
        {
        }

        public void Update(GameTime gametime)
        {
            // Share of the maximum as a percent: 750 of 1000 gives 75, and 1 of 3 gives 33.333…,
            // which the next line rounds to 33.33. A maximum of zero yields infinity or NaN from
            // the float division instead of throwing.
            float Count_Helper = player_Schild_Struktur_Aktuell / player_Schild_Struktur_Max * 100;
            Count_Schild_Struktur = (float)Math.Round(Count_Helper,2);
        }
                
        }
}
