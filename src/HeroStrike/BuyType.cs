/*
 * What a shop item is paid with.
 */
namespace HeroStrike
{
    public enum BuyType
    {
        Diamond
    }
}
