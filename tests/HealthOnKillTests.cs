/*
 * Checks the attacker's health after one blow on a 20-health foe sent through
 * Mission.RegisterBlow. xUnit builds a new instance for each test, so the field initializers give
 * every test fresh settings and a new 50-health main agent on team 0.
 */
using HealthOnKill;
using TaleWorlds.MountAndBlade;
using Xunit;

public class HealthOnKillTests
{
    static HealthOnKillTests()
    {
        new SubModule().OnBeforeInitialModuleScreenSetAsRoot();
    }

    HealthOnKillSettings Settings = HealthOnKillSettings.Instance = new HealthOnKillSettings();
    Agent Player = Agent.Main = new Agent { Health = 50 };

    /// <summary>
    /// Returns the attacker's health afterwards. Damage of 20 or more brings the foe's 20 health
    /// down to zero.
    /// </summary>
    float Kill(Agent attacker, int damage = 20, bool blocked = false, bool mount = false)
    {
        AttackCollisionData data = new AttackCollisionData { AttackBlockedWithShield = blocked };
        new Mission().RegisterBlow(attacker, new Agent { Team = 1, Health = 20, IsMount = mount }, null, new Blow { InflictedDamage = damage }, ref data);
        return attacker.Health;
    }

    [Fact]
    public void PlayerKillHealsUpToLimit()
    {
        Settings.PlayerMultiplier = 2;
        // 50 + 20 × 2 gives 90, then 90 + 40 stops at HealthLimit 100.
        Assert.Equal(90, Kill(Player));
        Assert.Equal(100, Kill(Player));
    }

    [Fact]
    public void NoHealForBlowThatDoesNotKillIsBlockedOrHitsMount()
    {
        Assert.Equal(50, Kill(Player, damage: 10));
        Assert.Equal(50, Kill(Player, blocked: true));
        Assert.Equal(50, Kill(Player, mount: true));
    }

    [Fact]
    public void FriendlyOnlyHealsFriendsAlone()
    {
        Settings.friendlyOnly = true;
        // Team 2 is not the main agent's team 0, so there is no heal. The hero is on team 0, so it
        // gains the full 20.
        Assert.Equal(50, Kill(new Agent { Team = 2, Health = 50 }));
        Assert.Equal(70, Kill(new Agent { IsHero = true, Health = 50 }));
    }

    [Fact]
    public void HeroWithoutHeroMultiplierGetsAIMultiplier()
    {
        Settings.HeroMultiplier = 0;
        Settings.AIMultiplier = 0.5f;
        // 20 × 0.5 adds 10, so 50 becomes 60.
        Assert.Equal(60, Kill(new Agent { IsHero = true, Health = 50 }));
    }
}
