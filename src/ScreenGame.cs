/*
 * Runs the main in-game screen. LoadContent loads textures and fixes screen positions. Each update
 * then reads keyboard and mouse, moves the ship one tile per key press, regenerates energy, runs
 * the deuterium-to-energy converter, and handles scanning and mining on two map levels
 * ("Sonnensystem" and "Sektor"). It also enters and leaves combat. The ship's hull values are held
 * in this class: they are pushed into RightFrame every frame, copied into Kampf when an attack
 * starts, and read back from the repair window and from Kampf. Player.RessList is shared resource
 * state: index 0 is energy, index 3 is metal, and mining and fusion use indices 1 and 2. The
 * previous mouse and keyboard states are saved at the end of update so that clicks and key presses
 * count only on a state change.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Space_Opera.Helper;
using Space_Opera.Game.Kampf;
using Space_Opera.screens.Game;
using Space_Opera.screens.Game.GUI;
using Microsoft.Xna.Framework.Content;


namespace Space_Opera
{
    public class ScreenGame
    {
        #region Variablen

        #region BackGround und Texture Variablen
        /// <summary>
        /// Drawn first at the origin of every frame, so everything else is drawn over it.
        /// </summary>
        Texture2D BackGround;
        #endregion

        #region Button Memory
        /// <summary>
        /// Holds five tileset textures inserted at indices 0–4 in LoadContent. SektorScann takes
        /// indices 1–4 as the resource icons shown in the scan window.
        /// </summary>
        List<Texture2D> Listpic_Ress_Vorhanden = new List<Texture2D>();
        #endregion

        #region Aktueller Ressourcen

        /// <summary>
        /// Updated and drawn every frame. Its static icon rectangles on RessFrame are the hover
        /// targets for the resource help texts.
        /// </summary>
        public RessFrame ressframe = new RessFrame();

        #endregion

        #region Ressourceabbau Variablen
        /// <summary>
        /// Static, so the list is shared by every ScreenGame. Index 0 is the deuterium-conversion
        /// toggle. LoadContent appends one entry per call, so index 0 exists only after the first
        /// LoadContent, and update reads it.
        /// </summary>
        public static List<bool> EnergieverwaltungList = new List<bool>();

        /// <summary>
        /// This class holds the main copy of the ship's shield, armor and hull values. Update
        /// pushes them into RightFrame and its repair window, Angriffswahrscheinlichkeit copies
        /// them into Kampf, and KampfEnde reads them back.
        /// </summary>
        float player_Schild_Struktur_Max = 1000;
        float player_Schild_Struktur_Aktuell = 1000;
        float player_Schild_Stärke_Max = 1000;
        float player_Schild_Stärke_Aktuell = 1000;
        float player_Panzerung_Max = 5000;
        float player_Panzerung_Aktuell = 5000;
        float player_Schiff_Struktur_Max = 10000;
        float player_Schiff_Struktur_Aktuell = 10000;


        /// <summary>
        /// Milliseconds between passive energy ticks. EnergieLevelUpdate needs the timer to exceed
        /// this, so a point is added slightly more than every 5 seconds.
        /// </summary>
        int count_Ress_Energietick = 5000;

        /// <summary>
        /// Energy regeneration accumulator in milliseconds. The fusion pair below works the same
        /// way: a 1000 ms interval and its running accumulator.
        /// </summary>
        double timer_Ress_EnergieTimer;
        double timer_FusionTick = 1000;
        double timer_FusionAktuel;

        int count_Ress_Deuterium_dünn_min = 15;
        int count_Ress_Deuterium_dünn_max = 25;
        int count_Ress_Deuterium_dicht_min = 20;
        int count_Ress_Deuterium_dicht_max = 30;
        int count_Ress_Erz_dünn_min = 5;
        int count_Ress_Erz_dünn_max = 15;
        int count_Ress_Erz_dicht_min = 10;
        int count_Ress_Erz_dicht_max = 25;

        #region Ress-Abbau
        /// <summary>
        /// Description of the tile under the ship, refreshed by ShipOverTileInfo and drawn under
        /// the tile-info row.
        /// </summary>
        string TileMapInfo = "";
        /// <summary>
        /// Wall-clock time as text, rebuilt every update and drawn in the top right corner.
        /// </summary>
        string Systemzeit;
        /// <summary>
        /// Percentage shown on the scan bar. Each bar step adds 1.5 px and 1 here, so the full 150
        /// px bar reaches exactly 100.
        /// </summary>
        float count_Ress_ScannFortschritt;
        /// <summary>
        /// Minimum milliseconds between scan bar steps. 100 steps of just over 100 ms make a full
        /// scan last a little over 10 seconds.
        /// </summary>
        int count_Ress_ScannTick = 100;

        /// <summary>
        /// Set by the hover chain in update, and decides whether Draw renders GameHelpText.
        /// </summary>
        bool Helptext_Visible;
        #endregion

        #region Texture Variablen
        /// <summary>
        /// Text anchors: the system name and ship coordinates are fixed in LoadContent, the scan
        /// percent is recentered every frame, and the tile-info text follows Map.TileMapInfoPos.
        /// </summary>
        Vector2 pos_txt_SystemName;
        Vector2 pos_txt_ShipCordX;
        Vector2 pos_txt_ShipCordY;
        Vector2 pos_txt_ScannFort;
        Vector2 TileMapInfoText;
        #endregion

        #region Texture 2D
        /// <summary>
        /// The background rectangle is 154x19 at (780,190) and frames the 150x15 red full bar,
        /// which is inset by 2 px. The green current bar shares the full bar's origin and grows in
        /// width.
        /// </summary>
        Rectangle rect_Backlayer_ScannBar;
        Rectangle rect_Ress_ScannBarMax;
        Rectangle rect_Ress_ScannBarAct;

        /// <summary>
        /// The area in which FontDimScannFortschritt centers the percentage text. It matches the
        /// full scan bar.
        /// </summary>
        Rectangle pos_text_ScannFort;
        #endregion

        #region Buttons

        /// <summary>
        /// The screen's button widgets. The three top buttons use FontDim10, and the scan button
        /// uses the smaller FontDim10_small.
        /// </summary>
        FontDim10 Button_Shipconf = new FontDim10();
        FontDim10 Button_Forschung = new FontDim10();
        FontDim10 Button_RessManager = new FontDim10();
        FontDim10_small Button_Scannen = new FontDim10_small();
        /// <summary>
        /// Public copies of the top button rectangles, refreshed every update from the widgets' own
        /// positions.
        /// </summary>
        public Rectangle rect_Button_ShipConf;
        public Rectangle rect_Button_Forschung;
        public Rectangle rect_Button_RessManager;
        /// <summary>
        /// Hit area of the small up arrow, drawn only on the "Sektor" level, that returns to the
        /// system map.
        /// </summary>
        Rectangle rct_SysUp;

        #endregion

        #region Classess / Objects / Maps

        public screens.Game.GUI.RightFrame RightFrame = new screens.Game.GUI.RightFrame();

        List<int> int_RessAbbauVor = new List<int>();
        List<Texture2D> pic_RessAbbauVor = new List<Texture2D>();
        /// <summary>
        /// Map instance for loading and drawing. Much of the map state (PlayerPos_List,
        /// AktivesSystem, SystListe, PlayerPosOld) is static on the map type and is written here
        /// directly.
        /// </summary>
        map Map;
        HelpText GameHelpText = new HelpText();
        ScreenForschung Ship_Forsch = new ScreenForschung();
        screens.Game.Win_RessAbbau Scannfenster = new screens.Game.Win_RessAbbau();
        Helper.TileMapInfo TileInfos = new Space_Opera.Helper.TileMapInfo();
        public Kampfscreen Kampf = new Kampfscreen();
        #endregion

        #region Sektor relevant

        /// <summary>
        /// Decides whether the scan/mining window is drawn. SektorScann sets it on every frame
        /// while a scan runs.
        /// </summary>
        bool bool_Abbaufenster;
        /// <summary>
        /// Icon and amount of the resource on the current sector tile, fetched by TileAbbauInfo and
        /// drawn only on the "Sektor" level.
        /// </summary>
        Texture2D pic_Ress_Abbau;
        Rectangle rect_pic_Abbau;
        int num_Ress_Abbau;

        string ShipX = "X: ";
        string ShipY = "Y: ";
        /// <summary>
        /// Current map level as text. Control logic compares it with "Sektor" and "Sonnensystem".
        /// It is set from Map.SystemEbene[1] at start and on returning, and from index 0 on
        /// entering mining.
        /// </summary>
        string SysEbene = "";

        #endregion

        #region Helper Classen
        /// <summary>
        /// Mouse helper. Its MouseCursor_rect is used for every hit test, and its mouse_Old is a
        /// second previous-state source used by the scan code.
        /// </summary>
        Maus mouse;
        #endregion

        #region ButtonWerte des Players
        public screens.Game.Player PlayerClass = new screens.Game.Player();

        /// <summary>
        /// The sprite drawn for the ship. UserInput swaps it for the direction texture of the last
        /// move.
        /// </summary>
        Texture2D Player_pic;
        Texture2D Player_pic_le;
        Texture2D Player_pic_ri;
        Texture2D Player_pic_to;
        Texture2D Player_Pic_bo;
        #endregion

        #region VariablenMouse und Keyboard
        /// <summary>
        /// Previous frame's input, saved at the end of update. Comparing it with the current state
        /// turns a held button or key into a single event.
        /// </summary>
        MouseState mStateOld = new MouseState();
        KeyboardState KBoardOld = new KeyboardState();

        #endregion Mouse und Keyboard

        #region Ressourcen-Scann-Bereich

        /// <summary>
        /// Scan state. scannBar starts the bar, scannCompled marks it full, and scannbarTimer and
        /// bar_scannAktuel drive its growth.
        /// </summary>
        bool scannBar;
        bool scannCompled;
        double scannbarTimer;
        /// <summary>
        /// Width of the full scan bar in pixels. Completion is tested with ==, which works because
        /// 1.5 and each multiple of it up to 150 are exact in float.
        /// </summary>
        float bar_scannMax = 150;
        float bar_scannAktuel;
        /// <summary>
        /// One-shot latch: set on scan completion and cleared after the resources are rolled, so
        /// the roll happens once per scan.
        /// </summary>
        bool Abbaurandom;
        bool AbbauStart;
        float AbbauBarGesamtaktuell;
        float AbbauBarTeilAktuell;
        float AbbauBarGesamtMax = 82;
        bool AbbauTeilCompled;
        #endregion


        bool test;
        /// <summary>
        /// Grows every frame in update and seeds the attack roll in Angriffswahrscheinlichkeit.
        /// </summary>
        double RandomSeed;
        Helper.KampfBeginn KampfBeginn = new Helper.KampfBeginn();
        /// <summary>
        /// Switches update and Draw into the combat branch. Angriffswahrscheinlichkeit sets it, and
        /// KampfEnde clears it.
        /// </summary>
        public bool bool_Gefecht_Aktiv;
        bool bool_Gefecht_Update;

        /// <summary>
        /// The energy management button and whether its window is open.
        /// </summary>
        Texture2D pic_Energieverwaltung;
        Rectangle rect_Energieverwaltung;
        bool bool_Energieverwaltung;

        /// <summary>
        /// Checkbox image and hit area inside the energy window. The image is swapped between
        /// Data._BoxAuswahl[0] and [1] according to EnergieverwaltungList[0].
        /// </summary>
        Texture2D pic_Deuteriumnutzung;
        Rectangle pos_Button_DeuteriumBox;

        bool bool_Deuteriumnutzung;
        Helper.Window EnergieverwaltungWindow = new Helper.Window();

        bool bool_Hilfsfenster = true;
        Rahmen Hilfefenster = new Rahmen();

        List< Texture2D> List_pic_Nachrichten = new List<Texture2D>();
        List<Rectangle> List_Rect_Nachrichten = new List<Rectangle>();

        /// <summary>
        /// Copy of the research screen's armor level, refreshed every update while the game screen
        /// is active.
        /// </summary>
        int int_Panzerung_Level_alt;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Map and mouse are created only here, not in Initialize, so they are kept when Initialize
        /// later replaces the other components.
        /// </summary>
        public ScreenGame()
        {
            Map = new map();
            mouse = new Maus();
            Kampf = new Kampfscreen();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Replaces the buttons, right frame, scan window, combat screen and player with fresh
        /// instances. This must run before LoadContent, because LoadContent loads content into
        /// whatever instances exist at that moment.
        /// </summary>
        public void Initialize(ContentManager Content)
        {
            Button_Shipconf = new FontDim10();
            Button_Forschung = new FontDim10();
            Button_RessManager = new FontDim10();
            Button_Scannen = new FontDim10_small();
            RightFrame = new screens.Game.GUI.RightFrame();
            Scannfenster = new screens.Game.Win_RessAbbau();
            Kampf = new Kampfscreen();
            PlayerClass = new screens.Game.Player();


        }

        #endregion Initialize

        #region LoadContent

        /// <summary>
        /// Loads textures and fixes layout. Order matters: Map.Initial runs before Map.SystemEbene
        /// is read, RightFrame.LoadContent runs before its window position is used, and the energy
        /// window is sized before it is centered and before the checkbox is placed relative to it.
        /// </summary>
        public void LoadContent(ContentManager Content)
        {
            #region Backgrounds
            BackGround = Content.Load<Texture2D>("content\\screens\\gamescreen\\Background");
            #endregion

            #region Map und Ressframe

            Map.Initial(Content);
            ressframe.LoadContent(Content);
            Scannfenster.LoadContent(Content);
            #endregion

            #region Buttons
            Button_Shipconf.LoadContent(Content);
            Button_Forschung.LoadContent(Content);
            Button_RessManager.LoadContent(Content);
            Button_Scannen.LoadContent(Content);
            PlayerClass.LoadContent(Content);
            RightFrame.LoadContent(Content);
            #endregion

            #region Helper

            GameHelpText.LoadContent(Content);
            #endregion

            #region Player Kampfbereich
            // The combat panel is anchored at (640,82), the top-left corner of the map info panel
            // that Draw skips during combat.
            Kampf.V2_Pos.X = 640;
            Kampf.V2_Pos.Y = 82;
            Kampf.LoadContent(Content);
            #endregion

            #region Tileinformations
            TileInfos.LoadContent(Content);
            #endregion

            #region Player
            Player_pic = Content.Load<Texture2D>("content\\gui\\mplayer");
            Player_Pic_bo = Content.Load<Texture2D>("content\\gui\\player_unten");
            Player_pic_to = Content.Load<Texture2D>("content\\gui\\player_oben");
            Player_pic_le = Content.Load<Texture2D>("content\\gui\\player_links");
            Player_pic_ri = Content.Load<Texture2D>("content\\gui\\player_rechts");
            #endregion

            #region Werte für die Texturen und zur Vergabe von Texten

            #region SystemNameKoord "Texte" und SysEbene
            pos_txt_SystemName.X = 650;
            pos_txt_SystemName.Y = 82;


            pos_txt_ShipCordX.X = 685;
            pos_txt_ShipCordX.Y = 100;

            pos_txt_ShipCordY.X = 685;
            pos_txt_ShipCordY.Y = 112;

            // The starting level is SystemEbene[1], the same value restored when leaving a sector
            // with the up arrow.
            SysEbene = Map.SystemEbene[1];
            #endregion SystemKoord

            #region Scannbereich
            rect_Backlayer_ScannBar.X = 780;
            rect_Backlayer_ScannBar.Y = 190;
            rect_Backlayer_ScannBar.Width = 154;
            rect_Backlayer_ScannBar.Height = 19;

            rect_Ress_ScannBarMax.X = 782;
            rect_Ress_ScannBarMax.Y = 192;
            rect_Ress_ScannBarMax.Width = (int)bar_scannMax;
            rect_Ress_ScannBarMax.Height = 15;

            // The green bar copies the red bar's X, Y and height. Its width stays 0 until
            // SektorScann sets it from bar_scannAktuel.
            rect_Ress_ScannBarAct.X = rect_Ress_ScannBarMax.X;
            rect_Ress_ScannBarAct.Y = rect_Ress_ScannBarMax.Y;
            rect_Ress_ScannBarAct.Height = rect_Ress_ScannBarMax.Height;

            pos_text_ScannFort.X = rect_Ress_ScannBarMax.X;
            pos_text_ScannFort.Y = rect_Ress_ScannBarMax.Y;
            pos_text_ScannFort.Width = rect_Ress_ScannBarMax.Width;
            pos_text_ScannFort.Height = rect_Ress_ScannBarMax.Height;

            Button_Scannen.rect_Button_Pos.X = 650;
            Button_Scannen.rect_Button_Pos.Y = 190;
            Button_Scannen.string_Button = localization.language.String020;
            #endregion Scannbereich

            // The hit area takes its size from the arrow texture, so the clickable area matches
            // what Draw shows at this spot.
            rct_SysUp.X = 985;
            rct_SysUp.Y = 100;
            rct_SysUp.Width = Space_Opera.Data._PfeilKlein_oben.Width;
            rct_SysUp.Height = Space_Opera.Data._PfeilKlein_oben.Height;

            #endregion Variablen für Texturen

            #region SektorBereich

            // Inserting at the current end of the list adds in order, so texture "00n" ends up at
            // index n.
            Listpic_Ress_Vorhanden.Insert(0, Content.Load<Texture2D>("content\\tileset\\000"));
            Listpic_Ress_Vorhanden.Insert(1, Content.Load<Texture2D>("content\\tileset\\001"));
            Listpic_Ress_Vorhanden.Insert(2, Content.Load<Texture2D>("content\\tileset\\002"));
            Listpic_Ress_Vorhanden.Insert(3, Content.Load<Texture2D>("content\\tileset\\003"));
            Listpic_Ress_Vorhanden.Insert(4, Content.Load<Texture2D>("content\\tileset\\004"));

            #endregion SektorBereich

            #region Energieverwaltung

            #region Window Aufruf
            EnergieverwaltungWindow.LoadContent(Content);

            #endregion Window Aufruf

            #region Energieverwaltung - Fusiontausch Button mit Bild

            pic_Energieverwaltung = Content.Load<Texture2D>("content/gui/EnergieVerwaltung");
            rect_Energieverwaltung.X = RightFrame.Right_Frame.Window_Size.X +5;
            rect_Energieverwaltung.Y = 170;
            rect_Energieverwaltung.Width = pic_Energieverwaltung.Width;
            rect_Energieverwaltung.Height = pic_Energieverwaltung.Height;


            EnergieverwaltungWindow.Window_Size.Width = 500;
            EnergieverwaltungWindow.Window_Size.Height = 300;
            // Centers the 500x300 window. For example, on a 1280x720 screen X = 640 − 250 = 390
            // and Y = 360 − 150 = 210.
            EnergieverwaltungWindow.Window_Size.X = (Data.Screen_Width / 2) - (EnergieverwaltungWindow.Window_Size.Width / 2);
            EnergieverwaltungWindow.Window_Size.Y = (Data.Screen_Height / 2) - (EnergieverwaltungWindow.Window_Size.Height / 2);
            EnergieverwaltungWindow.Titel = localization.language.String031;
            
            // The checkbox sits 5 px right of and 30 px below the window's top-left corner, so it
            // moves with the window.
            pos_Button_DeuteriumBox.X = EnergieverwaltungWindow.Window_Size.X + 5;
            pos_Button_DeuteriumBox.Y = EnergieverwaltungWindow.Window_Size.Y + 30;
            pos_Button_DeuteriumBox.Width = 20;
            pos_Button_DeuteriumBox.Height = 20;
            pic_Deuteriumnutzung = Data._BoxAuswahl[0];
            

            // Adds the toggle's default (false) as entry 0. Later calls append further entries,
            // but only index 0 is ever read.
            EnergieverwaltungList.Add(bool_Deuteriumnutzung);

            #endregion Energieverwaltung - Fusiontausch Button mit Bild

            #region Window Button
            EnergieverwaltungWindow.Button_01 = localization.language.String034;
            #endregion Window Button


            #endregion EnergieverwaltungBereich

            #region Windows

            // Sets up the attack dialog. It is 250x200 and centered from the half-screen values,
            // so X = half width − 125 and Y = half height − 100.
            KampfBeginn.LoadContent(Content);
            KampfBeginn.Titel = "Wir werden Angegriffen";
            KampfBeginn.Text_01 ="\r\nSensoren haben ein Feindliches\r\nSchiff aufgespührt.\r\n\r\nWir müssen uns Verteidigen.";
            KampfBeginn.Button_01 = "Gefechtsstation";

            KampfBeginn.Window_Size.Width = 250;
            KampfBeginn.Window_Size.Height = 200;
            KampfBeginn.Window_Size.X = (Data.Screen_Width_half) - (KampfBeginn.Window_Size.Width/2);
            KampfBeginn.Window_Size.Y = (Data.Screen_Height_half)- (KampfBeginn.Window_Size.Height/2);

            Ship_Forsch.LoadContent(Content);
            #endregion Windows
            #region Hilfefenster
            // The help frame's size is set before its LoadContent.
            Hilfefenster.Window_Size.Width = 200;
            Hilfefenster.Window_Size.Height = 500;
            Hilfefenster.LoadContent(Content);
            #endregion
        }

        #endregion LoadContent

        #region Update

        /// <summary>
        /// Updates sub-objects and pushes the hull values into RightFrame on every call. Input,
        /// movement, resources and combat are handled only while the game screen is current.
        /// mStateOld and KBoardOld are also saved only then.
        /// </summary>
        public void update(GameTime gametime)
        {
            KeyboardState keyboardState = Keyboard.GetState();
            MouseState mouseState = Mouse.GetState();
            // Converts the wall clock to text each frame with the current culture's format.
            Systemzeit = Convert.ToString(DateTime.Now);
            #region Update Objects

            Map.Update(gametime);
            mouse.update(gametime);
            ressframe.Update(gametime);

            Scannfenster.Update(gametime);
            Ship_Forsch.Update(gametime);
            #region Zuweisungen RechteFrameles
            // The hull values are copied in before RightFrame.Update runs later this frame, so its
            // bars and repair window work from current numbers.
            RightFrame.player_Schild_Struktur_Max = player_Schild_Struktur_Max;
            RightFrame.player_Schild_Struktur_Aktuell = player_Schild_Struktur_Aktuell;
            RightFrame.player_Schild_Stärke_Max = player_Schild_Stärke_Max;
            RightFrame.player_Schild_Stärke_Aktuell = player_Schild_Stärke_Aktuell;
            RightFrame.player_Panzerung_Max = player_Panzerung_Max;
            RightFrame.player_Panzerung_Aktuell = player_Panzerung_Aktuell;
            RightFrame.player_Schiff_Struktur_Max = player_Schiff_Struktur_Max;
            RightFrame.player_Schiff_Struktur_Aktuell = player_Schiff_Struktur_Aktuell;

            #region Reparatur
            RightFrame.Window_Reparatur.player_Schild_Stärke_Max = player_Schild_Stärke_Max;
            RightFrame.Window_Reparatur.player_Schild_Stärke_Aktuell = player_Schild_Stärke_Aktuell;

            RightFrame.Window_Reparatur.player_Schild_Struktur_Max = player_Schild_Struktur_Max;
            RightFrame.Window_Reparatur.player_Schild_Struktur_Aktuell = player_Schild_Struktur_Aktuell;

            RightFrame.Window_Reparatur.player_Panzerung_Max = player_Panzerung_Max;
            RightFrame.Window_Reparatur.player_Panzerung_Aktuell = player_Panzerung_Aktuell;
            RightFrame.Window_Reparatur.player_Struktur_Max = player_Schiff_Struktur_Max;
            RightFrame.Window_Reparatur.player_Struktur_Aktuell = player_Schiff_Struktur_Aktuell;
            #endregion
            #endregion zuweisung RechtsFrameLeiste
            #endregion Update Objects

            // Refreshes the tile description even when the game screen is not current. It is
            // called again in the non-combat branch.
            ShipOverTileInfo();

            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.Game)
            {
                #region Zuweisungen
                int_Panzerung_Level_alt = Ship_Forsch.ArmorLevel_Count;
                #endregion

                #region Update Buttons
                // Positions and labels are reassigned every frame, so a language change takes
                // effect on the next frame. Each widget's Update runs before its position is set.
                Button_Shipconf.Update(gametime);
                Button_Shipconf.rect_Button_Pos.X = 0;
                Button_Shipconf.rect_Button_Pos.Y = 25;
                Button_Shipconf.string_Button = localization.language.ButtonFrame000;
                rect_Button_ShipConf = Button_Shipconf.rect_Button_Pos;

                Button_Forschung.Update(gametime);
                Button_Forschung.rect_Button_Pos.X = 150;
                Button_Forschung.rect_Button_Pos.Y = 25;
                Button_Forschung.string_Button = localization.language.ButtonFrame001;
                rect_Button_Forschung = Button_Forschung.rect_Button_Pos;

                Button_RessManager.Update(gametime);
                Button_RessManager.rect_Button_Pos.X = 300;
                Button_RessManager.rect_Button_Pos.Y = 25;
                Button_RessManager.string_Button = localization.language.ButtonFrame002;
                rect_Button_RessManager = Button_RessManager.rect_Button_Pos;

                Button_Scannen.Update(gametime);
                #endregion Update Buttons

                #region Änderungen und aktuelle Speicherung
                // Exploration branch. Order: center the scan text, regenerate energy, refresh the
                // tile info, move the ship, handle the energy window and fusion, then handle the
                // level controls.
                if (!bool_Gefecht_Aktiv)
                {
                    FontDimScannFortschritt();

                    EnergieLevelUpdate(gametime);
                    ShipOverTileInfo();
                    UserInput(keyboardState);



                    #region UpdateEnergieverwaltung
                    // Energieverwaltung and SektorSteuerung return the state they were given, so
                    // mouseState stays this frame's reading.
                    mouseState = Energieverwaltung(gametime, mouseState);
                    #endregion

                    #region Sektor Steueurng
                    mouseState = SektorSteuerung(gametime, mouseState);
                    #endregion
                    TileAbbauInfo();

                    EnergieverwaltungWindow.Update(gametime);

                    // The repair window receives current energy (index 0) and metal (index 3)
                    // before RightFrame.Update, so any repair it completes is paid from current
                    // stock.
                    RightFrame.Window_Reparatur.int_Energie_Aktuell = Player.RessList[0];
                    RightFrame.Window_Reparatur.int_Metall_Aktuell = Player.RessList[3];

                    RightFrame.Update(gametime);

                    #region RechterFrameleisteAnzeige

                    #region Schildstärke
                    // Each repair flag marks a repair finished during RightFrame.Update. The new
                    // value and the remaining resources are copied back, and the flag is cleared
                    // so the repair is applied only once. Shield repairs update energy only; armor
                    // and hull repairs update energy and metal.
                    if (RightFrame.Window_Reparatur.bool_SchildStärke_Rep == true)
                    {
                        player_Schild_Stärke_Aktuell = RightFrame.Window_Reparatur.player_Schild_Stärke_Aktuell;
                        Player.RessList[0] = RightFrame.Window_Reparatur.int_Energie_Aktuell;
                        RightFrame.Window_Reparatur.bool_SchildStärke_Rep = false;
                    }
                    #endregion

                    #region Schildstuktur
                    if(RightFrame.Window_Reparatur.bool_SchildStruktur_Rep == true)
                    {
                        player_Schild_Struktur_Aktuell = RightFrame.Window_Reparatur.player_Schild_Struktur_Aktuell;
                        Player.RessList[0] = RightFrame.Window_Reparatur.int_Energie_Aktuell;
                        RightFrame.Window_Reparatur.bool_SchildStruktur_Rep = false;
                    }
                    #endregion

                    #region Panzerung
                    if (RightFrame.Window_Reparatur.bool_Panzerung_Rep == true)
                    {
                        player_Panzerung_Aktuell = RightFrame.Window_Reparatur.player_Panzerung_Aktuell;
                        Player.RessList[0] = RightFrame.Window_Reparatur.int_Energie_Aktuell;
                        Player.RessList[3] = RightFrame.Window_Reparatur.int_Metall_Aktuell;
                        RightFrame.Window_Reparatur.bool_Panzerung_Rep = false;
                    }
                    #endregion

                    #region Schiffstruktur
                    if (RightFrame.Window_Reparatur.bool_Struktur_Rep == true)
                    {
                        player_Schiff_Struktur_Aktuell = RightFrame.Window_Reparatur.player_Struktur_Aktuell;
                        Player.RessList[0] = RightFrame.Window_Reparatur.int_Energie_Aktuell;
                        Player.RessList[3] = RightFrame.Window_Reparatur.int_Metall_Aktuell;
                        RightFrame.Window_Reparatur.bool_Struktur_Rep = false;
                    }
                    #endregion

                    #endregion

                }
                #region Gefechtsphase

                else if (bool_Gefecht_Aktiv)
                {
                    // Combat branch. The combat screen keeps updating while the intro dialog is
                    // shown.
                    KampfBeginn.Update(gametime);
                    Kampf.Update(gametime);

                    // Press edge: the button is down now and was up last frame, so holding it
                    // closes the dialog only once.
                    if (mouseState.LeftButton == ButtonState.Pressed && mouse.MouseCursor_rect.Intersects(KampfBeginn.Button_01_Rect) && mouseState.LeftButton != mStateOld.LeftButton)
                    {
                        KampfBeginn.bool_FensterAnzeigen = false;
                    }

                }
                #endregion Gefechtsphase

                #region Kampfende
                // Checked every frame in both branches. Fleeing, winning and losing all end combat
                // the same way.
                if (Kampf.bool_Flucht)
                {
                    KampfEnde();
                }
                else if (Kampf.bool_Gewonnen || Kampf.bool_Verloren)
                {
                    KampfEnde();
                }
                #endregion


                #endregion Änderungen

                #region Zufallsgenerator

                // Adds only the 0–999 millisecond part of total game time, so the seed grows by a
                // varying amount each frame.
                RandomSeed = RandomSeed + gametime.TotalGameTime.Milliseconds;

                #endregion

                #region Helper
                GameHelpText.Update(gametime);

                // The tooltip is anchored at the cursor's top-left corner.
                GameHelpText.txtPos.X = mouse.MouseCursor_rect.X;
                GameHelpText.txtPos.Y = mouse.MouseCursor_rect.Y;
                #region ButtonHelpText

                // The first matching rectangle wins, so the order of tests decides precedence when
                // rectangles overlap. The energy and storage texts append the current maximum
                // values. If nothing is hovered, the tooltip is hidden.
                if (mouse.MouseCursor_rect.Intersects(Button_Shipconf.rect_Button_Pos))
                {

                    GameHelpText.txt = localization.Helptextressource.String5;
                    Helptext_Visible = true;
                }
                else if (mouse.MouseCursor_rect.Intersects(Button_Forschung.rect_Button_Pos))
                {
                    GameHelpText.txt = localization.Helptextressource.String6;
                    Helptext_Visible = true;
                }
                else if (mouse.MouseCursor_rect.Intersects(Button_RessManager.rect_Button_Pos))
                {
                    GameHelpText.txt = localization.Helptextressource.String7;
                    Helptext_Visible = true;
                }
                else if (mouse.MouseCursor_rect.Intersects(RessFrame.rect_pic_Energie))
                {
                    GameHelpText.txt = localization.Helptextressource.String8 + Player.count_EnergieMax;
                    Helptext_Visible = true;
                }
                else if (mouse.MouseCursor_rect.Intersects(RessFrame.rect_pic_Deuterium))
                {
                    GameHelpText.txt = localization.Helptextressource.String9;
                    Helptext_Visible = true;
                }
                else if (mouse.MouseCursor_rect.Intersects(RessFrame.rect_pic_Roherz))
                {
                    GameHelpText.txt = localization.Helptextressource.String10;
                    Helptext_Visible = true;
                }
                else if (mouse.MouseCursor_rect.Intersects(RessFrame.rect_pic_Metall))
                {
                    GameHelpText.txt = localization.Helptextressource.String11;
                    Helptext_Visible = true;
                }
                else if (mouse.MouseCursor_rect.Intersects(RessFrame.rect_pic_Lager))
                {
                    GameHelpText.txt = localization.Helptextressource.String12 + Player.count_LagerMax;
                    Helptext_Visible = true;
                }
                else
                {
                    Helptext_Visible = false;
                }
                #endregion ButtonHelpText
                #endregion


                // Saved last so the next frame can detect changes. This runs only on the game
                // screen, so after returning from another screen the saved state may be old.
                KBoardOld = keyboardState;
                mStateOld = mouseState;
            }
        }

        #endregion Update

        #region Draw

        /// <summary>
        /// One Begin/End pair draws the background, buttons, map, ship, panels, sector overlay,
        /// clock and grid. The tooltip, scan window, energy window and combat screen are drawn
        /// after End, each in turn, so the later ones appear on top.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(BackGround, new Vector2(0, 0), Color.White);
            ressframe.Draw(spriteBatch);

            spriteBatch.Draw(Button_Shipconf.Button, Button_Shipconf.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, Button_Shipconf.string_Button, Button_Shipconf.verctor2_Pos_string, Color.White);

            spriteBatch.Draw(Button_Forschung.Button, Button_Forschung.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, Button_Forschung.string_Button, Button_Forschung.verctor2_Pos_string, Color.White);

            spriteBatch.Draw(Button_RessManager.Button, Button_RessManager.rect_Button_Pos, Color.White);
            spriteBatch.DrawString(Data._Font10, Button_RessManager.string_Button, Button_RessManager.verctor2_Pos_string, Color.White);


            Map.MapDraw(spriteBatch);
            // PlayerPos_List[1] and [2] are the ship's pixel X and Y. UserInput moves them in
            // tile-size steps.
            spriteBatch.Draw(Player_pic, new Vector2(map.PlayerPos_List[1], map.PlayerPos_List[2]), Color.White);

            if (!bool_Gefecht_Aktiv)
            {

                #region Map TextLayer Des Weltraums
                spriteBatch.Draw(Data._Pixel, new Rectangle(645, 82, 360, 15), Data.Frame_Inner);

                spriteBatch.Draw(Data._Pixel, new Rectangle(645, 237, 360, 2), Data.Frame_Inner);

                spriteBatch.Draw(Data._Pixel, new Rectangle(645, 82, 2, 155), Data.Frame_Inner);

                spriteBatch.Draw(Data._Pixel, new Rectangle(1003, 82, 2, 155), Data.Frame_Inner);

                spriteBatch.DrawString(Data._Font08, localization.language.System000 + map._SystemName, new Vector2(pos_txt_SystemName.X, pos_txt_SystemName.Y), Color.White);

                spriteBatch.DrawString(Data._Font08, "Ebene:", new Vector2(750, 82), Color.White);

                spriteBatch.DrawString(Data._Font08, SysEbene, new Vector2(785, 82), Color.White);

                spriteBatch.DrawString(Data._Font08, ShipX, pos_txt_ShipCordX, Color.White);

                spriteBatch.DrawString(Data._Font08, Convert.ToString(Map.MapPosX), new Vector2(pos_txt_ShipCordX.X + 15, pos_txt_ShipCordX.Y), Color.White);

                spriteBatch.DrawString(Data._Font08, ShipY, pos_txt_ShipCordY, Color.White);

                spriteBatch.DrawString(Data._Font08, Convert.ToString(Map.MapPosY), new Vector2(pos_txt_ShipCordY.X + 15, pos_txt_ShipCordY.Y), Color.White);
                #endregion

                #region Map TextLayer TileName

                // Separator 350 px wide, one tile height plus 6 px below the tile-info anchor,
                // just above the description text drawn at +5.
                spriteBatch.Draw(Data._Pixel, new Rectangle((int)Map.TileMapInfoPos.X, (int)Map.TileMapInfoPos.Y + Map.tileHeight + 6, 350, 2), new Color(75,75,75));
                spriteBatch.DrawString(Data._Font10Info, TileMapInfo, new Vector2(TileMapInfoText.X, TileMapInfoText.Y + 5), Color.White);
                Map.MapDraw_TileInfo(spriteBatch);

                #endregion

                #region Scanbereich

                spriteBatch.Draw(Button_Scannen.Button, Button_Scannen.rect_Button_Pos, Color.White);
                spriteBatch.DrawString(Data._Font10, Button_Scannen.string_Button, Button_Scannen.verctor2_Pos_string, Color.White);

                // Layered bar: gray background, red full width, green progress on top, then the
                // centered percentage.
                if (scannBar == true)
                {
                    spriteBatch.Draw(Data._Pixel, rect_Backlayer_ScannBar , new Color(75, 75, 75));

                    spriteBatch.Draw(Data._Pixel, new Rectangle(rect_Ress_ScannBarMax.X, rect_Ress_ScannBarMax.Y, rect_Ress_ScannBarMax.Width, rect_Ress_ScannBarMax.Height), Color.Red);

                    spriteBatch.Draw(Data._Pixel, new Rectangle(rect_Ress_ScannBarAct.X, rect_Ress_ScannBarAct.Y, rect_Ress_ScannBarAct.Width, rect_Ress_ScannBarAct.Height), Color.Green);

                    spriteBatch.DrawString(Data._Font10, count_Ress_ScannFortschritt + " %", new Vector2(pos_txt_ScannFort.X, pos_txt_ScannFort.Y), Color.White);
                }

                #endregion Scannbereich
                
                RightFrame.Draw(spriteBatch);
                
                #region Energieverlwaltung- Dialog

                spriteBatch.Draw(pic_Energieverwaltung, rect_Energieverwaltung, Color.White);
              
                #endregion EnergieverwaltungDraw
            }
            #region Sektor Überflieg-Text-+ und -Bild

            // Drawn outside the combat check, so the arrow and resource readout also show during
            // combat.
            if (SysEbene == "Sektor")
            {
                spriteBatch.Draw(Data._PfeilKlein_oben, rct_SysUp, Color.White);

                spriteBatch.Draw(pic_Ress_Abbau,new Rectangle(800,205,16,16),Color.White);

                spriteBatch.DrawString(Data._Font08, num_Ress_Abbau.ToString(), new Vector2(825,205), Color.White);
            }
            #endregion

            #region Systemzeit
            spriteBatch.DrawString(Data._Font10, Systemzeit, new Vector2(1150, 4), Color.White);
            #endregion

            #region Koordinatensystem

            spriteBatch.Draw(Data._Pixel, new Rectangle(25, 82, 601, 15), Data.Frame_Inner);
            spriteBatch.Draw(Data._Pixel, new Rectangle(3, 100, 18, 601), Data.Frame_Inner);
            spriteBatch.Draw(Data._Pixel, new Rectangle(3, 82, 18, 15), Data.Frame_Inner);

            // Axis labels 0–19, spaced 30 px. Column i sits at x = 30 + 30i (label 19 at x 600),
            // and row i at y = 100 + 30i.
            for (int i = 0; i < 20; i++)
            {

                spriteBatch.DrawString(Data._Font08, Convert.ToString(i), new Vector2(30 + i * 30, 82), Color.White);

                spriteBatch.DrawString(Data._Font08, Convert.ToString(i), new Vector2(6, 100 + i * 30), Color.White);
            }
            #endregion

            spriteBatch.End();


            if (Helptext_Visible == true)
            {
                GameHelpText.SpriteBatch(spriteBatch);
            }

            #region Abbau-Scannfenster

            if (bool_Abbaufenster == true)
            {

                
                Scannfenster.Draw(spriteBatch);
            }

            #endregion Abbau-Scannfenster

            #region Energieverwaltung
            if (bool_Energieverwaltung == true)
            {
                EnergieverwaltungWindow.Draw(spriteBatch);
                
                #region Fusion-Button

                // The checkbox and its label need their own Begin/End pair because the main batch
                // has already ended.
                spriteBatch.Begin();
                spriteBatch.Draw(pic_Deuteriumnutzung,pos_Button_DeuteriumBox, Color.White);
                spriteBatch.DrawString(Data._Font10, "Wandelt jede Sekunde 5 Deuterium in 10 Energie um.\r\nBis das komplette Deuterium aufgebraucht ist." ,new Vector2( pos_Button_DeuteriumBox.X + 25, pos_Button_DeuteriumBox.Y), Color.White);
                spriteBatch.End();
                #endregion Fusion-Button

            }

            #endregion

            #region Gefecht
            // Combat is drawn last so it covers the map. The intro dialog sits over it until it is
            // dismissed.
            if (bool_Gefecht_Aktiv)
            {
                Kampf.Draw(spriteBatch);

                if (KampfBeginn.bool_FensterAnzeigen == true)
                {
                    KampfBeginn.Draw(spriteBatch);
                }
            }
            #endregion

        }

        #endregion Draw

        #region Sektor relevant
        #region SektorSteuerung

        /// <summary>
        /// On "Sektor", the scan button mines the tile under the ship and the up arrow returns to
        /// the system. On "Sonnensystem", the scan button starts and advances a scan. Any other
        /// level does nothing.
        /// </summary>
        MouseState SektorSteuerung(GameTime gametime, MouseState mouseState)
        {
            if (SysEbene == "Sektor")
            {
                // Press edge on the scan button. The tile info is refreshed first so the amount
                // matches the current tile.
                if (mouse.MouseCursor_rect.Intersects(Button_Scannen.rect_Button_Pos) && mouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton != mStateOld.LeftButton)
                {
                    TileAbbauInfo();
                    // The tile number is stored as a string. Convert.ToInt16 throws
                    // FormatException on text that is not a number.
                    if (Convert.ToInt16(Map.ShipOverTileNo) == 2)
                    {
                        // Storage check: max + 1 > stored + amount means the total may reach the
                        // maximum exactly. With max 100 and 90 stored, an amount of 10 gives 101 >
                        // 100 and passes; 11 gives 101 > 101 and fails.
                        if (Player.count_LagerMax + 1 > RessFrame.count_Ress_Lager + TileInfos.Tile_RessVorhandenWert())
                        {
                            // Tiles 2 and 3 add to RessList[1], tiles 4 and 5 add to RessList[2].
                            // The mined cell in layer[row, column] is then set to 1, so it cannot
                            // be mined again.
                            Player.RessList[1] = Player.RessList[1] + TileInfos.Tile_RessVorhandenWert();
                            Map.layer[Map.MapPosY,Map.MapPosX] = 1;
                        }
                    }
                    else if (Convert.ToInt16(Map.ShipOverTileNo) == 3)
                    {
                        if (Player.count_LagerMax + 1 > RessFrame.count_Ress_Lager + TileInfos.Tile_RessVorhandenWert())
                        {
                            Player.RessList[1] = Player.RessList[1] + TileInfos.Tile_RessVorhandenWert();
                            Map.layer[Map.MapPosY, Map.MapPosX] = 1;
                        }
                    }
                    else if (Convert.ToInt16(Map.ShipOverTileNo) == 4)
                    {
                        if (Player.count_LagerMax + 1 > RessFrame.count_Ress_Lager + TileInfos.Tile_RessVorhandenWert())
                        {
                            Player.RessList[2] = Player.RessList[2] + TileInfos.Tile_RessVorhandenWert();
                            Map.layer[Map.MapPosY, Map.MapPosX] = 1;
                        }
                    }
                    else if (Convert.ToInt16(Map.ShipOverTileNo) == 5)
                    {
                        if (Player.count_LagerMax + 1 > RessFrame.count_Ress_Lager + TileInfos.Tile_RessVorhandenWert())
                        {
                            Player.RessList[2] = Player.RessList[2] + TileInfos.Tile_RessVorhandenWert();
                            Map.layer[Map.MapPosY, Map.MapPosX] = 1;
                        }
                    }
                }
                // Returns to the system map: reloads SystListe[0], restores the position saved on
                // entering the sector, and resets the button label and level.
                if (mouse.MouseCursor_rect.Intersects(rct_SysUp) && mouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton != mStateOld.LeftButton)
                {
                    map.AktivesSystem = map.SystListe[0];
                    Map.LoadMap();
                    map.PlayerPos_List[1] = (int)map.PlayerPosOld.X;
                    map.PlayerPos_List[2] = (int)map.PlayerPosOld.Y;
                    Button_Scannen.string_Button = localization.language.String020;
                    
                    
                    SysEbene = Map.SystemEbene[1];
                }
            }
            #endregion
            #region SonnensystemSteuerung

            else if (SysEbene == "Sonnensystem")
            {
                
                {
                    #region ScannButtonClick

                    // ScannButtonClick only starts the bar. SektorScann then advances it every
                    // frame and handles the results and the window buttons.
                    ScannButtonClick(mouseState);

                    #endregion

                    SektorScann(gametime, gametime, mouseState);
                }
            }
            #endregion

            return mouseState;
        }

        #endregion SektorSteuerung

        #region Font-Dimension Scann Fortschritt

        /// <summary>
        /// Centers the percentage in the scan bar area: X = left + width/2 − text width/2. For
        /// example, 782 + 75 − 7 = 850 for a 14 px wide number. Height/2 uses integer division, so
        /// 15/2 = 7.
        /// </summary>
        void FontDimScannFortschritt()
        {
            Vector2 Ress_FontDim      = Space_Opera.Data._Font10.MeasureString(Convert.ToString(count_Ress_ScannFortschritt));

            pos_txt_ScannFort.X = pos_text_ScannFort.X + (pos_text_ScannFort.Width / 2 - Ress_FontDim.X / 2);
            pos_txt_ScannFort.Y = pos_text_ScannFort.Y + (pos_text_ScannFort.Height / 2 - (int)Ress_FontDim.Y / 2);
        }

        #endregion Font-Dimension Scann Fortschritt

        #region Fusionsreaktortick


        /// <summary>
        /// Keeps the checkbox image in line with the toggle, flips the toggle on a release over the
        /// box, and converts resources once per second while it is on.
        /// </summary>
        MouseState FusionsReaktorTick(GameTime gametime, MouseState mouseState)
        {
            if (!EnergieverwaltungList[0])
            {
                pic_Deuteriumnutzung = Data._BoxAuswahl[0];
            }
            else if (EnergieverwaltungList[0])
            {
                pic_Deuteriumnutzung = Data._BoxAuswahl[1];
            }

            // A release edge (down last frame, up now) over the box. The else-if with opposite
            // conditions keeps one click from flipping the toggle twice.
            if (mouse.MouseCursor_rect.Intersects(pos_Button_DeuteriumBox) && mStateOld.LeftButton == ButtonState.Pressed && mStateOld.LeftButton != mouseState.LeftButton && EnergieverwaltungList[0] == false)
            {
                EnergieverwaltungList[0] = true;
            }
            else if (mouse.MouseCursor_rect.Intersects(pos_Button_DeuteriumBox) && mStateOld.LeftButton == ButtonState.Pressed && mStateOld.LeftButton != mouseState.LeftButton && EnergieverwaltungList[0] == true)
            {
                EnergieverwaltungList[0] = false;
            }

            // The timer advances only while this method runs, meaning while the window is open or
            // the toggle is on. It is reset only after a conversion, so the first allowed frame
            // converts at once.
            timer_FusionAktuel += gametime.ElapsedGameTime.TotalMilliseconds;

            // Converts 1 unit of index 1 into 10 energy, only if energy + 10 stays below the
            // maximum. With a maximum of 100, energy 89 converts to 99, while energy 90 waits.
            if (EnergieverwaltungList[0] == true && Player.RessList[1] >= 1 && Player.RessList[0] + 10 < Player.count_EnergieMax && timer_FusionAktuel >= timer_FusionTick)
            {

                Player.RessList[1] = Player.RessList[1] - 1;
                Player.RessList[0] = Player.RessList[0] + 10;
                timer_FusionAktuel = 0;

            }
            return mouseState;
        }

        #endregion ReaktortickFusion


        #region Userinput

        /// <summary>
        /// WASD moves one tile each, if energy is above 0 and the new tile stays inside Map.MapDim.
        /// Because KBoard must differ from KBoardOld, holding a key does not repeat, but a change
        /// in any other key can trigger it again.
        /// </summary>
        void UserInput(KeyboardState KBoard)
        {

            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.Game)
            {

                if (KBoard.IsKeyDown(Keys.W) && KBoard != KBoardOld && Player.RessList[0] > 0 && map.PlayerPos_List[2] - Map.tileHeight >= Map.MapDim.Top)
                {
                    Player_pic = Player_pic_to;
                    map.PlayerPos_List[2] = map.PlayerPos_List[2] - Map.tileWidth;
                    ShipMoveReaktion();
                }
                if (KBoard.IsKeyDown(Keys.A) && KBoard != KBoardOld && Player.RessList[0] > 0 && map.PlayerPos_List[1] - Map.tileWidth >= Map.MapDim.Left)
                {
                    Player_pic = Player_pic_le;
                    map.PlayerPos_List[1] = map.PlayerPos_List[1] - Map.tileWidth;
                    ShipMoveReaktion();
                }
                // The new tile's right edge must be inside the map. For example, with 30 px tiles
                // and Right 630, x 570 may move to 600, but at x 600 the test 660 ≤ 630 fails.
                if (KBoard.IsKeyDown(Keys.D) && KBoard != KBoardOld && Player.RessList[0] > 0 && map.PlayerPos_List[1] + Map.tileWidth + Map.tileWidth <= Map.MapDim.Right)
                {
                    Player_pic = Player_pic_ri;
                    map.PlayerPos_List[1] = map.PlayerPos_List[1] + Map.tileWidth;
                    ShipMoveReaktion();
                }
                if (KBoard.IsKeyDown(Keys.S) && KBoard != KBoardOld && Player.RessList[0] > 0)
                {
                    // The early return ends the method. S is the last key tested, so no other key
                    // is skipped.
                    if (map.PlayerPos_List[2] + Map.tileHeight + Map.tileHeight > Map.MapDim.Bottom)
                        return;
                    Player_pic = Player_Pic_bo;
                    map.PlayerPos_List[2] = map.PlayerPos_List[2] + Map.tileWidth;
                    ShipMoveReaktion();
                }
            }

        }

        /// <summary>
        /// Each move costs 1 energy. It also resets every scan state, closes the scan window and
        /// clears its lists, so a previous scan never carries over to the new tile. Finally it
        /// rolls for an attack.
        /// </summary>
        void ShipMoveReaktion()
        {

            Player.RessList[0] = Player.RessList[0] - 1;

            scannCompled = false;
            count_Ress_ScannFortschritt = 0;
            scannBar = false;
            bar_scannAktuel = 0;
            bool_Abbaufenster = false;
            Scannfenster.Clear();
            Angriffswahrscheinlichkeit();
        }

        #endregion Userinput


        #region EnergieLevelUpdate

        /// <summary>
        /// Adds 1 energy after the timer passes the tick, only while below the maximum and in the
        /// Play state. The timer keeps growing otherwise, so the first point after energy drops
        /// below the maximum can come at once.
        /// </summary>
        void EnergieLevelUpdate(GameTime gametime)
        {

            timer_Ress_EnergieTimer = timer_Ress_EnergieTimer + gametime.ElapsedGameTime.TotalMilliseconds;

            if (Player.RessList[0] < Player.count_EnergieMax && ScreenManager.PlayState.Play == ScreenManager.CurrentPlayState && timer_Ress_EnergieTimer > count_Ress_Energietick)
            {
                Player.RessList[0] = Player.RessList[0] + 1;
                timer_Ress_EnergieTimer = 0;
            }
        }
        #endregion EnergieLevelUpdate

        #region ShipOverTileUpdate


        /// <summary>
        /// Places the description 5 px below the tile-info row. ShipOverTile is assigned after the
        /// description is read, so each read sees the value set by the previous call.
        /// </summary>
        void ShipOverTileInfo()
        {
            TileMapInfoText.X = Map.TileMapInfoPos.X;
            TileMapInfoText.Y = Map.TileMapInfoPos.Y + Map.tileHeight + 5;

            TileMapInfo = TileInfos.TileBeschreibung();
            TileInfos.ShipOverTile = Convert.ToInt16(Map.ShipOverTileNo);
        }
        #endregion

        #region ScannButtonClick
        /// <summary>
        /// Starts the scan bar when the cursor is on the scan button and the helper's previous
        /// state shows the button pressed. Nothing happens on the "Sektor" level.
        /// </summary>
        void ScannButtonClick(MouseState mouseState)
        {
            if (mouse.MouseCursor_rect.Intersects(Button_Scannen.rect_Button_Pos) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && ScreenManager.CurrentPlayState == ScreenManager.PlayState.Play && SysEbene != "Sektor")
            {
                scannBar = true;
            }
        }

        #endregion
       

        #region SektorScann

        /// <summary>
        /// Advances the scan bar, rolls the resources once when it fills, shows the result window,
        /// and handles its mine and close buttons. Only the first GameTime parameter is read.
        /// </summary>
        void SektorScann(GameTime Timer,GameTime TimerTeilAbbau, MouseState mouseState)
        {

            // The window is resized and centered on every call: 370x260, so X = half width − 185
            // and Y = half height − 130.
            Scannfenster.Window_Size.Width = 370;
            Scannfenster.Window_Size.Height = 260;
            Scannfenster.Window_Size.X = Data.Screen_Width_half - Scannfenster.Window_Size.Width / 2;
            Scannfenster.Window_Size.Y = Data.Screen_Height_half - Scannfenster.Window_Size.Height / 2;

            if (this.scannBar == true)
            {
                scannbarTimer += Timer.ElapsedGameTime.TotalMilliseconds;

                #region Ressourcenbalkenanimation
              
                // One step per tick: +1.5 px and +1 %. After 100 steps the bar is exactly 150 and
                // completion is flagged along with the one-shot roll latch.
                if (bar_scannAktuel < bar_scannMax & scannbarTimer > count_Ress_ScannTick)
                {
                    bar_scannAktuel = bar_scannAktuel + 1.5f;
                    scannbarTimer = 0;
                    rect_Ress_ScannBarAct.Width = (int)bar_scannAktuel;
                    count_Ress_ScannFortschritt = count_Ress_ScannFortschritt + 1;
                    if (bar_scannAktuel == bar_scannMax)
                    {
                        scannCompled = true;
                        Abbaurandom = true;
                    }
                    else
                    {
                        scannCompled = false;
                    }
                }
                #endregion
                

                Random random;

                if (scannCompled == true)
                {

                    random = new Random();

                    // Tile 1 yields nothing: the scan and window are reset at once.
                    if (Map.ShipOverTileNo == Convert.ToString(1) && Abbaurandom == true)
                    {
                        bool_Abbaufenster = false;
                        scannCompled = false;
                        scannBar = false;
                        bar_scannAktuel = 0;
                        count_Ress_ScannFortschritt = 0;
                    }
                    else if (Map.ShipOverTileNo == Convert.ToString(2) && Abbaurandom == true)
                    {

                        // Random.Next excludes its upper bound. Tile 2 gives thin deuterium
                        // 100–149, dense 20–49 and thin ore 20–29. Reading indices 0–2 back
                        // requires the lists to be empty beforehand, which moving, closing and
                        // mining ensure through Clear.
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[1]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(100, 150));
                        Map.SysCrea_DeutDünn = Scannfenster.int_Ress_Vorhanden[0];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[2]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(20, 50));
                        Map.SysCrea_DeutDicht = Scannfenster.int_Ress_Vorhanden[1];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[3]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(20, 30));
                        Map.SysCrea_ErzDünn = Scannfenster.int_Ress_Vorhanden[2];

                        // Each icon gets the same rectangle and text position inside the window's
                        // inner area.
                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.rect_Ress_Vorhanden.Add(new Rectangle(Scannfenster.Window_Size_Inner.X + 5, Scannfenster.Window_Size_Inner.Y + 45, 30, 30));
                        }
                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.string_Ress_Vorhanden_Pos.Add(new Vector2(Scannfenster.Window_Size_Inner.X + 40, Scannfenster.Window_Size_Inner.Y + 52));
                        }

                        // Builds the map of the matching field type, loads it into the scan
                        // window, splits its tile set, and clears the latch so the roll does not
                        // repeat next frame.
                        Map.RandomMapCreation_DünnesDeuteriumFeld();
                        Scannfenster.LoadMap();
                        Scannfenster.TileSetAufteiler(Scannfenster.Set);
                        Abbaurandom = false;
                    }
                    else if (Map.ShipOverTileNo == Convert.ToString(3) && Abbaurandom == true)
                    {

                        // Tile 3 favors dense deuterium: thin 25–74, dense 125–149, thin ore
                        // 20–29.
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[1]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(25, 75));
                        Map.SysCrea_DeutDünn = Scannfenster.int_Ress_Vorhanden[0];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[2]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(125, 150));
                        Map.SysCrea_DeutDicht = Scannfenster.int_Ress_Vorhanden[1];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[3]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(20, 30));
                        Map.SysCrea_ErzDünn = Scannfenster.int_Ress_Vorhanden[2];

                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.rect_Ress_Vorhanden.Add(new Rectangle(Scannfenster.Window_Size_Inner.X + 5, Scannfenster.Window_Size_Inner.Y + 45, 30, 30));
                        }
                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.string_Ress_Vorhanden_Pos.Add(new Vector2(Scannfenster.Window_Size_Inner.X + 40, Scannfenster.Window_Size_Inner.Y + 52));
                        }

                        Map.RandomMapCreation_DichtesDeuteriumFeld();
                        Scannfenster.LoadMap();
                        Scannfenster.TileSetAufteiler(Scannfenster.Set);
                        Abbaurandom = false;
                    }
                    else if (Map.ShipOverTileNo == Convert.ToString(4) && Abbaurandom == true)
                    {

                        // Tile 4 adds a fourth resource: thin deuterium 10–24, dense 5–9, thin ore
                        // 150–174, dense ore 25–49.
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[1]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(10, 25));
                        Map.SysCrea_DeutDünn = Scannfenster.int_Ress_Vorhanden[0];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[2]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(5, 10));
                        Map.SysCrea_DeutDicht = Scannfenster.int_Ress_Vorhanden[1];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[3]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(150, 175));
                        Map.SysCrea_ErzDünn = Scannfenster.int_Ress_Vorhanden[2];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[4]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(25, 50));
                        Map.SysCrea_ErzDicht = Scannfenster.int_Ress_Vorhanden[3];

                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.rect_Ress_Vorhanden.Add(new Rectangle(Scannfenster.Window_Size_Inner.X + 5, Scannfenster.Window_Size_Inner.Y + 45, 30, 30));
                        }
                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.string_Ress_Vorhanden_Pos.Add(new Vector2(Scannfenster.Window_Size_Inner.X + 40, Scannfenster.Window_Size_Inner.Y + 52));
                        }

                        Map.RandomMapCreation_DünnesAsteroidenFeld();
                        Scannfenster.LoadMap();
                        Scannfenster.TileSetAufteiler(Scannfenster.Set);
                        Abbaurandom = false;

                    }
                    else if (Map.ShipOverTileNo == Convert.ToString(5) && Abbaurandom == true)
                    {

                        // Tile 5 favors dense ore: thin deuterium 10–24, dense 5–9, thin ore
                        // 75–124, dense ore 125–149.
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[1]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(10, 25));
                        Map.SysCrea_DeutDünn = Scannfenster.int_Ress_Vorhanden[0];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[2]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(5, 10));
                        Map.SysCrea_DeutDicht = Scannfenster.int_Ress_Vorhanden[1];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[3]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(75, 125));
                        Map.SysCrea_ErzDünn = Scannfenster.int_Ress_Vorhanden[2];
                        Scannfenster.Ress_Vorhanden.Add(Listpic_Ress_Vorhanden[4]);
                        Scannfenster.int_Ress_Vorhanden.Add(random.Next(125, 150));
                        Map.SysCrea_ErzDicht = Scannfenster.int_Ress_Vorhanden[3];

                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.rect_Ress_Vorhanden.Add(new Rectangle(Scannfenster.Window_Size_Inner.X + 5, Scannfenster.Window_Size_Inner.Y + 45, 30, 30));
                        }
                        for (int i = 0; i < Scannfenster.Ress_Vorhanden.Count; i++)
                        {
                            Scannfenster.string_Ress_Vorhanden_Pos.Add(new Vector2(Scannfenster.Window_Size_Inner.X + 40, Scannfenster.Window_Size_Inner.Y + 52));
                        }

                        Map.RandomMapCreation_DichtesAsteroidenFeld();
                        Scannfenster.LoadMap();
                        Scannfenster.TileSetAufteiler(Scannfenster.Set);
                        Abbaurandom = false;

                    }
                }


                // The window is shown exactly while the scan is complete.
                if (scannCompled == true)
                {
                    bool_Abbaufenster = true;
                }
                else
                {
                    bool_Abbaufenster = false;
                }


                // Starts mining: saves the ship position for the return trip, relabels the scan
                // button, loads the map file at this path, switches the level to SystemEbene[0],
                // and resets the scan. The click is taken from the helper's previous state
                // differing from mStateOld.
                if (scannCompled == true && mouse.MouseCursor_rect.Intersects(Scannfenster.rect_Button_Abbauen) && mouse.mouse_Old.LeftButton == ButtonState.Pressed && mStateOld.LeftButton != mouse.mouse_Old.LeftButton)
                {

                    map.PlayerPosOld.X = map.PlayerPos_List[1];
                    map.PlayerPosOld.Y = map.PlayerPos_List[2];
                    Button_Scannen.string_Button = localization.language.String035;

                    map.AktivesSystem = "content/content/map/temp.txt";
                    Map.LoadMap();
                    Scannfenster.Clear();
                    SysEbene = Map.SystemEbene[0];
                    bool_Abbaufenster = false;
                    scannCompled = false;
                    scannBar = false;
                    bar_scannAktuel = 0;
                }
                // A release edge on the close button discards the scan entirely, including the
                // percentage and the window lists.
                if (mouse.MouseCursor_rect.Intersects(Scannfenster.CloseButton_Rect) && mStateOld.LeftButton == ButtonState.Pressed && mStateOld.LeftButton != mouseState.LeftButton)
                {
                    bool_Abbaufenster = false;
                    scannCompled = false;
                    scannBar = false;
                    bar_scannAktuel = 0;
                    count_Ress_ScannFortschritt = 0;
                    Scannfenster.Clear();
                }
            }
        }

        #endregion Scann
        #endregion SektorRelevant

        /// <summary>
        /// Fetches the icon and amount for the sector overlay and for mining. It runs every
        /// exploration frame and again just before mining.
        /// </summary>
        void TileAbbauInfo()
        {
            pic_Ress_Abbau = TileInfos.TileRessVorhandenBild();
            num_Ress_Abbau = TileInfos.Tile_RessVorhandenWert();
        }

        #region Energieverwaltung
        /// <summary>
        /// Opens the window while the button is held and closes it on the close button or
        /// Button_01. Fusion keeps running while the window is open, and afterwards whenever the
        /// toggle is on.
        /// </summary>
        MouseState Energieverwaltung(GameTime gametime, MouseState mouseState)
        {
            if (mouse.MouseCursor_rect.Intersects(rect_Energieverwaltung) & mouseState.LeftButton == ButtonState.Pressed)
            {
                bool_Energieverwaltung = true;
            }
            if (mouse.MouseCursor_rect.Intersects(EnergieverwaltungWindow.CloseButton_Rect) & mouseState.LeftButton == ButtonState.Pressed & bool_Energieverwaltung == true)
            {
                bool_Energieverwaltung = false;
            }
            else if (mouse.MouseCursor_rect.Intersects(EnergieverwaltungWindow.Button_01_Rect) & mouseState.LeftButton == ButtonState.Pressed & bool_Energieverwaltung == true)
            {
                bool_Energieverwaltung = false;
            }

            if (bool_Energieverwaltung == true)
            {
                mouseState = FusionsReaktorTick(gametime, mouseState);

            }
            else if (EnergieverwaltungList[0] == true)
            {
                mouseState = FusionsReaktorTick(gametime, mouseState);
            }

            return mouseState;
        }
        #endregion

        #region KampfEnde
        /// <summary>
        /// Clears the result flags so combat does not end again next frame, then copies the ship's
        /// remaining shield, armor and hull values back from the combat screen.
        /// </summary>
        void KampfEnde()
        {
            bool_Gefecht_Aktiv = false;
            Kampf.bool_Gewonnen = false;
            Kampf.bool_Verloren = false;
            Kampf.bool_Flucht = false;
            Kampf.bool_Enemy_Schild_Down = false;

            player_Schild_Struktur_Aktuell = Kampf.player_Schild_Struktur_Aktuell;
            player_Schild_Stärke_Aktuell = Kampf.player_Schild_Stärke_Aktuell;
            player_Panzerung_Aktuell = Kampf.player_Panzerung_Aktuell;
            player_Schiff_Struktur_Aktuell = Kampf.Player_Struktur_Aktuell;

        }
        #endregion

        #region Angriffswahrscheinlichkeit
        /// <summary>
        /// Attacks happen only on the "Sonnensystem" level. The roll is seeded from RandomSeed and
        /// Next(0, 100) gives 0–99. The test 10 ≥ value hits for 11 of the 100 values, for example
        /// a roll of 7, about an 11 % chance per move.
        /// </summary>
        void Angriffswahrscheinlichkeit()
        {
            if (SysEbene == "Sonnensystem")
            {
                Random r = new Random(((int)RandomSeed));
                int angriffswert = r.Next(0, 100);
                int AngriffProz = 10;


                if (AngriffProz >= angriffswert)
                {
                    bool_Gefecht_Aktiv = true;
                    KampfBeginn.bool_FensterAnzeigen = true;

                    // Combat starts from the ship's current state. The enemy always gets the same
                    // fixed stats.
                    Kampf.player_Schild_Stärke_Max = player_Schild_Stärke_Max;
                    Kampf.player_Schild_Stärke_Aktuell = player_Schild_Stärke_Aktuell;
                    Kampf.player_Schild_Struktur_Max = player_Schild_Struktur_Max;
                    Kampf.player_Schild_Struktur_Aktuell = player_Schild_Struktur_Aktuell;
                    Kampf.player_Panzerung_Max = player_Panzerung_Max;
                    Kampf.player_Panzerung_Aktuell = player_Panzerung_Aktuell;
                    Kampf.player_Struktur_Max = player_Schiff_Struktur_Max;
                    Kampf.Player_Struktur_Aktuell = player_Schiff_Struktur_Aktuell;

                    Kampf.Enemy_Schild_Stärke_Max = 100;
                    Kampf.Enemy_Schild_Stärke_Aktuell = 100;
                    Kampf.Enemy_Schild_Struktur_Max = 250;
                    Kampf.Enemy_Schild_Struktur_Aktuell = 250;
                    Kampf.Enemy_Panzerung_Max = 100;
                    Kampf.Enemy_Panzerung_Aktuell = 100;
                    Kampf.Enemy_Struktur_Max = 200;
                    Kampf.Enemy_Struktur_Aktuell = 200;
                }
            }
        }
        #endregion
    }
}
