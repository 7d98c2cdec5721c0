/*
 * Size of the mercenaries' ship; each boat bought sets it.
 */
namespace HeroStrike
{
    public enum ShipSize
    {
        SMALL,
        MEDIUM,
        BIG,
        HUGE
    }
}
