/*
 * View model for the game board. It holds the board size, the current matched path, a visibility
 * flag and the collection of tile view models, and it exposes the board's commands. WireCommands
 * binds each command to the controller method of the same name, with this view model as sender.
 * Parent links point from child to table: setting MatchedWay or adding tiles sets their
 * ParentPikachuTable to this object, and AnimalView uses that link to place itself. Write and Read
 * keep IsVisible on every stream, but MatchedWay and Animals only on deep ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PikachuTableViewModel : PikachuTableViewModelBase {
    
    public PikachuTableViewModel(PikachuTableControllerBase controller, bool initialize = true) : base(controller, initialize) { }
    
    public PikachuTableViewModel() { }

    #region Properties
    /// <summary>
    /// Each ...Property getter returns the backing P&lt;&gt; object itself. The plain accessor next
    /// to it reads or writes that object's Value.
    /// </summary>
    public virtual P<VectorTable> SizeProperty {
        get { return _SizeProperty; }
    }
    
    public virtual VectorTable Size {
        get { return _SizeProperty.Value; }
        set { _SizeProperty.Value = value; }
    }
    
    public virtual P<MatchedWayViewModel> MatchedWayProperty {
        get { return _MatchedWayProperty; }
    }
    
    public virtual MatchedWayViewModel MatchedWay {
        get { return _MatchedWayProperty.Value; }
        set {
            _MatchedWayProperty.Value = value;
            // Only a non-null path is linked to this table. Assigning null stores null, and the
            // previous path keeps its old parent link.
            if (value != null) {
                value.ParentPikachuTable = this;
            }
        }
    }
    
    public virtual P<bool> IsVisibleProperty {
        get { return _IsVisibleProperty; }
    }
    
    public virtual bool IsVisible {
        get { return _IsVisibleProperty.Value; }
        set { _IsVisibleProperty.Value = value; }
    }
    
    /// <summary>
    /// There is no setter, so the collection object never changes. Tiles are replaced by clearing
    /// and adding, which raises CollectionChanged.
    /// </summary>
    public virtual ModelCollection<AnimalViewModel> Animals {
        get { return _AnimalsProperty; }
    }
    #endregion Properties

    #region Commands
    /// <summary>
    /// These argument types must match the ParameterType entries in FillCommands. Generate takes a
    /// Level, ActiveAllItems and SetVisible take a bool, Restore takes a SavedGame, and Shuffle,
    /// Clean and Suggest take no argument.
    /// </summary>
    public virtual CommandWithSenderAndArgument<PikachuTableViewModel, Level> Generate {
        get { return _Generate; }
        set { _Generate = value; }
    }
    public virtual CommandWithSender<PikachuTableViewModel> Shuffle {
        get { return _Shuffle; }
        set { _Shuffle = value; }
    }
    public virtual CommandWithSender<PikachuTableViewModel> Clean {
        get { return _Clean; }
        set { _Clean = value; }
    }
    public virtual CommandWithSenderAndArgument<PikachuTableViewModel, bool> ActiveAllItems {
        get { return _ActiveAllItems; }
        set { _ActiveAllItems = value; }
    }
    public virtual CommandWithSender<PikachuTableViewModel> Suggest {
        get { return _Suggest; }
        set { _Suggest = value; }
    }
    public virtual CommandWithSenderAndArgument<PikachuTableViewModel, bool> SetVisible {
        get { return _SetVisible; }
        set { _SetVisible = value; }
    }
    public virtual CommandWithSenderAndArgument<PikachuTableViewModel, SavedGame> Restore {
        get { return _Restore; }
        set { _Restore = value; }
    }

    #endregion Commands

    #region Non-Model Props
    
    
    
    private PikachuGameViewModel _ParentPikachuGame;
    /// <summary>
    /// This is a plain field rather than a P&lt;&gt; property, so setting it raises no change. It
    /// is also left out of FillProperties, Write and Read.
    /// </summary>
    public virtual PikachuGameViewModel ParentPikachuGame
    {
        get
        {
            return _ParentPikachuGame;
        }
        set
        {
            _ParentPikachuGame = value;
        }
    }
    #endregion Non-Model Props

    #region Command Wiring
    protected override void WireCommands(Controller controller) {
        // The controller must be a PikachuTableControllerBase, because this cast throws
        // InvalidCastException for any other type. Each command below is built from this view
        // model and the controller method of the same name.
        var _controller = (PikachuTableControllerBase)controller;
         
        Generate = new CommandWithSenderAndArgument<PikachuTableViewModel, Level>(this, _controller.Generate);
        Shuffle = new CommandWithSender<PikachuTableViewModel>(this, _controller.Shuffle);
        Clean = new CommandWithSender<PikachuTableViewModel>(this, _controller.Clean);
        ActiveAllItems = new CommandWithSenderAndArgument<PikachuTableViewModel, bool>(this, _controller.ActiveAllItems);
        Suggest = new CommandWithSender<PikachuTableViewModel>(this, _controller.Suggest);
        SetVisible = new CommandWithSenderAndArgument<PikachuTableViewModel, bool>(this, _controller.SetVisible);
        Restore = new CommandWithSenderAndArgument<PikachuTableViewModel, SavedGame>(this, _controller.Restore);
    }
    #endregion

    #region Serialization
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
    
        // Write adds no Size entry and never writes ParentPikachuGame. IsVisible is written on
        // every stream, MatchedWay and Animals only on deep ones. Read must use the same keys
        // under the same DeepSerialize conditions or the values will not line up.
        if (stream.DeepSerialize) stream.SerializeObject("MatchedWay", MatchedWay);
        stream.SerializeBool("IsVisible", IsVisible);
        if (stream.DeepSerialize) stream.SerializeArray<AnimalViewModel>("Animals", Animals);
    }
    
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
    
        // On a shallow stream, MatchedWay and Animals keep their current values. Assigning through
        // the MatchedWay setter also links the restored path back to this table.
        if (stream.DeepSerialize) MatchedWay = stream.DeserializeObject<MatchedWayViewModel>("MatchedWay");
        IsVisible = stream.DeserializeBool("IsVisible");
        if (stream.DeepSerialize) {
            // Clearing first makes the read replace the tiles instead of appending to them. The
            // added tiles then pass through AnimalsCollectionChanged, which sets their parent.
            Animals.Clear();
            Animals.AddRange(stream.DeserializeObjectArray<AnimalViewModel>("Animals"));
        }
    }
    #endregion

    #region Memory registration optimization
    /// <see cref="BaseViewModel.Unbind"/>
    public override void Unbind() {
        base.Unbind();
        // With the handler removed, tiles added after Unbind are no longer given this table as
        // parent.
        _AnimalsProperty.CollectionChanged -= AnimalsCollectionChanged;
    }
    #endregion

    #region Metadata
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Only MatchedWay and Animals set the first flag, and only Animals sets the second. Size
        // and IsVisible set none of the four.
        list.Add(new ViewModelPropertyInfo(_SizeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MatchedWayProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsVisibleProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_AnimalsProperty, true, true, false, false));
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Generate", Generate) { ParameterType = typeof(Level) });
        // typeof(void) marks commands that take no argument. Every other ParameterType must equal
        // the command's argument type.
        list.Add(new ViewModelCommandInfo("Shuffle", Shuffle) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Clean", Clean) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ActiveAllItems", ActiveAllItems) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("Suggest", Suggest) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("SetVisible", SetVisible) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("Restore", Restore) { ParameterType = typeof(SavedGame) });
    }
    #endregion

    /// <summary>
    /// Called when Animals has any operation in its collection.
    /// </summary>
    protected override void AnimalsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        
        // Every tile added to the collection gets this table as its parent, which AnimalView needs
        // in order to compute its on-screen position. A removal or a clear brings no new items.
        if (args.NewItems == null) return;
        // OfType skips any item that is not an AnimalViewModel, including null, instead of
        // throwing on a cast.
        foreach (AnimalViewModel arg in args.NewItems.OfType<AnimalViewModel>()) {
            arg.ParentPikachuTable = this;
        }
    }


}
