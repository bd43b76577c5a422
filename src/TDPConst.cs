/*
 * Holds the product id string constant for the gift item.
 */
namespace PridaRio
{
    public class TDPConst
    {
        public const string Item_Product_Gift = "com.example.puzzle.gift";
    }
}
