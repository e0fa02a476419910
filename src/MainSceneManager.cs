/*
 * Sets up the main scene once it has loaded. It keeps the screen awake and reads the sound setting
 * and best records from PlayerPrefs. It then either resumes a saved game or opens the welcome
 * popup. The other overrides only call the base class.
 */
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

    public class MainSceneManager : MainSceneManagerBase
    {
        /// <summary>
        /// ES2 key that the saved game is checked, loaded and deleted under.
        /// </summary>
        public const string SavedGameKey = "pikachu.savegame?tag=saveall";

        public MainSceneManager() { }

        public override void OnLoading()
        {
            base.OnLoading();
        }

        public override IEnumerator Load(UpdateProgressDelegate progress)
        {
            yield break;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            PikachuGame.SoundOn = PlayerPrefs.GetInt(PreferenceIds.IS_SOUND_ON, 1) == 1;
            PikachuGame.BestScore = PlayerPrefs.GetInt(PreferenceIds.BEST_SCORE, 0);
            PikachuGame.BestLevelIndex = PlayerPrefs.GetInt(PreferenceIds.BEST_LEVEL_INDEX, 0);
            if (ES2.Exists(SavedGameKey))
            {
                var saveGame = ES2.Load<SavedGame>(SavedGameKey);
                // The save is deleted right after it is loaded, so it resumes only once. Game
                // fields are restored before the table's Restore command runs with the same data.
                ES2.Delete(SavedGameKey);
                saveGame.Restore(PikachuGame);
                PikachuGame.Table.Restore.Execute(saveGame);
            }
            else
            {
                PikachuGame.CurrentPopup = PopupState.Welcome;
            }
        }

        public override void Unload()
        {
            base.Unload();
        }

        public override void Setup()
        {
            base.Setup();
        }
    }
