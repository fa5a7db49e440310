/// <summary>
/// Abstract base for item packs that carry a name, image path and quantity, set by subclasses and
/// read-only outside. Subclasses define ConsumeItem.
/// </summary>
public abstract class ItemPack
{

    protected string name;
    protected string imagePath;
    protected int quantity;
       

    public string Name
    {
        get { return name; }
    }

    public string ImagePath
    {
        get { return imagePath; }
    }

    public int Quantity
    {
        get { return quantity; }
    }

    public abstract void ConsumeItem();

}
