/*
 * Holds game-wide values in static fields; RessList is refilled by the save loader and read by
 * index 0 to 3 in the resource bar.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
	class Player 
	{
        public static int count_EnergieMax;
        public static int count_LagerMax;
        public static List<int> RessList = new List<int>();

		public Player ()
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
		}
	}
}
