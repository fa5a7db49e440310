/// <summary>
/// A Pechanium card pack that adds its quantity to the player's inventory Pechanium total when
/// consumed.
/// </summary>
public class PechaniumPack : CardPack
{
    public PechaniumPack(int value)
    {
        this.name = "Pechanium";
        this.quantity = value;
        itemSprite = SpriteManager.spriteManager.Pechanium;
    }

    public override void ConsumeItem()
    {
        GameController.Controller().DataManager.GamePlayer.Inventory.TotalPechanium += quantity;
    }
}
