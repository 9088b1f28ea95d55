/*
 * Tuning values for the mod, reached through a static Instance that callers may replace, as the
 * tests do.
 */
namespace HealthOnKill
{
    public class HealthOnKillSettings
    {
        public static HealthOnKillSettings Instance = new HealthOnKillSettings();
        public float HealthOnKillAmount = 20f;
        public float PlayerMultiplier = 1f, HeroMultiplier = 1f, AIMultiplier = 1f;
        public bool friendlyOnly;
    }
}
