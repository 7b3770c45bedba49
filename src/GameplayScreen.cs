/*
 * Declares the battle screen's state and loads everything it needs before play begins. The fields
 * hold textures with their destination rectangles, sounds, fonts, timers, flags and damage tables,
 * most of them filled by LoadContent. LoadContent makes one ContentManager, builds a Level from
 * currentLevel and picks the enemy's special HP threshold. It then loads fonts, sounds and
 * sprites, and only after the Level exists reads its static texture paths. UnloadContent releases
 * every asset that manager loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
namespace WindowsGame01
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class GameplayScreen : GameScreen
    {
        # region Variables
        /// <summary>
        /// Created on the first LoadContent call and owns every asset loaded below, so
        /// UnloadContent can release them all with one call.
        /// </summary>
        ContentManager Content;
            Texture2D backgroundTexture;
            Rectangle backgroundRect;
            Texture2D overlayTexture;
            Rectangle overlayRect;
            Texture2D portraitTexture;
            Rectangle portraitRect;
            /// <summary>
            /// Public asset path read once in LoadContent, so a different portrait has to be
            /// assigned before LoadContent runs to take effect.
            /// </summary>
            public string portrait = "GameSprites/blank";
            Texture2D soulTexture;
            Rectangle soulRect;
            Texture2D debuffTexture;
            Rectangle debuffRect;
            Texture2D enemybuffTexture;
            Rectangle enemybuffRect;
            Texture2D playerdebuffTexture;
            Rectangle playerdebuffRect;
            Texture2D woundTexture;
            Rectangle woundRect;
            Texture2D dazeTexture;
            Rectangle dazeRect;
            Texture2D dodgeTexture;
            Rectangle dodgeRect;
            Texture2D speedTexture;
            Rectangle speedRect;
            Texture2D spellTexture;
            Rectangle spellRect;
            Texture2D statsTexture;
            Rectangle statsRect;
            Texture2D strengthTexture;
            Rectangle strengthRect;
            Song song;
            /// <summary>
            /// Starts silent at 0.0f.
            /// </summary>
            private float musicVolume = 0.0f;
            float effectsVolume;
            bool enableVibrate;
            private bool playerIsTalking, otherIsTalking, narrateIsTalking, updaterIsTalking;
            Level level;
            int levelChanger = 1;
            int levelNumber;
            bool playLevelUp = true;
            // Music/sound loading
            bool songstart = false;
            bool songpause = true;
            bool overstart = false;
            SoundEffect gameover;
            SoundEffect levelUp;
            /// <summary>
            /// Static, so the flag is shared by every GameplayScreen instance and keeps its value
            /// when a new screen is created.
            /// </summary>
            public static bool enemyDead = false;
            // Popup loading
            public static bool removePopup = false;

            // enemy stats loading
            int dodgeRate = 1;
            int speedRate = 1;

            Texture2D enemyTexture;
            Rectangle enemyRect;
            Texture2D firstTexture;
            Texture2D secondTexture;
            Texture2D thirdTexture;
            Texture2D fourthTexture;
            Texture2D fifthTexture;
            Texture2D sixthTexture;
            Texture2D seventhTexture;
            bool numberFour = false;
            bool enemyDazed = false;
            bool enemyBuffed = false;
            bool playerDebuffed = false;
            bool startHitTimer = false;
            float hitTimer = 0;
            bool startSpecialTimer = false;
            float specialTimer = 0;

            // fonts and holding
            SpriteFont actionFont;
            SpriteFont outlineFont;
            SpriteFont statsfont;
            SpriteFont barfont;
            Texture2D holderTexture;
            Texture2D blackTexture;
            Texture2D backTexture;
            Rectangle selectorOneRect;
            Rectangle firstRect;
            Rectangle secondRect;
            Rectangle thirdRect;
            Rectangle fourthRect;
            Rectangle fifthRect;
            Rectangle sixthRect;
            Rectangle seventhRect;
            Texture2D selectorTexture;
            bool moveTarget = false;

            // Health bars
            Texture2D eHealthBar;
            Texture2D pHealthBar;
            Texture2D pHolder;
            Rectangle pRect;
            Texture2D eHolder;
            Rectangle eRect;
            Rectangle sRect;

            Texture2D pBar2;  // Color drawing
            Texture2D eBar2;
            /// <summary>
            /// These draw points share the pixel space of backgroundRect, whose 1280x720 area
            /// covers the whole screen.
            /// </summary>
            Vector2 pHealthDrawPoints = new Vector2(400, 632);
            Vector2 eHealthDrawPoints = new Vector2(832, 58);

            Vector2 playerDrawProc = new Vector2(500, 200);
            Vector2 playerDrawStats = new Vector2(820, 580);
            Vector2 enemyDrawStats = new Vector2(600, 45);
            Vector2 playerDrawCool = new Vector2(1055, 595);
            Vector2 enemyDrawSpecial = new Vector2(100, 50);

            // color loading
            Color pstat1Color = Color.White;
            Color pstat2Color = Color.White;
            Color pstat3Color = Color.White;
            Color pstat4Color = Color.White;
            Color estat1Color = Color.White;
            Color estat2Color = Color.White;
            Color estat3Color = Color.White;
            Color dialogColor = Color.White;
            // animated sprite loading
            AnimatedSprite animatedSprite;
            // Dialog option texts
            string enemyStart01 = "Enemy begins a \nspecial attack!";
            string playerInterupt01 = "Interupted!";
            /// <summary>
            /// Name positions: one at the left of the dialog area and one at the right.
            /// </summary>
            Vector2 drawName = new Vector2(110, 380);
            Vector2 drawOther = new Vector2(790, 380);
            /// <summary>
            /// Starts as a single space rather than an empty string.
            /// </summary>
            string otherName = " ";
            // Action key actions
            int selectorPosY = 0;
            int selectorPosX = 70;
            /// <summary>
            /// Starts at 1, not 0.
            /// </summary>
            int actionNumber = 1;
            bool playerCanFour = true;

            // sound loading
            SoundEffect enemyhit;
            SoundEffect enemymagic;
            SoundEffect enemymiss;
            SoundEffect enemyspecial;
            SoundEffect miss;
            SoundEffect error;
            SoundEffect power;
            SoundEffect debuff;
            SoundEffect playerheal;
            SoundEffect enemyheal;
            SoundEffect bleed;
            SoundEffect shieldstrike;
            SoundEffect earth;
            SoundEffect swordlight;
            SoundEffect swordheavy;
            SoundEffect spell;
            SoundEffect ice;
            SoundEffect staffstrike;
            SoundEffect whirlstaff;
            SoundEffect lightning;
            SoundEffect fire;
            SoundEffect daggerquick;
            SoundEffect daggerdouble;
            SoundEffect barrage;
       
            //timers declared!
            bool startEnemySpecial = false;
            bool stopEnemySpecial = false;
            bool timerStart = false;
            bool specialInterupted = false;
            bool startDotTimer = false;
            bool startHealTimer = false;
            bool startEnemyHealTimer = false;
            bool battleTimerStart = false;
            bool battleTimerShortStart = false;
            bool displayTimerStart = false;
            bool vibrateTimerStart = false;
            bool xCoolTick = false;
            bool bCoolTick = false;
            bool debuffCoolTick = false;
            bool mageBuffTick = false;

            float timer = 0;
            float battleTimer = 0;
            float battleTimerShort = 0;
            float displayTimer = 0;
            float healTimer = 0;
            float enemyHealTimer = 0;
            float vibrateTimer = 0;
            float enemySpecialTimer = 0;
            float specialInteruptedTimer = 0;
            bool specialInteruptedTimerStart = false;
            float procTimer;
            bool procTimerStart = false;
            float counteredTimer = 0;
            bool playerCanThree = true;
            bool playerCanBuffX = true;
            bool playerCanBuffY = true;
            bool playerCanBuffB = true;
            bool playerCanHit = true;
            bool playCoolThreeAnim = false;
            bool playCoolEarthquakeAnim = false;
            bool playCoolIceAnim = false;
            bool playCoolFireAnim = false;
            bool playCoolShieldAnim = false;
            bool playCoolSpellAnim = false;
            bool playCoolLightningAnim = false;

            /// <summary>
            /// True from the start, so the popup counts as present before any update runs.
            /// </summary>
            bool popupIsPresent = true;
            float popupTimer = 0;

            /// <summary>
            /// firstRandom is used in LoadContent to choose the special-attack threshold.
            /// </summary>
            System.Random firstRandom = new System.Random();
            System.Random secondRandom = new System.Random();
            System.Random thirdRandom = new System.Random();

            /// <summary>
            /// Each of the three multiplier tables and the additive table holds six entries.
            /// </summary>
            int[] enemyMulti01Damage = { 1, 2, 3, 3, 1, 3 };
            int[] enemyMulti02Damage = { 3, 1, 3, 2, 2, 2 };
            int[] enemyMulti03Damage = { 1, 3, 3, 2, 3, 2 };
            int[] enemyAddDamage = { 0, 4, 2, 5, 4, 5 };
            /// <summary>
            /// LoadContent picks one entry uniformly: Next(4) returns 0 to 3, so an index of 2
            /// yields an enemySpecialHP of 350.
            /// </summary>
            int[] enemySpecialStart = { 150, 210, 350, 475 };
            /// <summary>
            /// Set only in LoadContent, from enemySpecialStart.
            /// </summary>
            int enemySpecialHP;

            /// <summary>
            /// The player multiplier, damage and heal tables and the enemy heal table each hold
            /// five entries.
            /// </summary>
            int[] playerMultiDamage = { 1, 1, 2, 1, 2 };
            int[] playerAddDamage = { 1, 2, 3, 1, 3 };
            int[] playerAddHeal = { 3, 5, 7, 5, 6 };
            int[] enemyAddHeal = { 3, 5, 6, 5, 4 };

            int mageDebuff;
            int soulstealEnemy;
            int woundedEnemy;
            int mageBuffCool;

            float flasher = 0;
            float dotTimer;
            bool tapB;
            bool startTimerB;
            float timerB;
            float maxLineWidth = 1020f;
            float coolTimer;
            Vector2 drawText = new Vector2(120, 445);

            /// <summary>
            /// Starts as a single space instead of an empty string.
            /// </summary>
            string parsedText = " ";

            SpriteFont spriteFont;
            string typedText = " ";
            double typedTextLength;
            int textMover = 1;
            /// <summary>
            /// Set to 50 in LoadContent.
            /// </summary>
            int delayInMilliseconds;

            bool isDoneDrawing = false;

            Texture2D aTexture;
            Rectangle aRectangle;

            /// <summary>
            /// All alphas start at 255, fully opaque; as bytes they only hold 0 to 255, so any fade
            /// arithmetic has to stay inside that range.
            /// </summary>
            byte enemyalpha = 255;
            byte alpha01 = 255;
            byte alpha03 = 255;
            byte alpha04 = 255;
            byte alpha05 = 255;
            byte alpha06 = 255;
            byte alpha07 = 255;
            byte alphaFlasher = 255;

            bool enemyCountered = false;

            int pStrengthDebuffer;
            int pSpecialDebuffer;
            int pSpellDebuffer;

            /// <summary>
            /// Used as the vertical coordinate of the four action rows: firstRect sits at y 530,
            /// then 565, 600 and 635. Each row is 30 pixels high, which leaves a 5 pixel gap
            /// between rows.
            /// </summary>
            int firstX = 530;

        #endregion

        #region Initialization

        /// <summary>
        /// Sets only the transition timing; all assets are loaded later in LoadContent.
        /// </summary>
        public GameplayScreen()
        {
            // The screen takes 1.5 seconds to transition on and 0.5 seconds to transition off.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Loads in a fixed order: content manager, level and special threshold, then fonts, UI
        /// sprites, sounds and buff icons, and finally the level-specific textures.
        /// </summary>
        public override void LoadContent()
        {
            // The null check lets a second LoadContent call reuse the existing manager instead of
            // creating another one.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The Level is constructed here, before any of the static Level paths further down are
            // read.
            levelNumber = currentLevel;
            level = new Level(levelNumber);
            // Picks one of the four enemySpecialStart values at random, for example index 0 gives
            // 150.
            enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];

            // Load fonts

            actionFont = Content.Load<SpriteFont>("actionfont2");
            // With a DefaultCharacter set, characters missing from the font are drawn as '*'
            // instead of making DrawString or MeasureString throw.
            actionFont.DefaultCharacter = '*';

            outlineFont = Content.Load<SpriteFont>("outlinefont");
            outlineFont.DefaultCharacter = '*';

            // No DefaultCharacter is set here, so text containing a character outside this font
            // makes drawing or measuring throw.
            spriteFont = Content.Load<SpriteFont>("spriteFont");

            statsfont = Content.Load<SpriteFont>("statsfont2");
            statsfont.DefaultCharacter = '*';

            barfont = Content.Load<SpriteFont>("barfont2");
            barfont.DefaultCharacter = '*';

            //Dialog improvements

            delayInMilliseconds = 50;
            isDoneDrawing = false;
            aTexture = Content.Load<Texture2D>("MenuSprites/a");
            // A 32x32 icon placed near the bottom-right corner of the 1280x720 screen.
            aRectangle = new Rectangle(1080, 615, 32, 32);
            // load action sprites
                holderTexture = Content.Load<Texture2D>("ActionSprites/aholder");
                blackTexture = Content.Load<Texture2D>("ActionSprites/ablack");
                backTexture = Content.Load<Texture2D>("ActionSprites/back");

                //
                // load health holders
                //
                pHealthBar = Content.Load<Texture2D>("GameSprites/phealth");
                eHealthBar = Content.Load<Texture2D>("GameSprites/ehealth");

                eHolder = Content.Load<Texture2D>("GameSprites/pholder");
                // The enemy bar holder is 350x58 and sits at the top right.
                eRect = new Rectangle(793, 52, 350, 58);

                // A third 350x58 holder area at the upper left.
                sRect = new Rectangle(92, 132, 350, 58);

                pHolder = Content.Load<Texture2D>("GameSprites/eholder");
                // The player holder is wider at 427 pixels and sits along the bottom, just above
                // where pHealthDrawPoints starts at 400, 632.
                pRect = new Rectangle(387, 627, 427, 58);

                pBar2 = Content.Load<Texture2D>("GameSprites/pbar2");
                eBar2 = Content.Load<Texture2D>("GameSprites/ebar2");

                //
                // load sound effects
                //
                gameover = Content.Load<SoundEffect>("Audio/gameover");
                levelUp = Content.Load<SoundEffect>("Audio/levelup");
                // MediaPlayer is global, so this turns off looping for any song played afterward,
                // not only on this screen.
                MediaPlayer.IsRepeating = false;

                miss = Content.Load<SoundEffect>("Audio/miss");
                enemyhit = Content.Load<SoundEffect>("Audio/enemyhit");
                enemymagic = Content.Load<SoundEffect>("Audio/enemymagic");
                enemymiss = Content.Load<SoundEffect>("Audio/enemymiss");
                enemyspecial = Content.Load<SoundEffect>("Audio/enemyspecial");
                error = Content.Load<SoundEffect>("Audio/error");
                power = Content.Load<SoundEffect>("Audio/power");
                debuff = Content.Load<SoundEffect>("Audio/debuff");
                bleed = Content.Load<SoundEffect>("Audio/bleed");
                shieldstrike = Content.Load<SoundEffect>("Audio/shieldstrike");
                earth = Content.Load<SoundEffect>("Audio/earth");
                swordlight = Content.Load<SoundEffect>("Audio/swordlight");
                swordheavy = Content.Load<SoundEffect>("Audio/swordheavy");
                spell = Content.Load<SoundEffect>("Audio/spell");
                ice = Content.Load<SoundEffect>("Audio/ice");
                staffstrike = Content.Load<SoundEffect>("Audio/staffstrike");
                whirlstaff = Content.Load<SoundEffect>("Audio/whirlstaff");
                lightning = Content.Load<SoundEffect>("Audio/lightning");
                fire = Content.Load<SoundEffect>("Audio/fire");
                daggerquick = Content.Load<SoundEffect>("Audio/daggerquick");
                daggerdouble = Content.Load<SoundEffect>("Audio/daggerdouble");
                barrage = Content.Load<SoundEffect>("Audio/barrage");

                playerheal = Content.Load<SoundEffect>("Audio/playerheal");
                enemyheal = Content.Load<SoundEffect>("Audio/enemyheal");

                //
                // the debuff sprites
                //
                soulTexture = Content.Load<Texture2D>("DebuffSprites/dbsoul");
                // soulRect, dazeRect and woundRect all use 800, 105, so any of these icons drawn
                // together overlap exactly.
                soulRect = new Rectangle(800, 105, 50, 50);

                debuffTexture = Content.Load<Texture2D>("DebuffSprites/dbdebuff");
                // The 50x50 enemy-side icons step right in 60 pixel slots from x 800;
                // enemybuffRect stands apart at x 1075.
                debuffRect = new Rectangle(860, 105, 50, 50);

                enemybuffTexture = Content.Load<Texture2D>("BuffSprites/enemybuff");
                enemybuffRect = new Rectangle(1075, 105, 50, 50);

                playerdebuffTexture = Content.Load<Texture2D>("DebuffSprites/playerdebuff");
                // The player debuff icon sits at 750, 585 near the player health holder.
                playerdebuffRect = new Rectangle(750, 585, 50, 50);

                dazeTexture = Content.Load<Texture2D>("DebuffSprites/dbdaze");
                dazeRect = new Rectangle(800, 105, 50, 50);

                woundTexture = Content.Load<Texture2D>("DebuffSprites/dbwound");
                woundRect = new Rectangle(800, 105, 50, 50);
                //
                // the buff sprites
                //
                spellTexture = Content.Load<Texture2D>("BuffSprites/bfspell");
                // spellRect, speedRect and strengthRect share 395, 585, and dodgeRect and
                // statsRect share 455, 585, so the icons in each group overlap when drawn
                // together.
                spellRect = new Rectangle(395, 585, 50, 50);

                speedTexture = Content.Load<Texture2D>("BuffSprites/bfspeed");
                speedRect = new Rectangle(395, 585, 50, 50);

                dodgeTexture = Content.Load<Texture2D>("BuffSprites/bfdodge");
                dodgeRect = new Rectangle(455, 585, 50, 50);

                strengthTexture = Content.Load<Texture2D>("BuffSprites/bfstrength");
                strengthRect = new Rectangle(395, 585, 50, 50);

                statsTexture = Content.Load<Texture2D>("BuffSprites/bfstats");
                statsRect = new Rectangle(455, 585, 50, 50);

            // Level background content

            backgroundTexture = Content.Load<Texture2D>(Level.background);
            // Covers the full 1280x720 screen.
            backgroundRect = new Rectangle(0, 0, 1280, 720);

            portraitTexture = Content.Load<Texture2D>(portrait);
            // Spans y 50 to 450 across the full width.
            portraitRect = new Rectangle(0, 50, 1280, 400);

            overlayTexture = Content.Load<Texture2D>(Level.overlay);
            // Spans y 400 to 650, overlapping the bottom 50 pixels of the portrait area.
            overlayRect  = new Rectangle(0, 400, 1280, 250);

            enemyTexture = Content.Load<Texture2D>(Level.enemy);
            // A 1000x462 area starting at 140, 129.
            enemyRect = new Rectangle(140, 129, 1000, 462);

            // The seven textures are paired with the seven rectangles set up just below.
            firstTexture = Content.Load<Texture2D>(Level.firstTexture);
            secondTexture = Content.Load<Texture2D>(Level.secondTexture);
            thirdTexture = Content.Load<Texture2D>(Level.thirdTexture);
            fourthTexture = Content.Load<Texture2D>(Level.fourthTexture);
            fifthTexture = Content.Load<Texture2D>(Level.fifthTexture);
            sixthTexture = Content.Load<Texture2D>(Level.sixthTexture);
            seventhTexture = Content.Load<Texture2D>(Level.seventhTexture);

            selectorTexture = Content.Load<Texture2D>("ActionSprites/selector");
            // firstRect through fourthRect form a 267x30 column at x 100. fifthRect through
            // seventhRect are 50x50 squares in a cluster at the bottom right: two at y 625 and one
            // raised to y 580 between them.
            firstRect = new Rectangle(100, firstX, 267, 30);
            secondRect = new Rectangle(100, firstX + 35, 267, 30);
            thirdRect = new Rectangle(100, firstX + 70, 267, 30);
            fourthRect = new Rectangle(100, firstX + 105, 267, 30);
            fifthRect = new Rectangle(1040, 625, 50, 50);
            sixthRect = new Rectangle(1080, 580, 50, 50);
            seventhRect = new Rectangle(1120, 625, 50, 50);
            // Load Cool Animation
            animatedSprite = new AnimatedSprite(Content.Load<Texture2D>("GameSprites/anim6"), 8, 8);
                
            // Delay for a while, giving a chance to admire the loading screen.
            System.Threading.Thread.Sleep(1500);

            // once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.
            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Releases everything loaded through Content. The texture, font and sound fields then
        /// refer to unloaded assets and must not be used again until LoadContent runs.
        /// </summary>
        public override void UnloadContent()
        {
            // Content is only created in LoadContent, so this call expects LoadContent to have run
            // first.
            Content.Unload();
        }
        #endregion
        }
    }
