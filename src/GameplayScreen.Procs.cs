#region Using Statements
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Input;
#endregion

namespace WindowsGame01
{
    partial class GameplayScreen : GameScreen
    {
        #region Enemy Proc processes

        //Knight Proc scenario - Deals Damaage
        public void KnightProc(GameTime gameTime)
        {
            // Runs only while eCurrentHealth is positive; at zero or below, nothing changes and no
            // sound plays.
            if (Level.eCurrentHealth > 0)
            {
                Level.eCurrentHealth = (int)MathHelper.Clamp(Level.eCurrentHealth, 0, Level.eMaxHealth); //Clamp Player health
                Level.eCurrentMana = (int)MathHelper.Clamp(Level.eCurrentMana, 0, Level.eMaxMana); //Clamp Player mana
                // Damage is a random multiplier times playerStrength plus a random bonus, e.g. 2 *
                // 5 + 3 = 13. Random.Next(Length) picks an index from 0 to Length - 1, so both
                // arrays must be non-empty or the lookup throws.
                Level.actualEnemyProcDamage = enemyMulti01Damage[firstRandom.Next(enemyMulti01Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)]; //Calculate actual enemy proc damage
                playCoolThreeAnim = true; //Play the battle animation for Enemy Proc 1
                // Health is clamped before this subtraction, not after, so it can drop below zero
                // here. The guard above then stops further procs until it is clamped again
                // elsewhere.
                Level.eCurrentHealth -= Level.actualEnemyProcDamage; //Player takes proc damage from enemy
                // Stops and zeroes the proc timer so the next proc starts counting from scratch.
                procTimerStart = false;
                enemyCountered = true;
                procTimer = 0;
                if (Level.actualEnemyProcDamage > 1) //If enemyProcDamage is greater than 1
                    swordlight.Play(effectsVolume, 0.0f, 0.0f); //Play sound swordslash
                if (Level.actualEnemyProcDamage == 0) //If enemyProcDamage is 0
                    miss.Play(effectsVolume, 0.0f, 0.0f); //Play sound miss
            }
        }

        //Assassin Proc scenario - Triple Hit
        public void AssassinProcOne(GameTime gameTime)
        {
            if (Level.eCurrentHealth > 0)
            {
                Level.eCurrentHealth = (int)MathHelper.Clamp(Level.eCurrentHealth, 0, Level.eMaxHealth); //Clamp Player health
                Level.eCurrentMana = (int)MathHelper.Clamp(Level.eCurrentMana, 0, Level.eMaxMana); //Clamp Player mana
                Level.actualEnemyProcDamage = enemyMulti01Damage[firstRandom.Next(enemyMulti01Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)]; //Calculate actual enemy proc damage
                playCoolThreeAnim = true; //Play the battle animation for Enemy Proc 1
                Level.eCurrentHealth -= Level.actualEnemyProcDamage; //Player takes proc damage from enemy
                procTimerStart = false;
                // Starts the hit timer, which sets this proc apart from the knight's strike.
                startHitTimer = true;
                procTimer = 0;
                barrage.Play(effectsVolume, 0.0f, 0.0f); //Play sound barrage
            }
        }

        //Assassin Proc scenario - Poisons
        public void AssassinProcTwo(GameTime gameTime)
        {
            if (Level.eCurrentHealth > 0)
            {
                Level.eCurrentHealth = (int)MathHelper.Clamp(Level.eCurrentHealth, 0, Level.eMaxHealth); //Clamp Player health
                Level.eCurrentMana = (int)MathHelper.Clamp(Level.eCurrentMana, 0, Level.eMaxMana); //Clamp Player mana
                // Uses the same roll as the other procs but stores it as DOT damage. The first
                // tick lands right away, and startDotTimer below begins the later ones.
                Level.actualEnemyDotDamage = enemyMulti01Damage[firstRandom.Next(enemyMulti01Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)]; //Calculate actual enemy DOT damage
                playCoolThreeAnim = true; //Play the battle animation for Enemy Proc 1
                Level.eCurrentHealth -= Level.actualEnemyDotDamage; //Player takes proc damage from enemy
                procTimerStart = false;
                procTimer = 0;
                startDotTimer = true;
            }
        }
        #endregion
    }
}
