/*
 * Kind of a mercenary menu entry: a hero who shoots, or a boat that carries them.
 */
namespace HeroStrike
{
    public enum MercenaryItemType
    {
        HERO,
        BOAT
    }
}
