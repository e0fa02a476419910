using System;
using UniRx;
using UnityEngine;

    /// <summary>
    /// The game's rules: starting and passing levels, the countdown, the skills paid with hearts,
    /// the popups, the records kept in PlayerPrefs and the game saved on quit. The board is worked
    /// through the table's commands.
    /// </summary>
    public class PikachuGameController : PikachuGameControllerBase
    {
        private const int START_HEART_POINT = 3;
        private const int MORE_TIME_SECONDS = 30;

        public PikachuGameController()
        {
        }

        /// <summary>
        /// Gives the game its board and starts the countdown: a second of game clock takes a second
        /// of LeftTime while a level is played with no popup open, and the last one ends the game.
        /// </summary>
        public override void InitializePikachuGame(PikachuGameViewModel game)
        {
            game.Table = PikachuTableController.CreatePikachuTable();
            Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                if (game.GameState == GameState.Playing && game.CurrentPopup == PopupState.None)
                {
                    game.LeftTime--;
                    if (game.LeftTime <= 0)
                    {
                        ExecuteCommand(game.GameOver);
                    }
                }
            });
        }

        #region Command handlers

        public override void NewGame(PikachuGameViewModel game)
        {
            base.NewGame(game);
            NewGameFrom(game, 0);
        }

        public override void NewGameFrom(PikachuGameViewModel game, int levelIndex)
        {
            base.NewGameFrom(game, levelIndex);
            game.Score = 0;
            game.HeatPoint = START_HEART_POINT;
            StartLevel(game, levelIndex);
        }

        /// <summary>
        /// GameState is set before LeftTime, since the HUD writes the time only while playing. The
        /// popup is closed here too: Playing to Playing is no change for PopupsManagerView.
        /// </summary>
        private void StartLevel(PikachuGameViewModel game, int levelIndex)
        {
            var level = Configs.LEVELS[levelIndex];
            game.LevelIndex = levelIndex;
            game.TotalTime = level.TotalTime;
            game.GameState = GameState.Playing;
            game.LeftTime = level.TotalTime;
            game.IsPaused = false;
            game.CurrentPopup = PopupState.None;
            ExecuteCommand(game.Table.Generate, level);
        }

        public override void NextLevel(PikachuGameViewModel game)
        {
            base.NextLevel(game);
            if (game.LevelIndex + 1 < Configs.LEVELS.Length)
            {
                StartLevel(game, game.LevelIndex + 1);
            }
            else
            {
                ExecuteCommand(game.GameOver);
            }
        }

        /// <summary>
        /// Runs when the last pair is matched: the bonuses, the next level unlocked and the records
        /// saved at once, since the level picker reads them from PlayerPrefs.
        /// </summary>
        public override void PassedLevel(PikachuGameViewModel game)
        {
            base.PassedLevel(game);
            var bonus = new LevelBonus
            {
                LevelIndex = game.LevelIndex,
                LevelIndexBonus = 10 * (game.LevelIndex + 1),
                LeftTimeBonus = game.LeftTime,
                HeartPointBonus = 1
            };
            game.LevelBonus = bonus;
            game.Score += bonus.LevelIndexBonus + bonus.LeftTimeBonus;
            game.HeatPoint += bonus.HeartPointBonus;
            game.BestLevelIndex = Math.Max(game.BestLevelIndex, Math.Min(game.LevelIndex + 1, Configs.LEVELS.Length - 1));
            SaveRecords(game);
            AudioController.PlayMusic(SoundIds.LevelUp);
            game.CurrentPopup = PopupState.LevelUp;
        }

        public override void GameOver(PikachuGameViewModel game)
        {
            base.GameOver(game);
            game.FinalScore = game.Score;
            game.FinalLevel = game.LevelIndex + 1;
            SaveRecords(game);
            AudioController.PlayMusic(SoundIds.GameOver);
            ExecuteCommand(game.Table.ActiveAllItems, false);
            game.GameState = GameState.Idle;
            game.CurrentPopup = PopupState.GameOver;
        }

        private void SaveRecords(PikachuGameViewModel game)
        {
            game.BestScore = Math.Max(game.BestScore, game.Score);
            PlayerPrefs.SetInt(PreferenceIds.BEST_SCORE, game.BestScore);
            PlayerPrefs.SetInt(PreferenceIds.BEST_LEVEL_INDEX, game.BestLevelIndex);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Each skill costs a heart, with no floor: the automatic shuffle may charge a heart the
        /// player does not have.
        /// </summary>
        public override void UseSuggest(PikachuGameViewModel game)
        {
            base.UseSuggest(game);
            game.HeatPoint--;
            ExecuteCommand(game.Table.Suggest);
            game.CurrentPopup = PopupState.None;
        }

        public override void UseShuffle(PikachuGameViewModel game)
        {
            base.UseShuffle(game);
            game.HeatPoint--;
            ExecuteCommand(game.Table.Shuffle);
            game.CurrentPopup = PopupState.None;
        }

        public override void UseMoreTime(PikachuGameViewModel game)
        {
            base.UseMoreTime(game);
            game.HeatPoint--;
            game.LeftTime += MORE_TIME_SECONDS;
            game.CurrentPopup = PopupState.None;
        }

        public override void OpenPopup(PikachuGameViewModel game, PopupState state)
        {
            base.OpenPopup(game, state);
            game.CurrentPopup = state;
        }

        public override void Paused(PikachuGameViewModel game)
        {
            base.Paused(game);
            game.IsPaused = true;
            ExecuteCommand(game.Table.SetVisible, false);
            ExecuteCommand(game.Table.ActiveAllItems, false);
            game.CurrentPopup = PopupState.Paused;
        }

        public override void Resume(PikachuGameViewModel game)
        {
            base.Resume(game);
            game.IsPaused = false;
            ExecuteCommand(game.Table.SetVisible, true);
            ExecuteCommand(game.Table.ActiveAllItems, true);
            game.CurrentPopup = PopupState.None;
        }

        public override void ToggleSound(PikachuGameViewModel game)
        {
            base.ToggleSound(game);
            game.SoundOn = !game.SoundOn;
            PlayerPrefs.SetInt(PreferenceIds.IS_SOUND_ON, game.SoundOn ? 1 : 0);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// A game in progress is saved for the next start, which restores it paused.
        /// </summary>
        public override void Quit(PikachuGameViewModel game)
        {
            base.Quit(game);
            if (game.GameState == GameState.Playing)
            {
                ES2.Save(new SavedGame(game), MainSceneManager.SavedGameKey);
            }
            Application.Quit();
        }

        #endregion
    }
