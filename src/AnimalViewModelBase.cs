/*
 * Base view model for one animal tile. It holds observable Active, Type, Position, Alive and
 * IsChecked properties, plus command slots for Die, Check and Destroy.
 */
using System;
using GameMaker;

[DiagramInfo("Pikachu")]
public class AnimalViewModelBase : ViewModel
{
    public P<bool> _ActiveProperty;
    public P<int> _TypeProperty;
    public P<VectorTable> _PositionProperty;
    public P<Alive> _AliveProperty;
    public P<bool> _IsCheckedProperty;

    public AnimalViewModelBase(AnimalControllerBase controller, bool initialize = true) : base(controller, initialize) { }

    public AnimalViewModelBase() : base() { }

    public override void Bind()
    {
        // The base setup runs first, and then each property is created under the name views bind
        // to. Until Bind has run, these fields are null.
        base.Bind();
        _ActiveProperty = new P<bool>(this, "Active");
        _TypeProperty = new P<int>(this, "Type");
        _PositionProperty = new P<VectorTable>(this, "Position");
        _AliveProperty = new P<Alive>(this, "Alive");
        _IsCheckedProperty = new P<bool>(this, "IsChecked");
    }
    
    protected CommandWithSender<AnimalViewModel> _Die;
    protected CommandWithSender<AnimalViewModel> _Check;
    protected CommandWithSender<AnimalViewModel> _Destroy;
}
