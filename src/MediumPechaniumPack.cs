/// <summary>
/// In-app pack of 500 Pechanium priced as the text "4.49$", with its store key from
/// IAPKeys.mediumPechaniumPack and an empty image path.
/// </summary>
public class MediumPechaniumPack : IAPItem
{
    public MediumPechaniumPack() : base()
    {
        base.name = "Medium Pechanium Pack";
        base.imagePath = string.Empty;
        base.quantity = 500;
        base.description = "a Pack of 500 Pechaniums at a heavily discounted rate!";
        base.resourceType = Currency.PECHANIUM;
        base.iapKey = IAPKeys.mediumPechaniumPack;
        base.cost = "4.49$";
    }
}
