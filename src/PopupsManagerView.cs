/*
 * Turns input and game-state changes into popup requests and keeps the popup objects in step with
 * the game model. Button handlers and the Escape key call ExecuteOpenPopup with a PopupState. When
 * CurrentPopup changes, UpdateActivePopups turns on the one matching popup object and turns off
 * the rest. Entering the Playing state closes every popup by requesting PopupState.None.
 */
using UnityEngine;

public class PopupsManagerView : PopupsManagerViewViewBase
{
    public GameObject ShadowImage;
    public GameObject WelcomePopup;
    public GameObject LevelUpPopup;
    public GameObject GameOverPopup;
    public GameObject PausedPopup;
    public GameObject ConfirmQuitPopup;
    public GameObject HighScorePopup;
    public GameObject HelpPopup;
    public GameObject ConfirmShufflePopup;
    public GameObject ConfirmSuggestPopup;
    public GameObject ConfirmMoreTimePopup;
    public GameObject PickLevelPopup;
    public AskRatePopup AskRatePopup;

    public override void Update()
    {
        base.Update();
        // Escape is checked on every frame, so a press at any time asks for the quit confirmation,
        // even while another popup is already open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExecuteOpenPopup(PopupState.ConfirmQuit);
        }
    }

    public override void GameStateChanged(GameState state)
    {
        base.GameStateChanged(state);
        // Switching into Playing always clears any popup still open.
        if (state == GameState.Playing)
        {
            ExecuteOpenPopup(PopupState.None);
        }
    }

    /// <summary>
    /// Buttons use this to close whatever popup is showing.
    /// </summary>
    public void DismissPopup()
    {
        ExecuteOpenPopup(PopupState.None);
    }

    public void OnClickedPickLevels()
    {
        ExecuteOpenPopup(PopupState.PickLevel);
    }

    public void OnClickedPlay()
    {
        // While a game is running, the play button pauses it. In any other state it opens level
        // selection.
        if (PikachuGame.GameState == GameState.Playing)
        {
            ExecutePaused();
        }
        else
        {
            ExecuteOpenPopup(PopupState.PickLevel);
        }
    }

    public void OnClickedQuit()
    {
        ExecuteOpenPopup(PopupState.ConfirmQuit);
    }
    public void OnClickHighScore()
    {
        ExecuteOpenPopup(PopupState.HighScores);
    }
    public void OnClickedSkillShuffle()
    {
        // The three skill buttons open their confirmation only while HeatPoint is above zero; at 0
        // or below, a click does nothing.
        if (PikachuGame.HeatPoint > 0)
        {
            ExecuteOpenPopup(PopupState.ConfirmShuffle);
        }
    }
    public void OnClickedSkillSuggest()
    {
        if (PikachuGame.HeatPoint > 0)
        {
            ExecuteOpenPopup(PopupState.ConfirmSuggest);
        }
    }
    public void OnClickedSkillMoreTime()
    {
        if (PikachuGame.HeatPoint > 0)
        {
            ExecuteOpenPopup(PopupState.ConfirmMoreTime);
        }
    }

    public override void LevelIndexChanged(int value)
    {
        base.LevelIndexChanged(value);
    }

    public override void CurrentPopupChanged(PopupState state)
    {
        base.CurrentPopupChanged(state);
        // Visibility is recomputed after every popup change rather than toggling one popup, so
        // stale popups cannot stay open.
        UpdateActivePopups();
    }

    private void UpdateActivePopups()
    {
        // This reads the state from the model, not from the handler's argument, so it always
        // reflects the model's current value.
        var state = PikachuGame.CurrentPopup;
        // The shadow backdrop shows behind any popup and hides only for PopupState.None.
        ShadowImage.SetActive(state != PopupState.None);
        // Each popup is compared against one state, so at most one of these is active; for
        // example, ConfirmShuffle shows only ConfirmShufflePopup and the shadow.
        WelcomePopup.SetActive(state == PopupState.Welcome);
        LevelUpPopup.SetActive(state == PopupState.LevelUp);
        GameOverPopup.SetActive(state == PopupState.GameOver);
        ConfirmQuitPopup.SetActive(state == PopupState.ConfirmQuit);
        ConfirmShufflePopup.SetActive(state == PopupState.ConfirmShuffle);
        ConfirmSuggestPopup.SetActive(state == PopupState.ConfirmSuggest);
        ConfirmMoreTimePopup.SetActive(state == PopupState.ConfirmMoreTime);
        PausedPopup.SetActive(state == PopupState.Paused);
        HighScorePopup.SetActive(state == PopupState.HighScores);
        PickLevelPopup.SetActive(state == PopupState.PickLevel);
        // The rating popup is asked to decide for itself whether to appear after each popup
        // change.
        AskRatePopup.CheckToShow();
    }
}
