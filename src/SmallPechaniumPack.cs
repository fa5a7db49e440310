/// <summary>
/// In-app pack of 100 Pechanium priced as the text "0.99$", with its store key from
/// IAPKeys.smallPechaniumPack and an empty image path.
/// </summary>
public class SmallPechaniumPack : IAPItem
{
    public SmallPechaniumPack() : base()
    {
        base.name = "Small Pechanium Pack";
        base.imagePath = string.Empty;
        base.quantity = 100;
        base.description = "A basic pack of Pechanium at a convenient price!";
        base.resourceType = Currency.PECHANIUM;
        base.iapKey = IAPKeys.smallPechaniumPack;
        base.cost = "0.99$";
    }
}
