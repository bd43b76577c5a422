/// <summary>
/// Plain data for one shop entry: an id, a price, the number of tips it grants and a product id.
/// </summary>
public class ShopData
{
    public int id;
    public int price;
    public int count;
    public string productID;
}
