/*
 * Builds the list of Pechanium in-app packs in a fixed order: small, medium, large, mega. Each
 * collection instance creates its own pack objects, and the property returns that list itself, not
 * a copy.
 */
using System.Collections.Generic;

public class IAPItemCollection
{
    List<IAPItem> pechanimumIAPPacks;

    public IAPItemCollection()
    {
        pechanimumIAPPacks = new List<IAPItem>();
        pechanimumIAPPacks.Add(new SmallPechaniumPack());
        pechanimumIAPPacks.Add(new MediumPechaniumPack());
        pechanimumIAPPacks.Add(new LargePechaniumPack());
        pechanimumIAPPacks.Add(new MegaPechaniumPack());
    }

    public List<IAPItem> PechanimumIAPPacks
    {
        get { return pechanimumIAPPacks; }
    }
}
