/*
 * Base view for a matched way. It exposes its model as a typed MatchedWay property and requests
 * that model from the MatchedWayController resolved out of the game container.
 */
using System;
using GameMaker;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[DiagramInfo("Pikachu")]
public abstract class MatchedWayViewBase : ViewBase
{
    public override Type ViewModelType { get { return typeof(MatchedWayViewModel); } }

    public MatchedWayViewModel MatchedWay
    {
        get
        {
            // The getter casts ViewModelObject, so reading it while a different model type is
            // attached throws.
            return (MatchedWayViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<MatchedWayController>());
    }

    /// <summary>
    /// Overridden as a no-op, so the view writes no values into the model it receives.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
    }


}
