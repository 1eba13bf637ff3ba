/*
 * Tracks the mouse: update copies the cursor position into a 1x1 rectangle used for hit tests and
 * into a texture-sized rectangle used for drawing. Draw wraps its own Begin/End, so it must be
 * called outside any other open batch, and only after LoadContent.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Space_Opera
{
	public class Maus
	{
		//Variablen
		public Texture2D MouseCursor;
		public Rectangle MouseCursor_rect;
		public MouseState mouse_Old;
        Rectangle MouseCursor_rect_size;

		public void Initialize(ContentManager Content)
		{

		}

		public void LoadContent(ContentManager Content)
		{
			MouseCursor = Content.Load<Texture2D> ("content/gui/mouse_cursor");
			MouseCursor_rect_size.Width = MouseCursor.Width;
			MouseCursor_rect_size.Height = MouseCursor.Height;
		}

		public void update(GameTime gametime)
		{
			MouseState mouse = Mouse.GetState();

			MouseCursor_rect_size.X = mouse.X;
			MouseCursor_rect_size.Y = mouse.Y;

			MouseCursor_rect.X = mouse.X;
			MouseCursor_rect.Y = mouse.Y;

			MouseCursor_rect.Width = 1;
			MouseCursor_rect.Height = 1;

			// Stores the state just read, so after update this equals the current state.
			mouse_Old = mouse;
		}

		public void Draw(SpriteBatch spriteBatch)
		{		
			spriteBatch.Begin ();
			
			spriteBatch.Draw (MouseCursor, MouseCursor_rect_size , Color.White);

			spriteBatch.End ();

		}

	}

}
