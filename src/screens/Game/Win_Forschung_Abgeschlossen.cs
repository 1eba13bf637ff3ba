/*
 * Draws a read-only window for a finished research item with a bordered frame, icon, title, level,
 * a separator line and the description. LoadContent must run before Update, because Update reads
 * the icon size. Update first sets the height from the measured description and then lays out the
 * border and inner area, so Draw uses rectangles from that same call. Width and position come from
 * the caller through Window_Size.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera.screens.Game
{
	public class Win_Forschung_Abgeschlossen      //Ohne Aktion
	{
		private string Button_01 = localization.language.Forschung000;

		private Rectangle Window_Size_Inner;

		public Rectangle Window_Size;
		public string Titel = "";
		public string str_Beschreibung = "";
		private string Level = "Level: ";

		public int Forschungs_Level;


		private int Frame_Size = 2;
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
		private Texture2D Frame_Titel, Frame_02, Frame_03;

		public Texture2D pic_Forschung;
		private Rectangle rect_pic_Forschung;

		public Rectangle Button_01_Rect;
		public Rectangle CloseButton_Rect;
		public bool Forschung_Starten;

		private int Fensterhöhe;

		public Win_Forschung_Abgeschlossen()
		{
			
		}

		public void Initial()
		{
			
		}

		public void LoadContent(ContentManager content)
		{
			BG_Color = Data._Pixel;
			IG_Color = Data._Pixel;
			Frame_Titel = Data._Pixel;
			Frame_02 = Data._Pixel;
			Frame_03 = Data._Pixel;

			pic_Frame_oben = Data._Pixel;
			pic_Frame_rechts = Data._Pixel;
			pic_Frame_unten = Data._Pixel;
			pic_Frame_links = Data._Pixel;

			pic_Forschung = content.Load<Texture2D>("content\\gui\\leer");
		}

		public void Update(GameTime gametime)
		{
			// The height follows the text alone: a description 48 pixels tall gives a 78-pixel
			// window, of which the 2-pixel border takes 4.
			Fensterhöhe = (int)Data._Font08.MeasureString(str_Beschreibung).Y + 30;
			Window_Size.Height = Fensterhöhe;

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

			// The inner area is inset by Frame_Size on each side, and Draw fills it with
			// Data.Frame_Inner.
			Window_Size_Inner.X = Window_Size.X + Frame_Size;
			Window_Size_Inner.Y = Window_Size.Y + Frame_Size;
			Window_Size_Inner.Width = Window_Size.Width - (Frame_Size * 2);
			Window_Size_Inner.Height = Window_Size.Height - (Frame_Size * 2);

			rect_pic_Forschung.X = Window_Size_Inner.X + 2;
			rect_pic_Forschung.Y = Window_Size_Inner.Y + 2;
			rect_pic_Forschung.Width = pic_Forschung.Width;
			rect_pic_Forschung.Height = pic_Forschung.Height;
		}

		public void Draw(SpriteBatch spritebatch)
		{
			spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
			spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
			spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
			spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);
			spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_Inner);

			// The separator under the title sits 18 pixels into the inner area and stops 28 pixels
			// short of its right edge. It uses Data.Frame_Line rather than the border colour.
			spritebatch.Draw(Frame_Titel, new Rectangle(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 18,
				Window_Size_Inner.Width - 12 - 16, 2), Data.Frame_Line);

			spritebatch.Draw(pic_Forschung, rect_pic_Forschung, Color.White);
			spritebatch.DrawString(Data._Font10, Titel, new Vector2(Window_Size_Inner.X + pic_Forschung.Width + 5, Window_Size_Inner.Y + 2), Color.White);
			spritebatch.DrawString(Data._Font10, Level + Convert.ToString(Forschungs_Level), new Vector2(Window_Size_Inner.X + 450, Window_Size_Inner.Y + 2), Color.White);
			// The description starts 4 pixels below the separator. With an inner height of text
			// height + 26, that leaves a 4-pixel margin under the text.
			spritebatch.DrawString(Data._Font08, str_Beschreibung, new Vector2(Window_Size_Inner.X + 3, Window_Size_Inner.Y + 22), Color.White);
		}

		}//CLASS
	}//Namespace
