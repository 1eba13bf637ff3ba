/*
 * Draws the top resource bar: a frame image, then an icon and amount for energy, deuterium, raw
 * ore, metal and storage. Update lays out the rectangles and text positions and sums the storage
 * amount; Draw reads the amounts straight from Player.RessList on each call. LoadContent must run
 * before Update because the layout uses the frame's height, and Player.RessList needs at least
 * four entries or indexing throws.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
	public class RessFrame
	{
		//Variablen
		public Texture2D pic_Menuframe;

        #region Res Pic & Pos
		/// <summary>
		/// Static, so every instance shares these icon rectangles.
		/// </summary>
		public static Rectangle rect_pic_Energie;
		Vector2 pos_txt_Energie;
		
        public static Rectangle rect_pic_Deuterium;
		Vector2 pos_txt_Deuterium;

        public static Rectangle rect_pic_Roherz;
		Vector2 pos_txt_Roherz;

        public static Rectangle rect_pic_Metall;
		Vector2 pos_txt_Metall;
        #endregion

		Texture2D pic_Frachtlager;

        public static Rectangle rect_pic_Lager;
		Vector2 pos_txt_Lager;
		/// <summary>
		/// Sum of RessList entries 1 to 3, recomputed at the end of each Update.
		/// </summary>
		public static int count_Ress_Lager = 0;

        public List<int> RessList = new List<int>();

		public RessFrame ()
		{
		}

		public void Initial()
		{
		}

		public void LoadContent(ContentManager content)
		{
			pic_Menuframe = content.Load<Texture2D> ("content\\gui\\Menuframe001");

			pic_Frachtlager = content.Load <Texture2D> ("content\\gui\\lagerplatz");

		}

		public void Update(GameTime gametime)
		{
			#region Position Ressis etc.
            #region Energie
            rect_pic_Energie.X = 10;
            // Centers the icon vertically in the frame: a 40-pixel frame and a 16-pixel icon give
            // Y = 20 - 8 = 12.
            rect_pic_Energie.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[0].Height / 2;
            rect_pic_Energie.Width = Data._RessList_pic[0].Width;
            rect_pic_Energie.Height = Data._RessList_pic[0].Height;

            Data._Font10.MeasureString(Convert.ToString(Player.RessList[0]));
            // Text starts 20 pixels right of the icon; its Y matches the icon's top, not its
            // center.
            pos_txt_Energie.X = 30;
            pos_txt_Energie.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[0].Height / 2;
            #endregion

            #region Deuterium
			// Each entry sits 100 pixels further right than the previous one: 10, 110, 210, 310,
			// 410.
			rect_pic_Deuterium.X = 110;
			rect_pic_Deuterium.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[1].Height / 2;
			rect_pic_Deuterium.Width = Data._RessList_pic[1].Width;
			rect_pic_Deuterium.Height = Data._RessList_pic[1].Height;

			Data._Font10.MeasureString (Convert.ToString(Player.RessList[1]));
			pos_txt_Deuterium.X = 130;
			pos_txt_Deuterium.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[1].Height / 2;
            #endregion

            #region Roherz
			rect_pic_Roherz.X = 210;
			rect_pic_Roherz.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[2].Height / 2;
			rect_pic_Roherz.Width = Data._RessList_pic[2].Width;
			rect_pic_Roherz.Height = Data._RessList_pic[2].Height;

			Data._Font10.MeasureString (Convert.ToString(Player.RessList[2]));
			pos_txt_Roherz.X = 230;
			pos_txt_Roherz.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[2].Height / 2;
            #endregion

            #region Metall
			rect_pic_Metall.X = 310;
			rect_pic_Metall.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[3].Height / 2;
			rect_pic_Metall.Width = Data._RessList_pic[3].Width;
			rect_pic_Metall.Height = Data._RessList_pic[3].Height;

			Data._Font10.MeasureString (Convert.ToString(Player.RessList[3]));
			pos_txt_Metall.X = 330;
			pos_txt_Metall.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[3].Height / 2;
            #endregion

            #region Lager
			// Sized and placed using the metal icon's dimensions; Draw stretches the storage image
			// into this rectangle.
			rect_pic_Lager.X = 410;
			rect_pic_Lager.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[3].Height / 2;
			rect_pic_Lager.Width = Data._RessList_pic[3].Width;
			rect_pic_Lager.Height = Data._RessList_pic[3].Height;

            Data._Font10.MeasureString (Convert.ToString(count_Ress_Lager));
            pos_txt_Lager.X = 430;
            pos_txt_Lager.Y = pic_Menuframe.Height / 2 - Data._RessList_pic[3].Height / 2;
            // Energy at index 0 is left out: for amounts 5, 7 and 3 at indices 1 to 3, storage
            // shows 15.
            count_Ress_Lager = Player.RessList[2] + Player.RessList[1] + Player.RessList[3];
            #endregion
            #endregion
        }

		/// <summary>
		/// Expects a begun batch; the frame is drawn first at the origin so icons and text land on
		/// top of it.
		/// </summary>
		public void Draw(SpriteBatch spritebatch)
		{
			//Grundframe
			spritebatch.Draw (pic_Menuframe, new Vector2 (0, 0), Color.White);
			
			//Energie
			spritebatch.Draw (Data._RessList_pic [0], rect_pic_Energie, Color.White);
			spritebatch.DrawString (Data._Font10, Convert.ToString(Player.RessList[0]), pos_txt_Energie, Color.White);

			//Deuterium
			spritebatch.Draw (Data._RessList_pic [1], rect_pic_Deuterium, Color.White);
			spritebatch.DrawString (Data._Font10, Convert.ToString(Player.RessList[1]), pos_txt_Deuterium, Color.White);

			//Roherz
			spritebatch.Draw (Data._RessList_pic [2], rect_pic_Roherz, Color.White);
			spritebatch.DrawString (Data._Font10, Convert.ToString(Player.RessList[2]), pos_txt_Roherz, Color.White);


			//Metall
			spritebatch.Draw (Data._RessList_pic [3], rect_pic_Metall, Color.White);
			spritebatch.DrawString (Data._Font10, Convert.ToString(Player.RessList[3]), pos_txt_Metall, Color.White);

			//frachtlager
			spritebatch.Draw (pic_Frachtlager, rect_pic_Lager, Color.White);
			spritebatch.DrawString(Data._Font10, Convert.ToString(count_Ress_Lager), pos_txt_Lager, Color.White);
		}
	
	}
}
