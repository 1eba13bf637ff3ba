/*
 * Routes a game between its screens and keeps the shared game state in step across them. Each
 * frame, update ticks every screen object, whatever screen is showing. It then reads
 * edge-triggered mouse clicks and a few keys to change the static current screen. From that screen
 * and the combat flag it derives a play state that chooses the looping background song. Finally it
 * copies ship, module, hitpoint and ammunition values between the ship, research, resource and
 * game screens. Draw renders only the current screen, then an optional overlay that shows the
 * screen name and the sound flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Space_Opera
{
    /// <summary>
    /// Owns one instance of each screen and is the single place where screen changes happen;
    /// LoadContent must run after Initialize, because Initialize replaces the screen objects that
    /// LoadContent fills.
    /// </summary>
    public class ScreenManager
    {
        /// <summary>
        /// The values are implicit ints starting at 0 with End; Draw has no case for End or
        /// TitelXScore-free values like End, so on End only the debug overlay is drawn.
        /// </summary>
        public enum Screen : int
        {
            End,
            Titel,
            TitelXScore,
            Game,
            GameShipConf,
            GameRessManager,
            GameForschung,
            MainMenu,
            MainMenuSec,
            Save,
            Load,
            loadsec,
            Optionen,
            debug,
        }
        /// <summary>
        /// Freze is 0, so an unassigned PlayState field such as LastePlayState starts as Freze.
        /// </summary>
        public enum PlayState : int
        {
            Freze,
            Play,
            Fight,
        }
        /// <summary>
        /// Replaces the field-initialized screens and Save_Load with fresh instances; ScXScore and
        /// ScEnzy keep their field-initialized objects. Calling this after LoadContent would leave
        /// the new screens without loaded content.
        /// </summary>
        public void Initialize()
        {
            ScTitel = new ScreenTitel();
            ScMainMenu = new ScreenMainMenu();
            ScGame = new ScreenGame();
            ScShipConf = new ScreenShipConf();
            ScForschung = new ScreenForschung();
            ScRessManager = new ScreenRessManager();
            ScSekMenu = new ScreenSekundareMenu();
            ScLoadMenu = new ScreenLoad();
            // Two separate ScreenLoad instances: ScLoadMenu serves the Load screen reached from
            // the main menu, and ScLoadGame serves loadsec, reached from the in-game menu.
            ScLoadGame = new ScreenLoad();
            ScSave = new ScreenSave();
            ScOptionen = new Space_Opera.Game.ScreenOptionen();
            ScDebug = new ScreenDebug();
            Save_Load = new SaveStatsLoad();
        }

        private ScreenTitel ScTitel = new ScreenTitel();
        private Space_Opera.screens.ScreenXScore ScXScore = new screens.ScreenXScore();
        private ScreenMainMenu ScMainMenu = new ScreenMainMenu();
        private ScreenGame ScGame = new ScreenGame();
        private ScreenShipConf ScShipConf = new ScreenShipConf();
        private ScreenForschung ScForschung = new ScreenForschung();
        private ScreenRessManager ScRessManager = new ScreenRessManager();
        private ScreenLoad ScLoadMenu = new ScreenLoad();
        private ScreenLoad ScLoadGame = new ScreenLoad();
        private ScreenSave ScSave = new ScreenSave();
        private  ScreenEnzy ScEnzy = new ScreenEnzy();
        private ScreenSekundareMenu ScSekMenu = new ScreenSekundareMenu();
        private Space_Opera.Game.ScreenOptionen ScOptionen = new Space_Opera.Game.ScreenOptionen();
        private ScreenDebug ScDebug = new ScreenDebug();

        /// <summary>
        /// Input from the previous frame, compared in update so that a click or key counts only on
        /// the frame its state changes.
        /// </summary>
        private MouseState mouseOld;
        private KeyboardState keyStateOld;
        private Maus maus = new Maus();

        private bool bool_PlaySound;
        private SaveStatsLoad Save_Load = new SaveStatsLoad();

        private Player player = new Player();
        //************SONGS
        private Song Theme_song; // Musik wird beim Titelscreen ausgegeben
        private Song Longplay; // Musik wird beim Spielen einer Gefechtspause ausgegeben
        private Song Battletrack; // Musik wird im Gefecht ausgegeben
        /// <summary>
        /// Needed because LastePlayState and CurrentPlayState both start as Freze, so the
        /// song-change check alone would never start the title theme on the first frames.
        /// </summary>
        bool bool_Music_start = true; // bool für den Startdurchlauf der Musik
        //************   ENDE

        bool bool_debug_Screen = false;


        bool bool_SongChange;

        bool bool_Longplay;
        bool bool_Theme = true;

        /// <summary>
        /// Public and static, so any code can read or switch the active screen; update and Draw
        /// both branch on it.
        /// </summary>
        public static Screen mCurrentScreen = Screen.Titel;
        public static PlayState CurrentPlayState = PlayState.Freze;
        /// <summary>
        /// Written at the end of every update; a difference from CurrentPlayState on the next frame
        /// is what triggers a song change.
        /// </summary>
        private PlayState LastePlayState;

        /// <summary>
        /// Seeds the static resource list and caps before the screens load, then loads each screen,
        /// the cursor and the three songs.
        /// </summary>
        public void LoadContent(ContentManager Content)
        {
            // Insert shifts any entries already present, so the four starting values 50, 0, 0, 0
            // end up at indices 0 to 3 even if the list already held items.
            Player.RessList.Insert(0, 50);
            Player.RessList.Insert(1,0);
            Player.RessList.Insert(2,0);
            Player.RessList.Insert(3,0);
            Player.count_EnergieMax = 100;
            Player.count_LagerMax = 200;

            ScTitel.LoadContent(Content);
            ScXScore.LoadContent(Content);
            ScMainMenu.LoadContent(Content);
            ScGame.LoadContent(Content);
            ScShipConf.LoadContent(Content);
            ScForschung.LoadContent(Content);
            ScRessManager.LoadContent(Content);
            ScSekMenu.LoadContent(Content);
            ScLoadMenu.LoadContent(Content);
            ScLoadGame.LoadContent(Content);
            ScSave.LoadContent(Content);
            ScOptionen.LoadContent(Content);
            ScDebug.LoadContent(Content);
            maus.LoadContent(Content);

            Longplay = Content.Load<Song>("content\\music\\Space Opera Main Atmo 1");
            Theme_song = Content.Load<Song>("content\\music\\Space Opera Main Theme");
            Battletrack = Content.Load<Song>("content\\music\\battle loop");
            // Makes every song started later in update loop until another MediaPlayer.Play or Stop
            // replaces it.
            MediaPlayer.IsRepeating = true;
        }

        /// <summary>
        /// Order matters here: all screens update first, then navigation, then play state and
        /// music, then value syncing, and the previous-input snapshot is saved last.
        /// </summary>
        public void update(GameTime gametime)
        {
            KeyboardState keyState = Keyboard.GetState();
            MouseState mouseState = Mouse.GetState();

            // Every screen is updated on every frame, not only the visible one, so background work
            // such as combat or production keeps running while menus are open.
            ScTitel.update(gametime);
            ScXScore.Update(gametime);
            ScMainMenu.update(gametime);
            ScLoadGame.update(gametime);
            ScLoadMenu.update(gametime);
            ScSave.update(gametime);
            ScGame.update(gametime);
            ScShipConf.Update(gametime);
            ScForschung.Update(gametime);
            // This reset sits after both ScGame.update and ScForschung.Update, so both have seen
            // the flag set during the same frame; moving it earlier would hide the loaded research
            // from one of them.
            Data.GrdForschungLevel_laden_zwischengesp = false; // geladene Forschung ist in beiden ScreenForschung (ScGame, ScForschung) übernommen
            ScRessManager.Update(gametime);
            ScOptionen.Update(gametime);
            ScSekMenu.update(gametime);
            ScDebug.Update(gametime);
            maus.update(gametime);

            // Alt+F4 is checked before the switch; no switch case handles End, so the value stays
            // set once reached.
            if (keyState.IsKeyDown(Keys.LeftAlt) && keyState.IsKeyDown(Keys.F4))
            {
                mCurrentScreen = Screen.End;
            }

            // Only the case for the current screen runs, so each screen's buttons are live only
            // while it is shown.
            switch (mCurrentScreen)
            {
                case Screen.debug:
                    {
                        if (keyState.IsKeyDown(Keys.LeftShift) && mouseState.RightButton == ButtonState.Pressed)
                        {
                            mCurrentScreen = Screen.Titel;
                        }
                    } break;
                case Screen.Titel:
                    {
                        // A click counts when the left button is pressed now and was not pressed
                        // last frame; holding the button across frames fires once. The
                        // whole-screen rectangle means a click anywhere advances.
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(new Rectangle(0,0,Data.Screen_Width, Data.Screen_Height))&& mouseState.LeftButton != mouseOld.LeftButton)
                       {
                            mCurrentScreen = Screen.TitelXScore;
                        }
                        else if (mouseState.RightButton == ButtonState.Pressed && mouseState.RightButton != mouseOld.RightButton)
                        {
                            mCurrentScreen = Screen.debug;
                        }
                    }
                    break;
                case Screen.TitelXScore:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(new Rectangle(0,0,Data.Screen_Width, Data.Screen_Height)) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            
                            mCurrentScreen = Screen.MainMenu;
                        }

                    }
                    break;
                case Screen.MainMenu:
                    {

                        // These are separate ifs, not else-ifs, so if the cursor overlaps several
                        // button rectangles in one click, the last matching branch decides the
                        // screen. Menu entry 2 has no handler here.
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScMainMenu.MenuPunkte[0].B_Rect) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            // Loads save slot "Slot0" right away and raises the static load flag
                            // on ScreenLoad, so the game screen picks up that state when it is
                            // entered.
                            Save_Load.slot = "Slot0";
                            Save_Load.Update(gametime);
                            ScreenLoad.bool_load_true = true;

                            mCurrentScreen = Screen.Game;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScMainMenu.MenuPunkte[1].B_Rect) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            mCurrentScreen = Screen.Load;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScMainMenu.MenuPunkte[3].B_Rect) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            mCurrentScreen = Screen.Optionen;
                        }

                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScMainMenu.MenuPunkte[4].B_Rect) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            mCurrentScreen = Screen.End;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScMainMenu.Button_Forum.B_Rect) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            // Opens a web address in the system's default handler through shell
                            // execute; the screen does not change.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://forum.example/") { UseShellExecute = true });
                        }

                    }
                    break;
                case Screen.Game:
                    {
                        
                        // Escape is read as a level, not an edge, but the switch moves to
                        // MainMenuSec at once, so holding it has no further effect in this case.
                        if(keyState.IsKeyDown(Keys.Escape))
                        {
                            mCurrentScreen = Screen.MainMenuSec;
                        }

                        if(mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScGame.rect_Button_ShipConf) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.GameShipConf;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScGame.rect_Button_Forschung) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.GameForschung;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScGame.rect_Button_RessManager) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.GameRessManager;
                        }

                        // Copied every frame while on the game screen, so the ship configuration's
                        // armor count follows the research level.
                        ScShipConf.int_Panzerung_Count = ScForschung.ArmorLevel_Count;
                    }
                    break;
                case Screen.GameShipConf:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScShipConf.Button_BacktoGame.rect_Button_Pos) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.Game;
                        }
                    }
                    break;
                case Screen.GameForschung:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScForschung.Button_zurück.rect_Button_Pos) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.Game;
                        }
                    }
                    break;
                case Screen.GameRessManager:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScRessManager.rect_Button_zurück) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.Game;
                        }
                    }
                    break;
                case Screen.MainMenuSec:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScSekMenu.bblanco_rect_Game_reload) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.Game;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScSekMenu.bblanco_rect_Game_save) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.Save;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScSekMenu.bblanco_rect_Game_load) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.loadsec;
                        }
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScSekMenu.bblanco_rect_Game_endmenu) && mouseState.LeftButton != mouseOld.LeftButton)
                        {
                            mCurrentScreen = Screen.MainMenu;
                        }

                    }
                    break;
                case Screen.Load:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScLoadMenu.b_rect_load_back) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            mCurrentScreen = Screen.MainMenu;
                        }
                    }
                    break;
                case Screen.loadsec:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScLoadGame.b_rect_load_back) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            mCurrentScreen = Screen.MainMenuSec;
                        }
                    }
                    break;
                case Screen.Save:
                    {
                        // While ScSave shows its hint text, its back button is ignored and the
                        // save screen cannot be left this way.
                        if (!ScSave.Hinweisetext)
                        {
                            if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScSave.bblanco_rect_save_back) && mouseOld.LeftButton != mouseState.LeftButton)
                            {
                                mCurrentScreen = Screen.MainMenuSec;
                            }
                        }
                    }
                    break;
                case Screen.Optionen:
                    {
                        if (mouseState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(ScOptionen.Button_back) && mouseOld.LeftButton != mouseState.LeftButton)
                        {
                            mCurrentScreen = Screen.MainMenu;
                        }
                    }
                    break;

            }
            // First pass at the play state: the four in-game screens count as Play, every other
            // screen as Freze. Without sound this is the final value, so Fight is set only when
            // sound is on.
            if (mCurrentScreen == Screen.Game || mCurrentScreen == Screen.GameShipConf || mCurrentScreen == Screen.GameForschung || mCurrentScreen == Screen.GameRessManager)
            {
             CurrentPlayState = PlayState.Play;      
            }
            else
            {
             CurrentPlayState = PlayState.Freze;
            }
            // Volume is reapplied every frame, so a change in the options takes effect at once,
            // even while no song is playing.
            MediaPlayer.Volume = ScOptionen.fl_SoundVol;


            if (ScOptionen.bool_Sound)
            {
                if (mCurrentScreen == Screen.Game || mCurrentScreen == Screen.GameShipConf || mCurrentScreen == Screen.GameForschung || mCurrentScreen == Screen.GameRessManager)
                {
                    // Combat on the game screens turns the state into Fight. For example, when
                    // bool_Gefecht_Aktiv goes from false to true, the state goes from Play to
                    // Fight and the battle loop starts below.
                    if (ScGame.bool_Gefecht_Aktiv)
                    {
                        CurrentPlayState = PlayState.Fight;
                        bool_SongChange = true;
                    }
                    else if (!ScGame.bool_Gefecht_Aktiv)
                    {
                        CurrentPlayState = PlayState.Play;
                        bool_SongChange = true;
                    }
                }
                else if (mCurrentScreen != Screen.Game || mCurrentScreen != Screen.GameShipConf || mCurrentScreen != Screen.GameForschung || mCurrentScreen != Screen.GameRessManager)
                {
                    CurrentPlayState = PlayState.Freze;
                    bool_SongChange = true;

                    // Starts the title theme once after startup or after sound is re-enabled, and
                    // clears the flag so the song is not restarted on every frame.
                    if (bool_Music_start && ScOptionen.bool_Sound)
                    {
                        MediaPlayer.Play(Theme_song);
                        bool_Music_start = false;
                    }
                }

                // The song is switched only on a change of play state. Play maps to Longplay,
                // Freze to the title theme and Fight to the battle loop, so staying in one state
                // keeps the current song running without restarting it.
                if (LastePlayState != CurrentPlayState && ScOptionen.bool_Sound && bool_SongChange)
                {
                    if (PlayState.Play == CurrentPlayState)
                    {
                        MediaPlayer.Play(Longplay);
                    }
                    if (PlayState.Freze == CurrentPlayState)
                    {
                        MediaPlayer.Play(Theme_song);
                    }
                    if (PlayState.Fight == CurrentPlayState)
                    {
                        MediaPlayer.Play(Battletrack);
                    }
                }
            }
            else
            {
                // With sound off, the music stops every frame, and the start flag is rearmed so
                // the theme restarts once sound returns on a non-game screen.
                MediaPlayer.Stop();
                bool_Music_start = true; // mit dem Ton wieder an startet die Musik neu
            }


            // Each frame, the right-hand game panel shows the modules currently chosen in ship
            // configuration.
            ScGame.RightFrame.modul_antrieb_actual = ScShipConf.modul_antrieb_actual;
            ScGame.RightFrame.modul_rumpf_actual = ScShipConf.modul_rumpf_actual;
            ScGame.RightFrame.modul_bug_actual = ScShipConf.modul_bug_actual;
            // The configuration screen gets the player's current maxima before any module delta is
            // added below, so a change shows there on the next frame.
            ScShipConf.float_Struktur_Max = ScGame.PlayerClass.player_Schiff_Struktur_Max;
            ScShipConf.float_Panzerung_Max = ScGame.PlayerClass.player_Panzerung_Max;
            ScShipConf.float_SchildStärke_Max = ScGame.PlayerClass.player_Schild_Stärke_Max;
            

            // Module deltas are applied once per change. For example, with Struktur_Max 100,
            // Struktur_Aktuell 60 and player_Hitpoints[0] 20, the values become 120 and 80. Index
            // 1 goes to armor, 2 to shield strength and 3 to shield structure, each to both the
            // maximum and the current value.
            if(ScShipConf.bool_Modul_Geändert)
            {
                ScGame.PlayerClass.player_Schiff_Struktur_Max = ScGame.PlayerClass.player_Schiff_Struktur_Max + ScShipConf.player_Hitpoints[0];
                ScGame.PlayerClass.player_Schiff_Struktur_Aktuell = ScGame.PlayerClass.player_Schiff_Struktur_Aktuell + ScShipConf.player_Hitpoints[0];


                ScGame.PlayerClass.player_Panzerung_Max = ScGame.PlayerClass.player_Panzerung_Max + ScShipConf.player_Hitpoints[1];
                ScGame.PlayerClass.player_Panzerung_Aktuell = ScGame.PlayerClass.player_Panzerung_Aktuell + ScShipConf.player_Hitpoints[1];

                ScGame.PlayerClass.player_Schild_Stärke_Max = ScGame.PlayerClass.player_Schild_Stärke_Max + ScShipConf.player_Hitpoints[2];
                ScGame.PlayerClass.player_Schild_Stärke_Aktuell = ScGame.PlayerClass.player_Schild_Stärke_Aktuell + ScShipConf.player_Hitpoints[2];

                ScGame.PlayerClass.player_Schild_Struktur_Max = ScGame.PlayerClass.player_Schild_Struktur_Max + ScShipConf.player_Hitpoints[3];
                ScGame.PlayerClass.player_Schild_Struktur_Aktuell = ScGame.PlayerClass.player_Schild_Struktur_Aktuell + ScShipConf.player_Hitpoints[3];


                // Clearing the flag keeps the same deltas from being added again on the next
                // frame.
                ScShipConf.bool_Modul_Geändert = false;
            }

            // Munition herstellen

           
            if (ScRessManager.W_Munition.bool_Munition_hergestellt)
            {
                // Finished production is moved once into the combat ammunition; for example, 10 in
                // stock plus 5 produced gives 15, then the flag is cleared.
                ScGame.Kampf.int_Munition = ScGame.Kampf.int_Munition + ScRessManager.W_Munition.int_Munition;
                ScRessManager.W_Munition.bool_Munition_hergestellt = false;
            }
            // Compares whole keyboard states, so it toggles on a frame where F12 is down and any
            // key state differs from the last frame, such as the first frame of pressing F12.
            if (keyState.IsKeyDown(Keys.F12) && keyStateOld != keyState)
            {
                if (bool_debug_Screen)
                {
                    bool_debug_Screen = false;
                }
                else if (!bool_debug_Screen)
                {
                    bool_debug_Screen = true;
                }

            }
            // Saved last so that the next frame's edge checks and song-change test compare against
            // this frame's final values.
            mouseOld = mouseState;
            keyStateOld = keyState;
            LastePlayState = CurrentPlayState;
        }

        /// <summary>
        /// Draws the current screen, then a separate sprite batch for the optional debug overlay.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Where maus.Draw is called, it runs after the screen, so the cursor is drawn on top.
            // Ship configuration, research, resource manager and options do not draw the cursor
            // here.
            switch (mCurrentScreen)
            {
                case Screen.Titel:
                    {
                        ScTitel.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.TitelXScore:
                    {
                        ScXScore.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    }
                    break;
                case Screen.MainMenu:
                    {
                        ScMainMenu.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.Game:
                    {
                        ScGame.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.GameShipConf:
                    {
                        ScShipConf.Draw(spriteBatch);
                    } break;
                case Screen.GameForschung:
                    {
                        ScForschung.Draw(spriteBatch);
                    } break;
                case Screen.GameRessManager:
                    {
                        ScRessManager.SpriteBatch(spriteBatch);
                    } break;
                case Screen.MainMenuSec:
                    {
                        ScSekMenu.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.Load:
                    {
                        ScLoadMenu.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.loadsec:
                    {
                        ScLoadGame.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.Save:
                    {
                        ScSave.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.debug:
                    {
                        ScDebug.Draw(spriteBatch);
                        maus.Draw(spriteBatch);
                    } break;
                case Screen.Optionen:
                    {
                        ScOptionen.Draw(spriteBatch);
                    } break;

            }
            // The overlay uses its own Begin and End pair after the screen has drawn; the pair
            // runs every frame, even when the overlay is off.
            spriteBatch.Begin();

            // F12 toggles this overlay, which prints the current screen's enum name at (10,10) and
            // the options sound flag at (10,25) in red.
            if (bool_debug_Screen)
            {
                spriteBatch.DrawString(Data._Font12, mCurrentScreen.ToString(), new Vector2(10,10), Color.Red);
                spriteBatch.DrawString(Data._Font12, "Sound: " + ScOptionen.bool_Sound.ToString(), new Vector2(10,25), Color.Red);
            }
            spriteBatch.End();
        }
    }
}
