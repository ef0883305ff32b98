/// <summary>
/// Holds a rod's price, fixed at construction and readable only.
/// </summary>
public class FishingRod
{
    private int price;
    public int Price {
        get { return price; }
    }

    public FishingRod(int price)
    {
        this.price = price;
    }
}
