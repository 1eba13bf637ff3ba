/*
 * Runs a turn-based fight between the player's ship and one enemy ship. LoadContent has to run
 * before the first Update or Draw, because it loads every texture, lays out the frames, icons and
 * bars from V2_Pos, fills the weapon table and charges int_EnrgKond. Each Update resizes the stat
 * bars from the public Max and Aktuell fields, keeps at most one weapon checkbox on, and finishes
 * the layout once on its first call. A fresh click on the round button recharges the capacitor,
 * applies the player's checked weapon to the enemy and then the fixed enemy gun to the player.
 * Draw shows the current state in one SpriteBatch pass, and the outcome is left in bool_Flucht,
 * bool_Gewonnen and bool_Verloren.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Space_Opera.Helper;

namespace Space_Opera.Game.Kampf
{
    /// <summary>
    /// Each ship's four stats are public Max and Aktuell float pairs, so the HitPoint methods, the
    /// two SchadenBerechnung methods and any outside code all share the same values. Every
    /// Rectangle and Vector2 here is a screen position in pixels, fixed in LoadContent or on the
    /// first Update.
    /// </summary>
    public class Kampfscreen
    {
        /// <summary>
        /// Top-left corner of PlayerShipFrame, from which nearly every other position is derived.
        /// Only LoadContent reads it, so it must be set before that call, and changing it later
        /// moves nothing on screen.
        /// </summary>
        public Vector2 V2_Pos = new Vector2();
        /// <summary>
        /// Each part list gets exactly one texture in LoadContent, and Draw only uses index 0. The
        /// three parts are drawn side by side at a third of their texture size.
        /// </summary>
        List<Texture2D> Player_Bug = new List<Texture2D>();
        List<Texture2D> Player_Rumpf = new List<Texture2D>();
        List<Texture2D> Player_Heck = new List<Texture2D>();

        /// <summary>
        /// Set in LoadContent. Rect_Player_Bug starts 2 px inside the ship frame's corner, and each
        /// following part starts at the previous part's right edge.
        /// </summary>
        private Rectangle Rect_Player_Bug = new Rectangle();
        private Rectangle Rect_Player_Rumpf = new Rectangle();
        private Rectangle Rect_Player_Heck = new Rectangle();

        Rahmen PlayerShipFrame = new Rahmen();

        /// <summary>
        /// For each stat, the Aktuell value over Max decides the width of the matching bar_aktuell
        /// rectangle. PlayerHitPoint_SchildStärke recomputes that width on every Update.
        /// </summary>
        public float player_Schild_Stärke_Max = 100;
        public float player_Schild_Stärke_Aktuell = 100;
        /// <summary>
        /// The three rectangles of a bar nest inside each other. rahmen is 100 px wide; background
        /// is inset 1 px on every side, so it is 98 px wide and 2 px shorter; aktuell shares
        /// background's X, Y and height, and only its width changes.
        /// </summary>
        private Rectangle rect_Player_Sch_Stärke_bar_rahmen = new Rectangle();
        private Rectangle rect_Player_Sch_Stärke_bar_background = new Rectangle();
        private Rectangle rect_Player_Sch_Stärke_bar_aktuell = new Rectangle();

        public float player_Schild_Struktur_Max = 50;
        public float player_Schild_Struktur_Aktuell = 50;
        private Rectangle rect_Player_Schild_Struktur_bar_rahmen = new Rectangle();
        private Rectangle rect_Player_Schild_Struktur_bar_background = new Rectangle();
        private Rectangle rect_Player_Schild_Struktur_bar_aktuell = new Rectangle();

        public float player_Panzerung_Max = 35;
        public float player_Panzerung_Aktuell = 35;
        private Rectangle rect_Player_Panzerung_bar_rahmen = new Rectangle();
        private Rectangle rect_Player_Panzerung_bar_background = new Rectangle();
        private Rectangle rect_Player_Panzerung_bar_aktuell = new Rectangle();

        public float player_Struktur_Max = 50;
        public float Player_Struktur_Aktuell = 50;
        private Rectangle rect_Player_Struktur_bar_rahmen = new Rectangle();
        private Rectangle rect_Player_Struktur_bar_background = new Rectangle();
        private Rectangle rect_Player_Struktur_bar_aktuell = new Rectangle();

        /// <summary>
        /// Symbol textures for the four stat rows. The two Schild textures are also reused as small
        /// icons in the weapon rows of Draw.
        /// </summary>
        private Texture2D pic_Player_SchildStärke;
        private Texture2D pic_Player_SchildStruktur;
        private Texture2D pic_Player_Panzerung;
        private Texture2D pic_Player_Struktur;
        private Texture2D pic_EnrgKond;

        /// <summary>
        /// Laid out in LoadContent as a two-by-two grid inside PlayerStatusFrame: Stärke and
        /// Panzerung on the left, SchildStruktur and Struktur right-aligned.
        /// </summary>
        private Rectangle Rect_Player_SchildStärke = new Rectangle();
        private Rectangle Rect_Player_SchildStruktur = new Rectangle();
        private Rectangle Rect_Player_Panzerung = new Rectangle();
        private Rectangle Rect_Player_Struktur = new Rectangle();

        /// <summary>
        /// Added to int_EnrgKond on every click of the round button, before the player's attack
        /// pays its cost from it.
        /// </summary>
        private int int_EnrgKond_Aufladung = 5;
        /// <summary>
        /// Capacitor charge, set to 50 by EnrgKon_Refill at load. SchadenBerechnung_an_Enemy pays
        /// weapon costs from it only when the cost fits, so that method never takes it below zero.
        /// </summary>
        private int int_EnrgKond;
        /// <summary>
        /// Capacitor icon position in the ship frame's bottom-left corner. The ammunition icon and
        /// the capacitor text are placed relative to it.
        /// </summary>
        private Rectangle rect_EnrgKond = new Rectangle();

        /// <summary>
        /// Its X, Y and width come from PlayerShipFrame in LoadContent. Its height is only set in
        /// Player_Abmessung on the first Update.
        /// </summary>
        Rahmen PlayerStatusFrame = new Rahmen();

        private Texture2D symb_pic_Bordwaffen;
        private Rectangle symb_rect_Bordwaffen = new Rectangle();

        private Texture2D symb_pic_Raketen;
        private Rectangle symb_rect_Raketen = new Rectangle();

        private Texture2D symb_pic_Munition;
        private Rectangle symb_rect_Munition = new Rectangle();

        /// <summary>
        /// LoadContent adds exactly two boxes. Box a selects weapon a + 1 in PlayerWaffenschaden,
        /// and Update, Player_Abmessung and Draw index [0] and [1] directly, so at least two must
        /// exist.
        /// </summary>
        List<Checkbox> List_CheckboxWaffen = new List<Checkbox>();

        /// <summary>
        /// Each fired weapon costs one unit, whichever weapon it is. A weapon only fires while at
        /// least one unit is left.
        /// </summary>
        public int int_Munition = 30;

        /// <summary>
        /// Placed below PlayerStatusFrame by Player_Abmessung, which also sets its height from the
        /// checkbox count.
        /// </summary>
        Rahmen PlayerBefehleFrame = new Rahmen();


        /// <summary>
        /// Only Enemy_Rumpf receives a texture. It is drawn at full size, centred in
        /// EnemyShipFrame.
        /// </summary>
        List<Texture2D> Enemy_Bug = new List<Texture2D>();
        List<Texture2D> Enemy_Rumpf = new List<Texture2D>();
        List<Texture2D> Enemy_Heck = new List<Texture2D>();

        /// <summary>
        /// Damage the player's attack deals this round, copied from PlayerWaffenschaden and applied
        /// to the enemy's stats. SchadenBerechnung_an_Enemy resets both values to 0 at the start of
        /// every call, so a round with no paid weapon deals nothing.
        /// </summary>
        private int Schaden_Stärke_Player = 0;
        private int Schaden_Struktur_Player = 0;
        /// <summary>
        /// Once true, SchadenBerechnung_an_Player stops touching the Schild values and hits
        /// Panzerung and Struktur directly. Nothing in this class sets it back to false.
        /// </summary>
        private bool bool_Player_Schild_Down = false;

        /// <summary>
        /// Only width and height come from the texture at first. The position is set near the end
        /// of LoadContent, after EnemyShipFrame is placed.
        /// </summary>
        private Rectangle Rect_Enemy_Rumpf = new Rectangle();

        /// <summary>
        /// Fixed damage of the enemy gun for every round. The Stärke value is checked against the
        /// player's Schild_Stärke, Panzerung and Struktur, and the Struktur value against
        /// Schild_Struktur.
        /// </summary>
        private int Enemy_Bordgeschütz_Stärke = 25;
        private int Enemy_Bordgeschütz_Struktur = 25;

        /// <summary>
        /// Both enemy frames line up with the player's frames: same Y values, 20 px to the right.
        /// </summary>
        Rahmen EnemyShipFrame = new Rahmen();
        Rahmen EnemyStatusFrame = new Rahmen();

        /// <summary>
        /// Does for the enemy what bool_Player_Schild_Down does for the player. Public, so other
        /// code can read whether the enemy's Schild is down.
        /// </summary>
        public bool bool_Enemy_Schild_Down = false;
        private Texture2D pic_Enemy_SchildStärke;
        private Texture2D pic_Enemy_SchildStruktur;
        private Texture2D pic_Enemy_Panzerung;
        private Texture2D pic_Enemy_Struktur;

        private Rectangle Rect_Enemy_SchildStärke = new Rectangle();
        private Rectangle Rect_Enemy_SchildStruktur = new Rectangle();
        private Rectangle Rect_Enemy_Panzerung = new Rectangle();
        private Rectangle Rect_Enemy_Struktur = new Rectangle();

        /// <summary>
        /// Enemy start values match the player's start values (100, 50, 35, 50), so both bar sets
        /// are scaled the same way.
        /// </summary>
        public float Enemy_Schild_Stärke_Max = 100;
        public float Enemy_Schild_Stärke_Aktuell = 100;
        private Rectangle rect_Enemy_Sch_Stärke_bar_rahmen = new Rectangle();
        private Rectangle rect_Enemy_Sch_Stärke_bar_background = new Rectangle();
        private Rectangle rect_Enemy_Sch_Stärke_bar_aktuell = new Rectangle();

        public float Enemy_Schild_Struktur_Max = 50;
        public float Enemy_Schild_Struktur_Aktuell = 50;
        private Rectangle rect_Enemy_Schild_Struktur_bar_rahmen = new Rectangle();
        private Rectangle rect_Enemy_Schild_Struktur_bar_background = new Rectangle();
        private Rectangle rect_Enemy_Schild_Struktur_bar_aktuell = new Rectangle();

        public float Enemy_Panzerung_Max = 35;
        public float Enemy_Panzerung_Aktuell = 35;
        private Rectangle rect_Enemy_Panzerung_bar_rahmen = new Rectangle();
        private Rectangle rect_Enemy_Panzerung_bar_background = new Rectangle();
        private Rectangle rect_Enemy_Panzerung_bar_aktuell = new Rectangle();

        public float Enemy_Struktur_Max = 50;
        public float Enemy_Struktur_Aktuell = 50;
        private Rectangle rect_Enemy_Struktur_bar_rahmen = new Rectangle();
        private Rectangle rect_Enemy_Struktur_bar_background = new Rectangle();
        private Rectangle rect_Enemy_Struktur_bar_aktuell = new Rectangle();

        /// <summary>
        /// LoadContent loads them and sets their captions. Their rect_Button_Pos is placed on the
        /// first Update, and the click tests in Update read it.
        /// </summary>
        FontDim08 RundenEndeButton = new FontDim08();
        FontDim08 FluchtButton = new FontDim08();

        /// <summary>
        /// Weapon labels, drawn at Vect2_Angriff_1 and Vect2_Angriff_2. Player_Abmessung sets those
        /// positions next to the weapon icons.
        /// </summary>
        string Angriff_1 = "Bordgeschütze";
        private Vector2 Vect2_Angriff_1 = new Vector2();

        string Angriff_2 = "Raktensperrfeuer";
        private Vector2 Vect2_Angriff_2 = new Vector2();

        /// <summary>
        /// Supplies MouseCursor_rect, which the click tests intersect with the button rectangles.
        /// The button state itself comes from Mouse.GetState.
        /// </summary>
        Maus maus = new Maus();

        /// <summary>
        /// False until the first Update runs the one-time layout: Player_Abmessung, the enemy
        /// status frame height and the button positions.
        /// </summary>
        private bool bool_Abmessung = false;

        /// <summary>
        /// Set by a fresh click on FluchtButton. Nothing in this class clears it.
        /// </summary>
        public bool bool_Flucht = false;

        /// <summary>
        /// Set only in the final Struktur branch of SchadenBerechnung_an_Enemy.
        /// </summary>
        public bool bool_Gewonnen = false;

        /// <summary>
        /// Set only in the final Struktur branch of SchadenBerechnung_an_Player.
        /// </summary>
        public bool bool_Verloren = false;

        public Kampfscreen()
        {
        }

        public void Initial()
        {
            
        }
        
        /// <summary>
        /// Loads all textures and fixes most positions in one pass. The order of the steps matters,
        /// because each rectangle is computed from rectangles set just before it.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            // The cursor needs its content before Update can read MouseCursor_rect.
            this.maus.LoadContent(content);
            
            // Both checkboxes must exist before the loop further down loads their content, and
            // before Player_Abmessung reads their Rect_Checkbox.
            this.List_CheckboxWaffen.Add(new Checkbox());
            this.List_CheckboxWaffen.Add(new Checkbox());

            // Player-Frame ShipAssembling.
            this.PlayerShipFrame.LoadContent(content);
            // Loaded here, but positioned later: the status frame below, the command frame in
            // Player_Abmessung.
            this.PlayerStatusFrame.LoadContent(content);
            this.PlayerBefehleFrame.LoadContent(content);

            // A 300 by 100 frame at V2_Pos. All later player positions chain off this rectangle.
            this.PlayerShipFrame.Window_Size.X = (int)this.V2_Pos.X;
            this.PlayerShipFrame.Window_Size.Y = (int)this.V2_Pos.Y;
            this.PlayerShipFrame.Window_Size.Width = 300;
            this.PlayerShipFrame.Window_Size.Height = 100;

            this.Player_Bug.Add(content.Load<Texture2D>("content\\module\\bug\\bug_001"));
            // Integer division shrinks each part to a third of its texture. For example, a 90 by
            // 60 texture becomes a 30 by 20 rectangle.
            this.Rect_Player_Bug.Width =  this.Player_Bug[0].Width / 3;
            this.Rect_Player_Bug.Height = this.Player_Bug[0].Height / 3;
            this.Rect_Player_Bug.X = this.PlayerShipFrame.Window_Size.X + 2;
            this.Rect_Player_Bug.Y = this.PlayerShipFrame.Window_Size.Y + 2;

            this.Player_Rumpf.Add(content.Load<Texture2D>("content\\module\\rumpf\\rumpf_001"));
            this.Rect_Player_Rumpf.Width = this.Player_Rumpf[0].Width / 3;
            this.Rect_Player_Rumpf.Height = this.Player_Rumpf[0].Height / 3;
            // Each part starts where the previous one ends, so the three parts form one unbroken
            // row.
            this.Rect_Player_Rumpf.X = this.Rect_Player_Bug.X + this.Rect_Player_Bug.Width;
            this.Rect_Player_Rumpf.Y = this.Rect_Player_Bug.Y;

            this.Player_Heck.Add(content.Load<Texture2D>("content\\module\\antrieb\\antrieb_001"));
            this.Rect_Player_Heck.Width = this.Player_Heck[0].Width / 3;
            this.Rect_Player_Heck.Height = this.Player_Heck[0].Height / 3;
            this.Rect_Player_Heck.X = this.Rect_Player_Rumpf.X + this.Rect_Player_Rumpf.Width;
            this.Rect_Player_Heck.Y = this.Rect_Player_Rumpf.Y;

            // Player-Frame ShipStatus
            this.PlayerStatusFrame.Window_Size.X = this.PlayerShipFrame.Window_Size.X;
            // Placed 10 px below the ship frame, with the same X and width. Its height is still
            // unset here and is filled in by Player_Abmessung.
            this.PlayerStatusFrame.Window_Size.Y = this.PlayerShipFrame.Window_Size.Bottom + 10;
            this.PlayerStatusFrame.Window_Size.Width = this.PlayerShipFrame.Window_Size.Width;

            this.pic_Player_SchildStärke = content.Load<Texture2D>("content\\module\\schild\\schildstärke_symbol");
            this.pic_Player_SchildStruktur = content.Load<Texture2D>("content\\module\\schild\\schildstruktur_symbol");
            this.pic_Player_Panzerung = content.Load<Texture2D>("content\\module\\panzerung\\panzerung_symbol");
            this.pic_Player_Struktur = content.Load<Texture2D>("content\\module\\struktur\\struktur_symbol");
            this.symb_pic_Bordwaffen = content.Load<Texture2D>("content\\gui\\Kampf\\Borgeschütz");
            this.symb_pic_Raketen = content.Load<Texture2D>("content\\gui\\Kampf\\Raketen");
            this.pic_EnrgKond = content.Load<Texture2D>("content\\gui\\Kampf\\WaffenKondensator");
            // The capacitor icon sits 5 px in from the left and 5 px up from the bottom of the
            // ship frame. With the frame at Y 0, height 100 and a 20 px icon, Y = 100 - (20 + 5) =
            // 75.
            this.rect_EnrgKond.Width = this.pic_EnrgKond.Width;
            this.rect_EnrgKond.Height = this.pic_EnrgKond.Height;
            this.rect_EnrgKond.X = this.PlayerShipFrame.Window_Size.X + 5;
            this.rect_EnrgKond.Y = (this.PlayerShipFrame.Window_Size.Bottom) - (this.rect_EnrgKond.Height + 5);

            this.symb_pic_Munition = content.Load<Texture2D>("content\\gui\\Kampf\\Munition");
            this.symb_rect_Munition.Width = this.symb_pic_Munition.Width;
            this.symb_rect_Munition.Height = this.symb_pic_Munition.Height;
            // The ammunition icon shares the capacitor's row, 100 px further right.
            this.symb_rect_Munition.X = this.rect_EnrgKond.X + 100;
            this.symb_rect_Munition.Y = this.rect_EnrgKond.Y;

            this.Rect_Player_SchildStärke.Width = this.pic_Player_SchildStärke.Width;
            this.Rect_Player_SchildStärke.Height = this.pic_Player_SchildStärke.Height;
            // The Stärke icon sits 10 px in from the status frame's top-left corner.
            this.Rect_Player_SchildStärke.X = this.PlayerStatusFrame.Window_Size.X + 10;
            this.Rect_Player_SchildStärke.Y = this.PlayerStatusFrame.Window_Size.Y + 10;

            this.Rect_Player_SchildStruktur.Width = this.pic_Player_SchildStruktur.Width;
            this.Rect_Player_SchildStruktur.Height = this.pic_Player_SchildStruktur.Height;
            // Right-aligned 10 px from the frame's right edge. With the frame at X 0, width 300
            // and a 20 px icon, X = 300 - 30 = 270.
            this.Rect_Player_SchildStruktur.X = this.PlayerStatusFrame.Window_Size.X + this.PlayerStatusFrame.Window_Size.Width - (10 + this.pic_Player_SchildStruktur.Width);
            this.Rect_Player_SchildStruktur.Y = this.PlayerStatusFrame.Window_Size.Y + 10;

            this.Rect_Player_Panzerung.Width = this.pic_Player_Panzerung.Width;
            this.Rect_Player_Panzerung.Height = this.pic_Player_Panzerung.Height;
            this.Rect_Player_Panzerung.X = this.Rect_Player_SchildStärke.X;
            // The second icon row starts 10 px below the first row's bottom edge.
            this.Rect_Player_Panzerung.Y = this.Rect_Player_SchildStärke.Bottom + 10;

            this.Rect_Player_Struktur.Width = this.pic_Player_Struktur.Width;
            this.Rect_Player_Struktur.Height = this.pic_Player_Struktur.Height;
            this.Rect_Player_Struktur.X = this.Rect_Player_SchildStruktur.X;
            this.Rect_Player_Struktur.Y = this.Rect_Player_SchildStruktur.Bottom + 10;

            // Player-ShipStatus ProgressBar
            this.rect_Player_Sch_Stärke_bar_rahmen.X = 676;
            // Y and height follow the icon, 1 px inside its top and bottom. X, set just above, is
            // the fixed pixel value 676 rather than an offset from the icon.
            this.rect_Player_Sch_Stärke_bar_rahmen.Y = this.Rect_Player_SchildStärke.Y + 1;
            this.rect_Player_Sch_Stärke_bar_rahmen.Width = 100;
            this.rect_Player_Sch_Stärke_bar_rahmen.Height = this.Rect_Player_SchildStärke.Height - 2;

            // The background is inset 1 px inside the frame on every side, so the 100 px frame
            // leaves 98 px of bar.
            this.rect_Player_Sch_Stärke_bar_background.X = this.rect_Player_Sch_Stärke_bar_rahmen.X + 1;
            this.rect_Player_Sch_Stärke_bar_background.Y = this.rect_Player_Sch_Stärke_bar_rahmen.Y + 1;
            this.rect_Player_Sch_Stärke_bar_background.Width = this.rect_Player_Sch_Stärke_bar_rahmen.Width - 2;
            this.rect_Player_Sch_Stärke_bar_background.Height = this.rect_Player_Sch_Stärke_bar_rahmen.Height - 2;

            // Width is not set here. PlayerHitPoint_SchildStärke sets it on every Update from the
            // current value.
            this.rect_Player_Sch_Stärke_bar_aktuell.X = this.rect_Player_Sch_Stärke_bar_background.X;
            this.rect_Player_Sch_Stärke_bar_aktuell.Y = this.rect_Player_Sch_Stärke_bar_background.Y;
            this.rect_Player_Sch_Stärke_bar_aktuell.Height = this.rect_Player_Sch_Stärke_bar_background.Height;

            // Bars for the right-hand icons sit to their left: X = icon X - 110, so the 100 px
            // frame ends 10 px before the icon.
            this.rect_Player_Schild_Struktur_bar_rahmen.X = this.Rect_Player_SchildStruktur.X - 110;
            this.rect_Player_Schild_Struktur_bar_rahmen.Y = this.Rect_Player_SchildStruktur.Y + 1;
            this.rect_Player_Schild_Struktur_bar_rahmen.Width = 100;
            this.rect_Player_Schild_Struktur_bar_rahmen.Height = this.Rect_Player_SchildStruktur.Height - 2;

            this.rect_Player_Schild_Struktur_bar_background.X = this.rect_Player_Schild_Struktur_bar_rahmen.X + 1;
            this.rect_Player_Schild_Struktur_bar_background.Y = this.rect_Player_Schild_Struktur_bar_rahmen.Y + 1;
            this.rect_Player_Schild_Struktur_bar_background.Width = this.rect_Player_Schild_Struktur_bar_rahmen.Width - 2;
            this.rect_Player_Schild_Struktur_bar_background.Height = this.rect_Player_Schild_Struktur_bar_rahmen.Height - 2;

            this.rect_Player_Schild_Struktur_bar_aktuell.X = this.rect_Player_Schild_Struktur_bar_background.X;
            this.rect_Player_Schild_Struktur_bar_aktuell.Y = this.rect_Player_Schild_Struktur_bar_background.Y;
            this.rect_Player_Schild_Struktur_bar_aktuell.Height = this.rect_Player_Schild_Struktur_bar_background.Height;

            // Bars for the left-hand icons start 10 px past the icon's right edge.
            this.rect_Player_Panzerung_bar_rahmen.X = this.Rect_Player_Panzerung.Right + 10;
            this.rect_Player_Panzerung_bar_rahmen.Y = this.Rect_Player_Panzerung.Y + 1;
            this.rect_Player_Panzerung_bar_rahmen.Width = 100;
            this.rect_Player_Panzerung_bar_rahmen.Height = this.Rect_Player_Panzerung.Height - 2;

            this.rect_Player_Panzerung_bar_background.X = this.rect_Player_Panzerung_bar_rahmen.X + 1;
            this.rect_Player_Panzerung_bar_background.Y = this.rect_Player_Panzerung_bar_rahmen.Y + 1;
            this.rect_Player_Panzerung_bar_background.Width = this.rect_Player_Panzerung_bar_rahmen.Width - 2;
            this.rect_Player_Panzerung_bar_background.Height = this.rect_Player_Panzerung_bar_rahmen.Height - 2;

            this.rect_Player_Panzerung_bar_aktuell.X = this.rect_Player_Panzerung_bar_background.X;
            this.rect_Player_Panzerung_bar_aktuell.Y = this.rect_Player_Panzerung_bar_background.Y;
            this.rect_Player_Panzerung_bar_aktuell.Height = this.rect_Player_Panzerung_bar_background.Height;

            this.rect_Player_Struktur_bar_rahmen.X = this.Rect_Player_Struktur.X - 110;
            this.rect_Player_Struktur_bar_rahmen.Y = this.Rect_Player_Struktur.Y + 1;
            this.rect_Player_Struktur_bar_rahmen.Width = 100;
            this.rect_Player_Struktur_bar_rahmen.Height = this.Rect_Player_Struktur.Height - 2;

            this.rect_Player_Struktur_bar_background.X = this.rect_Player_Struktur_bar_rahmen.X + 1;
            this.rect_Player_Struktur_bar_background.Y = this.rect_Player_Struktur_bar_rahmen.Y + 1;
            this.rect_Player_Struktur_bar_background.Width = this.rect_Player_Struktur_bar_rahmen.Width - 2;
            this.rect_Player_Struktur_bar_background.Height = this.rect_Player_Struktur_bar_rahmen.Height - 2;

            this.rect_Player_Struktur_bar_aktuell.X = this.rect_Player_Struktur_bar_background.X;
            this.rect_Player_Struktur_bar_aktuell.Y = this.rect_Player_Struktur_bar_background.Y;
            this.rect_Player_Struktur_bar_aktuell.Height = this.rect_Player_Struktur_bar_background.Height;

            for( int a = 0; a < this.List_CheckboxWaffen.Count; a++)
            {
                // Each checkbox loads its own content here, which Player_Abmessung relies on for
                // Rect_Checkbox.Height.
                this.List_CheckboxWaffen[a].LoadContent(content);
            }

            // Enemy-Frame ShipAssembling

            this.EnemyShipFrame.LoadContent(content);
            // The enemy ship frame sits 20 px right of the player's, on the same row, with the
            // same 300 by 100 size.
            this.EnemyShipFrame.Window_Size.X = PlayerShipFrame.Window_Size.Right + 20;
            this.EnemyShipFrame.Window_Size.Y = PlayerShipFrame.Window_Size.Y;
            this.EnemyShipFrame.Window_Size.Width = 300;
            this.EnemyShipFrame.Window_Size.Height = 100;

            //Enemy-Frame ShipStatus

            
            this.EnemyStatusFrame.LoadContent(content);
            // Lined up under the enemy ship frame, at the player status frame's Y. The height
            // copied here is replaced on the first Update by the value computed from the enemy
            // icons.
            this.EnemyStatusFrame.Window_Size.X = EnemyShipFrame.Window_Size.X;
            this.EnemyStatusFrame.Window_Size.Y = PlayerStatusFrame.Window_Size.Y;
            this.EnemyStatusFrame.Window_Size.Width = 300;
            this.EnemyStatusFrame.Window_Size.Height = PlayerStatusFrame.Window_Size.Height;

            this.pic_Enemy_SchildStärke = content.Load<Texture2D>("content\\module\\schild\\schildstärke_symbol");
            this.pic_Enemy_SchildStruktur = content.Load<Texture2D>("content\\module\\schild\\schildstruktur_symbol");
            this.pic_Enemy_Panzerung = content.Load<Texture2D>("content\\module\\panzerung\\panzerung_symbol");
            this.pic_Enemy_Struktur = content.Load<Texture2D>("content\\module\\struktur\\struktur_symbol");

            // A single hull texture stands for the whole enemy ship, kept at full texture size.
            this.Enemy_Rumpf.Add(content.Load<Texture2D>("content\\enemey\\Terraner Drohne"));
            this.Rect_Enemy_Rumpf.Width = this.Enemy_Rumpf[0].Width;
            this.Rect_Enemy_Rumpf.Height = this.Enemy_Rumpf[0].Height;

            this.Rect_Enemy_SchildStärke.Width = this.pic_Enemy_SchildStärke.Width;
            this.Rect_Enemy_SchildStärke.Height = this.pic_Enemy_SchildStärke.Height;
            // The enemy icon grid uses the same 10 px margins and right-alignment rules as the
            // player grid.
            this.Rect_Enemy_SchildStärke.X = this.EnemyStatusFrame.Window_Size.X + 10;
            this.Rect_Enemy_SchildStärke.Y = this.EnemyStatusFrame.Window_Size.Y + 10;

            this.Rect_Enemy_SchildStruktur.Width = this.pic_Enemy_SchildStruktur.Width;
            this.Rect_Enemy_SchildStruktur.Height = this.pic_Enemy_SchildStruktur.Height;
            this.Rect_Enemy_SchildStruktur.X = this.EnemyStatusFrame.Window_Size.X + this.EnemyStatusFrame.Window_Size.Width - (10 + this.pic_Enemy_SchildStruktur.Width);
            this.Rect_Enemy_SchildStruktur.Y = this.EnemyStatusFrame.Window_Size.Y + 10;

            this.Rect_Enemy_Panzerung.Width = this.pic_Enemy_Panzerung.Width;
            this.Rect_Enemy_Panzerung.Height = this.pic_Enemy_Panzerung.Height;
            this.Rect_Enemy_Panzerung.X = this.Rect_Enemy_SchildStärke.X;
            this.Rect_Enemy_Panzerung.Y = this.Rect_Enemy_SchildStärke.Bottom + 10;

            this.Rect_Enemy_Struktur.Width = this.pic_Enemy_Struktur.Width;
            this.Rect_Enemy_Struktur.Height = this.pic_Enemy_Struktur.Height;
            this.Rect_Enemy_Struktur.X = this.Rect_Enemy_SchildStruktur.X;
            this.Rect_Enemy_Struktur.Y = this.Rect_Enemy_SchildStruktur.Bottom + 10;

            // Enemy-ShipStatus ProgressBar
            this.rect_Enemy_Sch_Stärke_bar_rahmen.X = this.Rect_Enemy_SchildStärke.Right + 10;
            // Unlike the player's Schild_Stärke bar, this one is positioned 10 px right of its
            // icon.
            this.rect_Enemy_Sch_Stärke_bar_rahmen.Y = this.Rect_Enemy_SchildStärke.Y + 1;
            this.rect_Enemy_Sch_Stärke_bar_rahmen.Width = 100;
            this.rect_Enemy_Sch_Stärke_bar_rahmen.Height = this.Rect_Enemy_SchildStärke.Height - 2;

            this.rect_Enemy_Sch_Stärke_bar_background.X = this.rect_Enemy_Sch_Stärke_bar_rahmen.X + 1;
            this.rect_Enemy_Sch_Stärke_bar_background.Y = this.rect_Enemy_Sch_Stärke_bar_rahmen.Y + 1;
            this.rect_Enemy_Sch_Stärke_bar_background.Width = this.rect_Enemy_Sch_Stärke_bar_rahmen.Width - 2;
            this.rect_Enemy_Sch_Stärke_bar_background.Height = this.rect_Enemy_Sch_Stärke_bar_rahmen.Height - 2;

            this.rect_Enemy_Sch_Stärke_bar_aktuell.X = this.rect_Enemy_Sch_Stärke_bar_background.X;
            this.rect_Enemy_Sch_Stärke_bar_aktuell.Y = this.rect_Enemy_Sch_Stärke_bar_background.Y;
            this.rect_Enemy_Sch_Stärke_bar_aktuell.Height = this.rect_Enemy_Sch_Stärke_bar_background.Height;

            this.rect_Enemy_Schild_Struktur_bar_rahmen.X = this.Rect_Enemy_SchildStruktur.X - 110;
            this.rect_Enemy_Schild_Struktur_bar_rahmen.Y = this.Rect_Enemy_SchildStruktur.Y + 1;
            this.rect_Enemy_Schild_Struktur_bar_rahmen.Width = 100;
            this.rect_Enemy_Schild_Struktur_bar_rahmen.Height = this.Rect_Enemy_SchildStruktur.Height - 2;

            this.rect_Enemy_Schild_Struktur_bar_background.X = this.rect_Enemy_Schild_Struktur_bar_rahmen.X + 1;
            this.rect_Enemy_Schild_Struktur_bar_background.Y = this.rect_Enemy_Schild_Struktur_bar_rahmen.Y + 1;
            this.rect_Enemy_Schild_Struktur_bar_background.Width = this.rect_Enemy_Schild_Struktur_bar_rahmen.Width - 2;
            this.rect_Enemy_Schild_Struktur_bar_background.Height = this.rect_Enemy_Schild_Struktur_bar_rahmen.Height - 2;

            this.rect_Enemy_Schild_Struktur_bar_aktuell.X = this.rect_Enemy_Schild_Struktur_bar_background.X;
            this.rect_Enemy_Schild_Struktur_bar_aktuell.Y = this.rect_Enemy_Schild_Struktur_bar_background.Y;
            this.rect_Enemy_Schild_Struktur_bar_aktuell.Height = this.rect_Enemy_Schild_Struktur_bar_background.Height;

            this.rect_Enemy_Panzerung_bar_rahmen.X = this.Rect_Enemy_Panzerung.Right + 10;
            this.rect_Enemy_Panzerung_bar_rahmen.Y = this.Rect_Enemy_Panzerung.Y + 1;
            this.rect_Enemy_Panzerung_bar_rahmen.Width = 100;
            this.rect_Enemy_Panzerung_bar_rahmen.Height = this.Rect_Enemy_Panzerung.Height - 2;

            this.rect_Enemy_Panzerung_bar_background.X = this.rect_Enemy_Panzerung_bar_rahmen.X + 1;
            this.rect_Enemy_Panzerung_bar_background.Y = this.rect_Enemy_Panzerung_bar_rahmen.Y + 1;
            this.rect_Enemy_Panzerung_bar_background.Width = this.rect_Enemy_Panzerung_bar_rahmen.Width - 2;
            this.rect_Enemy_Panzerung_bar_background.Height = this.rect_Enemy_Panzerung_bar_rahmen.Height - 2;

            this.rect_Enemy_Panzerung_bar_aktuell.X = this.rect_Enemy_Panzerung_bar_background.X;
            this.rect_Enemy_Panzerung_bar_aktuell.Y = this.rect_Enemy_Panzerung_bar_background.Y;
            this.rect_Enemy_Panzerung_bar_aktuell.Height = this.rect_Enemy_Panzerung_bar_background.Height;

            this.rect_Enemy_Struktur_bar_rahmen.X = this.Rect_Enemy_Struktur.X - 110;
            this.rect_Enemy_Struktur_bar_rahmen.Y = this.Rect_Enemy_Struktur.Y + 1;
            this.rect_Enemy_Struktur_bar_rahmen.Width = 100;
            this.rect_Enemy_Struktur_bar_rahmen.Height = this.Rect_Enemy_Struktur.Height - 2;

            this.rect_Enemy_Struktur_bar_background.X = this.rect_Enemy_Struktur_bar_rahmen.X + 1;
            this.rect_Enemy_Struktur_bar_background.Y = this.rect_Enemy_Struktur_bar_rahmen.Y + 1;
            this.rect_Enemy_Struktur_bar_background.Width = this.rect_Enemy_Struktur_bar_rahmen.Width - 2;
            this.rect_Enemy_Struktur_bar_background.Height = this.rect_Enemy_Struktur_bar_rahmen.Height - 2;

            this.rect_Enemy_Struktur_bar_aktuell.X = this.rect_Enemy_Struktur_bar_background.X;
            this.rect_Enemy_Struktur_bar_aktuell.Y = this.rect_Enemy_Struktur_bar_background.Y;
            this.rect_Enemy_Struktur_bar_aktuell.Height = this.rect_Enemy_Struktur_bar_background.Height;

            // Caption and content are set now. The button positions wait for the first Update,
            // because they depend on PlayerBefehleFrame.
            this.RundenEndeButton.LoadContent(content);
            this.RundenEndeButton.string_Button = "Runde beenden";

            this.FluchtButton.LoadContent(content);
            this.FluchtButton.string_Button = "!! RÜCKZUG !!";

            // Enemy-Ship

            this.Rect_Enemy_Rumpf.X = this.EnemyShipFrame.Window_Size.X + (this.EnemyShipFrame.Window_Size.Width / 2) - (this.Rect_Enemy_Rumpf.Width / 2);
            // Centres the hull in the enemy ship frame. For example, an 80 by 40 hull in a frame
            // at X 320, Y 0 gives X = 320 + 150 - 40 = 430 and Y = 0 + 50 - 20 = 30.
            this.Rect_Enemy_Rumpf.Y = this.EnemyShipFrame.Window_Size.Y + (this.EnemyShipFrame.Window_Size.Height / 2) - (this.Rect_Enemy_Rumpf.Height / 2);

            // Waffenschädensberechnung Player x Enemy
            this.PlayerWaffenschaden = new float[3, 3, 3, 3];

            //Player Initial 0
            this.PlayerWaffenschaden[ 0, 0, 0, 0] = 0; //Standart Angriff 0
            // The first index is the weapon: 0 for none, 1 and 2 for checkbox 0 and 1. Repeating
            // the weapon number in the second, third or fourth index picks Schild_Stärke damage,
            // Schild_Struktur damage or capacitor cost. Every other cell of the 3x3x3x3 array
            // stays 0.
            this.PlayerWaffenschaden[ 0, 1, 0, 0] = 0; //Stärke Schild 0
            this.PlayerWaffenschaden[ 0, 0, 1, 0] = 0; //Struktur Schild 0 
            this.PlayerWaffenschaden[ 0, 0, 0, 1] = 0; //Waffenkondensataufwand 0 

            // Player Bordgeschütz 1
            this.PlayerWaffenschaden[1, 0, 0, 0] = 1; //Standart Angriff X
            // Weapon 1, Bordgeschütze: 15 Schild_Stärke damage, 75 Schild_Struktur damage, and a
            // cost of 3 capacitor charge per round.
            this.PlayerWaffenschaden[ 1, 1, 0, 0] = 15; //Stärke Schild 15
            this.PlayerWaffenschaden[ 1, 0, 1, 0] = 75; //Struktur Schild 75
            this.PlayerWaffenschaden[ 1, 0, 0, 1] = 3; //Waffenkondensataufwand 3 pro Angriff

            //Player Rakten 2
            this.PlayerWaffenschaden[ 2, 0, 0, 0] = 2; //Standart Angriff X
            // Weapon 2 repeats index 2 in the selector slots: [2,2,0,0] is 75 Stärke damage,
            // [2,0,2,0] is 15 Struktur damage, [2,0,0,2] is a cost of 10.
            // SchadenBerechnung_an_Enemy and Draw read exactly these cells.
            this.PlayerWaffenschaden[ 2, 2, 0, 0] = 75; //Stärke Schild 75
            this.PlayerWaffenschaden[ 2, 0, 2, 0] = 15; //Struktur Schild 15
            this.PlayerWaffenschaden[ 2, 0, 0, 2] = 10; //Waffenkondensataufwand 10 pro Angriff
            
            // EnerigKondensator Initial setzen.
            int_EnrgKond = this.EnrgKon_Refill();
        }


        /// <summary>
        /// Mouse state from the previous Update, used to detect the frame on which the left button
        /// goes down. On the first frame it holds the default state, with the left button released.
        /// </summary>
        MouseState mStateOld;
        /// <summary>
        /// The steps run in a fixed order: input, frame updates, bar widths, buttons, checkboxes
        /// with exclusivity, one-time layout, enemy frames, then the click actions.
        /// </summary>
        public void Update(GameTime gametime)
        {
            this.maus.update(gametime);
            // One snapshot feeds both click tests and is stored as mStateOld at the end.
            var mState = Mouse.GetState();

            this.PlayerShipFrame.Update(gametime);
            this.PlayerStatusFrame.Update(gametime);
            this.PlayerBefehleFrame.Update(gametime);

            // The bars are recomputed every frame from the Aktuell values, so damage or outside
            // changes show by the next Draw.
            this.PlayerHitPoint_SchildStärke();
            this.PlayerHitPoint_SchildStruktur();
            this.PlayerHitPoint_Panzerung();
            this.PlayerHitPoint_Struktur();

            this.EnemyHitPoint_SchildStärke();
            this.EnemyHitPoint_SchildStruktur();
            this.EnemyHitPoint_Panzerung();
            this.EnemyHitPoint_Struktur();

            this.RundenEndeButton.Update(gametime);
            this.FluchtButton.Update(gametime);
            this.PlayerBefehleFrame.Update(gametime);

            // Box 1's state before this frame's checkbox updates tells which box has just been
            // turned on.
            bool bool_Waffe2_vorher = this.List_CheckboxWaffen[1].Bool_Checkbox;
            for (int a = 0; a < this.List_CheckboxWaffen.Count; a++)
            {
                this.List_CheckboxWaffen[a].Update(gametime);
            }
            // die eben angeklickte Waffe bleibt, die andere geht aus
            if(this.List_CheckboxWaffen[0].Bool_Checkbox == true && bool_Waffe2_vorher == true)
            {
                // Box 0 is on and box 1 was already on before, so box 0 is the new choice and box
                // 1 is switched off.
                this.List_CheckboxWaffen[1].Bool_Checkbox = false;
            }
            else if(this.List_CheckboxWaffen[1].Bool_Checkbox == true)
            {
                // Otherwise box 1 being on wins. For example, clicking box 1 while box 0 is on
                // keeps box 1 and switches box 0 off. After this step at most one box is on.
                this.List_CheckboxWaffen[0].Bool_Checkbox = false;
            }

            // Runs once. Player_Abmessung has to come before the button placement, because the
            // buttons hang below PlayerBefehleFrame, whose Y and height it sets.
            if(this.bool_Abmessung == false)
            {
                // Checkboxen Abmessungen.
                this.Player_Abmessung();   

                // Enemy-Frame ShipStatus
                this.EnemyStatusFrame.Window_Size.Height = this.Rect_Enemy_Panzerung.Bottom + 10 - this.EnemyStatusFrame.Window_Size.Y;

                // Buttons
                this.RundenEndeButton.rect_Button_Pos.X = this.PlayerStatusFrame.Window_Size.X;
                // The round button goes 10 px below the command frame, and the retreat button 10
                // px below the round button's bottom edge.
                this.RundenEndeButton.rect_Button_Pos.Y = this.PlayerBefehleFrame.Window_Size.Bottom + 10;
                this.FluchtButton.rect_Button_Pos.X = this.RundenEndeButton.rect_Button_Pos.X;
                this.FluchtButton.rect_Button_Pos.Y = this.RundenEndeButton.rect_Button_Pos.Bottom + 10;

                this.bool_Abmessung = true;
            }

            // The enemy frames are updated after their status frame height was finalised on the
            // first pass.
            this.EnemyShipFrame.Update(gametime);
            this.EnemyStatusFrame.Update(gametime);

            // Aktionen
            
            // Flucht
            if (mState.LeftButton == ButtonState.Pressed && this.maus.MouseCursor_rect.Intersects(this.FluchtButton.rect_Button_Pos) && mStateOld.LeftButton != mState.LeftButton)
            {
                // The test only passes on the frame the left button changes to pressed over the
                // button, so holding the button down triggers it once.
                this.bool_Flucht = true;
            }

            // Same edge test, so each click plays exactly one round.
            if (mState.LeftButton == ButtonState.Pressed && this.maus.MouseCursor_rect.Intersects(this.RundenEndeButton.rect_Button_Pos) && mStateOld.LeftButton != mState.LeftButton)
            {
                // The recharge comes before the attack, so the attack can spend it. From 50: 50 +
                // 5 = 55, then Bordgeschütze costs 3, leaving 52.
                this.int_EnrgKond = this.int_EnrgKond + this.int_EnrgKond_Aufladung;
                // The player shoots first. The enemy's shot is still applied in the same round,
                // even if the player's shot has just set bool_Gewonnen.
                this.SchadenBerechnung_an_Enemy();
                this.SchadenBerechnung_an_Player();
            }
            // Stored so the next Update can tell a new press from a held one.
            mStateOld = mState;
        }

        /// <summary>
        /// Draws everything between a single Begin and End. Later draws cover earlier ones, so each
        /// frame is drawn before its contents.
        /// </summary>
        public void Draw(SpriteBatch spritebatch)
        {
            

            spritebatch.Begin();

            // Player-Frame ShipAssembling
            this.PlayerShipFrame.Draw(spritebatch);
            // The three player parts are stretched into the reduced rectangles from LoadContent.
            spritebatch.Draw(this.Player_Bug[0], this.Rect_Player_Bug, Color.White);
            spritebatch.Draw(this.Player_Rumpf[0], this.Rect_Player_Rumpf, Color.White);
            spritebatch.Draw(this.Player_Heck[0], this.Rect_Player_Heck, Color.White);

            spritebatch.Draw(this.pic_EnrgKond, this.rect_EnrgKond, Color.White);
            // Prints the charge and the per-round recharge to the right of the capacitor icon, for
            // example "50   +5".
            spritebatch.DrawString(Data._Font08, (this.int_EnrgKond.ToString() + "   +" + this.int_EnrgKond_Aufladung), new Vector2(this.rect_EnrgKond.Right + 5, this.rect_EnrgKond.Top + 2), Color.White);

            spritebatch.Draw(this.symb_pic_Munition, this.symb_rect_Munition, Color.White);
            // The ammunition count is drawn 30 px right of its icon's left edge.
            spritebatch.DrawString(Data._Font08, (this.int_Munition.ToString()), new Vector2(this.symb_rect_Munition.X + 30, this.symb_rect_Munition.Y), Color.White);

            // Player-Frame ShipStatus
            this.PlayerStatusFrame.Draw(spritebatch);

            spritebatch.Draw(this.pic_Player_SchildStärke, this.Rect_Player_SchildStärke, Color.White);
            // The layers are the border frame, then the red background, then the blue current
            // part, so the red that stays visible is what has been lost. Schild_Stärke at 60 of
            // 100 gives a 58 px blue bar over 98 px of red, leaving 40 px red.
            spritebatch.Draw(Data._Pixel, this.rect_Player_Sch_Stärke_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Sch_Stärke_bar_background, Color.Red);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Sch_Stärke_bar_aktuell, new Color(111, 166, 203));

            spritebatch.Draw(this.pic_Player_SchildStruktur, this.Rect_Player_SchildStruktur, Color.White);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Schild_Struktur_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Schild_Struktur_bar_background, Color.Red);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Schild_Struktur_bar_aktuell, new Color(111, 166, 203));

            spritebatch.Draw(this.pic_Player_Panzerung, this.Rect_Player_Panzerung, Color.White);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Panzerung_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Panzerung_bar_background, Color.Red);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Panzerung_bar_aktuell, new Color(111, 166, 203));

            spritebatch.Draw(this.pic_Player_Struktur, this.Rect_Player_Struktur, Color.White);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Struktur_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Struktur_bar_background, Color.Red);
            spritebatch.Draw(Data._Pixel, this.rect_Player_Struktur_bar_aktuell, new Color(111, 166, 203));

            // Player-Frame Befehle
            this.PlayerBefehleFrame.Draw(spritebatch);

            
            for (int a = 0; a < this.List_CheckboxWaffen.Count; a++)
            {
                
                // Checkboxes are drawn after the command frame so they sit on top of it.
                this.List_CheckboxWaffen[a].Draw(spritebatch);
            }
            // The weapon icons and labels use the positions Player_Abmessung set on the first
            // Update.
            spritebatch.Draw(this.symb_pic_Bordwaffen, this.symb_rect_Bordwaffen, Color.White);
            spritebatch.DrawString(Data._Font08, Angriff_1, this.Vect2_Angriff_1, Color.White);
            // Attacke 1
            spritebatch.Draw(this.pic_EnrgKond, new Vector2(this.Vect2_Angriff_1.X + 95,this.Vect2_Angriff_1.Y), Color.White);
            // The numbers come straight from PlayerWaffenschaden, so editing the table changes the
            // display too. The offsets from Vect2_Angriff_1 are: capacitor icon +95, cost +120,
            // Stärke icon +145 and text +165, Struktur icon +190 and text +215.
            spritebatch.DrawString(Data._Font08, "- "+this.PlayerWaffenschaden[1, 0, 0, 1].ToString(), new Vector2(this.Vect2_Angriff_1.X + 120, this.Vect2_Angriff_1.Y+2), Color.Red);

            spritebatch.Draw(this.pic_Player_SchildStärke, new Vector2(this.Vect2_Angriff_1.X + 145, this.Vect2_Angriff_1.Y), Color.White);
            spritebatch.DrawString(Data._Font08, "- " + this.PlayerWaffenschaden[1, 1, 0, 0].ToString(), new Vector2(this.Vect2_Angriff_1.X + 165, this.Vect2_Angriff_1.Y + 2), Color.Red);

            spritebatch.Draw(this.pic_Player_SchildStruktur, new Vector2(this.Vect2_Angriff_1.X + 190, this.Vect2_Angriff_1.Y), Color.White);
            spritebatch.DrawString(Data._Font08, "- " + this.PlayerWaffenschaden[1, 0, 1, 0].ToString(), new Vector2(this.Vect2_Angriff_1.X + 215, this.Vect2_Angriff_1.Y + 2), Color.Red);

            spritebatch.Draw(this.symb_pic_Raketen, this.symb_rect_Raketen, Color.White);
            spritebatch.DrawString(Data._Font08, Angriff_2, this.Vect2_Angriff_2, Color.White);
            // Attacke 2
            spritebatch.Draw(this.pic_EnrgKond, new Vector2(this.Vect2_Angriff_2.X + 95, this.Vect2_Angriff_2.Y), Color.White);
            // Same row layout as the first weapon, except the cost text sits at +115.
            spritebatch.DrawString(Data._Font08, "- " + this.PlayerWaffenschaden[2, 0, 0, 2].ToString(), new Vector2(this.Vect2_Angriff_2.X + 115, this.Vect2_Angriff_2.Y + 2), Color.Red);

            spritebatch.Draw(this.pic_Player_SchildStärke, new Vector2(this.Vect2_Angriff_2.X + 145, this.Vect2_Angriff_2.Y), Color.White);
            spritebatch.DrawString(Data._Font08, "- " + this.PlayerWaffenschaden[2, 2, 0, 0].ToString(), new Vector2(this.Vect2_Angriff_2.X + 165, this.Vect2_Angriff_2.Y + 2), Color.Red);

            spritebatch.Draw(this.pic_Player_SchildStruktur, new Vector2(this.Vect2_Angriff_2.X + 190, this.Vect2_Angriff_2.Y), Color.White);
            spritebatch.DrawString(Data._Font08, "- " + this.PlayerWaffenschaden[2, 0, 2, 0].ToString(), new Vector2(this.Vect2_Angriff_2.X + 215, this.Vect2_Angriff_2.Y + 2), Color.Red);

            // Enemy-Frame ShipAssembling
            this.EnemyShipFrame.Draw(spritebatch);
            // The enemy hull is drawn over its frame at the centred rectangle.
            spritebatch.Draw(this.Enemy_Rumpf[0], this.Rect_Enemy_Rumpf, Color.White);

            // Enemy-Frame ShipStatus
            this.EnemyStatusFrame.Draw(spritebatch);

            spritebatch.Draw(this.pic_Enemy_SchildStärke, this.Rect_Enemy_SchildStärke, Color.White);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Sch_Stärke_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Sch_Stärke_bar_background, Color.Red);
            // The enemy bars use the same three-layer colours as the player bars.
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Sch_Stärke_bar_aktuell, new Color(111, 166, 203));

            spritebatch.Draw(this.pic_Enemy_SchildStruktur, this.Rect_Enemy_SchildStruktur, Color.White);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Schild_Struktur_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Schild_Struktur_bar_background, Color.Red);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Schild_Struktur_bar_aktuell, new Color(111, 166, 203));

            spritebatch.Draw(this.pic_Enemy_Panzerung, this.Rect_Enemy_Panzerung, Color.White);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Panzerung_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Panzerung_bar_background, Color.Red);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Panzerung_bar_aktuell, new Color(111, 166, 203));

            spritebatch.Draw(this.pic_Enemy_Struktur, this.Rect_Enemy_Struktur, Color.White);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Struktur_bar_rahmen, Data.Frame_Border);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Struktur_bar_background, Color.Red);
            spritebatch.Draw(Data._Pixel, this.rect_Enemy_Struktur_bar_aktuell, new Color(111, 166, 203));

            spritebatch.Draw(this.pic_Enemy_SchildStruktur, this.Rect_Enemy_SchildStruktur, Color.White);
            spritebatch.Draw(this.pic_Enemy_Panzerung, this.Rect_Enemy_Panzerung, Color.White);
            spritebatch.Draw(this.pic_Enemy_Struktur, this.Rect_Enemy_Struktur, Color.White);

            //Buttons
            this.RundenEndeButton.Draw(spritebatch);
            // The buttons are drawn last, above all other elements.
            this.FluchtButton.Draw(spritebatch);

            // Ends the batch this method opened, so callers must not have a batch of their own
            // open.
            spritebatch.End();
        }

        /// <summary>
        /// Prozent is pixels per stat point: background width divided by Max. Multiplying by
        /// Aktuell and truncating gives the bar width: 98 / 100 * 60 = 58.8, which becomes 58.
        /// Nothing is clamped, so Aktuell above Max draws past the background and a negative
        /// Aktuell gives a negative width.
        /// </summary>
        public void PlayerHitPoint_SchildStärke()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Player_Sch_Stärke_bar_background.Width / this.player_Schild_Stärke_Max;
            Balken = Prozent * this.player_Schild_Stärke_Aktuell;
            this.rect_Player_Sch_Stärke_bar_aktuell.Width = (int)Balken;
            Prozent = this.player_Schild_Stärke_Aktuell / this.player_Schild_Stärke_Max;
        }
        
        /// <summary>
        /// Same scaling with Max 50: 98 / 50 = 1.96 px per point, so Schild_Struktur at 25 gives 49
        /// px.
        /// </summary>
        public void PlayerHitPoint_SchildStruktur()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Player_Schild_Struktur_bar_background.Width / this.player_Schild_Struktur_Max;
            Balken = Prozent * this.player_Schild_Struktur_Aktuell;
            this.rect_Player_Schild_Struktur_bar_aktuell.Width = (int)Balken;
            Prozent = this.player_Schild_Struktur_Aktuell / this.player_Schild_Struktur_Max;
        }

        /// <summary>
        /// With Max 35 each point is 2.8 px, so Panzerung at 10 gives 28 px.
        /// </summary>
        public void PlayerHitPoint_Panzerung()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Player_Panzerung_bar_background.Width / this.player_Panzerung_Max;
            Balken = Prozent * this.player_Panzerung_Aktuell;
            this.rect_Player_Panzerung_bar_aktuell.Width = (int)Balken;
            Prozent = this.player_Panzerung_Aktuell / this.player_Panzerung_Max;
        }

        /// <summary>
        /// Struktur uses the same 1.96 px per point as Schild_Struktur. At 35 it gives 68.6, which
        /// becomes 68 px.
        /// </summary>
        public void PlayerHitPoint_Struktur()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Player_Struktur_bar_background.Width / this.player_Struktur_Max;
            Balken = Prozent * this.Player_Struktur_Aktuell;
            this.rect_Player_Struktur_bar_aktuell.Width = (int)Balken;
            Prozent = this.Player_Struktur_Aktuell / this.player_Struktur_Max;
        }

        /// <summary>
        /// Mirrors the player version for the enemy's Schild_Stärke bar.
        /// </summary>
        public void EnemyHitPoint_SchildStärke()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Enemy_Sch_Stärke_bar_background.Width / this.Enemy_Schild_Stärke_Max;
            Balken = Prozent * this.Enemy_Schild_Stärke_Aktuell;
            this.rect_Enemy_Sch_Stärke_bar_aktuell.Width = (int)Balken;
            Prozent = this.Enemy_Schild_Stärke_Aktuell / this.Enemy_Schild_Stärke_Max;
        }

        /// <summary>
        /// Mirrors the player version for the enemy's Schild_Struktur bar.
        /// </summary>
        public void EnemyHitPoint_SchildStruktur()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Enemy_Schild_Struktur_bar_background.Width / this.Enemy_Schild_Struktur_Max;
            Balken = Prozent * this.Enemy_Schild_Struktur_Aktuell;
            this.rect_Enemy_Schild_Struktur_bar_aktuell.Width = (int)Balken;
            Prozent = this.Enemy_Schild_Struktur_Aktuell / this.Enemy_Schild_Struktur_Max;
        }

        /// <summary>
        /// Mirrors the player version for the enemy's Panzerung bar.
        /// </summary>
        public void EnemyHitPoint_Panzerung()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Enemy_Panzerung_bar_background.Width / this.Enemy_Panzerung_Max;
            Balken = Prozent * this.Enemy_Panzerung_Aktuell;
            this.rect_Enemy_Panzerung_bar_aktuell.Width = (int)Balken;
            Prozent = this.Enemy_Panzerung_Aktuell / this.Enemy_Panzerung_Max;
        }

        /// <summary>
        /// Mirrors the player version for the enemy's Struktur bar.
        /// </summary>
        public void EnemyHitPoint_Struktur()
        {
            float Prozent;
            float Balken;
            Prozent = this.rect_Enemy_Struktur_bar_background.Width / this.Enemy_Struktur_Max;
            Balken = Prozent * this.Enemy_Struktur_Aktuell;
            this.rect_Enemy_Struktur_bar_aktuell.Width = (int)Balken;
            Prozent = this.Enemy_Struktur_Aktuell / this.Enemy_Struktur_Max;
        }

        /// <summary>
        /// The one-time layout that needs loaded checkbox sizes. It sizes the status frame, places
        /// the command frame, stacks the checkboxes and puts each weapon's icon and label beside
        /// its box.
        /// </summary>
        private void Player_Abmessung()
        {
            // Hintergrund groesse anpassen
            this.PlayerStatusFrame.Window_Size.Height = this.Rect_Player_Panzerung.Bottom + 10 - this.PlayerStatusFrame.Window_Size.Y;

            // The command frame sits 10 px under the status frame, so it has to be placed after
            // the status frame's height is set.
            PlayerBefehleFrame.Window_Size.X = this.PlayerStatusFrame.Window_Size.X;
            PlayerBefehleFrame.Window_Size.Y = this.PlayerStatusFrame.Window_Size.Bottom + 10;
            PlayerBefehleFrame.Window_Size.Width = this.PlayerStatusFrame.Window_Size.Width;
            
            //Checkboxen Hintergrund groesse
            for (int a = 0; a < this.List_CheckboxWaffen.Count; a++)
            {
                // Checkboxes are indented 10 px and stacked 5 px apart, starting 5 px below the
                // frame top. With 20 px boxes, a = 0 sits at top + 5 and a = 1 at top + 30.
                this.List_CheckboxWaffen[a].Rect_Checkbox.X = this.PlayerBefehleFrame.Window_Size.Left + 10;
                this.List_CheckboxWaffen[a].Rect_Checkbox.Y = this.PlayerBefehleFrame.Window_Size.Top + 5 + (a * this.List_CheckboxWaffen[a].Rect_Checkbox.Height) + (a * 5);
            }

            // Each weapon icon sits 5 px right of its checkbox, top-aligned, at its texture's full
            // size.
            this.symb_rect_Bordwaffen.X = this.List_CheckboxWaffen[0].Rect_Checkbox.Right + 5;
            this.symb_rect_Bordwaffen.Y = this.List_CheckboxWaffen[0].Rect_Checkbox.Top;
            this.symb_rect_Bordwaffen.Width = this.symb_pic_Bordwaffen.Width;
            this.symb_rect_Bordwaffen.Height = this.symb_pic_Bordwaffen.Height;

            this.symb_rect_Raketen.X = this.List_CheckboxWaffen[1].Rect_Checkbox.Right + 5;
            this.symb_rect_Raketen.Y = this.List_CheckboxWaffen[1].Rect_Checkbox.Top;
            this.symb_rect_Raketen.Width = this.symb_pic_Raketen.Width;
            this.symb_rect_Raketen.Height = this.symb_pic_Raketen.Height;
            // COUNT! der Checkboxen : 5 Breite von einer Checkbox(weil alle gleche Groesse) : Space zwischen Checkboxen * COUNTENDCHECKBOX + Space oben und unten (2).
            int int_BefehleFrameHeight = ((this.List_CheckboxWaffen.Count * this.List_CheckboxWaffen[0].Rect_Checkbox.Height) + (5 * ((this.List_CheckboxWaffen.Count - 1) + 2)));

            // With two 20 px boxes, int_BefehleFrameHeight works out to 2 * 20 + 5 * (1 + 2) = 55:
            // 5 px above, 5 between and 5 below. The label starts 5 px right of the icon and 4 px
            // lower.
            this.Vect2_Angriff_1.X = this.symb_rect_Bordwaffen.Right + 5;
            this.Vect2_Angriff_1.Y = this.symb_rect_Bordwaffen.Top + 4;

            this.Vect2_Angriff_2.X = this.symb_rect_Raketen.Right + 5;
            this.Vect2_Angriff_2.Y = this.symb_rect_Raketen.Top + 4;

            // Player-Frame Befehle

            PlayerBefehleFrame.Window_Size.Height = int_BefehleFrameHeight;
        }

        /// <summary>
        /// Applies one shot of the fixed enemy gun to the player. From the start values the rounds
        /// go: Schild_Struktur 50 to 25 and Schild_Stärke 100 to 75; then the Schild drops with
        /// Panzerung 35 to 10; then Panzerung 0 and Struktur 35; then Struktur 10; then Struktur 0
        /// and bool_Verloren.
        /// </summary>
        private void SchadenBerechnung_an_Player()
        {            
            // While the Schild is up, the strict comparisons decide between an absorbed hit and
            // the hit that breaks it.
            if(this.bool_Player_Schild_Down == false)
            {
                // Wenn beide Schilde intakt sind ...
                if (this.player_Schild_Struktur_Aktuell > this.Enemy_Bordgeschütz_Struktur && this.player_Schild_Stärke_Aktuell > this.Enemy_Bordgeschütz_Stärke)
                {
                    // The share of Schild_Struktur left decides how much of the Stärke hit
                    // Schild_Stärke absorbs. At 50 of 50, all 25 is absorbed and 0 reaches
                    // Panzerung; at 30 of 50, 15 is absorbed and 10 goes to Panzerung.
                    float PlayerSchStruktur_Prozent = this.player_Schild_Struktur_Aktuell / this.player_Schild_Struktur_Max;
                    float areaUmgerechnet = this.Enemy_Bordgeschütz_Stärke * PlayerSchStruktur_Prozent; //Feld welches nicht von Struktur von Schild abgedeckt sind, berechnen 
                    float areaNichtgedeckt = this.Enemy_Bordgeschütz_Stärke - areaUmgerechnet;


                    // Schild_Struktur always loses the full Struktur hit, while Panzerung and
                    // Schild_Stärke split the Stärke hit.
                    this.player_Schild_Struktur_Aktuell = this.player_Schild_Struktur_Aktuell - this.Enemy_Bordgeschütz_Struktur;
                    this.player_Panzerung_Aktuell = this.player_Panzerung_Aktuell - areaNichtgedeckt;
                    this.player_Schild_Stärke_Aktuell = this.player_Schild_Stärke_Aktuell - areaUmgerechnet;
                }
                // Wenn nur noch wenig Struktur im Schild ist ...
                else if (this.player_Schild_Struktur_Aktuell > 0 && this.player_Schild_Stärke_Aktuell > 0)
                {
                    // Reached in the second round of the example: Schild_Struktur 25 is not above
                    // 25. The expression below reduces to Schild_Struktur itself (25 - (25 - 25) =
                    // 25), the whole 25 Stärke comes off Panzerung (35 to 10), and both Schild
                    // values are then set to 0.
                    if(this.player_Schild_Struktur_Aktuell > 0)
                    {
                        // Die in Struktur verfuegbaren Schaden wird errechnat.
                        float strukturVerfügAbweichung = this.Enemy_Bordgeschütz_Struktur - (this.Enemy_Bordgeschütz_Struktur - this.player_Schild_Struktur_Aktuell);
                        // Die eigentlichen Schaden werden von der Struktur abgezogen.
                        this.player_Schild_Struktur_Aktuell = this.player_Schild_Struktur_Aktuell - strukturVerfügAbweichung;
                        // Die restlichen Schaden werden von der Panzerung abgezogen.
                        this.player_Panzerung_Aktuell = this.player_Panzerung_Aktuell - this.Enemy_Bordgeschütz_Stärke;
                        // From the next round on, the shield-down branch handles every hit.
                        this.bool_Player_Schild_Down = true;
                        this.player_Schild_Stärke_Aktuell = 0;
                        this.player_Schild_Struktur_Aktuell = 0;
                    }

                    else if (this.player_Schild_Stärke_Aktuell > 0)
                    {
                        float stärkeVerfügAbweichung = this.Enemy_Bordgeschütz_Stärke - (this.Enemy_Bordgeschütz_Stärke - this.player_Schild_Stärke_Aktuell);
                        float areaStruktur = this.player_Schild_Struktur_Aktuell / this.player_Schild_Struktur_Max;
                        float areaStruktur_Notgedeckt = this.Enemy_Bordgeschütz_Stärke * areaStruktur;

                        this.player_Schild_Stärke_Aktuell = this.player_Schild_Stärke_Aktuell - stärkeVerfügAbweichung;
                        this.player_Panzerung_Aktuell = this.player_Panzerung_Aktuell - areaStruktur_Notgedeckt;
                        this.bool_Player_Schild_Down = true;
                        this.player_Schild_Stärke_Aktuell = 0;
                        this.player_Schild_Struktur_Aktuell = 0;
                    }
                }
            }
            else if(this.bool_Player_Schild_Down == true)
            {
                
                // Wenn die Panzerung-Aktuell groesser als der oder gleich dem Bordgeschütz-Schaden ist, ziehe das Bordgeschütz-Schaden von der Panzerung-Aktuell ab.
                if (player_Panzerung_Aktuell >= this.Enemy_Bordgeschütz_Stärke)
                {
                    // Panzerung takes the full hit while it can hold it; equal values leave
                    // exactly 0. The branch below covers Panzerung 10 against 25: 10 comes off
                    // Panzerung, which reaches 0, and the 15 left over comes off Struktur, 50 to
                    // 35.
                    player_Panzerung_Aktuell = player_Panzerung_Aktuell - this.Enemy_Bordgeschütz_Stärke;
                }
                // Wenn die Panzerung-Aktuell kleiner als der Bordgeschütz-Schaden ist ...
                else if(player_Panzerung_Aktuell < this.Enemy_Bordgeschütz_Stärke && player_Panzerung_Aktuell != 0)
                {
                    // Ziehe vom Bordgeschütz-Schaden ab, wie viel moeglicher Schaden wir in Panzerung haben.
                    float schadenVerfügbar = this.Enemy_Bordgeschütz_Stärke - (this.Enemy_Bordgeschütz_Stärke - player_Panzerung_Aktuell);
                    // Ziehe vom Bordgeschütz-Schaden ab, wie viel moeglicher Schaden wir in Panzerung haben, das rest ist überschreitender Schaden
                    float schadenÜberschreitung = this.Enemy_Bordgeschütz_Stärke - player_Panzerung_Aktuell;
                    //Ziehe den Schaden von der Panzerung ab
                    player_Panzerung_Aktuell = player_Panzerung_Aktuell - schadenVerfügbar;
                    //Das der Schaden größer als die Panzerung ist, ziehe den restschaden von der Struktur ab.
                    Player_Struktur_Aktuell = Player_Struktur_Aktuell - schadenÜberschreitung;

                }

                // Wenn die Panzerung-Aktuell gleich, oder kleiner wie 0 ist, ziehe das Bordgeschütz-Stärke von der Struktur-Aktuell ab.
                else if (player_Panzerung_Aktuell <= 0)
                {
                    // Only reached once Panzerung is at or below 0. Struktur above the hit just
                    // loses it, as in Struktur 35 to 10.
                    if (Player_Struktur_Aktuell > this.Enemy_Bordgeschütz_Stärke)
                    {
                        Player_Struktur_Aktuell = Player_Struktur_Aktuell - this.Enemy_Bordgeschütz_Stärke;
                    }
                    else if (Player_Struktur_Aktuell <= this.Enemy_Bordgeschütz_Stärke)
                    {
                        // restSchaden is the hit minus Struktur, so Struktur minus (hit -
                        // restSchaden) is always 0. For Struktur 10 against 25, restSchaden is 15
                        // and Struktur becomes 10 - 10 = 0.
                        float restSchaden;
                        restSchaden = this.Enemy_Bordgeschütz_Stärke - Player_Struktur_Aktuell;

                        Player_Struktur_Aktuell = Player_Struktur_Aktuell - (this.Enemy_Bordgeschütz_Stärke - restSchaden);
                        // The only place in this class that reports a loss.
                        bool_Verloren = true;


                    }
                }
            }
            
        }

        /// <summary>
        /// Filled once in LoadContent. Draw reads it for the weapon rows, and
        /// SchadenBerechnung_an_Enemy reads it for costs and damage.
        /// </summary>
        float[,,,] PlayerWaffenschaden;
        float[,,] EnemyWaffenschaden;

        /// <summary>
        /// First decides which weapon is fired and paid for, then runs the same Schild, Panzerung
        /// and Struktur model as SchadenBerechnung_an_Player, using Schaden_Stärke_Player and
        /// Schaden_Struktur_Player as the hit.
        /// </summary>
        private void SchadenBerechnung_an_Enemy()
        {
            // ohne bezahlten Angriff kein Schaden
            this.Schaden_Stärke_Player = 0;
            this.Schaden_Struktur_Player = 0;
            // Box a fires weapon a + 1. Update leaves at most one box on, so at most one weapon is
            // paid for per round.
            for (int a = 0; a < this.List_CheckboxWaffen.Count; a++)
            {
                if (this.List_CheckboxWaffen[a].Bool_Checkbox == true)
                {
                    // With integers, charge - cost > -1 means the charge covers the cost, and at
                    // least one unit of ammunition is needed. With 55 charge, Raketen leave 45 and
                    // ammunition drops from 30 to 29. With 2 charge, Bordgeschütze give 2 - 3 =
                    // -1, so nothing fires and the damage stays 0.
                    if (int_EnrgKond - (int)PlayerWaffenschaden[(a + 1), 0, 0, (a + 1)] > -1 && int_Munition - 1 > -1)
                    {
                        this.Schaden_Stärke_Player = (int)this.PlayerWaffenschaden[(a+1), (a + 1), 0, 0];
                        this.Schaden_Struktur_Player = (int)this.PlayerWaffenschaden[(a + 1), 0, (a + 1), 0];
                        this.int_EnrgKond = int_EnrgKond - (int)PlayerWaffenschaden[(a + 1), 0, 0, (a + 1)];
                        this.int_Munition = int_Munition - 1;
                    }
                }
            }

            // A round with no shot still enters the first branch while the Schild is intact (50 >
            // 0 and 100 > 0), and subtracting zero hits leaves every value unchanged.
            if (this.bool_Enemy_Schild_Down == false)
            {
                // Wenn beide Schilde intakt sind ...
                if (this.Enemy_Schild_Struktur_Aktuell > this.Schaden_Struktur_Player && this.Enemy_Schild_Stärke_Aktuell > this.Schaden_Stärke_Player)
                {
                    // A first Raketen round lands here: Schild_Struktur is at 100 %, so all 75
                    // Stärke damage is absorbed. Schild_Stärke goes from 100 to 25,
                    // Schild_Struktur from 50 to 35, and Panzerung is untouched.
                    float EnemySchStruktur_Prozent = this.Enemy_Schild_Struktur_Aktuell / this.Enemy_Schild_Struktur_Max;
                    float areaUmgerechnet = this.Schaden_Stärke_Player * EnemySchStruktur_Prozent; //Feld welches nicht von Struktur von Schild abgedeckt sind, berechnen 
                    float areaNichtgedeckt = this.Schaden_Stärke_Player - areaUmgerechnet;


                    this.Enemy_Schild_Struktur_Aktuell = this.Enemy_Schild_Struktur_Aktuell - this.Schaden_Struktur_Player ;
                    this.Enemy_Panzerung_Aktuell = this.Enemy_Panzerung_Aktuell - areaNichtgedeckt;
                    this.Enemy_Schild_Stärke_Aktuell = this.Enemy_Schild_Stärke_Aktuell - areaUmgerechnet;
                }
                // Wenn nur noch wenig Struktur im Schild ist ...
                else if (this.Enemy_Schild_Struktur_Aktuell > 0 && this.Enemy_Schild_Stärke_Aktuell > 0)
                {
                    // A first Bordgeschütze round lands here, because Schild_Struktur 50 is not
                    // above 75. The Schild drops and Panzerung goes from 35 to 20.
                    if (this.Enemy_Schild_Struktur_Aktuell > 0)
                    {
                        // Die in Struktur verfuegbaren Schaden wird errechnat.
                        float strukturVerfügAbweichung = this.Schaden_Struktur_Player - (this.Schaden_Struktur_Player - this.Enemy_Schild_Struktur_Aktuell);
                        // Die eigentlichen Schaden werden von der Struktur abgezogen.
                        this.Enemy_Schild_Struktur_Aktuell = this.Enemy_Schild_Struktur_Aktuell - strukturVerfügAbweichung;
                        // Die restlichen Schaden werden von der Panzerung abgezogen.
                        this.Enemy_Panzerung_Aktuell = this.Enemy_Panzerung_Aktuell - this.Schaden_Stärke_Player;
                        // From now on, Bordgeschütze rounds go through the shield-down branch:
                        // Panzerung 20 to 5, then 5 to 0 with the extra 10 taken from Struktur, 50
                        // to 40.
                        this.bool_Enemy_Schild_Down = true;
                        this.Enemy_Schild_Stärke_Aktuell = 0;
                        this.Enemy_Schild_Struktur_Aktuell = 0;
                    }

                    else if (this.Enemy_Schild_Stärke_Aktuell > 0)
                    {
                        float stärkeVerfügAbweichung = this.Schaden_Stärke_Player - (this.Schaden_Stärke_Player - this.Enemy_Schild_Stärke_Aktuell);
                        float areaStruktur = this.Enemy_Schild_Struktur_Aktuell / this.Enemy_Schild_Struktur_Max;
                        float areaStruktur_Notgedeckt = this.Schaden_Stärke_Player * areaStruktur;

                        this.Enemy_Schild_Stärke_Aktuell = this.Enemy_Schild_Stärke_Aktuell - stärkeVerfügAbweichung;
                        this.Enemy_Panzerung_Aktuell = this.Enemy_Panzerung_Aktuell - areaStruktur_Notgedeckt;
                        this.bool_Enemy_Schild_Down = true;
                        this.Enemy_Schild_Stärke_Aktuell = 0;
                        this.Enemy_Schild_Struktur_Aktuell = 0;
                    }
                }
            }
            else if (this.bool_Enemy_Schild_Down == true)
            {
                
                // Wenn die Panzerung-Aktuell groesser als der oder gleich dem Bordgeschütz-Schaden ist, ziehe das Bordgeschütz-Schaden von der Panzerung-Aktuell ab.
                if (this.Enemy_Panzerung_Aktuell >= this.Schaden_Stärke_Player)
                {
                    // Panzerung takes the whole Stärke hit while it is at least that large, for
                    // example 20 - 15 = 5.
                    Enemy_Panzerung_Aktuell = Enemy_Panzerung_Aktuell - Schaden_Stärke_Player;
                }
                // Wenn die Panzerung-Aktuell kleiner als der Bordgeschütz-Schaden ist ...
                else if (this.Enemy_Panzerung_Aktuell < this.Schaden_Stärke_Player && this.Enemy_Panzerung_Aktuell != 0)
                {
                    // Ziehe vom Bordgeschütz-Schaden ab, wie viel moeglicher Schaden wir in Panzerung haben.
                    float schadenVerfügbar = this.Schaden_Stärke_Player - (this.Schaden_Stärke_Player - Enemy_Panzerung_Aktuell);
                    // Ziehe vom Bordgeschütz-Schaden ab, wie viel moeglicher Schaden wir in Panzerung haben, das rest ist überschreitender Schaden
                    float schadenÜberschreitung = this.Schaden_Stärke_Player - Enemy_Panzerung_Aktuell;
                    //Ziehe den Schaden von der Panzerung ab
                    Enemy_Panzerung_Aktuell = Enemy_Panzerung_Aktuell - schadenVerfügbar;
                    //Das der Schaden größer als die Panzerung ist, ziehe den restschaden von der Struktur ab.
                    Enemy_Struktur_Aktuell = Enemy_Struktur_Aktuell - schadenÜberschreitung;

                }

                // Wenn die Panzerung-Aktuell gleich, oder kleiner wie 0 ist, ziehe das Bordgeschütz-Stärke von der Struktur-Aktuell ab.
                else if (Enemy_Panzerung_Aktuell <= 0)
                {
                    // Once Panzerung is at or below 0, Struktur above the hit simply loses it, for
                    // example 40 - 15 = 25.
                    if (Enemy_Struktur_Aktuell > this.Schaden_Stärke_Player)
                    {
                        Enemy_Struktur_Aktuell = Enemy_Struktur_Aktuell - Schaden_Stärke_Player;
                    }
                    else if (Enemy_Struktur_Aktuell <= this.Schaden_Stärke_Player)
                    {
                        // As in SchadenBerechnung_an_Player, this branch always leaves Struktur at
                        // 0. For 10 against 15, restSchaden is 5 and Struktur becomes 10 - 10 = 0,
                        // then bool_Gewonnen is set.
                        float restSchaden;
                        restSchaden =  Schaden_Stärke_Player - Enemy_Struktur_Aktuell;

                        Enemy_Struktur_Aktuell = Enemy_Struktur_Aktuell - (Schaden_Stärke_Player - restSchaden);
                        this.bool_Gewonnen = true;


                    }
                }
                
            }
        }

        /// <summary>
        /// Sets the charge to 50 and returns it, so the assignment in LoadContent stores the same
        /// 50 again. Any later call refills the capacitor to 50, whatever its current value.
        /// </summary>
        private int EnrgKon_Refill()
        {
            this.int_EnrgKond = 50;
            return this.int_EnrgKond;
        }
    }
}
