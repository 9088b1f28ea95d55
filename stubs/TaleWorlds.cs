// A plain stand-in for the game, which is not on these machines: only what the mod uses.
namespace TaleWorlds.Engine
{
    public class GameEntity
    {
    }
}

namespace TaleWorlds.MountAndBlade
{
    public class Agent
    {
        public static Agent Main;
        public float Health = 100, HealthLimit = 100;
        public bool IsHero, IsMount;
        public int Team;
        public bool IsMainAgent => this == Main;
        public bool IsFriendOf(Agent agent) => Team == agent.Team;
        public bool IsEnemyOf(Agent agent) => Team != agent.Team;
    }

    public struct Blow
    {
        public int InflictedDamage, SelfInflictedDamage;
    }

    public struct AttackCollisionData
    {
        public bool AttackBlockedWithShield;
    }

    public class Mission
    {
        public void RegisterBlow(Agent attacker, Agent victim, TaleWorlds.Engine.GameEntity realHitEntity, Blow b, ref AttackCollisionData collisionData)
        {
            // The stub only subtracts the damage, letting health go below zero, and ignores the
            // attacker, the hit entity and the collision data; the game's RegisterBlow also
            // handles the victim's death.
            victim.Health -= b.InflictedDamage;
        }
    }

    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnBeforeInitialModuleScreenSetAsRoot()
        {
        }
    }
}
