/*
 * The in-app products, as named in ItemsConfig.xml.
 */
public enum ItemName
{
    Item1
}
