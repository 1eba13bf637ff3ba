using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Space_Opera
{
	/// <summary>
	/// This is the main type for your game
	/// </summary>
	public class Game1 : Microsoft.Xna.Framework.Game
	{
		GraphicsDeviceManager graphics;
		SpriteBatch spriteBatch;
        /// <summary>
        /// Read as the preferred back buffer size in the constructor; the window is built with
        /// these values.
        /// </summary>
        public static int ScreenX = 1280;
        public static int ScreenY = 800;
        string Version_Str;
        Data dataClass = new Data();
        ScreenManager ScManager = new ScreenManager();

		public Game1 ()
		{
			graphics = new GraphicsDeviceManager (this);
			Content.RootDirectory = "Content";

			graphics.IsFullScreen = false; 
			graphics.PreferredBackBufferWidth = Game1.ScreenX;  // set this dem die Breite des Fensters in Pixeln
			graphics.PreferredBackBufferHeight = Game1.ScreenY;  // set this dem die Höhe des Fensters in Pixeln
		}

		/// <summary>
		/// Allows the game to perform any initialization it needs to before starting to run.
		/// This is where it can query for any required services and load any non-graphic
		/// related content.  Calling base.Initialize will enumerate through any components
		/// and initialize them as well.
		/// </summary>
		protected override void Initialize ()
		{

            #region Initial

            // Replaces the instances created at field initialisation, so anything set on the
            // earlier objects before Initialize is lost.
            dataClass = new Data();
            ScManager = new ScreenManager();
            #endregion
            base.Initialize ();
        
        }

		/// <summary>
		/// LoadContent will be called once per game and is the place to load
		/// all of your content.
		/// </summary>
		protected override void LoadContent ()
		{
			#region Initial
			spriteBatch = new SpriteBatch (GraphicsDevice);

            dataClass.ContentLoad(Content);

            ScManager.LoadContent(Content);

            #region Fullscreen
            // Checked only after dataClass.ContentLoad has run. The constructor set windowed mode,
            // so the toggle switches into fullscreen.
            if (Data.Fullscreen == true)
            {
                graphics.ToggleFullScreen();
            }
            #endregion

            Version_Str = Version();
            #endregion

        }

		/// <summary>
		/// UnloadContent will be called once per game and is the place to unload
		/// all content.
		/// </summary>
		protected override void UnloadContent ()
		{
		}

		/// <summary>
		/// Allows the game to run logic such as updating the world,
		/// checking for collisions, gathering input, and playing audio.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Update (GameTime gameTime)
		{
            // Runs before ScManager.update each frame.
            dataClass.GameTime(gameTime);
            ScManager.update(gameTime);
            // Tested after ScManager.update, so the frame that switches to End still finishes its
            // update before Exit.
            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.End)
            {
                Exit();
            }
			base.Update (gameTime);
		}

		/// <summary>
		/// This is called when the game should draw itself.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Draw (GameTime gameTime)
		{
			graphics.GraphicsDevice.Clear (Color.Black);
			spriteBatch.Begin ();
			spriteBatch.End ();

			// Passed after End, so ScManager.Draw has to open its own batch before drawing.
			ScManager.Draw(spriteBatch);

			base.Draw (gameTime);
		}

        /// <summary>
        /// Ermittelt die Version des Programms
        /// </summary>
        /// <returns></returns>
        String Version()
		{
			int major;
			int build;

			Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

			build = version.Build;
			major = version.Major;

			// Build first, then major, with no separator: build 12 and major 1 give "121".
			return Convert.ToString(build) + Convert.ToString(major);
		}
	}
  
}
