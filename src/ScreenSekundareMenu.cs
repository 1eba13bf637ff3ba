/*
 * Builds and draws the in-game secondary menu: five labelled buttons stacked at a fixed left edge
 * over a full-screen background. LoadContent must run before Draw so the background texture
 * exists. update must run before Draw each frame, because it places the buttons, sets their
 * localized labels and copies each button rectangle into a public hitbox field. Code outside the
 * class can read those fields for click tests, but they only match the drawn buttons once update
 * has run.
 */
namespace Space_Opera
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Dieser Screen wird das Standard Panel umschalten auf verschiedene Spielemenüs.
    /// Mögliche Menüs:
    /// <list type="bullet">
    ///		<item>
    ///			<description>Zurück zum Spiel</description>
    ///		</item>
    ///		<item>
    ///			<description>Spielladen</description>
    ///		</item>
    ///		<item>
    ///			<description>Spiele speichen</description>
    ///		</item>
    ///		<item>
    ///			<description>Datenbank Einsprung</description>
    ///		</item>
    ///		<item>
    ///			<description>Hauptmenü Rückkehr</description>
    ///		</item>
    ///	</list>
    /// </summary>
    public class ScreenSekundareMenu
    {
        #region Declaration Section
        // Graphic Backgrounds
        private Texture2D mainmenu_background;

        // Hitbox
        public Rectangle bblanco_rect_Game_reload;
        /// <summary>
        /// Like the reload hitbox, these hold copies of a button rectangle, refreshed in update.
        /// Rectangle is a struct, so a later change to a button's own rectangle shows up here only
        /// at the next update.
        /// </summary>
        public Rectangle bblanco_rect_Game_save;
        public Rectangle bblanco_rect_Game_load;
        public Rectangle bblanco_rect_Game_database;
        public Rectangle bblanco_rect_Game_endmenu;
        #endregion


        /// <summary>
        /// The field initializers create the buttons, so update works even if Initialize is never
        /// called.
        /// </summary>
        private FontDim12 B_back = new FontDim12();
        private FontDim12 B_speichern = new FontDim12();
        private FontDim12 B_laden = new FontDim12();
        private FontDim12 B_Enzy = new FontDim12();
        private FontDim12 B_MainMenu = new FontDim12();


        #region Methods Declaration
        /// <summary>
        /// Replaces all five buttons with new instances, dropping any state earlier updates gave
        /// them. The next update sets their positions and labels again.
        /// </summary>
        public void Initialize()
        {
            B_back = new FontDim12();
            B_speichern = new FontDim12();
            B_laden = new FontDim12();
            B_Enzy = new FontDim12();
            B_MainMenu = new FontDim12();
        }
        #endregion


        public void LoadContent(ContentManager Content)
        {
            mainmenu_background = Content.Load<Texture2D>("content/Screens/mainmenuscreen/mainmenuscreen");
        }


        public void update(GameTime gametime)
        {
            // Each button follows the same order: Update, then place, then label, then copy the
            // rectangle. The copy comes last so the hitbox holds this frame's placement. Rows are
            // 75 pixels apart at x 100: 125, 200, 275, 350, 425.
            B_back.Update(gametime);
            B_back.B_Rect.X = 100;
            B_back.B_Rect.Y = 125;
            // The label is read from localization on every update, so a language switch shows on
            // the next frame.
            B_back.SSet = Space_Opera.localization.language.String006;
            this.bblanco_rect_Game_reload = B_back.B_Rect;

            B_speichern.Update(gametime);
            B_speichern.B_Rect.X = 100;
            B_speichern.B_Rect.Y = 200;
            B_speichern.SSet = Space_Opera.localization.language.String003;
            this.bblanco_rect_Game_save = B_speichern.B_Rect;

            B_laden.Update(gametime);
            B_laden.B_Rect.X = 100;
            B_laden.B_Rect.Y = 275;
            B_laden.SSet = Space_Opera.localization.language.String002;
            this.bblanco_rect_Game_load = B_laden.B_Rect;

            B_Enzy.Update(gametime);
            B_Enzy.B_Rect.X = 100;
            B_Enzy.B_Rect.Y = 350;
            B_Enzy.SSet = Space_Opera.localization.language.String005;
            this.bblanco_rect_Game_database = B_Enzy.B_Rect;

            B_MainMenu.Update(gametime);
            B_MainMenu.B_Rect.X = 100;
            B_MainMenu.B_Rect.Y = 425;
            B_MainMenu.SSet = Space_Opera.localization.language.String007;
            this.bblanco_rect_Game_endmenu = B_MainMenu.B_Rect;
        }


        /// <summary>
        /// Draws the stretched background first and then each button, all inside one Begin/End
        /// pair, so later draws lie on top of earlier ones.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {

            // Start the spritebatch.
            spriteBatch.Begin();


            // Draw the Background
            spriteBatch.Draw(mainmenu_background, new Rectangle(0, 0, Data.Screen_Width, Data.Screen_Height), Color.White);

            // MouseButton
            spriteBatch.Draw(B_back.Button, B_back.B_Rect, Color.White);
            // Each label is drawn after its button image so the text stays visible on top.
            spriteBatch.DrawString(Data._Font12, B_back.SSet, B_back.Pos, Color.White);

            // MouseButton
            spriteBatch.Draw(B_speichern.Button, B_speichern.B_Rect, Color.White);
            spriteBatch.DrawString(Data._Font12, B_speichern.SSet, B_speichern.Pos, Color.White);

            // MouseButton
            spriteBatch.Draw(B_laden.Button, B_laden.B_Rect, Color.White);
            spriteBatch.DrawString(Data._Font12, B_laden.SSet, B_laden.Pos, Color.White);

            // MouseButton
            spriteBatch.Draw(B_Enzy.Button, B_Enzy.B_Rect, Color.White);
            spriteBatch.DrawString(Data._Font12, B_Enzy.SSet, B_Enzy.Pos, Color.White);

            // MouseButton
            spriteBatch.Draw(B_MainMenu.Button, B_MainMenu.B_Rect, Color.White);
            spriteBatch.DrawString(Data._Font12, B_MainMenu.SSet, B_MainMenu.Pos, Color.White);




            // End flushes the batch, and a new Begin is only valid after this matching End.
            spriteBatch.End();

        } //Ende der Zeichenmethode
    }
}
