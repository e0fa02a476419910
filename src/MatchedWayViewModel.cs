public partial class MatchedWayViewModel : MatchedWayViewModelBase
{
    /// <summary>
    /// Link to the owning table. As a plain field it is not serialized and not listed in
    /// FillProperties.
    /// </summary>
    private PikachuTableViewModel _ParentPikachuTable;

    public MatchedWayViewModel(MatchedWayControllerBase controller, bool initialize = true) : base(controller, initialize)
    {
    }

    public MatchedWayViewModel()
    {
    }

    /// <summary>
    /// Read-only accessor to the inherited collection. Callers change its contents in place and
    /// cannot replace the collection itself.
    /// </summary>
    public virtual ModelCollection<VectorTable> Positions
    {
        get { return this._PositionsProperty; }
    }
    
    public virtual PikachuTableViewModel ParentPikachuTable
    {
        get { return _ParentPikachuTable; }
        set { this._ParentPikachuTable = value; }
    } 

    /// <summary>
    /// This view model has no commands, so there is nothing to wire.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
    }

    /// <summary>
    /// Adds nothing to the base output, so this class does not write the Positions contents.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
    }

    public override void Unbind()
    {
        base.Unbind();
    }

    protected override void FillProperties(global::System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The second flag is set only on this entry, the one collection-typed property across
        // these view models.
        list.Add(new ViewModelPropertyInfo(_PositionsProperty, false , true , false , false));
    }

    protected override void FillCommands(global::System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
}
