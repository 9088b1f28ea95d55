// Plays the game's part for the stand-in in stubs/: starts the mod, then the player kills or hits a new enemy once per argument.
using System;
using HealthOnKill;
using TaleWorlds.MountAndBlade;

static class Program
{
    static void Main(string[] args)
    {
        new SubModule().OnBeforeInitialModuleScreenSetAsRoot();
        Agent.Main = new Agent { Health = 50 };
        foreach (string damage in args)
        {
            Agent foe = new Agent { Team = 1, Health = 20 };
            AttackCollisionData collisionData = new AttackCollisionData();
            new Mission().RegisterBlow(Agent.Main, foe, null, new Blow { InflictedDamage = int.Parse(damage) }, ref collisionData);
            Console.WriteLine("damage {0}: foe {1}, player {2}", damage, foe.Health, Agent.Main.Health);
        }
    }
}
