/*
 * Runs the ship configuration screen. LoadContent loads textures and lays out three module
 * sections (Bug, Rumpf, Antrieb/Heck). On each Update the screen reads the mouse, switches between
 * the Aussenhülle and Innenhülle views, steps through the upgrade lists with a timed hover
 * preview, and opens the shared Window_Bau dialog to buy Panzerung against Player.RessList.
 * Initialize must run before LoadContent, and LoadContent before the first Update or Draw, because
 * both read the loaded textures. Clicks are found by comparing the current MouseState with
 * old_mState, which Update stores at its end; Draw only renders the positions, textures and flags
 * that Update left behind.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Space_Opera.localization;
using Space_Opera.Bau; 
using Space_Opera.Helper;

namespace Space_Opera
{
    /// <summary>
    /// Holds all state of the screen in instance fields. Update and Draw share that state, so a
    /// value written in one frame's Update is what the same frame's Draw shows. Several handlers in
    /// Update also read rectangles that a later step of the previous Update computed.
    /// </summary>
    class ScreenShipConf
    {
        //Hintergrund
        private Texture2D Background;
        /// <summary>
        /// Update resets this frame's Window_Size every frame to a strip across the full screen
        /// width and 75 pixels high. It does so after calling Rahmen_Oben.Update, so that call
        /// still sees the previous frame's size.
        /// </summary>
        private Rahmen Rahmen_Oben = new Rahmen();

        //Maus
        public Rectangle Mouserect; 
        /// <summary>
        /// Drawn stretched behind the help string as a background. helptext_w is measured from the
        /// string, while the height is fixed at 20 in Draw.
        /// </summary>
        public Texture2D helptext;
        public int helptext_w;
        public int helptext_h;
        public int helptext_X_pos;
        public int helptext_Y_pos;

        //Zustand Visibility
        private bool bool_Sichtbar_Innenhülle = false;
        /// <summary>
        /// Set or cleared each frame by helptext_text. Draw shows the help text only while this is
        /// true.
        /// </summary>
        private bool Visible_Helptext = false;
        /// <summary>
        /// Toggled by a click on the reactor slot in Antriebsektion_Reaktor. While it is true, Draw
        /// shows the reaktorB_modlist grid and a click on mod_Reaktor_rect swaps the slot image.
        /// </summary>
        private bool ModulSlot_Click = false;

        //Symbole
        private Texture2D pic_Symb_CPU;
        private Rectangle rect_Symb_CPU;

        private Texture2D pic_Symb_Armor;
        private Rectangle rect_Symb_Armor;

        private Texture2D pic_Symb_Struktur;
        private Rectangle rect_Symb_Struktur;

        private Texture2D pic_Symb_SchildStärke;
        private Rectangle rect_Symb_SchildStärke;

        //Bild Bugmodul
        private Texture2D bug_001;
        private Texture2D bug_002;

        //Rumpf Zentralmodul
        private Texture2D rumpf_001;
        private Texture2D rumpf_002;
        private Texture2D rumpf_003;

        //Antriebsmodul hinter
        private Texture2D antrieb_001;
        private Texture2D antrieb_002;

        //Rectangle für Mouse Kollison
        public Rectangle modul_bug_rect_actual;
        /// <summary>
        /// These three hit boxes are rebuilt by Ship_Modul_Position from the current screen centre.
        /// Their sizes come from bug_001, rumpf_001 and antrieb_001, not from the texture currently
        /// shown.
        /// </summary>
        public Rectangle modul_rumpf_rect_actual;
        public Rectangle modul_heck_rect_actual;

        //Werte Parameter Strukturbar
        public float float_Struktur_Max;
        /// <summary>
        /// Draw prints these values as text over the status bars. Nothing in this class assigns
        /// them, so they show whatever the owner of the object has set, or 0.
        /// </summary>
        public float float_Panzerung_Max;
        public float float_SchildStärke_Max;

        //Panzerung Slot Bug
        public int int_Panzerung_Count = 0;
        private Texture2D Modulslot_Pic_Panzerung_Bug;
        private Rectangle Modulslot_Rect_Panzerung_Bug;
        private Rahmen Panzerungslots_Bug_Background = new Rahmen();

        /// <summary>
        /// Entry images for the Bug list and, at the same index, the picture handed to
        /// Window_Bau.Bau_Symb. The two lists must stay the same length, or indexing the _Bau list
        /// with a throws.
        /// </summary>
        private List<Texture2D> Modulliste_Bug_Pic_Panzerung = new List<Texture2D>();
        private List<Texture2D> Modulliste_Bug_Pic_Panzerung_Bau = new List<Texture2D>();

        /// <summary>
        /// Click boxes for the list entries, one per entry, built in LoadContent. The selection
        /// loop in Panzerung_Bug hit-tests these, not the positions Draw uses.
        /// </summary>
        private List<Rectangle> Modulliste_Bug_Rect_Panzerung = new List<Rectangle>();

        /// <summary>
        /// True while the Bug entry list is open. A click on the slot flips it, and closing the
        /// build window clears it.
        /// </summary>
        private bool bool_Panzerungliste_Bug_Anzeige = false;
        /// <summary>
        /// Index of the entry last picked for Bug. The value -1 means none, so the a != check lets
        /// any entry open the window. The grey-button path decrements it again.
        /// </summary>
        private int int_Panzerung_Bug_Level_Active = -1;

        //Panzerung Slot Rumpf
        private Texture2D Modulslot_Pic_Panzerung_Rumpf;
        private Rectangle Modulslot_Rect_Panzerung_Rumpf;
        private Rahmen Panzerungslots_Rumpf_Background = new Rahmen();

        private List<Texture2D> Modulliste_Rumpf_Pic_Panzerung = new List<Texture2D>();
        private List<Texture2D> Modulliste_Rumpf_Pic_Panzerung_Bau = new List<Texture2D>();

        private List<Rectangle> Modulliste_Rumpf_Rect_Panzerung = new List<Rectangle>();

        private bool bool_Panzerungliste_Rumpf_Anzeige = false;
        private int int_Panzerung_Rumpf_Level_Active = -1;

        //Panzerung Slot Heck
        private Texture2D Modulslot_Pic_Panzerung_Heck;
        private Rectangle Modulslot_Rect_Panzerung_Heck;
        private Rahmen Panzerungslots_Heck_Background = new Rahmen();

        private List<Texture2D> Modulliste_Heck_Pic_Panzerung = new List<Texture2D>();
        private List<Texture2D> Modulliste_Heck_Pic_Panzerung_Bau = new List<Texture2D>();

        private List<Rectangle> Modulliste_Heck_Rect_Panzerung = new List<Rectangle>();

        private bool bool_Panzerungliste_Heck_Anzeige = false;
        private int int_Panzerung_Heck_Level_Active = -1;

        //Innen Frachtraum
        private Texture2D pic_Frachtraum_ModulSlot;
        private List<Texture2D> pic_List_Frachtraum_Modul = new List<Texture2D>();
        private Rectangle rect_Frachtraum_Modulslot;

        //Innen Reaktor
        private Texture2D modulSlot_leer;
        private Vector2 modulSlot_Empty_pos;
        private Vector2 modulSlot_Empty_pos_Center;
        private Vector2 modulSlot_Reaktor_pos;
        private Rectangle modulSlot_Empty_rect;
        private Rectangle modulSlot_Reaktor_rect;
        private Rectangle mod_Reaktor_rect;

        //Modulknopf
        private Texture2D button;
        private Rectangle button_rect;
        private Vector2 button_Center;

        private Texture2D mod_ReaktorBig_001;
        private Texture2D mod_ReaktorBig_002;
        private Texture2D mod_ReaktorBig_003;
        private Texture2D mod_ReaktorSmall_001;

        //Bool Upgradevorschau sichtbar
        private bool Visible = false;

        /// <summary>
        /// Mouse state from the previous Update. A click is counted only on a change of LeftButton
        /// between this and the current state, so one held button fires once.
        /// </summary>
        MouseState old_mState = new MouseState();

        //Klasse Maus    
        public Maus maus = new Maus();

        //Upgradebuttons
        private FontDim10_small Button_Upgrade_Bug = new FontDim10_small();
        private FontDim10_small Button_Upgrade_Rumpf = new FontDim10_small();
        private FontDim10_small Button_Upgrade_Antrieb = new FontDim10_small();
                
        /// <summary>
        /// Shared Y coordinate for all three upgrade buttons, reapplied every Update.
        /// </summary>
        private int _UpgradeButton_Y_Position = 700;

        //Aussen-Innenansicht
        private FontDim10_small Button_Aussenhülle_View = new FontDim10_small();
        private FontDim10_small Button_Innenhülle_View = new FontDim10_small();

        private bool bool_Sichtbar_Aussenhülle = true;

        //Return to game
        public FontDim10_small Button_BacktoGame = new FontDim10_small();

        //Modulbezeichnung
        private string modul_bug_type = Helptextressource.Bug_001;
        private string modul_rumpf_type = Helptextressource.Rumpf_001;
        private string modul_heck_type = Helptextressource.Heck_001;

        //Helptext String ständig aktualisieren
        public string helptext_actual = "";

        private string Str_Struktur = "Struktur";
        private string Str_Panzerung = "Panzerung";
        private string Str_Schild_Stärke = "Schildstärke";
        private string Str_CPU = "CPU";
        private string Str_Energie = "Energie";
        private string Str_Stabi = "Stabilität";

        #region Upgradelisten

        //Listen der Modul für upgrade
        private List<Texture2D> bugliste = new List<Texture2D>();
        private List<Texture2D> rumpfliste = new List<Texture2D>();
        private List<Texture2D> antriebliste = new List<Texture2D>();

        //Listen für Reaktormodule
        private List<Texture2D> reaktorB_modlist = new List<Texture2D>();
        private List<Texture2D> reaktorS_modlist = new List<Texture2D>();

        /// <summary>
        /// Index into bugliste of the committed module. It grows by one per click on the upgrade
        /// button, even past the end of the list.
        /// </summary>
        private int bugliste_actual = 0;
        /// <summary>
        /// Index of the module shown as a preview while hovering. It is only ever set to
        /// bugliste_actual + 1.
        /// </summary>
        private int bugliste_preview = 0;

        private int rumpfliste_actual = 0;
        private int rumpfliste_preview = 0;

        private int antriebliste_actual = 0;
        private int antriebliste_preview = 0;

        //Position des Rumpf
        private Vector2 rumpf_pos  = new Vector2();
        private Vector2 bug_pos    = new Vector2();
        private Vector2 antrieb_pos = new Vector2();

        //Timer für Preview Upgrademodul
        private double vorschautimer = 0;
        
        /// <summary>
        /// Seconds the cursor has hovered over each upgrade button. The value resets when the
        /// cursor leaves or the button is clicked, and a preview appears only after more than 5.
        /// </summary>
        private double Preview_Bugtimer = 0;
        private double Preview_Rumpftimer = 0;
        private double Preview_Antriebtimer = 0;

        //Enthält das aktuelle Bild für den jeweiligen Slot
        public Texture2D modul_bug_actual;
        public Texture2D modul_rumpf_actual;
        public Texture2D modul_antrieb_actual;

        //Hilfsvariable für Überprüfung auf Upgrade-Gültigkeit
        private Texture2D modul_bug_old;
        /// <summary>
        /// The committed textures. The Upgrade*Button_Action methods restore modul_*_actual from
        /// these once the cursor leaves the button, which undoes any hover preview.
        /// </summary>
        private Texture2D modul_rumpf_old;
        private Texture2D modul_antrieb_old;

        //Reaktormodul Innenhülle
        private Texture mod_reaktor_actual;

        /// <summary>
        /// LoadContent fills this with four zeros. Only index 1 is written here, by a confirmed
        /// Panzerung build, so the list must hold at least two entries before any build.
        /// </summary>
        public List<float> player_Hitpoints = new List<float>();

        //Symbole
        private Texture2D Strukturbar;
        private Texture2D Panzerungbar;
        private Texture2D Schildbar;
        private Texture2D CPUbar;
        private Texture2D Energiebar;
        private Texture2D Stabibar;

        #endregion

        //Bauinterface
        private Window_Bau Window_Bau = new Window_Bau();
        /// <summary>
        /// One flag shared by all three Panzerung sections. While it is true, no section can open
        /// the window again, and the first section whose build handler closes it in a frame blocks
        /// the others.
        /// </summary>
        private bool bool_Anzeige_Baufenster = false; 

        //Modul wurde verändert
        public bool bool_Modul_Geändert;

        /// <summary>
        /// Replaces maus with a fresh instance. If this ran after LoadContent, the new Maus would
        /// not have had its LoadContent called.
        /// </summary>
        public void Initialize()
        {
            maus = new Maus();
            helptext_actual = "_";
            vorschautimer = 0;
        }

        /// <summary>
        /// Every Content.Load call throws if its asset is missing. Repeated paths come back as the
        /// one instance that ContentManager caches, so the six bar textures and the matching
        /// _actual/_old pairs share a single texture each.
        /// </summary>
        public void LoadContent(ContentManager Content)
        {
            maus.LoadContent(Content);
            // Draw tints this background with Color(190, 190, 255).
            Background = Content.Load<Texture2D>("content\\screens\\gamescreen\\Background");

            #region Lade InnenModulbilder
            //Module Außenhülle
            modul_bug_actual = Content.Load<Texture2D>("content/module/bug/bug_001");
            // The starting modules are the first entries of bugliste, rumpfliste and antriebliste,
            // so index 0 in each list matches what is shown at start.
            modul_bug_old = Content.Load<Texture2D>("content/module/bug/bug_001");

            modul_rumpf_actual = Content.Load<Texture2D>("content/module/rumpf/rumpf_001");
            modul_rumpf_old = Content.Load<Texture2D>("content/module/rumpf/rumpf_001");

            modul_antrieb_actual = Content.Load<Texture2D>("content/module/antrieb/antrieb_001");
            modul_antrieb_old = Content.Load<Texture2D>("content/module/antrieb/antrieb_001");

            //Module Innenraum Reaktor
            modulSlot_leer = Content.Load<Texture2D>("content/module/modulslot");

            //Module Innenhülle          
            mod_reaktor_actual = Content.Load<Texture2D>("content/module/modulslot");


            #endregion
                        
            #region Panzerungliste Initialisieren

            //Attribute Bug
            Modulslot_Pic_Panzerung_Bug = Content.Load<Texture2D>("content/module/modulslot");

            // The Bug Panzerung slot sits at a fixed (100, 400) and takes its size from the slot
            // texture.
            Modulslot_Rect_Panzerung_Bug.X = 100;
            Modulslot_Rect_Panzerung_Bug.Y = 400;
            Modulslot_Rect_Panzerung_Bug.Width = Modulslot_Pic_Panzerung_Bug.Width;
            Modulslot_Rect_Panzerung_Bug.Height = Modulslot_Pic_Panzerung_Bug.Height;

            // The frame behind the slot gets a 10-pixel margin on each side. For a 64×64 slot at
            // (100, 400) it becomes (90, 390) with a size of 84×84.
            Panzerungslots_Bug_Background.Window_Size.X = Modulslot_Rect_Panzerung_Bug.X - 10;
            Panzerungslots_Bug_Background.Window_Size.Y = Modulslot_Rect_Panzerung_Bug.Y - 10;
            Panzerungslots_Bug_Background.Window_Size.Width = Modulslot_Rect_Panzerung_Bug.Width + 20;
            Panzerungslots_Bug_Background.Window_Size.Height = Modulslot_Rect_Panzerung_Bug.Height + 20;
            Panzerungslots_Bug_Background.LoadContent(Content);

            // Each section gets one Panzerung entry, and each entry image is paired with a build
            // picture of the same index.
            Modulliste_Bug_Pic_Panzerung.Add(Content.Load<Texture2D>("content\\module\\panzerung\\panzerung_001"));
            Modulliste_Bug_Pic_Panzerung_Bau.Add(Content.Load<Texture2D>("content\\module\\panzerung\\panzerung_bau_001"));

            // Builds one click box per entry at x = 50, each further entry 30 pixels higher. With
            // the single entry loaded, that gives one box at (50, 400).
            for (int a = 0; a < Modulliste_Bug_Pic_Panzerung.Count; a++)
            {
                Modulliste_Bug_Rect_Panzerung.Add(new Rectangle(50, 400 - a * 30,
                    Modulliste_Bug_Pic_Panzerung[a].Width, Modulliste_Bug_Pic_Panzerung[a].Height));
            }


            //Attribute Rumpf
            Modulslot_Pic_Panzerung_Rumpf = Content.Load<Texture2D>("content/module/modulslot");

            // Same layout as Bug, with the slot at (500, 600) and entry boxes starting at x = 450.
            Modulslot_Rect_Panzerung_Rumpf.X = 500;
            Modulslot_Rect_Panzerung_Rumpf.Y = 600;
            Modulslot_Rect_Panzerung_Rumpf.Width = Modulslot_Pic_Panzerung_Rumpf.Width;
            Modulslot_Rect_Panzerung_Rumpf.Height = Modulslot_Pic_Panzerung_Rumpf.Height;

            Panzerungslots_Rumpf_Background.Window_Size.X = Modulslot_Rect_Panzerung_Rumpf.X - 10;
            Panzerungslots_Rumpf_Background.Window_Size.Y = Modulslot_Rect_Panzerung_Rumpf.Y - 10;
            Panzerungslots_Rumpf_Background.Window_Size.Width = Modulslot_Rect_Panzerung_Rumpf.Width + 20;
            Panzerungslots_Rumpf_Background.Window_Size.Height = Modulslot_Rect_Panzerung_Rumpf.Height + 20;
            Panzerungslots_Rumpf_Background.LoadContent(Content);


            Modulliste_Rumpf_Pic_Panzerung.Add(Content.Load<Texture2D>("content\\module\\panzerung\\panzerung_001"));
            Modulliste_Rumpf_Pic_Panzerung_Bau.Add(Content.Load<Texture2D>("content\\module\\panzerung\\panzerung_bau_001"));
            for (int a = 0; a < Modulliste_Rumpf_Pic_Panzerung.Count; a++)
            {
                Modulliste_Rumpf_Rect_Panzerung.Add(new Rectangle(450, 600 - a * 30,
                    Modulliste_Rumpf_Pic_Panzerung[a].Width, Modulliste_Rumpf_Pic_Panzerung[a].Height));
            }

            //Attribute Heck
            Modulslot_Pic_Panzerung_Heck = Content.Load<Texture2D>("content/module/modulslot");

            // Same layout as Bug, with the slot at (1100, 400) and entry boxes starting at x =
            // 1050.
            Modulslot_Rect_Panzerung_Heck.X = 1100;
            Modulslot_Rect_Panzerung_Heck.Y = 400;
            Modulslot_Rect_Panzerung_Heck.Width = Modulslot_Pic_Panzerung_Heck.Width;
            Modulslot_Rect_Panzerung_Heck.Height = Modulslot_Pic_Panzerung_Heck.Height;

            Panzerungslots_Heck_Background.Window_Size.X = Modulslot_Rect_Panzerung_Heck.X - 10;
            Panzerungslots_Heck_Background.Window_Size.Y = Modulslot_Rect_Panzerung_Heck.Y - 10;
            Panzerungslots_Heck_Background.Window_Size.Width = Modulslot_Rect_Panzerung_Heck.Width + 20;
            Panzerungslots_Heck_Background.Window_Size.Height = Modulslot_Rect_Panzerung_Heck.Height + 20;
            Panzerungslots_Heck_Background.LoadContent(Content);

            Modulliste_Heck_Pic_Panzerung.Add(Content.Load<Texture2D>("content\\module\\panzerung\\panzerung_001"));
            Modulliste_Heck_Pic_Panzerung_Bau.Add(Content.Load<Texture2D>("content\\module\\panzerung\\panzerung_bau_001"));
            for (int a = 0; a < Modulliste_Heck_Pic_Panzerung.Count; a++)
            {
                Modulliste_Heck_Rect_Panzerung.Add(new Rectangle(1050, 400 - a * 30,
                    Modulliste_Heck_Pic_Panzerung[a].Width, Modulliste_Heck_Pic_Panzerung[a].Height));
            }

            #endregion

            #region Strukturbar

            Strukturbar = Content.Load<Texture2D>("content/gui/bar");
            Panzerungbar = Content.Load<Texture2D>("content/gui/bar");
            Schildbar = Content.Load<Texture2D>("content/gui/bar");
            CPUbar = Content.Load<Texture2D>("content/gui/bar");
            Energiebar = Content.Load<Texture2D>("content/gui/bar");
            Stabibar = Content.Load<Texture2D>("content/gui/bar");

            #endregion

            #region Buttons

            //Rahmen oben
            Rahmen_Oben.LoadContent(Content);

            //Upgrade Bug
            Button_Upgrade_Bug.LoadContent(Content);
            // The upgrade buttons get no position here. Update centres them under their modules on
            // every frame.
            Button_Upgrade_Bug.string_Button = "Bug Upgrade";
            Button_Upgrade_Bug.Button_Grey = true;

            //Upgrade Rumpf
            Button_Upgrade_Rumpf.LoadContent(Content);
            Button_Upgrade_Rumpf.string_Button = "Rumpf Upgrade";
            Button_Upgrade_Rumpf.Button_Grey = true;

            //Upgrade Antrieb
            Button_Upgrade_Antrieb.LoadContent(Content);
            Button_Upgrade_Antrieb.string_Button = "Antrieb Upgrade";
            Button_Upgrade_Antrieb.Button_Grey = true;

            //Aussenhülle View
            Button_Aussenhülle_View.LoadContent(Content);
            Button_Aussenhülle_View.rect_Button_Pos.X = 0;
            Button_Aussenhülle_View.rect_Button_Pos.Y = 75;
            Button_Aussenhülle_View.string_Button = "Aussenrumpf";
            Button_Aussenhülle_View.Button_Grey = false;
            
            //Innenhülle View
            Button_Innenhülle_View.LoadContent(Content);
            // The view buttons sit side by side at y = 75, just below the 75-pixel top frame. The
            // click handler in Update swaps their Button_Grey flags.
            Button_Innenhülle_View.rect_Button_Pos.X = 120;
            Button_Innenhülle_View.rect_Button_Pos.Y = 75;
            Button_Innenhülle_View.string_Button = "Innenrumpf";
            Button_Innenhülle_View.Button_Grey = true;

            //Return To Game Button
            Button_BacktoGame.LoadContent(Content);
            Button_BacktoGame.rect_Button_Pos.X = 0;
            // The button is pinned 40 pixels above the bottom edge using Data.Screen_Height as it
            // is when content loads.
            Button_BacktoGame.rect_Button_Pos.Y = Data.Screen_Height - 40;
            Button_BacktoGame.string_Button = language.String013;

            #endregion

            #region Lade Mod-Bilder in die Upgradelisten


            helptext = Content.Load<Texture2D>("content/gui/gitter");

            //Lade Module Bugsektion
            bug_001 = Content.Load<Texture2D>("content/module/bug/bug_001");
            bug_002 = Content.Load<Texture2D>("content/module/bug/bug_002");

            //Lade Module Rumpf Zentralsektion
            rumpf_001 = Content.Load<Texture2D>("content/module/rumpf/rumpf_001");
            rumpf_002 = Content.Load<Texture2D>("content/module/rumpf/rumpf_002");
            rumpf_003 = Content.Load<Texture2D>("content/module/rumpf/rumpf_003");

            //Lade Module Antriebssektion
            antrieb_001 = Content.Load<Texture2D>("content/module/antrieb/antrieb_001");
            antrieb_002 = Content.Load<Texture2D>("content/module/antrieb/antrieb_002");

            //Lade Module Reaktor innen Big
            mod_ReaktorBig_001 = Content.Load<Texture2D>("content/module/reaktor/reaktorB_001");
            mod_ReaktorSmall_001 = Content.Load<Texture2D>("content/module/reaktor/reaktorS_001");


            mod_ReaktorBig_002 = Content.Load<Texture2D>("content/module/reaktor/reaktorB_002");
            mod_ReaktorBig_003 = Content.Load<Texture2D>("content/module/reaktor/reaktorB_003");

            //Module für Upgrade sind in bugliste gepeichert
            bugliste.Add(bug_001);
            // The order of adding sets the upgrade order. A click on an upgrade button moves one
            // index forward through this list.
            bugliste.Add(bug_002);

            rumpfliste.Add(rumpf_001);
            rumpfliste.Add(rumpf_002);
            rumpfliste.Add(rumpf_003);

            antriebliste.Add(antrieb_001);
            antriebliste.Add(antrieb_002);

            // Draw lays out reaktorB_modlist as a grid. From reaktorS_modlist, only entry 0 is
            // used, as the replacement slot image.
            reaktorB_modlist.Add(mod_ReaktorBig_001);
            reaktorB_modlist.Add(mod_ReaktorBig_002);
            reaktorB_modlist.Add(mod_ReaktorBig_003);

            reaktorS_modlist.Add(mod_ReaktorSmall_001);


            #endregion

            #region Innenbilder

            //Frachtraum Modul
            rect_Frachtraum_Modulslot.Width = modulSlot_leer.Width;
            // Only the size is set here. Modul_Innen_Frachtraum places the rectangle relative to
            // the Rumpf module each frame the inner view is active.
            rect_Frachtraum_Modulslot.Height = modulSlot_leer.Height;
            pic_Frachtraum_ModulSlot = modulSlot_leer;

            #endregion

            #region StatusLeiste

            //Symbole Leiste
            pic_Symb_CPU = Content.Load<Texture2D>("content/module/cpu/cpu_symbol");
            // Only the size is stored. Draw places the CPU symbol at a fixed (1110, 10).
            rect_Symb_CPU.Width = pic_Symb_CPU.Width;
            rect_Symb_CPU.Height = pic_Symb_CPU.Height;

            pic_Symb_Armor = Content.Load<Texture2D>("content/module/panzerung/panzerung_symbol");
            // The Panzerung, Struktur and SchildStärke symbols stack at x = 475, 20 pixels apart,
            // matching the text rows at y = 10, 30 and 50.
            rect_Symb_Armor.X = 475;
            rect_Symb_Armor.Y = 30;
            rect_Symb_Armor.Width = pic_Symb_Armor.Width;
            rect_Symb_Armor.Height = pic_Symb_Armor.Height;

            pic_Symb_Struktur = Content.Load<Texture2D>("content/module/struktur/struktur_symbol");
            rect_Symb_Struktur.X = 475;
            rect_Symb_Struktur.Y = 10;
            rect_Symb_Struktur.Width = pic_Symb_Struktur.Width;
            rect_Symb_Struktur.Height = pic_Symb_Struktur.Height;

            pic_Symb_SchildStärke = Content.Load<Texture2D>("content/module/schild/schildstärke_symbol");
            rect_Symb_SchildStärke.X = 475;
            rect_Symb_SchildStärke.Y = 50;
            rect_Symb_SchildStärke.Width = pic_Symb_SchildStärke.Width;
            rect_Symb_SchildStärke.Height = pic_Symb_SchildStärke.Height;

            #endregion

            // Four slots, all 0, so that player_Hitpoints[1] can be assigned by a build without
            // going out of range.
            player_Hitpoints.Add(0);
            player_Hitpoints.Add(0);
            player_Hitpoints.Add(0);
            player_Hitpoints.Add(0);

            Window_Bau.LoadContent(Content);

        }

        /// <summary>
        /// The whole body is skipped unless this screen is the current one. In that case old_mState
        /// is not updated either, so the first frame back compares against the last state seen
        /// here.
        /// </summary>
        public void Update(GameTime gametime)
        {
            if (ScreenManager.mCurrentScreen == ScreenManager.Screen.GameShipConf)
            {
                // The current mouse state is read once and passed through every handler, so all
                // checks in one frame see the same button state.
                MouseState mState = Mouse.GetState();
                maus.update(gametime);
                KeyboardState kState = Keyboard.GetState();

                #region Update Bauinterface

                Window_Bau.Update(gametime);

                #endregion

                #region Helptext
                
                // helptext_text runs before Ship_Modul_Position, so it hit-tests the module
                // rectangles from the previous frame. On the very first Update those rectangles
                // are still all zero.
                helptext_text();
                helptext_Dimension(); 
               
                #endregion

                //Module
                Panzerungslots_Bug_Background.Update(gametime);
                // Each Panzerung frame is updated every frame, including when the inner view is
                // showing, even though Draw shows them only in the outer view.
                Panzerungslots_Rumpf_Background.Update(gametime);
                Panzerungslots_Heck_Background.Update(gametime);
                      
                Rahmen_Oben.Update(gametime);
                Rahmen_Oben.Window_Size.X = 0;
                Rahmen_Oben.Window_Size.Y = 0;
                Rahmen_Oben.Window_Size.Width = Data.Screen_Width;
                Rahmen_Oben.Window_Size.Height = 75;

                #region Upgradebuttons
                
                Button_Upgrade_Bug.Update(gametime);
                // Centres the button under the Bug module using last frame's rectangle. A
                // rectangle at X 300 with width 200 and a button width of 100 gives 300 + 100 − 50
                // = 350.
                Button_Upgrade_Bug.rect_Button_Pos.X = modul_bug_rect_actual.X + (modul_bug_rect_actual.Width / 2) - (Button_Upgrade_Bug.rect_Button_Pos.Width / 2);
                Button_Upgrade_Bug.rect_Button_Pos.Y = _UpgradeButton_Y_Position;
              
                Button_Upgrade_Rumpf.Update(gametime);
                // The Rumpf button is centred on the screen's half-width instead of on its module
                // rectangle, and it uses the width of the Button texture.
                Button_Upgrade_Rumpf.rect_Button_Pos.X = (Data.Screen_Width_half - (Button_Upgrade_Rumpf.Button.Width/2) );
                Button_Upgrade_Rumpf.rect_Button_Pos.Y = _UpgradeButton_Y_Position;

                Button_Upgrade_Antrieb.Update(gametime);
                // Centres the button under the Heck rectangle, in the same way as the Bug button.
                Button_Upgrade_Antrieb.rect_Button_Pos.X = modul_heck_rect_actual.X + (modul_heck_rect_actual.Width / 2) - (Button_Upgrade_Antrieb.rect_Button_Pos.Width / 2);
                Button_Upgrade_Antrieb.rect_Button_Pos.Y = _UpgradeButton_Y_Position;

                #endregion
                   
                #region Buttons Aussen-Innenhülle

                Button_Aussenhülle_View.Update(gametime);
                Button_Innenhülle_View.Update(gametime);
                Button_BacktoGame.Update(gametime);
                
                // Changes view only on the frame the left button goes down over a view button. The
                // else-if means one click can switch the view at most once.
                if (maus.MouseCursor_rect.Intersects(Button_Aussenhülle_View.rect_Button_Pos) && 
                    mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
                {
                    bool_Sichtbar_Aussenhülle = true;
                    bool_Sichtbar_Innenhülle = false;

                    Button_Innenhülle_View.Button_Grey = false;
                    Button_Aussenhülle_View.Button_Grey = true;
                }
                else if (maus.MouseCursor_rect.Intersects(Button_Innenhülle_View.rect_Button_Pos) && 
                    mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
                {
                    bool_Sichtbar_Aussenhülle = false;
                    bool_Sichtbar_Innenhülle = true;

                    Button_Aussenhülle_View.Button_Grey = false;
                    Button_Innenhülle_View.Button_Grey = true;
                }

                // Layout and clicks for the inner view run only while that view is active.
                // Modul_Innen_Reaktor must run before Antriebsektion_Reaktor, which hit-tests the
                // rectangles it sets.
                if (bool_Sichtbar_Innenhülle == true && bool_Sichtbar_Aussenhülle == false)
                {
                    //Innenraum Reaktor
                    Modul_Innen_Reaktor();
                    // These handlers all hand back the state they were given unchanged, so the
                    // assignments keep mState the same.
                    mState = Antriebsektion_Reaktor(mState);

                    //Innenraum Frachtraum
                    Modul_Innen_Frachtraum();
                }

                #endregion

                // Recomputes module positions and hit boxes. This happens after the help text, the
                // view buttons and the upgrade-button placement have already used the old ones
                // this frame.
                Ship_Modul_Position();
                
                button_rect.Width = Data._B_big[0].Width;
                button_rect.Height = Data._B_big[0].Height;

                //Dimension Modulslot
                Slot_Modul_Position();

                #region Upgradebuttonaction

                //Buttonaktion in Method verpackt
                mState = UpgradeBugButton_Action(gametime, mState);

                // The three upgrade handlers are independent and each one only reacts to its own
                // button.
                mState = UpgradeRumpfButton_Action(gametime, mState);

                mState = UpgradeAntriebButton_Action(gametime, mState);

                #endregion

                #region Panzerung

                // This order decides which section's build click wins when more than one list is
                // open, because the first handler that closes the shared build window blocks the
                // later ones.
                mState = Panzerung_Bug(mState);
                mState = Panzerung_Rumpf(mState);
                mState = Panzerung_Heck(mState);

                #endregion

                // Storing the state last keeps every handler above comparing against the previous
                // frame. Moving this earlier would make the edge checks never fire.
                old_mState = mState;
            }

            
        }

        /// <summary>
        /// Handles the Bug Panzerung slot in three steps: toggling its entry list, filling and
        /// opening Window_Bau when an entry is clicked, and acting on the build button.
        /// </summary>
        private MouseState Panzerung_Bug(MouseState mState)
        {
            #region Anzeige List bei Click

            // The slot is clickable only in the outer view. A press over it opens the list, and a
            // second press closes it.
            if (bool_Sichtbar_Aussenhülle == true && bool_Panzerungliste_Bug_Anzeige == false && Modulslot_Rect_Panzerung_Bug.Intersects(maus.MouseCursor_rect)
                && mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
            {
                bool_Panzerungliste_Bug_Anzeige = true;
            }
            else if (bool_Sichtbar_Aussenhülle == true && bool_Panzerungliste_Bug_Anzeige == true && Modulslot_Rect_Panzerung_Bug.Intersects(maus.MouseCursor_rect)
                && mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
            {
                bool_Panzerungliste_Bug_Anzeige = false;
            }

            #endregion

            #region Panzerung Bug Verbesserung

            // Picking an entry works only while the list is open, no build window is showing, and
            // the entry is not the one already active.
            if (bool_Panzerungliste_Bug_Anzeige == true)
            {
                for (int a = 0; a < Modulliste_Bug_Rect_Panzerung.Count; a++)
                {
                    if (Modulliste_Bug_Rect_Panzerung[a].Intersects(maus.MouseCursor_rect)
                        && mState.LeftButton == ButtonState.Pressed && a != int_Panzerung_Bug_Level_Active
                        && bool_Anzeige_Baufenster == false && mState.LeftButton != old_mState.LeftButton)
                    {
                        //Entferne Deaktivierungskommando
                        Window_Bau.Accept_Button.Button_Grey = false;

                        // The index is stored before the window is set up, so the grey-button path
                        // can later step it back by one.
                        int_Panzerung_Bug_Level_Active = a;

                        #region Initialize Baufenstermethode

                        // Window_Bau is shared by all sections, so its lists are emptied first.
                        // Without this, entries from the previous opening would pile up.
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Clear();
                        Window_Bau.rect_Rohstoffe_Liste_Benötigt.Clear();
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Clear();
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Clear();
                        Window_Bau.pic_Verbessert.Clear();
                        Window_Bau.int_Verbessert.Clear();

                        Window_Bau.Titel = "Bau von Panzerung";
                        Window_Bau.Button_Beschriftung = "Bauen";
                        Window_Bau.Kurzbeschreibung = "Baut eine verstärkte " +
                                                      "Aussenhülle.";

                        // Resource pictures are taken from indices 0, 1 and 3. The amounts below
                        // line up by position, so Nötig[2] belongs to RessList[3].
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[0]);
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[1]);
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[3]);

                        // A snapshot of the player's current stock, taken when the window opens.
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[0]);
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[1]);
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[3]);

                        // Fixed cost of the build: 50, 25 and 40 of the three resources, in the
                        // same order as the pictures.
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(50);
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(25);
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(40);

                        Window_Bau.pic_Verbessert.Add(pic_Symb_Armor);

                        // The value that a confirmed build later writes into player_Hitpoints[1].
                        Window_Bau.int_Verbessert.Add(250);

                        // The window is centred on the screen. With three resource rows, the
                        // height is 100 + 3·21 + 150 = 313, so Y = Screen_Height_half − 156 and X
                        // = Screen_Width_half − 150.
                        Window_Bau.Window_Size.Width = 300 ;
                        Window_Bau.Window_Size.X = Data.Screen_Width_half - Window_Bau.Window_Size.Width / 2;
                        Window_Bau.Window_Size.Height = 0;
                        Window_Bau.Window_Size.Height = 100 + Window_Bau.pic_Rohstoffe_Liste_Benötigt.Count * 21 + 150;
                        Window_Bau.Window_Size.Y = Data.Screen_Height_half - Window_Bau.Window_Size.Height / 2;
                        
                        // These Window_Bau methods take no arguments. They are called only after
                        // the lists and Window_Size above are filled, so whatever they lay out
                        // comes from that state.
                        Window_Bau.Ress_Nötig_rect_list();
                        Window_Bau.Ress_Vorhanden_Auflistung();
                        Window_Bau.Ausrichtung_Verbesserung();
                        Window_Bau.Bau_Symb = Modulliste_Bug_Pic_Panzerung_Bau[a];

                        // Greys the accept button at the first resource that falls short. A stock
                        // of 49 against 50 gives −1 and greys it, while a stock of 50 gives 0 and
                        // leaves it active.
                        if (Player.RessList[0] - Window_Bau.Int_Rohstoffe_Liste_Nötig[0] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }
                        else if (Player.RessList[1] - Window_Bau.Int_Rohstoffe_Liste_Nötig[1] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }
                        else if (Player.RessList[3] - Window_Bau.Int_Rohstoffe_Liste_Nötig[2] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }


                        #endregion

                        // From here until the build button is clicked, no other entry in any
                        // section can open the window.
                        bool_Anzeige_Baufenster = true;
                    }
                }
            }

            #endregion

            #region Baubutton

            // A press on Window_Bau's button acts here only if this section's list is still open.
            // Closing the list by clicking the slot again leaves the window up without a handler.
            if (Window_Bau.Button_01_Rect.Intersects(maus.MouseCursor_rect) && mState.LeftButton == ButtonState.Pressed
                && old_mState.LeftButton != mState.LeftButton && bool_Anzeige_Baufenster == true && bool_Panzerungliste_Bug_Anzeige == true)
            {
                if (Window_Bau.Accept_Button.Button_Grey == true)
                {
                    bool_Anzeige_Baufenster = false;
                    bool_Panzerungliste_Bug_Anzeige = false;
                    // With the button grey, the window just closes. Stepping the active index back
                    // (0 becomes −1) lets the same entry be picked again.
                    int_Panzerung_Bug_Level_Active--;
                }
                else if (Window_Bau.Accept_Button.Button_Grey == false && bool_Panzerungliste_Bug_Anzeige == true)
                {
                    // Takes the cost from the live Player.RessList, not from the snapshot shown in
                    // the window.
                    Player.RessList[0] = Player.RessList[0] - Window_Bau.Int_Rohstoffe_Liste_Nötig[0];
                    Player.RessList[1] = Player.RessList[1] - Window_Bau.Int_Rohstoffe_Liste_Nötig[1];
                    Player.RessList[3] = Player.RessList[3] - Window_Bau.Int_Rohstoffe_Liste_Nötig[2];
                    // Writes the window's Verbessert value (250) into entry 1 of player_Hitpoints.
                    player_Hitpoints[1] = Window_Bau.int_Verbessert[0];

                    if (bool_Panzerungliste_Bug_Anzeige == true)
                    {
                        // The slot always shows list entry 0, whichever entry a was picked.
                        Modulslot_Pic_Panzerung_Bug = Modulliste_Bug_Pic_Panzerung[0];
                    }

                    // Closes the window and the list in one step, so the next click on the slot
                    // reopens the list.
                    bool_Anzeige_Baufenster = false;
                    bool_Panzerungliste_Bug_Anzeige = false;

                    //Bool Datenbank für Aussenhülle geändert
                    bool_Modul_Geändert = true;
                }
            }

            #endregion

            // Returns the state it was given, unchanged.
            return mState;
        }

        /// <summary>
        /// Runs the same three steps as Panzerung_Bug for the Rumpf slot. It runs after
        /// Panzerung_Bug in Update, so its build click only counts if Bug has not closed the shared
        /// window in the same frame.
        /// </summary>
        private MouseState Panzerung_Rumpf(MouseState mState)
        {
            #region Anzeige List bei Click

            // Rumpf slot toggle, valid only in the outer view.
            if (bool_Sichtbar_Aussenhülle == true && bool_Panzerungliste_Rumpf_Anzeige == false && Modulslot_Rect_Panzerung_Rumpf.Intersects(maus.MouseCursor_rect)
                && mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
            {
                bool_Panzerungliste_Rumpf_Anzeige = true;
            }
            else if (bool_Sichtbar_Aussenhülle == true && bool_Panzerungliste_Rumpf_Anzeige == true && Modulslot_Rect_Panzerung_Rumpf.Intersects(maus.MouseCursor_rect)
                && mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
            {
                bool_Panzerungliste_Rumpf_Anzeige = false;
            }

            #endregion

            #region Panzerung Rumpf Verbesserung


            // Opens the build window for a Rumpf entry under the same conditions as for Bug.
            if (bool_Panzerungliste_Rumpf_Anzeige == true)
            {
                for (int a = 0; a < Modulliste_Rumpf_Rect_Panzerung.Count; a++)
                {
                    if (Modulliste_Rumpf_Rect_Panzerung[a].Intersects(maus.MouseCursor_rect)
                        && mState.LeftButton == ButtonState.Pressed && a != int_Panzerung_Rumpf_Level_Active
                        && bool_Anzeige_Baufenster == false && mState.LeftButton != old_mState.LeftButton)
                    {
                        //Entferne Deaktivierungskommando
                        Window_Bau.Accept_Button.Button_Grey = false;

                        int_Panzerung_Rumpf_Level_Active = a;

                        #region Initialize Baufenstermethode

                        // Same reset and fill of the shared window as for Bug; the order of the
                        // Clear calls does not matter.
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Clear();
                        Window_Bau.rect_Rohstoffe_Liste_Benötigt.Clear();
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Clear();
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Clear();
                        Window_Bau.pic_Verbessert.Clear();
                        Window_Bau.int_Verbessert.Clear();

                        Window_Bau.Titel = "Bau von Panzerung";
                        Window_Bau.Button_Beschriftung = "Bauen";
                        Window_Bau.Kurzbeschreibung = "Baut eine verstärkte " +
                                                      "Aussenhülle.";

                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[0]);
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[1]);
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[3]);

                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[0]);
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[1]);
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[3]);

                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(50);
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(25);
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(40);

                        Window_Bau.pic_Verbessert.Add(pic_Symb_Armor);

                        Window_Bau.int_Verbessert.Add(250);

                        Window_Bau.Window_Size.Width = 300;
                        Window_Bau.Window_Size.X = Data.Screen_Width_half - Window_Bau.Window_Size.Width / 2;
                        Window_Bau.Window_Size.Height = 0;
                        Window_Bau.Window_Size.Height = 100 + Window_Bau.pic_Rohstoffe_Liste_Benötigt.Count * 21 + 150;
                        Window_Bau.Window_Size.Y = Data.Screen_Height_half - Window_Bau.Window_Size.Height / 2;

                        Window_Bau.Ress_Nötig_rect_list();
                        Window_Bau.Ress_Vorhanden_Auflistung();
                        Window_Bau.Ausrichtung_Verbesserung();
                        Window_Bau.Bau_Symb = Modulliste_Rumpf_Pic_Panzerung_Bau[a];

                        // Same shortfall test as for Bug.
                        if (Player.RessList[0] - Window_Bau.Int_Rohstoffe_Liste_Nötig[0] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }
                        else if (Player.RessList[1] - Window_Bau.Int_Rohstoffe_Liste_Nötig[1] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }
                        else if (Player.RessList[3] - Window_Bau.Int_Rohstoffe_Liste_Nötig[2] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }

                        #endregion

                        bool_Anzeige_Baufenster = true;
                    }
                }
            }

            #endregion

            #region Baubutton

            // Acts only while the Rumpf list is open.
            if (Window_Bau.Button_01_Rect.Intersects(maus.MouseCursor_rect) && mState.LeftButton == ButtonState.Pressed
                && old_mState.LeftButton != mState.LeftButton && bool_Anzeige_Baufenster == true && bool_Panzerungliste_Rumpf_Anzeige == true)
            {
                if (Window_Bau.Accept_Button.Button_Grey == true)
                {
                    bool_Anzeige_Baufenster = false;
                    bool_Panzerungliste_Rumpf_Anzeige = false;
                    // Steps the Rumpf index back so the same entry can be chosen again after a
                    // cancelled build.
                    int_Panzerung_Rumpf_Level_Active--;
                }
                else if (Window_Bau.Accept_Button.Button_Grey == false && bool_Panzerungliste_Rumpf_Anzeige == true)
                {
                    Player.RessList[0] = Player.RessList[0] - Window_Bau.Int_Rohstoffe_Liste_Nötig[0];
                    Player.RessList[1] = Player.RessList[1] - Window_Bau.Int_Rohstoffe_Liste_Nötig[1];
                    Player.RessList[3] = Player.RessList[3] - Window_Bau.Int_Rohstoffe_Liste_Nötig[2];
                    player_Hitpoints[1] = Window_Bau.int_Verbessert[0];

                    if (bool_Panzerungliste_Rumpf_Anzeige == true)
                    {
                        // The Rumpf slot takes Rumpf list entry 0 after a build.
                        Modulslot_Pic_Panzerung_Rumpf = Modulliste_Rumpf_Pic_Panzerung[0];
                    }

                    bool_Anzeige_Baufenster = false;
                    bool_Panzerungliste_Rumpf_Anzeige = false;

                    //Bool Datenbank für Aussenhülle geändert
                    bool_Modul_Geändert = true;
                }
            }

            #endregion

            return mState;
        }

        /// <summary>
        /// Runs the same three steps for the Heck slot, last in order. Its build handler only acts
        /// if neither Bug nor Rumpf closed the window earlier in the frame.
        /// </summary>
        private MouseState Panzerung_Heck(MouseState mState)
        {
            #region Anzeige List bei Click

            // Heck slot toggle, valid only in the outer view.
            if (bool_Sichtbar_Aussenhülle == true && bool_Panzerungliste_Heck_Anzeige == false && Modulslot_Rect_Panzerung_Heck.Intersects(maus.MouseCursor_rect)
                && mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
            {
                bool_Panzerungliste_Heck_Anzeige = true;
            }
            else if (bool_Sichtbar_Aussenhülle == true && bool_Panzerungliste_Heck_Anzeige == true && Modulslot_Rect_Panzerung_Heck.Intersects(maus.MouseCursor_rect)
                && mState.LeftButton == ButtonState.Pressed && mState.LeftButton != old_mState.LeftButton)
            {
                bool_Panzerungliste_Heck_Anzeige = false;
            }

            #endregion

            #region Panzerung Heck Verbesserung

            // Opens the build window for a Heck entry under the same conditions as the other two
            // sections.
            if (bool_Panzerungliste_Heck_Anzeige == true)
            {
                for (int a = 0; a < Modulliste_Heck_Rect_Panzerung.Count; a++)
                {
                    if (Modulliste_Heck_Rect_Panzerung[a].Intersects(maus.MouseCursor_rect)
                        && mState.LeftButton == ButtonState.Pressed && a != int_Panzerung_Heck_Level_Active
                        && bool_Anzeige_Baufenster == false && mState.LeftButton != old_mState.LeftButton)
                    {
                        //Entferne Deaktivierungskommando
                        Window_Bau.Accept_Button.Button_Grey = false;

                        int_Panzerung_Heck_Level_Active = a;

                        #region Initialize Baufenstermethode

                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Clear();
                        Window_Bau.rect_Rohstoffe_Liste_Benötigt.Clear();
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Clear();
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Clear();
                        Window_Bau.pic_Verbessert.Clear();
                        Window_Bau.int_Verbessert.Clear();

                        Window_Bau.Titel = "Bau von Panzerung";
                        Window_Bau.Button_Beschriftung = "Bauen";
                        Window_Bau.Kurzbeschreibung = "Baut eine verstärkte " +
                                                      "Aussenhülle.";

                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[0]);
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[1]);
                        Window_Bau.pic_Rohstoffe_Liste_Benötigt.Add(Data._RessList_pic[3]);

                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[0]);
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[1]);
                        Window_Bau.Int_Rohstoffe_Liste_Vorhanden.Add(Player.RessList[3]);

                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(50);
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(25);
                        Window_Bau.Int_Rohstoffe_Liste_Nötig.Add(40);

                        Window_Bau.pic_Verbessert.Add(pic_Symb_Armor);

                        Window_Bau.int_Verbessert.Add(250);

                        Window_Bau.Window_Size.Width = 300;
                        Window_Bau.Window_Size.X = Data.Screen_Width_half - Window_Bau.Window_Size.Width / 2;
                        Window_Bau.Window_Size.Height = 0;
                        Window_Bau.Window_Size.Height = 100 + Window_Bau.pic_Rohstoffe_Liste_Benötigt.Count * 21 + 150;
                        Window_Bau.Window_Size.Y = Data.Screen_Height_half - Window_Bau.Window_Size.Height / 2;

                        Window_Bau.Ress_Nötig_rect_list();
                        Window_Bau.Ress_Vorhanden_Auflistung();
                        Window_Bau.Ausrichtung_Verbesserung();
                        Window_Bau.Bau_Symb = Modulliste_Heck_Pic_Panzerung_Bau[a];

                        if (Player.RessList[0] - Window_Bau.Int_Rohstoffe_Liste_Nötig[0] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }
                        else if (Player.RessList[1] - Window_Bau.Int_Rohstoffe_Liste_Nötig[1] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }
                        else if (Player.RessList[3] - Window_Bau.Int_Rohstoffe_Liste_Nötig[2] <= -1)
                        {
                            Window_Bau.Accept_Button.Button_Grey = true;
                        }
                        #endregion

                        bool_Anzeige_Baufenster = true;
                    }
                }
            }

            #endregion

            #region Baubutton

            // Acts only while the Heck list is open.
            if (Window_Bau.Button_01_Rect.Intersects(maus.MouseCursor_rect) && mState.LeftButton == ButtonState.Pressed
                && old_mState.LeftButton != mState.LeftButton && bool_Anzeige_Baufenster == true && bool_Panzerungliste_Heck_Anzeige == true)
            {
                if (Window_Bau.Accept_Button.Button_Grey == true)
                {
                    bool_Anzeige_Baufenster = false;
                    bool_Panzerungliste_Heck_Anzeige = false;
                    // Steps the Heck index back for reselection after a cancelled build.
                    int_Panzerung_Heck_Level_Active--;
                }
                else if (Window_Bau.Accept_Button.Button_Grey == false && bool_Panzerungliste_Heck_Anzeige == true)
                {
                    Player.RessList[0] = Player.RessList[0] - Window_Bau.Int_Rohstoffe_Liste_Nötig[0];
                    Player.RessList[1] = Player.RessList[1] - Window_Bau.Int_Rohstoffe_Liste_Nötig[1];
                    Player.RessList[3] = Player.RessList[3] - Window_Bau.Int_Rohstoffe_Liste_Nötig[2];
                    player_Hitpoints[1] = Window_Bau.int_Verbessert[0];

                    if (bool_Panzerungliste_Heck_Anzeige == true)
                    {
                        Modulslot_Pic_Panzerung_Heck = Modulliste_Heck_Pic_Panzerung[0];
                    }

                    bool_Anzeige_Baufenster = false;
                    bool_Panzerungliste_Heck_Anzeige = false;

                    //Bool Datenbank für Aussenhülle geändert
                    bool_Modul_Geändert = true;
                }
            }

            #endregion

            return mState;
        }

        //Zeige Module der Reaktor-Module im Slot
        private MouseState Antriebsektion_Reaktor(MouseState mState)
        {
            // Fires on release, meaning the previous frame was pressed and this one is not, while
            // the cursor is over the reactor slot. Each release flips ModulSlot_Click, so two
            // clicks close the grid again.
            if (old_mState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(modulSlot_Reaktor_rect) && old_mState.LeftButton != mState.LeftButton && !ModulSlot_Click)
            {
                ModulSlot_Click = true;
            }
            else if (old_mState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(modulSlot_Reaktor_rect) && old_mState.LeftButton != mState.LeftButton && ModulSlot_Click)
            {
                ModulSlot_Click = false;
            }

            // This test uses only the previous frame's pressed state, not an edge, so it holds on
            // every frame where the button was down last frame.
            if (maus.MouseCursor_rect.Intersects(mod_Reaktor_rect) && old_mState.LeftButton == ButtonState.Pressed && ModulSlot_Click)
            {
                // Replaces the slot texture itself. Slot_Modul_Position sizes the slot rectangle
                // from modulSlot_leer, so the next frame's slot takes the new texture's size.
                modulSlot_leer = reaktorS_modlist[0];
            }

            return mState;
        }

        //Slotdimensionen
        private void Slot_Modul_Position()
        {
            // Takes the size from whatever modulSlot_leer currently holds. The centre uses integer
            // halves, so a 64×48 texture gives (32, 24).
            modulSlot_Empty_rect.Width = modulSlot_leer.Width;
            modulSlot_Empty_rect.Height = modulSlot_leer.Height;
            modulSlot_Empty_pos_Center.X = modulSlot_leer.Width / 2;
            modulSlot_Empty_pos_Center.Y = modulSlot_leer.Height / 2;
        }

        /// <summary>
        /// The three Upgrade*Button_Action methods share one pattern. A release over the button
        /// commits the next module, hovering for more than 5 seconds shows the next module as a
        /// preview, and leaving the button restores the committed one.
        /// </summary>
        private MouseState UpgradeBugButton_Action(GameTime gametime, MouseState mState)
        {
            // The previous frame pressed and the current one released means the click counts on
            // button release.
            if (old_mState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(Button_Upgrade_Bug.rect_Button_Pos) && old_mState.LeftButton != mState.LeftButton)
            {
                bugliste_actual = bugliste_actual + 1;

                try
                {
                    // When the index runs past the end, the indexer throws
                    // ArgumentOutOfRangeException and the empty catch swallows it.
                    // modul_bug_actual then keeps the texture shown at that moment, which may be a
                    // hover preview.
                    modul_bug_actual = bugliste[bugliste_actual];
                    Preview_Bugtimer = 0;
                }
                catch
                {
                    //Keine weiteren Modul in der Liste vorhanden
                }

                // Whatever is showing becomes the committed module. This is the new image after a
                // successful step, or the current image after a failed one.
                modul_bug_old = modul_bug_actual;
                Preview_Bugtimer = 0;
            }
            else if (maus.MouseCursor_rect.Intersects(Button_Upgrade_Bug.rect_Button_Pos))
            {
                // Adds this frame's elapsed seconds, so the preview condition reads real time: at
                // 60 frames per second it passes after about 301 frames.
                Preview_Bugtimer = Preview_Bugtimer + gametime.ElapsedGameTime.TotalSeconds;

                // Previews only when a next entry exists. bugliste has 2 entries, so once
                // bugliste_actual is 1, 1 + 1 < 2 fails and no preview appears.
                if (bugliste_preview >= bugliste_actual && Preview_Bugtimer > 5 && bugliste_actual + 1 < bugliste.Count)
                {
                    //Vorschau kann einen Schritt weiter geschaltet werden
                    bugliste_preview = bugliste_actual + 1;

                    //Vorschaubild machen
                    modul_bug_actual = bugliste[bugliste_preview];
                    // vorschautimer is only assigned here and in Initialize.
                    vorschautimer = Preview_Bugtimer;
                }
                Visible = true;
            }
            else
            {
                // Leaving the button drops any preview and restores the committed texture.
                Preview_Bugtimer = 0;
                modul_bug_actual = modul_bug_old;
                Visible = false;
            }

            return mState;
        }

        /// <summary>
        /// Same behaviour as the Bug handler over rumpfliste, which has three entries, so two
        /// committed steps are possible.
        /// </summary>
        private MouseState UpgradeRumpfButton_Action(GameTime gametime, MouseState mState)
        {
            if (old_mState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(Button_Upgrade_Rumpf.rect_Button_Pos) && old_mState.LeftButton != mState.LeftButton)
            {
                rumpfliste_actual = rumpfliste_actual + 1;

                try
                {
                    // A failed lookup past the end leaves the shown Rumpf texture in place, as for
                    // Bug.
                    modul_rumpf_actual = rumpfliste[rumpfliste_actual];
                    Preview_Rumpftimer = 0;
                }
                catch
                {
                    //Keine weiteren Modul in der Liste vorhanden
                }

                modul_rumpf_old = modul_rumpf_actual;
                Preview_Rumpftimer = 0;
            }
            else if (maus.MouseCursor_rect.Intersects(Button_Upgrade_Rumpf.rect_Button_Pos))
            {
                Preview_Rumpftimer = Preview_Rumpftimer + gametime.ElapsedGameTime.TotalSeconds;

                // The preview exists only while rumpfliste_actual is 0 or 1.
                if (rumpfliste_preview >= rumpfliste_actual && Preview_Rumpftimer > 5 && rumpfliste_actual + 1 < rumpfliste.Count)
                {
                    //Vorschau kann einen Schritt weiter geschaltet werden
                    rumpfliste_preview = rumpfliste_actual + 1;

                    //Vorschaubild machen
                    modul_rumpf_actual = rumpfliste[rumpfliste_preview];
                    vorschautimer = Preview_Rumpftimer;
                }
                Visible = true;
            }
            else
            {
                Preview_Rumpftimer = 0;
                modul_rumpf_actual = modul_rumpf_old;
                Visible = false;
            }

            return mState;
        }

        /// <summary>
        /// Same behaviour as the Bug handler over antriebliste, which has two entries.
        /// </summary>
        private MouseState UpgradeAntriebButton_Action(GameTime gametime, MouseState mState)
        {
            if (old_mState.LeftButton == ButtonState.Pressed && maus.MouseCursor_rect.Intersects(Button_Upgrade_Antrieb.rect_Button_Pos) && old_mState.LeftButton != mState.LeftButton)
            {
                antriebliste_actual = antriebliste_actual + 1;

                try
                {
                    modul_antrieb_actual = antriebliste[antriebliste_actual];
                    Preview_Antriebtimer = 0;
                }
                catch
                {
                    //Keine weiteren Modul in der Liste vorhanden
                }


                modul_antrieb_old = modul_antrieb_actual;
                Preview_Antriebtimer = 0;
            }
            else if (maus.MouseCursor_rect.Intersects(Button_Upgrade_Antrieb.rect_Button_Pos))
            {
                Preview_Antriebtimer = Preview_Antriebtimer + gametime.ElapsedGameTime.TotalSeconds;

                // The preview exists only while antriebliste_actual is 0.
                if (antriebliste_preview >= antriebliste_actual && Preview_Antriebtimer > 5 && antriebliste_actual + 1 < antriebliste.Count)
                {
                    //Vorschau kann einen Schritt weiter geschaltet werden
                    antriebliste_preview = antriebliste_actual + 1;

                    //Vorschaubild machen
                    modul_antrieb_actual = antriebliste[antriebliste_preview];
                    vorschautimer = Preview_Antriebtimer;
                }

                Visible = true;
            }
            else
            {
                Preview_Antriebtimer = 0;
                modul_antrieb_actual = modul_antrieb_old;
                Visible = false;
            }

            return mState;
        }

        //Position der Module zur Zeichnung 
        public void Ship_Modul_Position()
        {
            // Centres the Rumpf module on the screen using integer halves. A 200-wide Rumpf on a
            // screen half-width of 640 gives X = −100 + 640 = 540.
            rumpf_pos.X = ((modul_rumpf_actual.Width / 2) * -1) + Data.Screen_Width_half;
            rumpf_pos.Y = ((modul_rumpf_actual.Height / 2) * -1) + Data.Screen_Height_half;

            // The Antrieb module touches the Rumpf's right edge (540 + 200 = 740 in the example)
            // and shares its top.
            antrieb_pos.X = (rumpf_pos.X + modul_rumpf_actual.Width);
            antrieb_pos.Y = rumpf_pos.Y;

            // The Bug module ends at the Rumpf's left edge, so its X is 540 minus the Bug texture
            // width.
            bug_pos.X = (rumpf_pos.X - modul_bug_actual.Width);
            bug_pos.Y = rumpf_pos.Y;

            // The hit box uses bug_001's size while the position follows the current texture, so
            // after an upgrade to a texture of a different size the box and the image can differ.
            modul_bug_rect_actual.Width = bug_001.Width;
            modul_bug_rect_actual.Height = bug_001.Height;
            modul_bug_rect_actual.X = (int)bug_pos.X;
            modul_bug_rect_actual.Y = (int)bug_pos.Y;

            modul_rumpf_rect_actual.Width = rumpf_001.Width;
            modul_rumpf_rect_actual.Height = rumpf_001.Height;
            modul_rumpf_rect_actual.X = (int)rumpf_pos.X;
            modul_rumpf_rect_actual.Y = (int)rumpf_pos.Y;

            modul_heck_rect_actual.Width = antrieb_001.Width;
            modul_heck_rect_actual.Height = antrieb_001.Height;
            modul_heck_rect_actual.X = (int)antrieb_pos.X;
            modul_heck_rect_actual.Y = (int)antrieb_pos.Y;
        }

        /// <summary>
        /// Überprüft, ob ein gegebener Pixel an einer bestimmen Stelle im Bild nicht transparent ist
        /// </summary>
        /// <param name="Texture">2DTexture</param>
        /// <param name="TexRect">Rechtecksiternierung für Position des Sprites für globalen Mousecursor</param>
        /// <param name="IntX_Mouse">X-Wert des Mousecursors</param>
        /// <param name="IntY_Mouse">Y-Wert des Mousecursors</param>
        /// <returns>Boolwert</returns>
        private bool AlphaTest( Texture2D Texture, Rectangle TexRect, int IntX_Mouse, int IntY_Mouse)
        {
            // Reads the one pixel under the cursor with Texture2D.GetData. The bounds come from
            // the texture size, so the 1×1 read stays inside the texture. A cursor outside the
            // sprite leaves the value 0, which yields false.
            long absoluteValue = 0;                        // Der zu ermittelnde Farbabsolutwert
            uint[] data = new uint[1];                     // Das zu lesende Pixel
            bool bool_Alpha_aktiv = false;            // Return value

            // Wenn der Mauszeiger im Sprite liegt:
            if (IntX_Mouse >= TexRect.X &&
                IntX_Mouse < Texture.Width + TexRect.X &&
                IntY_Mouse >= TexRect.Y &&
                IntY_Mouse < Texture.Height + TexRect.Y)
            {
                //Nur ein Pixel wird gelesen
                Texture.GetData<uint>(0, new Rectangle(
                        IntX_Mouse - TexRect.X, IntY_Mouse - TexRect.Y, 1, 1), data, 0, 1);
                // The read is the whole packed 32-bit colour. Only a value of 0 (all channels
                // zero) counts as see-through, so a pixel with alpha 0 but colour channels set
                // still returns true.
                absoluteValue = Convert.ToInt64(data[0]);
            }

            // Ist die Farbe des Pixels schwarz? Wenn ja, dann ist das Pixel transparent.
            if (absoluteValue == 0)
            {
                bool_Alpha_aktiv = false;            // Das Pixel ist transparent.
            }
            else
            {
                bool_Alpha_aktiv = true;            // Das Pixel ist nicht transparent.
            }
            return bool_Alpha_aktiv;
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            // The first batch draws the static screen, the modules and the section slots.
            spriteBatch.Begin();
            spriteBatch.Draw(Background, new Vector2(0, 0), new Color(190, 190, 255));
                      
            Rahmen_Oben.Draw(spriteBatch);

            //Anzeige aktuelle Module
            //Modulliste Name
            spriteBatch.DrawString(Data._Font10, "Bugmodul:       " + modul_bug_type, new Vector2(10, 10), Color.White);
            // The module names come from modul_*_type. Those fields are set only at construction,
            // so the names do not change when a module is upgraded.
            spriteBatch.DrawString(Data._Font10, "Rumpfmodul:     " + modul_rumpf_type, new Vector2(10, 30), Color.White);
            spriteBatch.DrawString(Data._Font10, "Antriebsmodul:  " + modul_heck_type, new Vector2(10, 50), Color.White);

            //Strukturbar
            spriteBatch.DrawString(Data._Font10, Str_Struktur, new Vector2(400, 10), Color.White);
            // Each status row draws a label at x = 400, a symbol at 475 and a bar at 500, with the
            // value text 5 pixels into the bar.
            spriteBatch.Draw(pic_Symb_Struktur, rect_Symb_Struktur, Color.White);
            spriteBatch.Draw(Strukturbar, new Vector2(500, 10), Color.White);
            spriteBatch.DrawString(Data._Font08, float_Struktur_Max.ToString(), new Vector2(505, 10), Color.White);

            //PanzerungBar
            spriteBatch.DrawString(Data._Font10, Str_Panzerung, new Vector2(400, 30), Color.White);
            spriteBatch.Draw(pic_Symb_Armor, rect_Symb_Armor, Color.White);
            spriteBatch.Draw(Panzerungbar, new Vector2(500, 30), Color.White);
            spriteBatch.DrawString(Data._Font08, float_Panzerung_Max.ToString(), new Vector2(505, 30), Color.White);

            //Schild Max Stärke
            spriteBatch.DrawString(Data._Font10, Str_Schild_Stärke, new Vector2(400, 50), Color.White);
            spriteBatch.Draw(pic_Symb_SchildStärke, rect_Symb_SchildStärke, Color.White);
            spriteBatch.Draw(Schildbar, new Vector2(500, 50), Color.White);
            spriteBatch.DrawString(Data._Font08, float_SchildStärke_Max.ToString(), new Vector2(505, 50), Color.White);

            //CPU
            spriteBatch.DrawString(Data._Font10, Str_CPU, new Vector2(1030, 10), Color.White);
            spriteBatch.Draw(CPUbar, new Vector2(1130, 10), Color.White);
            spriteBatch.Draw(pic_Symb_CPU, new Rectangle(1110, 10, rect_Symb_CPU.Width, rect_Symb_CPU.Height), Color.White);

            //Energie
            spriteBatch.DrawString(Data._Font10, Str_Energie, new Vector2(1030, 30), Color.White);
            spriteBatch.Draw(Energiebar, new Vector2(1130, 30), Color.White);

            //Stabilität
            spriteBatch.DrawString(Data._Font10, Str_Stabi, new Vector2(1030, 50), Color.White);
            spriteBatch.Draw(Stabibar, new Vector2(1130, 50), Color.White);

            //Schiffsmodule zeichnen außenliegend
            spriteBatch.Draw(modul_bug_actual, new Vector2(bug_pos.X, bug_pos.Y), Color.White);
            // These draw the textures currently in modul_*_actual, so a hover preview appears here
            // without being committed.
            spriteBatch.Draw(modul_rumpf_actual, new Vector2(rumpf_pos.X, rumpf_pos.Y), Color.White);
            spriteBatch.Draw(modul_antrieb_actual, new Vector2(antrieb_pos.X, antrieb_pos.Y), Color.White);

            //Upgradebuttons draw
            Button_Upgrade_Bug.Draw(spriteBatch);
            Button_Upgrade_Rumpf.Draw(spriteBatch);
            Button_Upgrade_Antrieb.Draw(spriteBatch);

            //Return To Game
            Button_BacktoGame.Draw(spriteBatch);

            //Außen Innenansichtbuttons
            Button_Aussenhülle_View.Draw(spriteBatch);
            Button_Innenhülle_View.Draw(spriteBatch);

            #region Module Außenraum
            // Only one of the two views is drawn, and the outer view takes precedence if both
            // flags were ever true.
            if (bool_Sichtbar_Aussenhülle == true)
            {
                //Panzerungslot für Bug
                Panzerungslots_Bug_Background.Draw(spriteBatch); 
                // The slot image changes from the empty modulslot to Panzerung entry 0 after a
                // build.
                spriteBatch.Draw(Modulslot_Pic_Panzerung_Bug, Modulslot_Rect_Panzerung_Bug, Color.White);

                //Panzerungsliste Bug anzeigen
                if (bool_Panzerungliste_Bug_Anzeige == true)
                {
                    // Draw iterates only up to int_Panzerung_Count. That field starts at 0 and
                    // nothing in this class changes it, so with its initial value no entry image
                    // is drawn here. Entries would be placed 30 pixels further down per index.
                    for (int a = 0; a < int_Panzerung_Count; a++)
                    {
                        spriteBatch.Draw(Modulliste_Bug_Pic_Panzerung[a], new Rectangle(50, 400 + (a * 30),
                            Modulliste_Bug_Pic_Panzerung[a].Width, Modulliste_Bug_Pic_Panzerung[a].Height), Color.White);
                    }
                }

                //Panzerungslot für Rumpf
                Panzerungslots_Rumpf_Background.Draw(spriteBatch); 
                spriteBatch.Draw(Modulslot_Pic_Panzerung_Rumpf, Modulslot_Rect_Panzerung_Rumpf, Color.White);

                //Panzerungsliste Rumpf anzeigen
                if (bool_Panzerungliste_Rumpf_Anzeige == true)
                {
                    for (int a = 0; a < int_Panzerung_Count; a++)
                    {
                        spriteBatch.Draw(Modulliste_Rumpf_Pic_Panzerung[a], new Rectangle(450, 600 + (a * 30),
                            Modulliste_Rumpf_Pic_Panzerung[a].Width, Modulliste_Rumpf_Pic_Panzerung[a].Height), Color.White);
                    }
                }

                //Panzerungslot für Heck
                Panzerungslots_Heck_Background.Draw(spriteBatch);
                spriteBatch.Draw(Modulslot_Pic_Panzerung_Heck, Modulslot_Rect_Panzerung_Heck, Color.White);

                //Panzerungsliste Heck anzeigen
                if (bool_Panzerungliste_Heck_Anzeige == true)
                {
                    for (int a = 0; a < int_Panzerung_Count; a++)
                    {
                        spriteBatch.Draw(Modulliste_Heck_Pic_Panzerung[a], new Rectangle(1050, 400 + (a * 30),
                            Modulliste_Heck_Pic_Panzerung[a].Width, Modulliste_Heck_Pic_Panzerung[a].Height), Color.White);
                    }
                }

            }
            #endregion

            //Module Innenraum
            else if (bool_Sichtbar_Innenhülle == true)
            {
                //Innenraum Frachtraum
                spriteBatch.Draw(pic_Frachtraum_ModulSlot, rect_Frachtraum_Modulslot, Color.White);

                //Innenraum Reaktor
                spriteBatch.Draw(modulSlot_leer, new Vector2((int)modulSlot_Reaktor_pos.X, modulSlot_Reaktor_pos.Y), Color.White);
                
                //Anzeige Modullisten Reaktor Slot Click
                if (ModulSlot_Click == true)
                {
                    // Lays the big reactor modules out three per row in 50-pixel cells, to the
                    // right of the slot. Each entry is cropped to its top-left 50×50 pixels.
                    int i = 0;
                    int max_x = 3;
                    foreach (var tex in reaktorB_modlist)
                    {
                        // Converts the running index to a grid cell. Index 4 gives column 1 and
                        // row 1, which is 50 pixels right and 50 pixels down from the first cell.
                        int x = i % max_x;
                        int y = i / max_x;
                        spriteBatch.Draw(tex, new Vector2((int)modulSlot_Reaktor_pos.X + modulSlot_Reaktor_rect.Width + 25 + (50 * x), (int)modulSlot_Reaktor_pos.Y + (50 * y)), new Rectangle(0, 0, 50, 50), Color.White);
                        i++;
                    }

                }
            }

            // The batch is ended before Window_Bau.Draw, which receives it with no Begin active.
            // The help text is drawn in a new batch after it, so the text appears on top of the
            // build window.
            spriteBatch.End();

            //Bauinterface draw
            if(bool_Anzeige_Baufenster == true)
            {
                Window_Bau.Draw(spriteBatch);
            }

            spriteBatch.Begin();

            //Helptext Zeichnung
            if (Visible_Helptext == true)
            {
                // The background is as wide as the measured string and 20 pixels high, 25 pixels
                // right of the cursor.
                spriteBatch.Draw(helptext, new Rectangle(helptext_X_pos, helptext_Y_pos, helptext_w, 20), Color.Gray);
                spriteBatch.DrawString(Data._Font10, helptext_actual, new Vector2(helptext_X_pos, helptext_Y_pos), Color.White);
            }

            spriteBatch.End();

            //Zeichne Maus
            maus.Draw(spriteBatch);
            
        }

        /// <summary>
        /// Measures the current help string with the same font Draw uses, so the background matches
        /// the text width.
        /// </summary>
        private void helptext_Dimension()
        {
            Vector2 helptext_dim = Data._Font10.MeasureString(helptext_actual);
            // Convert.ToInt16 rounds the measured float to the nearest whole number, so a width of
            // 83.6 becomes 84.
            helptext_w = Convert.ToInt16(helptext_dim.X);
        }

        /// <summary>
        /// Chooses the help text by hovering: Bug first, then Rumpf, then Heck, and the first match
        /// wins. Each test needs both the rectangle hit and a pixel that AlphaTest counts as
        /// opaque, so transparent corners of a sprite show nothing.
        /// </summary>
        public void helptext_text()
        {
            if (maus.MouseCursor_rect.Intersects(modul_bug_rect_actual) && 
                AlphaTest(modul_bug_actual, modul_bug_rect_actual, maus.MouseCursor_rect.X, maus.MouseCursor_rect.Y) == true)
            {
                Visible_Helptext = true;

                // The text is always the _001 entry of each section, whichever module is currently
                // shown.
                helptext_actual = Helptextressource.Bug_001;
            }
            else if (maus.MouseCursor_rect.Intersects(modul_rumpf_rect_actual) &&
                AlphaTest(modul_rumpf_actual, modul_rumpf_rect_actual, maus.MouseCursor_rect.X, maus.MouseCursor_rect.Y) == true)
            {
                Visible_Helptext = true;
                helptext_actual = Helptextressource.Rumpf_001;
            }
            else if (maus.MouseCursor_rect.Intersects(modul_heck_rect_actual) && 
                AlphaTest( modul_antrieb_actual, modul_heck_rect_actual, maus.MouseCursor_rect.X, maus.MouseCursor_rect.Y) == true)
            {
                Visible_Helptext = true;
                helptext_actual = Helptextressource.Heck_001;
            }
            else
            {
                Visible_Helptext = false;
            }

            // The position follows the cursor even while the help text is hidden, so it is correct
            // as soon as it appears.
            helptext_X_pos = maus.MouseCursor_rect.X + 25;
            helptext_Y_pos = maus.MouseCursor_rect.Y;
        }

        #region Modulmethoden

        /// <summary>
        /// Places the reactor slot 50 pixels right of and 100 pixels below the Antrieb module.
        /// antrieb_pos is from the previous frame, since Ship_Modul_Position runs later in Update.
        /// </summary>
        private void Modul_Innen_Reaktor()
        {
            // Copies the slot size from modulSlot_Empty_rect. That rectangle is also filled later
            // in Update, so on the first inner-view frame it can still be zero-sized.
            modulSlot_Reaktor_rect = modulSlot_Empty_rect;
            modulSlot_Reaktor_pos.X = 50 + (int)antrieb_pos.X;
            modulSlot_Reaktor_pos.Y = 100 + (int)antrieb_pos.Y;
            modulSlot_Reaktor_rect.X = (int)modulSlot_Reaktor_pos.X;
            modulSlot_Reaktor_rect.Y = (int)modulSlot_Reaktor_pos.Y;

            // The module hit box starts exactly where Draw puts the first grid cell, the slot
            // width plus 25 to its right, and is sized from mod_ReaktorBig_001.
            mod_Reaktor_rect.Width = mod_ReaktorBig_001.Width;
            mod_Reaktor_rect.Height = mod_ReaktorBig_001.Height;
            mod_Reaktor_rect.X = (int)modulSlot_Reaktor_pos.X + modulSlot_Reaktor_rect.Width + 25;
            mod_Reaktor_rect.Y = (int)modulSlot_Reaktor_pos.Y;

        }

        /// <summary>
        /// Places the Frachtraum slot inside the Rumpf module. With rumpf_pos.X at 540, a Rumpf
        /// width of 200 and a slot width of 64, X = 740 − 64 − 150 = 526, and Y is 125 below the
        /// Rumpf's top.
        /// </summary>
        private void Modul_Innen_Frachtraum()
        {
            //dimension Frachtraum in Rect "rect_Frachtraum_Modulslot"
            rect_Frachtraum_Modulslot.X = (int)((rumpf_pos.X + modul_rumpf_actual.Width) - (rect_Frachtraum_Modulslot.Width)) - 150;
            rect_Frachtraum_Modulslot.Y = (int)(rumpf_pos.Y) + 125;

            // Runs after helptext_text and helptext_Dimension in Update, and changes only the
            // string, not Visible_Helptext.
            if (maus.MouseCursor_rect.Intersects(rect_Frachtraum_Modulslot) == true)
            {
                helptext_actual = "Frachtraum";
            }
        }
        #endregion
    }
}
