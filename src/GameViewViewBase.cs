using GameMaker;
using UnityEngine;
using UnityEngine.UI;

public class GameViewViewBase : PikachuGameViewBase
{
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
    }

    /// <summary>
    /// Hidden in the Inspector; turning it off skips the GameState binding, so GameStateChanged
    /// never fires.
    /// </summary>
    [HideInInspector]
    [UFRequireInstanceMethod("GameStateChanged")]
    [UFToggleGroup("GameState")]
    public bool _BindGameState = true;

    public virtual void GameStateChanged(GameState value){}

    public override void Bind()
    {
        base.Bind();
        if (_BindGameState)
        {
            // The final true fires the handler once at bind time with the current state as well as
            // on later changes.
            ViewBindings.BindProperty(this, PikachuGame._GameStateProperty, GameStateChanged, true);
        }
    }
}
