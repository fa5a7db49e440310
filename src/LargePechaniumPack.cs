/// <summary>
/// In-app pack of 1000 Pechanium priced as the text "8.49$", with its store key from
/// IAPKeys.largePechaniumPack and an empty image path.
/// </summary>
public class LargePechaniumPack : IAPItem
{
    public LargePechaniumPack() : base()
    {
        base.name = "Large Pechanium Pack";
        base.imagePath = string.Empty;
        base.quantity = 1000;
        base.description = "A pack of 1000 Pechanium at an amazing price!";
        base.resourceType = Currency.PECHANIUM;
        base.iapKey = IAPKeys.largePechaniumPack;
        base.cost = "8.49$";
    }
}
