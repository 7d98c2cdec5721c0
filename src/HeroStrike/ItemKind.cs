/*
 * What a shop item gives.
 */
namespace HeroStrike
{
    public enum ItemKind
    {
        LUCKY_BOX,
        GOLD,
        RESET_COOLDOWN,
        AUTO_FIRE
    }
}
