/*
 * Table view that shows or hides its container as the table's IsVisible changes, and creates an
 * Animal view for each animal model in the collection.
 */
using UnityEngine;

public class TableView : TableViewViewBase
{
    public GameObject Container;

    public override void IsVisibleChanged(bool value)
    {
        base.IsVisibleChanged(value);
        // The whole board container follows the flag, so hiding the table hides every animal view
        // at once.
        Container.SetActive(value);
    }

    public override ViewBase CreateAnimalsView(AnimalViewModel item)
    {
        // Each animal model gets a view instantiated under the name Animal and bound to that
        // model.
        return InstantiateView("Animal", item);
    }

    public override void AnimalsAdded(ViewBase item)
    {
        base.AnimalsAdded(item);
    }

    public override void AnimalsRemoved(ViewBase item)
    {
        base.AnimalsRemoved(item);
    }
}
