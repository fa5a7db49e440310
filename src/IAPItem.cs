/// <summary>
/// In-app purchase item that extends ItemPack with a description, currency type, store key and
/// price text. These are read-only properties over protected fields, which subclass constructors
/// set. ConsumeItem does nothing.
/// </summary>
public class IAPItem : ItemPack
{
    protected string description;
    protected Currency resourceType;
    protected string iapKey;
    protected string cost;

    public string Description
    {
        get { return description; }
    }

    public string IapKey
    {
        get { return iapKey; }
    }

    public string Cost
    {
        get { return cost; }
    }

    public Currency ResourceType
    {
        get { return resourceType; }
    }

    public override void ConsumeItem()
    {
    }
}
