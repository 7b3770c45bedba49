/*
 * Sets up each of 21 numbered levels as a screen, then watches fight levels for the win that moves
 * play on. The constructor chooses a block by level number and writes that level's art, music,
 * health, mana, damage and button data into public static fields. Odd numbers from 1 to 21 get a
 * dialog setup. Even numbers from 2 to 20 get a fight setup, whose player numbers also depend on
 * OptionsMenuScreen.currentCharacter. Because the data is static, all Level objects share one set
 * of values, and each new Level overwrites what the previous one wrote. Update then reacts on
 * fight levels only: once enemy health is below 1 and GameplayScreen.enemyDead is true, it writes
 * the next level number into levelChange.
 */
#region Using Statements
using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace WindowsGame01
{
    /// <summary>
    /// A screen whose only instance state is levelNum. All other level data lives in public static
    /// fields, so those fields describe whichever Level was constructed last, not necessarily the
    /// instance being updated.
    /// </summary>
    public class Level : GameScreen
    {
        //Enemy Name
        public static string enemyName;

        //Background
        public static string background;

        //Overlay
        public static string overlay;

        //Music
        public static string song;

        //Chraracter Data
        public static int pCurrentHealth;
        /// <summary>
        /// Fight levels set this to the same value as pCurrentHealth, so the player starts each
        /// fight at full health (400 of 400 on level 2). Dialog levels from 3 onward set both to
        /// 100. Level 1 does not touch it, so it keeps its previous value, the int default of 0 if
        /// nothing else has written it.
        /// </summary>
        public static int pMaxHealth;
        /// <summary>
        /// Set to 100 in each character branch of every fight level, which equals pMaxMana, so the
        /// player opens a fight with a full bar. Dialog levels leave it unchanged. So does a
        /// currentCharacter value other than 0, 1 or 2, since no branch matches it.
        /// </summary>
        public static int pCurrentMana;
        /// <summary>
        /// Starts at 100 and is never reassigned in this class. The 100 written to pCurrentMana on
        /// each fight level therefore equals the maximum.
        /// </summary>
        public static int pMaxMana = 100;

        /// <summary>
        /// The win test in Update reads this field. Any value below 1, meaning 0 or a negative
        /// number, counts as a defeated enemy. Every level block assigns it, level 1 included.
        /// </summary>
        public static int eCurrentHealth;
        /// <summary>
        /// Fight levels give it the same value as eCurrentHealth, so the enemy starts full. The
        /// values climb from 540 on level 2 to 1850 on level 20. Dialog levels from 3 onward use
        /// 100, and level 1 leaves it alone.
        /// </summary>
        public static int eMaxHealth;

        /// <summary>
        /// Set to 120 on every fight level and never by a dialog level. The value stays constant
        /// across all ten fights while health and damage numbers grow.
        /// </summary>
        public static int eMaxTimer;
        /// <summary>
        /// Reset to 0 at the start of every fight, so whatever count an earlier fight left behind
        /// does not carry into the next one. Dialog levels leave it as it was.
        /// </summary>
        public static int eCurrentTimer;

        /// <summary>
        /// Fight levels pair this with enemyTypeSpell: 200 (equal to eMaxMana) on levels 4, 10, 14,
        /// 16 and 20, where enemyTypeSpell is true, and 0 on levels 2, 6, 8, 12 and 18, where it is
        /// false. Dialog levels from 3 onward set 200, and level 1 does not assign it.
        /// </summary>
        public static int eCurrentMana;
        /// <summary>
        /// Starts at 200 and is not reassigned here. That is why an eCurrentMana of 200 means a
        /// full bar.
        /// </summary>
        public static int eMaxMana = 200;

        //Damage Modifier
        public static int actualEnemyDamage = 1;
        /// <summary>
        /// Together with actualEnemyDamage, actualEnemyDotDamage, actualPlayerDamage and
        /// actualPlayerSpecialDamage, these start at 1. Every fight level resets all five to 1, so
        /// a value left by an earlier fight does not carry over. Dialog levels from 3 onward reset
        /// only actualEnemyDamage and actualPlayerDamage, and level 1 resets none.
        /// </summary>
        public static int actualEnemyProcDamage = 1;
        public static int actualEnemyDotDamage = 1;
        /// <summary>
        /// actualPlayerDamage is the one modifier, besides actualEnemyDamage, that dialog levels
        /// also reset to 1. Fight levels reset it together with the others.
        /// </summary>
        public static int actualPlayerDamage = 1;
        /// <summary>
        /// Only fight levels reset this one. After a dialog level it still holds whatever the
        /// preceding fight left in it, until the next fight block writes 1 again.
        /// </summary>
        public static int actualPlayerSpecialDamage = 1;

        //Healing Modifier
        public static int actualPlayerHeal = 0;
        /// <summary>
        /// Both heal modifiers start at 0. Every fight level and level 3 reset actualEnemyHeal to
        /// 0. Levels 5, 7, 9 and so on up to 21 reset only actualPlayerHeal, so actualEnemyHeal
        /// keeps its last value through those dialog levels.
        /// </summary>
        public static int actualEnemyHeal = 0;

        // Action buttom cooldowns
        public static double xCool = 0;
        /// <summary>
        /// The four cooldowns are doubles starting at 0. Every level block except level 1 sets
        /// xCool, yCool, bCool and threeCool back to 0, so no cooldown running when a level ends
        /// carries into the next level.
        /// </summary>
        public static double yCool = 0;
        public static double bCool = 0;
        /// <summary>
        /// threeCool is reset together with the other three in each block that resets cooldowns.
        /// Level 1 resets none of them.
        /// </summary>
        public static double threeCool =0;
        
       //Button textures
        public static string firstTexture;
        /// <summary>
        /// Together with firstTexture, these seven fields hold one asset name per action button.
        /// Fight levels choose a set by the currentCharacter prefix: "k", "m" or "a", followed by
        /// 01 to 07. Dialog levels point all seven at "GameSprites/blank".
        /// </summary>
        public static string secondTexture;
        public static string thirdTexture;
        public static string fourthTexture;
        public static string fifthTexture;
        public static string sixthTexture;
        /// <summary>
        /// seventhTexture closes the set of seven. Each block assigns all seven in the same order,
        /// so a block never mixes sprites from two characters unless currentCharacter matches no
        /// branch.
        /// </summary>
        public static string seventhTexture;

        //Enemy Spell Attributes
        public static int enemyStrength;
        /// <summary>
        /// In every fight level enemySpell equals enemyStrength. For example, both are 2 on level 2
        /// and both are 13 on level 20. Dialog levels never assign either of them.
        /// </summary>
        public static int enemySpell;
        /// <summary>
        /// Grows with each fight: 75, 80, 90, 100, 110, 120, 130, 132, 210 and then 250 on level
        /// 20. The jump from 132 to 210 happens between levels 16 and 18.
        /// </summary>
        public static int enemySpecial;
        /// <summary>
        /// enemyFire, enemyIce, enemyLightning and enemyEarth get one shared value per fight level:
        /// 4 on level 2, rising to 19 on level 20. Dialog levels leave all four unchanged.
        /// </summary>
        public static int enemyFire;
        public static int enemyIce;
        public static int enemyEarth;
        public static int enemyLightning;
        /// <summary>
        /// True on fight levels 4, 10, 14, 16 and 20 and false on 2, 6, 8, 12 and 18. Each fight
        /// also sets eCurrentMana to match: 200 when this is true, 0 when it is false. Dialog
        /// levels leave it as the previous fight set it.
        /// </summary>
        public static bool enemyTypeSpell;
        /// <summary>
        /// Starts as Color.White and is not assigned anywhere in this class.
        /// </summary>
        public static Color enemyColor = Color.White; 

        //Player Spell Attributes
        public static int playerStrength;
        /// <summary>
        /// Written by character 0's branch on fight levels, climbing from 3 on level 2 to 15 on
        /// level 20. It is also set to 8 on every dialog level from 3 onward.
        /// </summary>
        public static int playerThree;
        /// <summary>
        /// Written by character 0's branch, from 30 on level 2 to 59 on level 20, and set to 50 on
        /// dialog levels from 3 onward. Other characters never clear it.
        /// </summary>
        public static int playerEarth;
        /// <summary>
        /// Written only by character 1's branch, from 5 on level 2 to 22 on level 20. Choosing
        /// another character leaves the last value written here untouched.
        /// </summary>
        public static int playerSpell;
        /// <summary>
        /// Written only by character 1's branch, from 50 on level 2 to 72 on level 20.
        /// </summary>
        public static int playerIce;
        /// <summary>
        /// Written only by character 2's branch, from 4 on level 2 to 17 on level 20.
        /// </summary>
        public static int playerLightning;
        /// <summary>
        /// Written only by character 2's branch, from 40 on level 2 to 59 on level 20. Levels 12
        /// and 14 both use 51.
        /// </summary>
        public static int playerFire;
        /// <summary>
        /// True only in character 1's branches. Characters 0 and 2 set it to false, and dialog
        /// levels leave it as it was.
        /// </summary>
        public static bool playerTypeSpell;

        // Potion and healing
        public static int potionCount;
        /// <summary>
        /// Written only by character 2's branch: 25, 30, 35, 40, 40, 44, 46, 48, 54 and then 75 on
        /// level 20. Levels 8 and 10 share 40.
        /// </summary>
        public static int playerHealer;
        /// <summary>
        /// Rises by 2 with each fight level, 5 on level 2 through 23 on level 20. For example,
        /// level 12 is the sixth fight, so 5 + 2 × 5 = 15.
        /// </summary>
        public static int enemyHealer;

        //Enemy
        public static string enemy;

        /// <summary>
        /// Starts at 1. Every level block writes 0, and Update writes the next level number once a
        /// fight is won, so after construction it holds either 0 or the number of the level that
        /// should follow.
        /// </summary>
        public static int levelChange = 1;

        /// <summary>
        /// The only per-instance state. Update compares it to the even level numbers. It stays at
        /// its initial 1 when the constructor receives a number outside 1 to 21, and in that case
        /// Update matches no branch and never changes levelChange.
        /// </summary>
        private int levelNum = 1;

        //New Level (screen) created here. 
        public Level(int levelNumber)
        {

            //  Level 1 Start
            if (levelNumber == 1)
            {
                // The constructor runs a separate if for each number from 1 to 21, so at most one
                // block executes. A number outside that range runs none and leaves every static
                // field as it was. Level 1 assigns only these fields: health maxima, mana,
                // modifiers, cooldowns, enemy name and all stats keep their earlier values.
                levelChange = 0;
                levelNum = 1;
                // Level 1 sets current health for both sides to 100 but leaves both maxima
                // untouched, so the current and maximum values may differ here.
                pCurrentHealth = 100;
                eCurrentHealth = 100;
                // A dialog level shows no enemy, so the enemy sprite is the same blank asset used
                // for the buttons.
                enemy = "GameSprites/blank";
                background = "GameSprites/01dialog";
                // Dialog levels 1 to 19 share the "Audio/cut" track. Level 21 is the only dialog
                // level with a different one.
                song = "Audio/cut";
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                // The dialog overlay marks this as a dialog screen. Fight levels replace it with
                // the blank sprite.
                overlay = "Dialog/dialog";
            }
            //  Level 1 End

            // Level 2 Start
            if (levelNumber == 2)
            {
                // First fight level. Like every fight block it sets scene art, enemy sprite and
                // song, full health for both sides, the enemy's timer and mana, resets all
                // modifiers and cooldowns, and then picks player data by currentCharacter.
                background = "GameSprites/02mountains";
                // Writing 0 clears any next-level number a previous Update left in this shared
                // field. Without this, the new level could start with a pending change already
                // set.
                levelChange = 0;
                levelNum = 2;
                // Fight levels set the overlay to the blank sprite, which hides the dialog overlay
                // that the previous dialog level set.
                overlay = "GameSprites/blank";
                enemy = "Enemy/02enemy";
                song = "Audio/one";
                // The player gets 400 health against the enemy's 540, so the enemy has 140 more.
                // Current and max are written as a pair so each bar starts full.
                pCurrentHealth = 400;
                pMaxHealth = 400;
                eCurrentHealth = 540;
                eMaxHealth = 540;
                // The enemy timer restarts at 0 out of 120.
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // This enemy has enemyTypeSpell false, so it starts with 0 mana rather than the
                // 200 maximum.
                eCurrentMana = 0;
                enemyTypeSpell = false;
                enemyName = "Giant Eagle";
                // All five damage modifiers go back to 1, so a change left by the previous fight
                // does not carry over.
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Enemy stats for the first fight: attack and spell 2, special 75. Later fights
                // raise all three.
                enemyStrength = 2;  // Base damage for attack
                enemySpell = 2;  //  Base damage for spell
                enemySpecial = 75;   //  Base damage for special
                // All four element values are 4 here. Each fight gives them one shared value.
                enemyFire = 4;
                enemyIce = 4;
                enemyLightning = 4;
                enemyEarth = 4;
                // First value of the enemyHealer series, which grows by 2 per fight.
                enemyHealer = 5;
                // Cooldowns restart at 0 so every button begins the fight ready.
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                // Both heal modifiers restart at 0 for the fight.
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0 writes playerStrength, playerThree and playerEarth (2, 3, 30
                    // here), leaves playerSpell, playerIce, playerLightning, playerFire and
                    // playerHealer as they were, and selects the "k" button sprites.
                    playerStrength = 2;
                    playerThree = 3;
                    playerEarth = 30;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    // Every character branch on every fight level grants exactly one potion, so
                    // the count left over from a previous fight is replaced rather than added to.
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1 writes playerStrength 1, playerSpell 5 and playerIce 50, is the
                    // only character with playerTypeSpell true, and selects the "m" button
                    // sprites.
                    playerStrength = 1;
                    playerSpell = 5;
                    playerIce = 50;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2 writes playerStrength, playerLightning and playerFire (2, 4,
                    // 40), is the only character that also sets playerHealer, and selects the "a"
                    // button sprites.
                    playerStrength = 2;
                    playerLightning = 4;
                    playerFire = 40;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    // The first playerHealer value, 25. Characters 0 and 1 never overwrite it.
                    playerHealer = 25;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 2 End


            // Level 3 Start
            if (levelNumber == 3)
            {
                // Level 3 is a dialog level. Unlike level 1, it also sets both maxima, enemy mana,
                // two damage modifiers, default player stats, cooldowns and both heal modifiers.
                overlay = "Dialog/dialog";
                background = "GameSprites/03dialog";
                levelChange = 0;
                levelNum = 3;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                // Player and enemy each get 100 current and 100 max health.
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                // Enemy mana is set to 200 even though the enemy is blank, and enemyTypeSpell
                // keeps the value from level 2.
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                // Dialog levels from 3 onward set playerStrength 5, playerThree 8 and playerEarth
                // 50 regardless of character. The next fight block overwrites playerStrength and,
                // for character 0, the other two.
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool =0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                // Level 3 is the only dialog level that resets actualEnemyHeal.
                actualEnemyHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
            }
            // Level 3 End


            // Level 4 Start
            if (levelNumber == 4)
            {
                // Second fight. The block has the same shape as level 2, with higher numbers and a
                // spell-type enemy.
                levelChange = 0;
                levelNum = 4;
                overlay = "GameSprites/blank";
                background = "GameSprites/04icecave";
                enemy = "Enemy/04enemy";
                song = "Audio/two";
                // The player gets 450 against the enemy's 640, a gap of 190.
                pCurrentHealth = 450;
                pMaxHealth = 450;
                eCurrentHealth = 640;
                eMaxHealth = 640;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is true here, so the enemy starts with a full 200 mana.
                eCurrentMana = 200;
                enemyTypeSpell = true;
                enemyName = "Ghost of Edmond";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 3, special 80, elements 5, enemyHealer 7.
                enemyStrength = 3;  // Base damage for attack
                enemySpell = 3;  //  Base damage for spell
                enemySpecial = 80;   //  Base damage for special
                enemyFire = 5;
                enemyIce = 5;
                enemyLightning = 5;
                enemyEarth = 5;
                enemyHealer = 7;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0 on level 4: 3, 4, 32.
                    playerStrength = 3;
                    playerThree = 4;
                    playerEarth = 32;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1; 
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1 on level 4: 2, 7, 52.
                    playerStrength = 2;
                    playerSpell = 7;
                    playerIce = 52;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2 on level 4: 2, 5, 42, with playerHealer 30.
                    playerStrength = 2;
                    playerLightning = 5;
                    playerFire = 42;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 30;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 4 End


            // Level 5 Start
            if (levelNumber == 5)
            {
                // Levels 5 to 21 use the dialog layout of level 3 but set the background first and
                // the overlay last, and they reset only actualPlayerHeal, not actualEnemyHeal.
                background = "GameSprites/05dialog";
                levelChange = 0;
                levelNum = 5;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                // Only the player heal modifier is reset here. actualEnemyHeal keeps the value
                // from level 4.
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 5 End   


            // Level 6 Start               
            if (levelNumber == 6)
            {
                // Third fight. The enemy is not a spell type.
                levelChange = 0;
                levelNum = 6;
                overlay = "GameSprites/blank";
                background = "GameSprites/06swamp";
                enemy = "Enemy/06enemy";
                song = "Audio/three";
                // The player gets 500 against 680.
                pCurrentHealth = 500;
                pMaxHealth = 500;
                eCurrentHealth = 680;
                eMaxHealth = 680;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is false, so the enemy starts with 0 mana.
                eCurrentMana = 0;
                enemyTypeSpell = false;
                enemyName = "Swamp Creature";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 4, special 90, elements 6, enemyHealer 9.
                enemyStrength = 4;  // Base damage for attack
                enemySpell = 4;  //  Base damage for spell
                enemySpecial = 90;   //  Base damage for special
                enemyFire = 6;
                enemyIce = 6;
                enemyLightning = 6;
                enemyEarth = 6;
                enemyHealer = 9;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 4, 5, 34.
                    playerStrength = 4;
                    playerThree = 5;
                    playerEarth = 34;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 2, 9, 54.
                    playerStrength = 2;
                    playerSpell = 9;
                    playerIce = 54;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 3, 6, 44, with playerHealer 35.
                    playerStrength = 3;
                    playerLightning = 6;
                    playerFire = 44;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 35;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 6 End

               
            // Level 7 Start
            if (levelNumber == 7)
            {
                // Dialog setup that matches level 5, with its own background.
                background = "GameSprites/07dialog";
                levelChange = 0;
                levelNum = 7;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 7 End
                

            // Level 8 Start
            if (levelNumber == 8)
            {
                // Fourth fight, set up the same way as level 6.
                levelChange = 0;
                levelNum = 8;
                overlay = "GameSprites/blank";
                background = "GameSprites/08dungeon";
                enemy = "Enemy/08enemy";
                song = "Audio/one";
                // The player gets 530 against 860, a gap of 330, the widest so far.
                pCurrentHealth = 530;
                pMaxHealth = 530;
                eCurrentHealth = 860;
                eMaxHealth = 860;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                eCurrentMana = 0;
                enemyTypeSpell = false;
                enemyName = "Arachnid";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 5, special 100. The elements stay at 6, as on level 6, while
                // enemyHealer rises to 11.
                enemyStrength = 5;  // Base damage for attack
                enemySpell = 5;  //  Base damage for spell
                enemySpecial = 100;   //  Base damage for special
                enemyFire = 6;
                enemyIce = 6;
                enemyLightning = 6;
                enemyEarth = 6;
                enemyHealer = 11;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 4, 6, 38. playerStrength stays at 4, as on level 6.
                    playerStrength = 4;
                    playerThree = 6;
                    playerEarth = 38;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 3, 11, 58.
                    playerStrength = 3;
                    playerSpell = 11;
                    playerIce = 58;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 4, 8, 46, with playerHealer 40.
                    playerStrength = 4;
                    playerLightning = 8;
                    playerFire = 46;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 40;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 8 End
                    

            // Level 9 Start
            if (levelNumber == 9)
            {
                // Dialog setup with its own background art.
                background = "GameSprites/09dialog";
                levelChange = 0;
                levelNum = 9;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 9 End


            // Level 10 Start
            if (levelNumber == 10) 
            {
                // Fifth fight, with a spell-type enemy.
                levelChange = 0;
                levelNum = 10;
                overlay = "GameSprites/blank";
                background = "GameSprites/10greathall";
                enemy = "Enemy/10enemy";
                song = "Audio/two";
                // The player gets 590 against 890.
                pCurrentHealth = 590;
                pMaxHealth = 590;
                eCurrentHealth = 890;
                eMaxHealth = 890;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is true, so the enemy starts with 200 mana.
                eCurrentMana = 200;
                enemyTypeSpell = true;
                enemyName = "King Einwest";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 6, special 110, elements 8, enemyHealer 13.
                enemyStrength = 6;  // Base damage for attack
                enemySpell = 6;  //  Base damage for spell
                enemySpecial = 110;   //  Base damage for special
                enemyFire = 8;
                enemyIce = 8;
                enemyLightning = 8;
                enemyEarth = 8;
                enemyHealer = 13;

                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 6, 7, 42.
                    playerStrength = 6;
                    playerThree = 7;
                    playerEarth = 42;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 3, 13, 60.
                    playerStrength = 3;
                    playerSpell = 13;
                    playerIce = 60;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 4, 10, 49. playerHealer stays at 40, the same as level 8.
                    playerStrength = 4;
                    playerLightning = 10;
                    playerFire = 49;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 40;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 10 End


            // Level 11 Start
            if (levelNumber == 11)
            {
                // Dialog setup that matches level 9, with its own background.
                background = "GameSprites/11dialog";
                levelChange = 0;
                levelNum = 11;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 11 End


            // Level 12 Start
            if (levelNumber == 12)
            {
                // Sixth fight. The enemy is not a spell type.
                levelChange = 0;
                levelNum = 12;
                overlay = "GameSprites/blank";
                background = "GameSprites/12firecave";
                enemy = "Enemy/12enemy";
                song = "Audio/three";
                // The player gets 680 against 1020.
                pCurrentHealth = 680;
                pMaxHealth = 680;
                eCurrentHealth = 1020;
                eMaxHealth = 1020;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is false, so the enemy starts with 0 mana.
                eCurrentMana = 0;
                enemyTypeSpell = false;
                enemyName = "Dragon Guardian";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 7, special 120, elements 9, enemyHealer 15.
                enemyStrength = 7;  // Base damage for attack
                enemySpell = 7;  //  Base damage for spell
                enemySpecial = 120;   //  Base damage for special
                enemyFire = 9;
                enemyIce = 9;
                enemyLightning = 9;
                enemyEarth = 9;
                enemyHealer = 15;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 6, 9, 44.
                    playerStrength = 6;
                    playerThree = 9;
                    playerEarth = 44;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 4, 14, 62.
                    playerStrength = 4;
                    playerSpell = 14;
                    playerIce = 62;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 5, 12, 51, with playerHealer 44.
                    playerStrength = 5;
                    playerLightning = 12;
                    playerFire = 51;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 44;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 12 End


            // Level 13 Start
            if (levelNumber == 13)
            {
                // Dialog setup with its own background.
                background = "GameSprites/13dialog";
                levelChange = 0;
                levelNum = 13;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 13 End
                    

            // Level 14 Start
            if (levelNumber == 14)
            {
                // Seventh fight, with a spell-type enemy.
                levelChange = 0;
                levelNum = 14;
                overlay = "GameSprites/blank";
                background = "GameSprites/14desert";
                enemy = "Enemy/14enemy";
                song = "Audio/one";
                // The player gets 700 against 1180, a gap of 480.
                pCurrentHealth = 700;
                pMaxHealth = 700;
                eCurrentHealth = 1180;
                eMaxHealth = 1180;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is true, so the enemy starts with 200 mana.
                eCurrentMana = 200;
                enemyTypeSpell = true;
                enemyName = "Golem";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 9, special 130, elements 11, enemyHealer 17.
                enemyStrength = 9;  // Base damage for attack
                enemySpell = 9;  //  Base damage for spell
                enemySpecial = 130;   //  Base damage for special
                enemyFire = 11;
                enemyIce = 11;
                enemyLightning = 11;
                enemyEarth = 11;
                enemyHealer = 17;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 7, 11, 48.
                    playerStrength = 7;
                    playerThree = 11;
                    playerEarth = 48;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 4, 16, 64.
                    playerStrength = 4;
                    playerSpell = 16;
                    playerIce = 64;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 5, 13, 51 (the same playerFire as level 12), with playerHealer
                    // 46.
                    playerStrength = 5;
                    playerLightning = 13;
                    playerFire = 51;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 46;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 14 End

            // Level 15 Start
            if (levelNumber == 15)
            {
                // Dialog setup with its own background.
                background = "GameSprites/15dialog";
                levelChange = 0;
                levelNum = 15;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 15 End


            // Level 16 Start
            if (levelNumber == 16)
            {
                // Eighth fight. The enemy is again a spell type.
                levelChange = 0;
                levelNum = 16;
                overlay = "GameSprites/blank";
                background = "GameSprites/16summon";
                enemy = "Enemy/16enemy";
                song = "Audio/two";
                // The player gets 750 against 1230.
                pCurrentHealth = 750;
                pMaxHealth = 750;
                eCurrentHealth = 1230;
                eMaxHealth = 1230;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is true, so the enemy starts with 200 mana.
                eCurrentMana = 200;
                enemyTypeSpell = true;
                enemyName = "Ghost of Sage";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 10, special 132, only 2 above level 14, elements 12,
                // enemyHealer 19.
                enemyStrength = 10;  // Base damage for attack
                enemySpell = 10;  //  Base damage for spell
                enemySpecial = 132;   //  Base damage for special
                enemyFire = 12;
                enemyIce = 12;
                enemyLightning = 12;
                enemyEarth = 12;
                enemyHealer = 19;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 7, 12, 52.
                    playerStrength = 7;
                    playerThree = 12;
                    playerEarth = 52;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 5, 18, 68.
                    playerStrength = 5;
                    playerSpell = 18;
                    playerIce = 68;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 6, 15, 56, with playerHealer 48.
                    playerStrength = 6;
                    playerLightning = 15;
                    playerFire = 56;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 48;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 16 End

            // Level 17 Start
            if (levelNumber == 17)
            {
                // Dialog setup with its own background.
                background = "GameSprites/17dialog";
                levelChange = 0;
                levelNum = 17;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 17 End


            // Level 18 Start
            if (levelNumber == 18)
            {
                // Ninth fight. The enemy is not a spell type.
                levelChange = 0;
                levelNum = 18;
                overlay = "GameSprites/blank";
                background = "GameSprites/18graveyard";
                enemy = "Enemy/18enemy";
                song = "Audio/three";
                // The player gets 850 against 1310.
                pCurrentHealth = 850;
                pMaxHealth = 850;
                eCurrentHealth = 1310;
                eMaxHealth = 1310;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is false, so the enemy starts with 0 mana.
                eCurrentMana = 0;
                enemyTypeSpell = false;
                enemyName = "Reaper";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 11. Special jumps to 210 from 132 on level 16, while the
                // elements stay at 12 and enemyHealer is 21.
                enemyStrength = 11;  // Base damage for attack
                enemySpell = 11;  //  Base damage for spell
                enemySpecial = 210;   //  Base damage for special
                enemyFire = 12;
                enemyIce = 12;
                enemyLightning = 12;
                enemyEarth = 12;
                enemyHealer = 21;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 9, 13, 56.
                    playerStrength = 9;
                    playerThree = 13;
                    playerEarth = 56;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 5, 20, 70.
                    playerStrength = 5;
                    playerSpell = 20;
                    playerIce = 70;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 7, 16, 58, with playerHealer 54.
                    playerStrength = 7;
                    playerLightning = 16;
                    playerFire = 58;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 54;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 18 End

            // Level 19 Start                                 
            if (levelNumber == 19)
            {
                // Dialog setup with its own background.
                background = "GameSprites/19dialog";
                levelChange = 0;
                levelNum = 19;
                enemy = "GameSprites/blank";
                song = "Audio/cut";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 19 End
                    

            // Level 20 Start
            if (levelNumber == 20)
            {
                // Last fight. It is the only fight level with the "Audio/four" track.
                levelChange = 0;
                levelNum = 20;
                overlay = "GameSprites/blank";
                background = "GameSprites/20dimension";
                enemy = "Enemy/20enemy";
                song = "Audio/four";
                // The player gets 1200 against 1850, both far above level 18's 850 and 1310.
                pCurrentHealth = 1200;
                pMaxHealth = 1200;
                eCurrentHealth = 1850;
                eMaxHealth = 1850;
                eCurrentTimer = 0;
                eMaxTimer = 120;
                // enemyTypeSpell is true, so the enemy starts with 200 mana.
                eCurrentMana = 200;
                enemyTypeSpell = true;
                enemyName = "Dragon King";
                actualEnemyDamage = 1;
                actualEnemyProcDamage = 1;
                actualEnemyDotDamage = 1;
                actualPlayerDamage = 1;
                actualPlayerSpecialDamage = 1;
                // Attack and spell 13, special 250, elements 19, enemyHealer 23. These are the
                // highest values of any level.
                enemyStrength = 13;  // Base damage for attack
                enemySpell = 13;  //  Base damage for spell
                enemySpecial = 250;   //  Base damage for special
                enemyFire = 19;
                enemyIce = 19;
                enemyLightning = 19;
                enemyEarth = 19;
                enemyHealer = 23;
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                actualEnemyHeal = 0;
                // Karen Data
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Character 0: 10, 15, 59.
                    playerStrength = 10;
                    playerThree = 15;
                    playerEarth = 59;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/k01";
                    secondTexture = "ActionSprites/k02";
                    thirdTexture = "ActionSprites/k03";
                    fourthTexture = "ActionSprites/k04";
                    fifthTexture = "ActionSprites/k05";
                    sixthTexture = "ActionSprites/k06";
                    seventhTexture = "ActionSprites/k07";
                }
                // Moe Data
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Character 1: 6, 22, 72.
                    playerStrength = 6;
                    playerSpell = 22;
                    playerIce = 72;
                    playerTypeSpell = true;
                    pCurrentMana = 100;
                    potionCount = 1;
                    firstTexture = "ActionSprites/m01";
                    secondTexture = "ActionSprites/m02";
                    thirdTexture = "ActionSprites/m03";
                    fourthTexture = "ActionSprites/m04";
                    fifthTexture = "ActionSprites/m05";
                    sixthTexture = "ActionSprites/m06";
                    seventhTexture = "ActionSprites/m07";
                }
                // Andrea Data
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Character 2: 8, 17, 59. playerHealer jumps to 75 from 54.
                    playerStrength = 8;
                    playerLightning = 17;
                    playerFire = 59;
                    playerTypeSpell = false;
                    pCurrentMana = 100;
                    potionCount = 1;
                    playerHealer = 75;
                    firstTexture = "ActionSprites/a01";
                    secondTexture = "ActionSprites/a02";
                    thirdTexture = "ActionSprites/a03";
                    fourthTexture = "ActionSprites/a04";
                    fifthTexture = "ActionSprites/a05";
                    sixthTexture = "ActionSprites/a06";
                    seventhTexture = "ActionSprites/a07";
                }
            }
            // Level 20 End
                    

            // Level 21 Start
            if (levelNumber == 21)
            {
                // Final dialog level, the target of level 20's win. It is the only level using
                // "Audio/credits".
                background = "GameSprites/21dialog";
                levelChange = 0;
                levelNum = 21;
                enemy = "GameSprites/blank";
                song = "Audio/credits";
                pCurrentHealth = 100;
                pMaxHealth = 100;
                eCurrentHealth = 100;
                eMaxHealth = 100;
                eCurrentMana = 200;
                actualEnemyDamage = 1;
                actualPlayerDamage = 1;
                playerStrength = 5;  // Base damage for attack
                playerThree = 8;  // Base damage for special 1
                playerEarth = 50;   // Base damage for special 2
                xCool = 0;
                threeCool = 0;
                yCool = 0;
                bCool = 0;
                actualPlayerHeal = 0;
                firstTexture = "GameSprites/blank";
                secondTexture = "GameSprites/blank";
                thirdTexture = "GameSprites/blank";
                fourthTexture = "GameSprites/blank";
                fifthTexture = "GameSprites/blank";
                sixthTexture = "GameSprites/blank";
                seventhTexture = "GameSprites/blank";
                overlay = "Dialog/dialog";
            }
            // Level 21 End
        }

        /// <summary>
        /// Decides whether a fight is won. It never alters the level data set by the constructor
        /// and only ever writes levelChange.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Calls the base screen update first, so IsActive reflects the latest state before the
            // check below.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Nothing changes while the screen is not active, so a win is only recorded while the
            // screen is active.
            if (IsActive)
            {
                // Level 2 Timer
                if (levelNum == 2)
                {
                    // Both tests must hold: enemy health at 0 or below and
                    // GameplayScreen.enemyDead true. Here levelChange becomes 3, the following
                    // dialog level. The condition stays true on later calls, so the same value is
                    // written again each time.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 3;
                }

                // Level 4 Timer
                if (levelNum == 4)
                {
                    // The same test on level 4 moves play to 5. Each fight branch writes its own
                    // level number plus one.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 5;
                }
                // Level 6 Timer
                if (levelNum == 6)
                {
                    // Level 6 leads to 7.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 7;
                }
                // Level 8 Timer
                if (levelNum == 8)
                {
                    // Level 8 leads to 9.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 9;
                }
                // Level 10 Timer
                if (levelNum == 10)
                {                
                    // Level 10 leads to 11.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 11;
                }
                // Level 12 Timer
                if (levelNum == 12)
                {
                    // Level 12 leads to 13.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 13;
                }
                // Level 14 Timer
                if (levelNum == 14)
                {
                    // Level 14 leads to 15.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 15;
                }
                // Level 16 Timer
                if (levelNum == 16)
                {
                    // Level 16 leads to 17.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 17;
                }
                // Level 18 Timer
                if (levelNum == 18)
                {
                    // Level 18 leads to 19.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 19;
                }
                // Level 20 Timer
                if (levelNum == 20)
                {
                    // Level 20 leads to 21, the highest number the constructor handles. Odd levels
                    // have no branch here, so on a dialog level Update never changes the 0 the
                    // constructor wrote.
                    if (eCurrentHealth < 1 && GameplayScreen.enemyDead == true)
                        levelChange = 21;
                }
            }
        }
        // Level Ends Here
    }
}
