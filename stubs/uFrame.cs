// Stand-in for the uFrame MVVM framework: view models with observable properties and collections,
// commands, controllers, the container, the scene manager, views and their bindings. Own code,
// written from what the game's generated files call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using UniRx;
using UnityEngine;

namespace GameMaker { }
namespace Framework { }

public delegate void UpdateProgressDelegate(string message, float progress);

public class DiagramInfo : Attribute { public DiagramInfo(string name) { } }
public class UFGroup : Attribute { public UFGroup(string name) { } }
public class UFToggleGroup : Attribute { public UFToggleGroup(string name) { } }
public class UFRequireInstanceMethod : Attribute { public UFRequireInstanceMethod(string name) { } }

public class Inject : Attribute
{
    public string Name { get; private set; }
    public Inject() { }
    public Inject(string name) { Name = name; }
}

public interface ISerializerStream
{
    bool DeepSerialize { get; }
    void SerializeInt(string name, int value);
    void SerializeBool(string name, bool value);
    void SerializeObject(string name, object value);
    void SerializeArray<T>(string name, IEnumerable<T> items);
    int DeserializeInt(string name);
    bool DeserializeBool(string name);
    T DeserializeObject<T>(string name);
    IEnumerable<T> DeserializeObjectArray<T>(string name);
}

public class ViewModelPropertyInfo
{
    public ViewModelPropertyInfo(object property, bool isViewModel, bool isCollection, bool isEnum, bool isComputed) { }
}

public class ViewModelCommandInfo
{
    public Type ParameterType { get; set; }
    public ViewModelCommandInfo(string name, object command) { }
}

public abstract class ViewModel
{
    protected ViewModel()
    {
        Bind();
    }

    protected ViewModel(Controller controller, bool initialize) : this()
    {
        if (controller != null && initialize) WireCommands(controller);
    }

    public virtual void Bind() { }
    public virtual void Unbind() { }
    protected virtual void WireCommands(Controller controller) { }
    public virtual void Write(ISerializerStream stream) { }
    public virtual void Read(ISerializerStream stream) { }
    protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }
    protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }
}

/// <summary>An observable property: subscribers hear each change to a different value.</summary>
public class P<T> : IObservable<T>
{
    private T _Value;
    private readonly List<IObserver<T>> _Observers = new List<IObserver<T>>();

    public P(ViewModel owner, string name) { }

    public T Value
    {
        get { return _Value; }
        set
        {
            if (EqualityComparer<T>.Default.Equals(_Value, value)) return;
            _Value = value;
            foreach (var observer in _Observers.ToArray())
            {
                // A subscriber that changed the value again has had all told of the newer one: the
                // rest are not told the older value after it.
                if (!EqualityComparer<T>.Default.Equals(_Value, value)) break;
                observer.OnNext(value);
            }
        }
    }

    public IDisposable Subscribe(IObserver<T> observer)
    {
        _Observers.Add(observer);
        return new ActionDisposable(() => _Observers.Remove(observer));
    }
}

public class ModelCollection<T> : IEnumerable<T>
{
    private readonly List<T> _Items = new List<T>();

    public event Action<NotifyCollectionChangedEventArgs> CollectionChanged;

    public ModelCollection(ViewModel owner, string name) { }

    public int Count { get { return _Items.Count; } }

    public T this[int index] { get { return _Items[index]; } }

    public void Add(T item)
    {
        _Items.Add(item);
        Changed(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
    }

    public void AddRange(IEnumerable<T> items)
    {
        foreach (var item in items) Add(item);
    }

    public bool Remove(T item)
    {
        if (!_Items.Remove(item)) return false;
        Changed(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
        return true;
    }

    public void Clear()
    {
        var removed = _Items.ToArray();
        _Items.Clear();
        Changed(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed));
    }

    /// <summary>As the framework's collection tells it: the side with no items is null.</summary>
    private void Changed(NotifyCollectionChangedEventArgs args)
    {
        if (CollectionChanged != null) CollectionChanged(args);
    }

    public IEnumerator<T> GetEnumerator() { return _Items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}

public class CommandWithSender<TSender>
{
    private readonly TSender _Sender;
    private readonly Action<TSender> _Handler;

    public CommandWithSender(TSender sender, Action<TSender> handler)
    {
        _Sender = sender;
        _Handler = handler;
    }

    public void Execute() { _Handler(_Sender); }
}

public class CommandWithSenderAndArgument<TSender, TArgument>
{
    private readonly TSender _Sender;
    private readonly Action<TSender, TArgument> _Handler;

    public CommandWithSenderAndArgument(TSender sender, Action<TSender, TArgument> handler)
    {
        _Sender = sender;
        _Handler = handler;
    }

    public void Execute(TArgument argument) { _Handler(_Sender, argument); }
}

public abstract class Controller
{
    public GameContainer Container { get; set; }

    public abstract ViewModel CreateEmpty();

    public virtual ViewModel Create()
    {
        var viewModel = CreateEmpty();
        Initialize(viewModel);
        return viewModel;
    }

    public abstract void Initialize(ViewModel viewModel);

    public void ExecuteCommand<TSender>(CommandWithSender<TSender> command) { command.Execute(); }

    public void ExecuteCommand<TSender, TArgument>(CommandWithSenderAndArgument<TSender, TArgument> command, TArgument argument)
    {
        command.Execute(argument);
    }
}

/// <summary>Instances by type and name; fills the [Inject] properties of registered controllers.</summary>
public class GameContainer
{
    private readonly Dictionary<Tuple<Type, string>, object> _Instances = new Dictionary<Tuple<Type, string>, object>();
    private readonly List<Controller> _Controllers = new List<Controller>();

    public void RegisterViewModel<T>(T viewModel, string identifier) where T : ViewModel
    {
        _Instances[Tuple.Create(typeof(T), identifier)] = viewModel;
    }

    public void RegisterController<T>(T controller) where T : Controller
    {
        _Instances[Tuple.Create(typeof(T), (string)null)] = controller;
        _Controllers.Add(controller);
    }

    public T Resolve<T>() where T : class
    {
        return Resolve(typeof(T), null) as T;
    }

    public object Resolve(Type type, string identifier)
    {
        object instance;
        return _Instances.TryGetValue(Tuple.Create(type, identifier), out instance) ? instance : null;
    }

    public void InjectAll()
    {
        foreach (var controller in _Controllers)
        {
            foreach (var property in controller.GetType().GetProperties())
            {
                var inject = property.GetCustomAttributes(typeof(Inject), true).OfType<Inject>().FirstOrDefault();
                var value = inject == null ? null : Resolve(property.PropertyType, inject.Name);
                if (value != null) property.SetValue(controller, value);
            }
        }
    }
}

public static class GameManager
{
    public static GameContainer Container { get; set; } = new GameContainer();
}

public class SceneManager : MonoBehaviour
{
    public GameContainer Container { get { return GameManager.Container; } }

    public virtual void Setup() { }
    public virtual void Initialize() { }
    public virtual void OnLoading() { }

    public virtual IEnumerator Load(UpdateProgressDelegate progress)
    {
        yield break;
    }

    /// <summary>Gives every view of the scene, active or not, its model, and binds it.</summary>
    public virtual void OnLoaded()
    {
        foreach (var view in FindObjectsOfType<ViewBase>(true))
        {
            if (view.ViewModelObject == null) view.ViewModelObject = view.CreateModel();
            view.Bind();
        }
    }

    public virtual void Unload() { }

    public T CreateInstanceViewModel<T>(Controller controller, string identifier) where T : ViewModel
    {
        return (T)controller.CreateEmpty();
    }
}

public abstract class ViewBase : MonoBehaviour
{
    private readonly List<IDisposable> _Bindings = new List<IDisposable>();

    public ViewModel ViewModelObject { get; set; }
    public abstract Type ViewModelType { get; }
    public virtual string DefaultIdentifier { get { return null; } }

    public abstract ViewModel CreateModel();

    protected virtual void InitializeViewModel(ViewModel viewModel) { }

    /// <summary>The model registered under this view's type and identifier, else a new one.</summary>
    protected ViewModel RequestViewModel(Controller controller)
    {
        var viewModel = GameManager.Container.Resolve(ViewModelType, DefaultIdentifier) as ViewModel;
        if (viewModel == null)
        {
            viewModel = controller.Create();
            InitializeViewModel(viewModel);
        }
        return viewModel;
    }

    public virtual void Bind() { }
    public virtual void Awake() { }
    public virtual void Start() { }
    public virtual void Update() { }

    private void OnDestroy()
    {
        foreach (var binding in _Bindings) binding.Dispose();
        _Bindings.Clear();
    }

    internal void AddBinding(IDisposable binding)
    {
        _Bindings.Add(binding);
    }

    public void ExecuteCommand<TSender>(CommandWithSender<TSender> command) { command.Execute(); }

    public void ExecuteCommand<TSender, TArgument>(CommandWithSenderAndArgument<TSender, TArgument> command, TArgument argument)
    {
        command.Execute(argument);
    }

    public ViewBase InstantiateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel.GetType().Name.Replace("ViewModel", ""), viewModel);
    }

    /// <summary>Builds the named prefab, gives its view the model and binds it at once.</summary>
    public ViewBase InstantiateView(string prefabName, ViewModel viewModel)
    {
        var view = Engine.Instantiate(prefabName).GetComponent<ViewBase>();
        view.ViewModelObject = viewModel;
        view.Bind();
        return view;
    }
}

public static class ViewBindings
{
    public static void BindProperty<T>(ViewBase view, P<T> property, Action<T> changed, bool onBind)
    {
        view.AddBinding(property.Subscribe(changed));
        if (onBind) changed(property.Value);
    }

    /// <summary>
    /// A view for each item present and added, placed under the container; a removal is only
    /// reported, and the view ends itself.
    /// </summary>
    public static void BindToViewCollection<T>(ViewBase view, ModelCollection<T> collection, Func<ViewModel, ViewBase> create,
        Action<ViewBase> added, Action<ViewBase> removed, Transform container, bool sceneFirst) where T : ViewModel
    {
        var views = new Dictionary<T, ViewBase>();
        Action<IEnumerable> add = items =>
        {
            foreach (T item in items)
            {
                var itemView = create(item);
                itemView.transform.parent = container;
                views[item] = itemView;
                added(itemView);
            }
        };
        Action<NotifyCollectionChangedEventArgs> changed = args =>
        {
            foreach (T item in args.OldItems ?? new T[0])
            {
                ViewBase itemView;
                if (views.TryGetValue(item, out itemView) && views.Remove(item)) removed(itemView);
            }
            add(args.NewItems ?? new T[0]);
        };
        add(collection);
        collection.CollectionChanged += changed;
        view.AddBinding(new ActionDisposable(() => collection.CollectionChanged -= changed));
    }
}
