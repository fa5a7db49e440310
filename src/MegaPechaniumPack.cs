/// <summary>
/// In-app pack of 5000 Pechanium priced as the text "29.99$", with its store key from
/// IAPKeys.megaPechaniumPack and an empty image path.
/// </summary>
public class MegaPechaniumPack : IAPItem
{

    public MegaPechaniumPack() : base()
    {
        base.name = "Mega Pechanium Pack";
        base.imagePath = string.Empty;
        base.quantity = 5000;
        base.description = "A huge amount of Pechanium at the lowest rate!";
        base.resourceType = Currency.PECHANIUM;
        base.iapKey = IAPKeys.megaPechaniumPack;
        base.cost = "29.99$";
    }
}
