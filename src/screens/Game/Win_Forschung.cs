/*
 * Shows a window for one research item with a title, level, description, required and remaining
 * points, a duration figure, a start button and a progress bar. LoadContent must run first: it
 * loads the icons, gives every frame piece the shared pixel texture, and derives the required
 * points from num_FP_Basis and num_Forschungs_lvl. Each Update lays out all rectangles from
 * Fenster_Größe, arms the bar when Forschung_Starten is set, and then calls Ladebalken. Ladebalken
 * subtracts FP from the remaining points once per accumulated second and sets ForschungBeendet
 * when none are left. Draw only paints the positions Update computed.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace Space_Opera.screens.Game
{
	public class Win_Forschung
	{
		private string str_Button_Starten = localization.language.Forschung000;
		public Rectangle Fenster_Größe;
		private Rectangle Window_Size_Inner;
		public Rectangle rect_Button_Starten; 

		public string Titel="";
		public string Beschreibung = "";
		public int num_Forschungs_lvl;
		private int num_Textabstand = 5;
		private string Level = localization.language.String040;


		private int num_Texthöhe;

		private Vector2 vct_Beschreibung_pos;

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
		private Texture2D Frame_Titel;
		private Rectangle rct_Frame_Titel;
		private Texture2D Frame_02;
		private Rectangle rct_Frame_02;
		private Texture2D Frame_03;
		private Rectangle rct_Frame_03;

		public Texture2D pic_Forschung;
		private Rectangle rect_pic_Forschung;
		public bool Forschung_Starten;
		public bool Forschung_möglich = true;

		private FontDim10_small Accept_Button = new FontDim10_small();
		private int Frame_Size = 2;
		private Color B_Layer = new Color(75, 75, 75);
		private Color B_Status = new Color(255, 0, 0);
		private Color B_Actual = new Color(0, 255, 0);

		private Rectangle rect_bar_pos;
		private Rectangle rect_bar_inner_pos;
		private Rectangle rect_bar_aktuelle_pos;
		/// <summary>
		/// Feeds only bar_tick in Ladebalken; the drawn fill width comes from the ratio of
		/// remaining to required points instead.
		/// </summary>
		public double Max_timer;
		public bool bar_start;
		public bool bar_finish;
		/// <summary>
		/// Milliseconds gathered since the last point deduction; set back to 0 at each 1000 ms
		/// tick.
		/// </summary>
		public double bar_timer;
		private double bar_tick;
		/// <summary>
		/// Pixel width of the green fill; it is recalculated only on a tick and reset to 0 on
		/// completion.
		/// </summary>
		public double bar_Width_Helper;
		private Texture2D Outer;
		private Texture2D Inner;
		private Texture2D Actual;

		private Texture2D pic_FP_nötig;
		private string str_FP_nötig;
		/// <summary>
		/// Points still outstanding. This starts equal to num_FP_nötig, counts down by FP each
		/// second and is clamped to 0 at the end.
		/// </summary>
		public int num_FP_erforscht;
		private string str_FP_Dauer = "Dauer: ";
		private Rectangle rct_FP_pic;
		private Vector2 num_pos_FP_nötig;
		private Vector2 num_pos_FP_erforscht;

		private Vector2 vct_FPtext_nötig;
		private Vector2 vct_FPtext_erforscht;
		private Vector2 vct_FP_Dauer;
		private double num_FP_Dauer_text;
		private Vector2 vct_FP_Dauer_text;
		private string str_FP_Dauer_text;

		/// <summary>
		/// Base cost. It must be set before LoadContent, or before Berechnung_Forschungspunkte is
		/// called again, because the required points are computed from it there.
		/// </summary>
		public int num_FP_Basis;
		private int num_FP_nötig;

		TimeSpan FP_Time;

		private int _Forschungspunkte;
		/// <summary>
		/// Points taken off the remaining total for each second the bar runs.
		/// </summary>
		public int FP
		{
			get {
				return _Forschungspunkte;
				}
			set {
				_Forschungspunkte = value;
				}
		}
		private bool _Forsch_Beendet;
		public bool ForschungBeendet
		{
			get {
				return _Forsch_Beendet;
				}
			set {
				_Forsch_Beendet = value;
				}
		}
		private float Fortschritt_Prozent;
		private float FP_2;

		public Win_Forschung()
		{
		}

		public void Initial()
		{
			Accept_Button = new FontDim10_small();
		}

		public void LoadContent(ContentManager content)
		{
			pic_Forschung = content.Load<Texture2D>("content\\gui\\leer");
			pic_FP_nötig = content.Load<Texture2D>("content\\gui\\forschung");
			Accept_Button.LoadContent(content);
			Accept_Button.string_Button = str_Button_Starten;
			pic_Frame_oben = Data._Pixel;
			pic_Frame_rechts = Data._Pixel;
			pic_Frame_unten = Data._Pixel;
			pic_Frame_links = Data._Pixel;
			BG_Color = Data._Pixel;
			IG_Color = Data._Pixel;
			Frame_Titel = Data._Pixel;
			Frame_02 = Data._Pixel;
			Frame_03 = Data._Pixel;
			Outer = Data._Pixel;
			Inner = Data._Pixel;
			Actual = Data._Pixel;
			// The bar is 200 by 14. Ladebalken insets it by 2 on each side, which gives the
			// 196-pixel inner width that the 1.96 factor matches at 100 percent.
			rect_bar_pos.Width = 200;
			rect_bar_pos.Height = 14;
			// Order matters here, because the duration is derived from the remaining points that
			// Berechnung_Forschungspunkte sets just before.
			Berechnung_Forschungspunkte();
			ForschungsDauer();
		}

		public void Update(GameTime gametime)
		{
			//--------------------------------------------------------------------------------
			Frame_oben.X = Fenster_Größe.X;
			Frame_oben.Y = Fenster_Größe.Y;
			Frame_oben.Width = Fenster_Größe.Width;
			Frame_oben.Height = Frame_Size;

			Frame_rechts.X = Fenster_Größe.X + Fenster_Größe.Width - Frame_Size;
			Frame_rechts.Y = Fenster_Größe.Y;
			Frame_rechts.Width = Frame_Size;
			Frame_rechts.Height = Fenster_Größe.Height;

			Frame_unten.X = Fenster_Größe.X;
			Frame_unten.Y = Fenster_Größe.Y + Fenster_Größe.Height - Frame_Size;
			Frame_unten.Width = Fenster_Größe.Width;
			Frame_unten.Height = Frame_Size;

			Frame_links.X = Fenster_Größe.X;
			Frame_links.Y = Fenster_Größe.Y;
			Frame_links.Width = Frame_Size;
			Frame_links.Height = Fenster_Größe.Height;

			// The inner area sits inside the border on every side: a window 604 wide gives an
			// inner rectangle 600 wide that starts 2 pixels in.
			Window_Size_Inner.X = Fenster_Größe.X + Frame_Size;
			Window_Size_Inner.Y = Fenster_Größe.Y + Frame_Size;
			Window_Size_Inner.Width = Fenster_Größe.Width - (Frame_Size * 2);
			Window_Size_Inner.Height = Fenster_Größe.Height - (Frame_Size * 2);

			Accept_Button.rect_Button_Pos.X = Fenster_Größe.X + Frame_Size;
			// Puts the button in the bottom-left inner corner, using its height from the previous
			// layout.
			Accept_Button.rect_Button_Pos.Y = Fenster_Größe.Y + Fenster_Größe.Height - Frame_Size - Accept_Button.rect_Button_Pos.Height;
			Accept_Button.Update(gametime);
			// Copied out so callers can hit-test the start button.
			rect_Button_Starten = Accept_Button.rect_Button_Pos;
			rect_pic_Forschung.X = Window_Size_Inner.X + 2;
			rect_pic_Forschung.Y = Window_Size_Inner.Y + 2;
			rect_pic_Forschung.Width = pic_Forschung.Width;
			rect_pic_Forschung.Height = pic_Forschung.Height;
			//--------------------------------------------------
			//Zeichnung der forschungsleiste
			rect_bar_pos.X = (Window_Size_Inner.Width / 2 - rect_bar_pos.Width / 2) + Frame_Size + ( rect_Button_Starten.Width / 2) + Fenster_Größe.X;
			// The bar is centred in the inner width and shifted right by half the button width.
			// For example, window X 100, inner width 600 and a button 80 wide give 300 - 100 + 2 +
			// 40 + 100 = 342. Y uses the fill height from the previous Ladebalken call, which is 0
			// on the first Update.
			rect_bar_pos.Y = Window_Size_Inner.Y + Window_Size_Inner.Height - ( rect_bar_aktuelle_pos.Height / 2 + Accept_Button.rect_Button_Pos.Height / 2);

			rct_Frame_Titel.X = Window_Size_Inner.X + 3;
			rct_Frame_Titel.Y = Window_Size_Inner.Y + 20;
			rct_Frame_Titel.Width = Window_Size_Inner.Width - 10;
			rct_Frame_Titel.Height = 2;
			//Berechnung
			vct_Beschreibung_pos.X = Window_Size_Inner.X + 3 ;
			vct_Beschreibung_pos.Y = rct_Frame_Titel.Y + num_Textabstand;
			// The measured description height places the second separator and sets the window
			// height. The height is written after the border rectangles above were built from it,
			// so a taller description reaches the border one Update later.
			num_Texthöhe = (int)Data._Font08.MeasureString(Beschreibung).Y;
			//Berechnung Fensterhöhe
			Fenster_Größe.Height = 65 + num_Texthöhe + Accept_Button.rect_Button_Pos.Height + 2 * Frame_Size;

			rct_Frame_02.X = Window_Size_Inner.X + 3;
			rct_Frame_02.Y = (int)vct_Beschreibung_pos.Y + num_Texthöhe + num_Textabstand;
			rct_Frame_02.Width = Window_Size_Inner.Width - 10;
			rct_Frame_02.Height = 2;
			rct_Frame_03.X = Window_Size_Inner.X + 3;
			rct_Frame_03.Y = Accept_Button.rect_Button_Pos.Y - 5;
			rct_Frame_03.Width = rct_Frame_02.Width;
			rct_Frame_03.Height = 2;

			//------------------------------------------------------------------------
			rct_FP_pic.X = Window_Size_Inner.X + 3;
			// The points row starts 7 pixels below the second separator (its 2-pixel height plus a
			// 5-pixel gap). The labels and numbers to its right use fixed horizontal offsets.
			rct_FP_pic.Y = rct_Frame_02.Y + 2 + 5;
			rct_FP_pic.Width = pic_FP_nötig.Width;
			rct_FP_pic.Height = pic_FP_nötig.Height;
			vct_FPtext_nötig.X = rct_FP_pic.X + rct_FP_pic.Width + 5;
			vct_FPtext_nötig.Y = rct_FP_pic.Y + 2;
			num_pos_FP_nötig = new Vector2((vct_FPtext_nötig.X + 160), vct_FPtext_nötig.Y);
			vct_FPtext_erforscht = new Vector2(vct_FPtext_nötig.X + 220, vct_FPtext_nötig.Y);
			num_pos_FP_erforscht = new Vector2((vct_FPtext_erforscht.X + 125), vct_FPtext_nötig.Y);
			vct_FP_Dauer = new Vector2(num_pos_FP_erforscht.X + 100, vct_FPtext_nötig.Y);
			vct_FP_Dauer_text = new Vector2(vct_FP_Dauer.X + 100, vct_FP_Dauer.Y);

			//------------------------------------------------------------------------
			if (Forschung_Starten)
			{
				// Only arms the bar; Ladebalken clears bar_start once the points run out.
				bar_start = true;
			}
			if (Forschung_möglich)
			{
				// Forschung_möglich only greys the button here and does not halt a bar that is
				// already running.
				Accept_Button.Button_Grey = false;
			}
			else {
				Accept_Button.Button_Grey = true;
			}
			// Called last so the bar rectangles follow the rect_bar_pos computed above.
			Ladebalken(gametime);
		}

		public void Draw(SpriteBatch spritebatch)
		{
			spritebatch.Draw(pic_Frame_oben, Frame_oben, Data.Frame_Border);
			spritebatch.Draw(pic_Frame_rechts, Frame_rechts, Data.Frame_Border);
			spritebatch.Draw(pic_Frame_unten, Frame_unten, Data.Frame_Border);
			spritebatch.Draw(pic_Frame_links, Frame_links, Data.Frame_Border);
			spritebatch.Draw(IG_Color, Window_Size_Inner, Data.Frame_Inner);
			
			spritebatch.Draw(pic_Forschung, rect_pic_Forschung, Color.White);
			spritebatch.DrawString(Data._Font10, Titel, new Vector2(Window_Size_Inner.X + pic_Forschung.Width + 5, Window_Size_Inner.Y + 2), Color.White);
			spritebatch.Draw(Frame_Titel, rct_Frame_Titel, Data.Frame_Border);
			spritebatch.DrawString(Data._Font08, Beschreibung, vct_Beschreibung_pos, Color.White);

			spritebatch.Draw(Frame_02, rct_Frame_02, Data.Frame_Border);
			spritebatch.Draw(Frame_03, rct_Frame_03, Data.Frame_Border);

			spritebatch.DrawString(Data._Font08, "Forschungspunkte notwendig:", vct_FPtext_nötig, Color.White);
			spritebatch.DrawString(Data._Font08, Convert.ToString(num_FP_nötig), num_pos_FP_nötig, Color.White);
			spritebatch.DrawString(Data._Font08, "Noch zu erforschen:", vct_FPtext_erforscht, Color.White);
			spritebatch.DrawString(Data._Font08, Convert.ToString(num_FP_erforscht), num_pos_FP_erforscht, Color.White);
			spritebatch.Draw(pic_FP_nötig, rct_FP_pic, Color.White);
			spritebatch.DrawString(Data._Font08, str_FP_Dauer, vct_FP_Dauer, Color.White);
			spritebatch.DrawString(Data._Font08, Convert.ToString(num_FP_Dauer_text), vct_FP_Dauer_text, Color.White);
			// The level label sits at a fixed 450-pixel offset whatever the window width.
			spritebatch.DrawString(Data._Font10, Level + Convert.ToString(num_Forschungs_lvl), new Vector2(Window_Size_Inner.X + 450, Window_Size_Inner.Y + 2), Color.White);

			//Zeichnung der forschungsleiste
			spritebatch.Draw(Outer, rect_bar_pos, B_Layer);
			spritebatch.Draw(Inner, rect_bar_inner_pos, B_Status);
			// The fill width comes from bar_Width_Helper, not from rect_bar_aktuelle_pos.Width,
			// which Ladebalken sets to 0 on every call.
			spritebatch.Draw(Actual, new Rectangle(rect_bar_aktuelle_pos.X, rect_bar_aktuelle_pos.Y, (int)bar_Width_Helper,
												   rect_bar_aktuelle_pos.Height), B_Actual);
			Accept_Button.Draw(spritebatch);
		}

		//----------------- Functions ----------------------

		private void Ladebalken(GameTime gametime)
		{
			//Zeichnung der forschungsleiste
			rect_bar_inner_pos.X = rect_bar_pos.X + 2;
			rect_bar_inner_pos.Y = rect_bar_pos.Y + 2;
			rect_bar_inner_pos.Width = rect_bar_pos.Width - 4;
			rect_bar_inner_pos.Height = rect_bar_pos.Height - 4;

			rect_bar_aktuelle_pos.X = rect_bar_inner_pos.X;
			rect_bar_aktuelle_pos.Y = rect_bar_inner_pos.Y;
			rect_bar_aktuelle_pos.Width = 0;
			rect_bar_aktuelle_pos.Height = rect_bar_inner_pos.Height;
			double Max_tick = Max_timer / 100;
			// Pixels per hundredth of Max_timer; for example, 196 / (5000 / 100) = 3.92.
			bar_tick = rect_bar_inner_pos.Width / Max_tick;
			if (bar_start)
			{
				bar_timer += gametime.ElapsedGameTime.TotalMilliseconds;

				// One tick per accumulated second. Any time beyond 1000 ms is dropped when
				// bar_timer returns to 0, so a 1016 ms frame loses 16 ms.
				if (bar_timer >= 1000)
				{
					FP_2 = FP;
					bar_timer = 0;
					num_FP_erforscht = num_FP_erforscht - FP;
					ForschungsDauer();

					// Converted to percent done: with 325 needed and 300 left, 300/325 ≈ 0.923, so
					// 100 - 92.3 = 7.7, and times 1.96 that gives a fill about 15 pixels wide.
					Fortschritt_Prozent = (float)num_FP_erforscht / num_FP_nötig;
					Fortschritt_Prozent = 100 - (Fortschritt_Prozent * 100);
					bar_Width_Helper = Fortschritt_Prozent * 1.96;
				}
			}

			// On the last tick the remaining points can pass below zero (10 minus 25 gives -15),
			// so they are clamped to 0 here. The bar is then disarmed, and ForschungBeendet and
			// bar_finish are raised for the caller.
			if (num_FP_erforscht <= 0 && bar_start)
			{
				ForschungBeendet = true;
				num_FP_erforscht = 0;
				bar_start = false;
				bar_Width_Helper = 0;
				bar_finish = true;
			}
		}

		public void Berechnung_Forschungspunkte()
		{
			// Integer arithmetic, so each level adds a truncated tenth of the base: base 250 at
			// level 3 gives 25 * 3 + 250 = 325, while base 15 adds only 1 per level. The remaining
			// points are also reset to the full amount.
			num_FP_nötig = ((num_FP_Basis / 10) * num_Forschungs_lvl) + num_FP_Basis;
			num_FP_erforscht = num_FP_nötig;
		}

		public void ForschungsDauer()
		{
			// Integer division happens before the double is stored, so the result truncates: 325 /
			// 25 = 13 and 324 / 25 = 12.
			num_FP_Dauer_text = num_FP_erforscht / 25;
		}
	}//CLASS
}//namespace
