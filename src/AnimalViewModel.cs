public partial class AnimalViewModel : AnimalViewModelBase
{
    /// <summary>
    /// Link to the owning table. It is a plain field, not a P&lt;&gt; holder, so changing it raises
    /// no property change, Write does not store it, and FillProperties does not list it.
    /// </summary>
    private PikachuTableViewModel _ParentPikachuTable;

    /// <summary>
    /// Passes the controller and the initialize flag straight to the base constructor. This partial
    /// class adds no setup of its own here.
    /// </summary>
    public AnimalViewModel(AnimalControllerBase controller, bool initialize = true) : base(controller, initialize)
    {
    }

    public AnimalViewModel()
    {
    }

    /// <summary>
    /// Returns the inherited P&lt;bool&gt; holder so bindings can observe it. The Active accessor
    /// below reads and writes this same holder's Value, so both views of the flag always agree.
    /// </summary>
    public virtual P<bool> ActiveProperty
    {
        get { return this._ActiveProperty; }
    }
    
    public virtual bool Active
    {
        get { return this._ActiveProperty.Value; }
        set { this._ActiveProperty.Value = value; }
    }

    public virtual P<int> TypeProperty
    {
        get { return this._TypeProperty; }
    }
    
    public virtual int Type
    {
        get { return this._TypeProperty.Value; }
        set { this._TypeProperty.Value = value; }
    }

    public virtual P<VectorTable> PositionProperty
    {
        get { return this._PositionProperty; }
    }
    
    /// <summary>
    /// Position is registered in FillProperties, but Write and Read never touch it. A deserialized
    /// animal therefore keeps whatever Position it already had.
    /// </summary>
    public virtual VectorTable Position
    {
        get { return this._PositionProperty.Value; }
        set { this._PositionProperty.Value = value; }
    }

    public virtual P<Alive> AliveProperty
    {
        get { return this._AliveProperty; }
    }
    
    /// <summary>
    /// Alive crosses the serializer as an int. Write casts it to int and Read casts the stored int
    /// straight back to Alive.
    /// </summary>
    public virtual Alive Alive
    {
        get { return this._AliveProperty.Value; }
        set { this._AliveProperty.Value = value; }
    }

    public virtual P<bool> IsCheckedProperty
    {
        get { return this._IsCheckedProperty; }
    }
    
    public virtual bool IsChecked
    {
        get { return this._IsCheckedProperty.Value; }
        set { this._IsCheckedProperty.Value = value; }
    }

    public virtual CommandWithSender<AnimalViewModel> Die
    {
        get { return this._Die; }
        set { this._Die = value; }
    }

    public virtual CommandWithSender<AnimalViewModel> Check
    {
        get { return this._Check; }
        set { this._Check = value; }
    }

    public virtual CommandWithSender<AnimalViewModel> Destroy
    {
        get { return this._Destroy; }
        set { this._Destroy = value; }
    }
    
    public virtual PikachuTableViewModel ParentPikachuTable
    {
        get { return _ParentPikachuTable; }
        set { this._ParentPikachuTable = value; }
    } 

    /// <summary>
    /// The controller must be an AnimalControllerBase. Otherwise the as-cast gives null and reading
    /// animalController.Die throws NullReferenceException. Each command binds this view model as
    /// its sender to the controller method of the same name.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
        var animalController = controller as AnimalControllerBase;
        Die = new CommandWithSender<AnimalViewModel>(this, animalController.Die);
        Check = new CommandWithSender<AnimalViewModel>(this, animalController.Check);
        Destroy = new CommandWithSender<AnimalViewModel>(this, animalController.Destroy);
    }

    /// <summary>
    /// Writes the base fields first, then Active, Type, Alive and IsChecked under fixed keys. Read
    /// consumes the same keys in the same order. Position and ParentPikachuTable are left out.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeBool("Active", this.Active);
        stream.SerializeInt("Type", this.Type);
        stream.SerializeInt("Alive", (int)this.Alive);
        stream.SerializeBool("IsChecked", this.IsChecked);
    }

    /// <summary>
    /// Restores the four values Write stored by assigning them through the public setters, which
    /// put each value into its P&lt;&gt; holder. The Alive int is cast back with no range check.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.Active = stream.DeserializeBool("Active");
        this.Type = stream.DeserializeInt("Type");
        this.Alive = (Alive)stream.DeserializeInt("Alive");
        this.IsChecked = stream.DeserializeBool("IsChecked");
    }

    /// <summary>
    /// Adds nothing to the base teardown. ParentPikachuTable is not cleared here.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// Appends the five holders after the base entries. Only Alive sets the third flag, and it is
    /// also the only property here that is serialized through an int cast.
    /// </summary>
    protected override void FillProperties(global::System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_ActiveProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_PositionProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_AliveProperty, false , false , true , false));
        list.Add(new ViewModelPropertyInfo(_IsCheckedProperty, false , false , false , false));
    }

    /// <summary>
    /// Each command is registered under its property name with ParameterType void, matching the
    /// argument-less CommandWithSender objects built in WireCommands.
    /// </summary>
    protected override void FillCommands(global::System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Die", this.Die) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("Check", this.Check) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("Destroy", this.Destroy) { ParameterType = typeof(void)  });
    }
}
