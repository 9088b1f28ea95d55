/*
 * Heals an agent who lands a killing blow in a mission. A Harmony postfix runs after
 * Mission.RegisterBlow, checks that the blow struck an enemy and left it at zero health or below,
 * then adds a settings-based amount scaled by whether the attacker is the player, a hero or other
 * AI. The submodule applies every patch in the assembly before the main menu appears.
 */
using System;
using HarmonyLib;
using System.Windows.Forms;
using TaleWorlds.Engine;
using TaleWorlds.MountAndBlade;

namespace HealthOnKill
{
    [HarmonyPatch(typeof(Mission), "RegisterBlow")]
    internal static class HealthOnKillPatch
    {
        private static void Postfix(Agent attacker, Agent victim, GameEntity realHitEntity, Blow b, ref AttackCollisionData collisionData)
        {
            if (attacker != null && victim != null)
            {
                // The postfix runs after the blow is registered, so victim.Health already includes
                // this damage, and any victim still above zero is skipped.
                if (!BlowWillDoDamageToVictim(attacker, victim, b, ref collisionData) || victim.Health > 0f)
                {
                    return;
                }
                float Kill = 0f;
                // Branches are tested in order, so the player uses only PlayerMultiplier even when
                // also a hero. With friendlyOnly set and no main agent, heroes and AI gain
                // nothing, and Kill stays zero.
                if (attacker.IsMainAgent)
                {
                    Kill = (HealthOnKillSettings.Instance.HealthOnKillAmount * HealthOnKillSettings.Instance.PlayerMultiplier);
                }
                else if (attacker.IsHero && HealthOnKillSettings.Instance.HeroMultiplier > 0 && (HealthOnKillSettings.Instance.friendlyOnly == false || (Agent.Main != null && attacker.IsFriendOf(Agent.Main))))
                {
                    Kill = (HealthOnKillSettings.Instance.HealthOnKillAmount * HealthOnKillSettings.Instance.HeroMultiplier);
                }
                else if (HealthOnKillSettings.Instance.AIMultiplier > 0 && (HealthOnKillSettings.Instance.friendlyOnly == false || (Agent.Main != null && attacker.IsFriendOf(Agent.Main))))
                {
                    Kill = (HealthOnKillSettings.Instance.HealthOnKillAmount * HealthOnKillSettings.Instance.AIMultiplier);
                }
                // Example: with health 80, a gain of 30 and a limit of 100, the result is 100, not
                // 110.
                attacker.Health = ((attacker.Health + Kill) < attacker.HealthLimit ? attacker.Health + Kill : attacker.HealthLimit); //Cap at max health
            }
        }
        private static bool BlowWillDoDamageToVictim(Agent attacker, Agent victim, Blow b, ref AttackCollisionData collisionData)
        {
            // Shield blocks, self-inflicted damage, non-enemy victims and mounts all count as no
            // kill.
            return !collisionData.AttackBlockedWithShield && b.SelfInflictedDamage <= 0 && attacker.IsEnemyOf(victim) && !victim.IsMount;
        }
    }

    public class SubModule : TaleWorlds.MountAndBlade.MBSubModuleBase
    {
        protected override void OnBeforeInitialModuleScreenSetAsRoot()
        {
            try
            {
                Harmony harmony = new Harmony("example.healthonkill");
                harmony.PatchAll();
            }
            catch(Exception e)
            {
                // Shows any patching error in a dialog rather than letting it escape module
                // loading.
                MessageBox.Show(string.Format("Error Initializing HealthOnKill:\n\n{0}", e));
            }
        }
    }
}
