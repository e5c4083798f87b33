/*
 * Two shop item categories, NewUser and Hint, valued zero and one.
 */
namespace Shop
{
    public enum ShopItemType
    {
        NewUser,
        Hint
    }
}
