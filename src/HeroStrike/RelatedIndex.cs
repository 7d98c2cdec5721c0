/*
 * The hero value a special upgrade raises by its percent.
 */
namespace HeroStrike
{
    public enum RelatedIndex
    {
        DAMAGE,
        ATTACK_SPEED,
        BULLET_SPEED
    }
}
