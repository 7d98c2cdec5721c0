/*
 * The special upgrades a hero unlocks at levels 20 to 1000.
 */
namespace HeroStrike
{
    public enum SpecialUpgradeKind
    {
        DAMAGE_UP_1,
        DAMAGE_UP_2,
        DAMAGE_UP_3,
        DAMAGE_UP_4,
        ATTACK_SPEED_UP_1,
        ATTACK_SPEED_UP_2,
        BULLET_SPEED_UP_1,
        BULLET_SPEED_UP_2
    }
}
