/*
 * Plays the game end to end through its scene, one fact per feature: welcome screen, level
 * picking, matching, skills, clock, pause, level-up, game over, sound, saving, ads and the rating
 * prompt. Each test builds its scene through Play, in one of three ways: fresh, with preferences
 * written first, or from a saved board. It then drives the scene with named clicks, tile taps,
 * single frames and timed waits. Results are read back from objects active in the hierarchy, label
 * texts, the Game model, PlayerPrefs and the audio and ads call logs. Tests that start a second
 * scene on the same folder check what carries over between runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played through the scene as the host joins it.</summary>
public class GameTests
{
    [Fact]
    public void StartOpensWelcomeWithPreferences()
    {
        // Both preferences are written before the scene loads, so the values on Game show that the
        // start reads them; the two welcome animals must share one sprite, and sound starts on.
        var scene = Play.Start(Play.FolderWithPrefs((PreferenceIds.BEST_SCORE, 120), (PreferenceIds.BEST_LEVEL_INDEX, 4)));

        Assert.NotNull(Play.Shown("WelcomePopup"));
        Assert.Equal(Play.Shown("LeftAnimal").GetComponent<UISprite>().spriteName, Play.Shown("RightAnimal").GetComponent<UISprite>().spriteName);
        Assert.Equal("icon_sound_on", Play.Shown("SoundSprite").GetComponent<UISprite>().spriteName);
        Assert.Equal(120, scene.Game.BestScore);
        Assert.Equal(4, scene.Game.BestLevelIndex);
    }

    [Fact]
    public void PickLevelOpensLevelsUpToTheBestAndStartsOne()
    {
        // The stored best level index 2 is zero-based, so levels 1 to 3 open with their numbers
        // shown, while level 4 stays locked, blank and disabled.
        var scene = Play.Start(Play.FolderWithPrefs((PreferenceIds.BEST_LEVEL_INDEX, 2)));
        scene.Click("Popups", "OnClickedPlay");
        scene.Frame();

        Assert.Equal("3", Play.Object("Popups/PickLevelPopup/Level3/LevelLabel").GetComponent<UILabel>().text);
        Assert.False(Play.Object("Popups/PickLevelPopup/Level3/Lock").activeSelf);
        Assert.True(Play.Object("Popups/PickLevelPopup/Level3").GetComponent<UIButton>().isEnabled);
        Assert.Equal("", Play.Object("Popups/PickLevelPopup/Level4/LevelLabel").GetComponent<UILabel>().text);
        Assert.True(Play.Object("Popups/PickLevelPopup/Level4/Lock").activeSelf);
        Assert.False(Play.Object("Popups/PickLevelPopup/Level4").GetComponent<UIButton>().isEnabled);

        // Starting level 3 hides the picker and its shadow and deals 144 animal views; the full
        // 480 seconds read as 08 : 00 and the player holds 3 hearts.
        scene.Click("PickLevelPopup", "StartFromLevel3");
        scene.Frame();

        Assert.Null(Play.Shown("PickLevelPopup"));
        Assert.Null(Play.Shown("ShadowImage"));
        Assert.NotNull(Play.Shown("Container"));
        Assert.Equal(144, Object.FindObjectsOfType<AnimalView>(false).Length);
        Assert.Equal("3", Play.Label("LevelLabel"));
        Assert.Equal("08 : 00", Play.Label("TimeLeftLabel"));
        Assert.Equal("3", Play.Label("HeartLabel"));
    }

    [Fact]
    public void MatchScoresDrawsThePathAndRemovesThePair()
    {
        var scene = Play.StartLevel(1);
        var pair = Play.SuggestedPair(scene);
        // Any tile whose type differs from the first tile of the suggested pair, used below as a
        // tap that must not match.
        var other = scene.Game.Table.Animals.First(a => a.Type != scene.Game.Table.Animals.First(b => b.Position.Equals(pair[0])).Type).Position;

        // Tapping the same tile twice leaves it unchecked; tapping it and then a tile of another
        // type unchecks both and scores nothing.
        Play.Tap(scene, pair[0]);
        Play.Tap(scene, pair[0]);
        Assert.False(Play.IsChecked(scene, pair[0]));

        Play.Tap(scene, pair[0]);
        Play.Tap(scene, other);
        Assert.False(Play.IsChecked(scene, pair[0]));
        Assert.False(Play.IsChecked(scene, other));
        Assert.Equal(0, scene.Game.Score);

        // A real match scores 2, and the stored path starts at the second tapped tile, so
        // MatchedWay begins at pair[1].
        Play.Tap(scene, pair[0]);
        Play.Tap(scene, pair[1]);
        Assert.Equal("2", Play.Label("ScoreLabel"));
        Assert.Equal(pair[1], scene.Game.Table.MatchedWay.Positions[0]);
        Assert.NotNull(Play.Shown("Line1"));

        // Removal is staged: after 0.2 seconds the line is gone and the model holds 142 of the 144
        // animals; after another 0.2 seconds both tile views are gone as well.
        scene.Wait(0.2);
        Assert.Null(Play.Shown("Line1"));
        Assert.Equal(142, scene.Game.Table.Animals.Count);
        scene.Wait(0.2);
        Assert.Null(scene.Tile(pair[0].Row, pair[0].Column));
        Assert.Null(scene.Tile(pair[1].Row, pair[1].Column));
    }

    [Fact]
    public void SkillsGoThroughTheirConfirmationAndCostAHeart()
    {
        var scene = Play.StartLevel(1);

        // Each skill opens its confirmation first and spends a heart only on the Execute click, so
        // hearts go 3, 2, 1, 0; suggest draws its path at once.
        scene.Click("Popups", "OnClickedSkillSuggest");
        Assert.NotNull(Play.Shown("ConfirmSuggestPopup"));
        scene.Click("Popups", "ExecuteUseSuggest");
        scene.Frame();
        Assert.Null(Play.Shown("ConfirmSuggestPopup"));
        Assert.NotNull(Play.Shown("Line1"));
        Assert.Equal("2", Play.Label("HeartLabel"));

        // Positions are packed as row*100+column, so any change in this sequence after the shuffle
        // shows that tiles moved.
        var before = scene.Game.Table.Animals.Select(a => a.Position.Row * 100 + a.Position.Column).ToArray();
        scene.Click("Popups", "OnClickedSkillShuffle");
        Assert.NotNull(Play.Shown("ConfirmShufflePopup"));
        scene.Click("Popups", "ExecuteUseShuffle");
        scene.Frame();
        Assert.Contains("play No more match", AudioController.Log);
        Assert.NotEqual(before, scene.Game.Table.Animals.Select(a => a.Position.Row * 100 + a.Position.Column).ToArray());
        Assert.Equal("1", Play.Label("HeartLabel"));

        // More time adds 30 seconds, turning 08 : 00 into 08 : 30, and uses the last heart.
        scene.Click("Popups", "OnClickedSkillMoreTime");
        Assert.NotNull(Play.Shown("ConfirmMoreTimePopup"));
        scene.Click("Popups", "ExecuteUseMoreTime");
        scene.Frame();
        Assert.Equal("08 : 30", Play.Label("TimeLeftLabel"));
        Assert.Equal("0", Play.Label("HeartLabel"));

        // With no hearts left, none of the three skill buttons opens a popup.
        scene.Click("Popups", "OnClickedSkillSuggest");
        scene.Click("Popups", "OnClickedSkillShuffle");
        scene.Click("Popups", "OnClickedSkillMoreTime");
        Assert.Equal(PopupState.None, scene.Game.CurrentPopup);
    }

    [Fact]
    public void CountdownFollowsTheClockAndEndsTheGame()
    {
        var scene = Play.StartLevel(1);
        // After one second the label reads 07 : 59 and the slider holds left time over total time,
        // 479/480, checked to three decimals.
        scene.Wait(1);
        Assert.Equal("07 : 59", Play.Label("TimeLeftLabel"));
        Assert.Equal(479f / 480, Play.Shown("TimeLeftSlider").GetComponent<UISlider>().value, 3);

        // A restored board with 3 seconds left reaches 00 : 00 after 3 seconds and shows game
        // over; a tap after that checks no tile.
        scene = Play.Restored(0, "1,1,0 1,2,0", leftTime: 3);
        scene.Wait(3);
        Assert.Equal("00 : 00", Play.Label("TimeLeftLabel"));
        Assert.NotNull(Play.Shown("GameOverPopup"));
        scene.Tap(1, 1);
        Assert.False(Play.IsChecked(scene, new VectorTable(1, 1)));
    }

    [Fact]
    public void PauseHidesTheBoardAndStopsTheClock()
    {
        var scene = Play.StartLevel(1);
        // During play the same play button pauses the game: the board hides and LeftTime stays at
        // 480 across 3 seconds, and resuming lets it run down to 479.
        scene.Click("Popups", "OnClickedPlay");
        scene.Wait(3);
        Assert.NotNull(Play.Shown("PausedPopup"));
        Assert.Null(Play.Shown("Container"));
        Assert.Equal(480, scene.Game.LeftTime);

        scene.Click("Popups", "ExecuteResume");
        scene.Wait(1);
        Assert.NotNull(Play.Shown("Container"));
        Assert.Equal(479, scene.Game.LeftTime);
    }

    [Fact]
    public void ClearedBoardPassesTheLevel()
    {
        // The only pair clears the board. The starting score of 10, plus 2 for the match, the
        // level bonus of 10 and the time bonus of 100 with 100 seconds left, gives 122. The heart
        // bonus takes hearts from 1 to 2, and the best level index becomes 1.
        var scene = Play.Restored(0, "1,1,0 1,2,0", leftTime: 100, score: 10, hearts: 1);
        scene.Tap(1, 1);
        scene.Tap(1, 2);
        scene.Frame();

        Assert.NotNull(Play.Shown("LevelUpPopup"));
        Assert.Equal("1", Play.Label("LevelCompleted"));
        Assert.Equal("+10", Play.Label("LevelBonus"));
        Assert.Equal("+100", Play.Label("LeftTimeBonus"));
        Assert.Equal("+1", Play.Label("HeartPointBonus"));
        Assert.Equal("122", Play.Label("ScoreLabel"));
        Assert.Equal("2", Play.Label("HeartLabel"));
        Assert.Equal(1, PlayerPrefs.GetInt(PreferenceIds.BEST_LEVEL_INDEX));
        Assert.Contains("play Level up", AudioController.Log);

        // Next level, clicked after a 0.2 second wait, deals level 2 with a full 144 animals.
        scene.Wait(0.2);
        scene.Click("LevelUpPopup", "ExecuteNextLevel");
        scene.Frame();
        Assert.Null(Play.Shown("LevelUpPopup"));
        Assert.Equal("2", Play.Label("LevelLabel"));
        Assert.Equal(144, scene.Game.Table.Animals.Count);
    }

    [Fact]
    public void GameOverPastTheLastLevelShowsTheFinalScoreAndKeepsTheBest()
    {
        // Level index 48 shows as level 49, and passing it leads to game over instead of another
        // level. The final score of 522 is below the stored best of 900, so the best stays
        // unchanged, and the game returns to Idle.
        var scene = Play.Restored(48, "1,1,0 1,2,0", leftTime: 10, score: 20, folder: Play.FolderWithPrefs((PreferenceIds.BEST_SCORE, 900)));
        scene.Tap(1, 1);
        scene.Tap(1, 2);
        scene.Wait(0.2);
        scene.Click("LevelUpPopup", "ExecuteNextLevel");
        scene.Frame();

        Assert.NotNull(Play.Shown("GameOverPopup"));
        Assert.Equal("522", Play.Label("FinalScore"));
        Assert.Equal("49", Play.Label("FinalLevel"));
        Assert.Equal(900, PlayerPrefs.GetInt(PreferenceIds.BEST_SCORE));
        Assert.Equal(GameState.Idle, scene.Game.GameState);
        Assert.Contains("play Gameover", AudioController.Log);
    }

    [Fact]
    public void HighScoresShowTheBestScoreAndLevel()
    {
        // Stored indexes are zero-based, so best level index 5 shows as 6.
        var scene = Play.Start(Play.FolderWithPrefs((PreferenceIds.BEST_SCORE, 300), (PreferenceIds.BEST_LEVEL_INDEX, 5)));
        scene.Click("Popups", "OnClickHighScore");
        scene.Frame();

        Assert.Equal("300", Play.Label("BestScore"));
        Assert.Equal("6", Play.Label("BestLevel"));
    }

    [Fact]
    public void SoundToggleIsKeptForTheNextStart()
    {
        var folder = Play.NewFolder();
        var scene = Play.Start(folder);
        // Muting sets the volume to 0 and swaps the icon and button sprites; a second start on the
        // same folder still shows sound off, so the setting is stored.
        scene.Click("Hud", "ExecuteToggleSound");

        Assert.Equal("icon_sound_off", Play.Shown("SoundSprite").GetComponent<UISprite>().spriteName);
        Assert.Equal("circle_red", Play.Shown("ButtonSound").GetComponent<UIButton>().normalSprite);
        Assert.Equal(0, Play.Shown("Audio").GetComponent<AudioController>().Volume);

        Play.Start(folder);
        Assert.Equal("icon_sound_off", Play.Shown("SoundSprite").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void QuitSavesTheGameAndTheNextStartRestoresItPaused()
    {
        // Two seconds into level 1, the board is captured as sorted row,column,type strings so it
        // can be compared after the restart in any order.
        var folder = Play.NewFolder();
        var scene = Play.Start(folder);
        scene.Click("Popups", "OnClickedPlay");
        scene.Click("PickLevelPopup", "StartFromLevel1");
        scene.Wait(2);
        var board = scene.Game.Table.Animals.Select(a => a.Position.Row + "," + a.Position.Column + "," + a.Type).OrderBy(t => t).ToArray();

        // Escape opens the quit confirmation, and confirming quits; the next start shows that the
        // game was saved.
        Engine.PressKey(KeyCode.Escape);
        scene.Frame();
        Assert.NotNull(Play.Shown("ConfirmQuitPopup"));
        scene.Click("Popups", "ExecuteQuit");
        Assert.True(Engine.IsQuitting);

        // The next start on the same folder restores the game paused, with its board, 478 seconds
        // and 3 hearts, and removes the saved entry; after resuming, one more second reads 07 :
        // 57.
        scene = Play.Start(folder);
        Assert.NotNull(Play.Shown("PausedPopup"));
        Assert.Null(Play.Shown("Container"));
        Assert.Equal(board, scene.Game.Table.Animals.Select(a => a.Position.Row + "," + a.Position.Column + "," + a.Type).OrderBy(t => t).ToArray());
        Assert.Equal(478, scene.Game.LeftTime);
        Assert.Equal("3", Play.Label("HeartLabel"));
        Assert.False(ES2.Exists(MainSceneManager.SavedGameKey));

        scene.Click("Popups", "ExecuteResume");
        scene.Wait(1);
        Assert.NotNull(Play.Shown("Container"));
        Assert.Equal("07 : 57", Play.Label("TimeLeftLabel"));
    }

    [Fact]
    public void AdsShowAtTheFirstPlayAtGameOverFromTheDelayGameOnAndAfterRefusals()
    {
        // The start counter is preset to 2. In the first run the interstitial shows once at start
        // and game over adds none; in a second run on the same folder, game over brings the count
        // to 2.
        var folder = Play.FolderWithPrefs((AdvView.COUNT_START_GAME_KEY, 2));
        var scene = Play.Restored(0, "1,1,0 1,2,0", leftTime: 1, folder: folder);
        Assert.Equal(1, Play.Count("ShowInterstitial"));
        scene.Wait(1);
        Assert.NotNull(Play.Shown("GameOverPopup"));
        Assert.Equal(1, Play.Count("ShowInterstitial"));

        scene = Play.Restored(0, "1,1,0 1,2,0", leftTime: 1, folder: folder);
        scene.Wait(1);
        Assert.Equal(2, Play.Count("ShowInterstitial"));

        // About 180 seconds into that run an ad bubble appears.
        scene.Wait(179);
        Assert.NotNull(Play.Shown("AdBubble"));

        // The no button reads NO for the first two offers and YES on the third; after the third
        // refusal the interstitial count reaches 3.
        scene.Click("Adv", "ShowPopupAd");
        Assert.Equal("NO", Play.Label("NoLabel"));
        scene.Click("Adv", "SaidNo");
        scene.Click("Adv", "ShowPopupAd");
        scene.Click("Adv", "SaidNo");
        scene.Click("Adv", "ShowPopupAd");
        Assert.Equal("YES", Play.Label("NoLabel"));
        scene.Click("Adv", "SaidNo");
        Assert.Equal(3, Play.Count("ShowInterstitial"));
    }

    [Fact]
    public void AskToRateShowsAfterTheSetNumberOfGamesUntilAnswered()
    {
        // With the start counter preset to 4 the rating prompt stays hidden, and with 5 it shows;
        // once answered, it stays hidden for the rest of the run and on the next start with that
        // folder.
        Play.Start(Play.FolderWithPrefs((AdvView.COUNT_START_GAME_KEY, 4)));
        Assert.Null(Play.Shown("AskRatePopup"));

        var folder = Play.FolderWithPrefs((AdvView.COUNT_START_GAME_KEY, 5));
        var scene = Play.Start(folder);
        Assert.NotNull(Play.Shown("AskRatePopup"));
        scene.Click("AskRatePopup", "OnClickedAnswer");
        scene.Click("Popups", "OnClickHighScore");
        Assert.Null(Play.Shown("AskRatePopup"));

        Play.Start(folder);
        Assert.Null(Play.Shown("AskRatePopup"));
    }

    [Fact]
    public void SkillButtonsShrinkAtNoHeartsAndComeBack()
    {
        // Spending the only heart on more time shrinks all three skill buttons to zero scale
        // within a second. Matching the board's only pair then brings suggest and more time back
        // to full scale; shuffle is not checked.
        var scene = Play.Restored(0, "1,1,0 1,2,0", hearts: 1);
        scene.Click("Popups", "OnClickedSkillMoreTime");
        scene.Click("Popups", "ExecuteUseMoreTime");
        scene.Wait(1);
        Assert.Equal(0, Play.Object("Hud/SuggestButton").transform.localScale.x);
        Assert.Equal(0, Play.Object("Hud/ShuffleButton").transform.localScale.x);
        Assert.Equal(0, Play.Object("Hud/MoreTimeButton").transform.localScale.x);

        scene.Tap(1, 1);
        scene.Tap(1, 2);
        scene.Wait(1);
        Assert.Equal(1, Play.Object("Hud/SuggestButton").transform.localScale.x);
        Assert.Equal(1, Play.Object("Hud/MoreTimeButton").transform.localScale.x);
    }
}
