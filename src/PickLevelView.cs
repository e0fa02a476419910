/*
 * Builds the level-selection screen and starts a new game from the level the player picks. Each
 * time the object is enabled, it reads the best level index stored in PlayerPrefs. Every button up
 * to that index is marked open and every later one locked. Each button's click handler sends its
 * zero-based level index to the NewGameFrom command. Locking is purely visual plus button
 * disabling; the handlers themselves do no unlock check.
 */
using UnityEngine;

public class PickLevelView : PickLevelViewViewBase
{
    /// <summary>
    /// The buttons are in level order, and each array position is the zero-based level index. Every
    /// button must have children named Animal, LevelLabel and Lock, because they are looked up by
    /// those names and used without a null check.
    /// </summary>
    public GameObject[] LevelButtons;

    public PickLevelView() { }

    void OnEnable()
    {
        // When nothing is stored, the default 0 applies, so only the first level is open.
        int bestLevel = PlayerPrefs.GetInt(PreferenceIds.BEST_LEVEL_INDEX, 0);
        UpdateStateButtons(bestLevel);
    }

    /// <summary>
    /// Every button is set to the open or the locked state on each call, so a button's old state
    /// never carries over when the best level changes.
    /// </summary>
    private void UpdateStateButtons(int unlockedLevelIndex)
    {
        // Base sprite number for the animal picture. The following line adds the button index
        // divided by seven.
        int firstAnimal = 35;

        for(int counter = 0; counter < LevelButtons.Length; counter++)
        {
            var levelButton = LevelButtons[counter];

            var btnSprite = levelButton.GetComponent<UISprite>();
            var btnButton = levelButton.GetComponent<UIButton>();

            var animalSprite = levelButton.transform.Find("Animal").GetComponent<UISprite>();
            // counter/7F is truncated by the int cast, so seven buttons in a row share one sprite.
            // Buttons 0 to 6 use "35", buttons 7 to 13 use "36", and button 48 uses "41".
            animalSprite.spriteName = ((int)(firstAnimal+counter/7F)).ToString();

            var levelLabel = levelButton.transform.Find("LevelLabel").GetComponent<UILabel>();
            var imgLock = levelButton.transform.Find("Lock").gameObject;

            // Example: with unlockedLevelIndex 2, buttons 0, 1 and 2 are open with labels 1, 2 and
            // 3, and button 3 onward is locked.
            if (counter <= unlockedLevelIndex)
            {
                btnSprite.spriteName = "circle_blue";
                // A white tint leaves the sprite's own colours unchanged. Locked buttons get a
                // black tint instead, which shows only the shape.
                animalSprite.color = Color.white;
                levelLabel.text = (counter + 1).ToString();
                imgLock.SetActive(false);
                btnButton.isEnabled = true;
            }
            else
            {
                btnSprite.spriteName = "circle_gray_large";
                animalSprite.color = Color.black;
                // Locked buttons show no level number.
                levelLabel.text =string.Empty;
                imgLock.SetActive(true);
                // Disabling the UIButton keeps a locked button from sending its click to the
                // handlers below.
                btnButton.isEnabled = false;
            }
        }
    }

    /// <summary>
    /// Each StartFromLevelN handler passes N - 1, because NewGameFrom takes a zero-based level
    /// index; StartFromLevel1 passes 0. The handlers take no argument, so each button is wired to
    /// its own method.
    /// </summary>
    public void StartFromLevel1() { ExecuteCommand(PikachuGame.NewGameFrom, 0); } 
    public void StartFromLevel2() { ExecuteCommand(PikachuGame.NewGameFrom, 1); }
    public void StartFromLevel3() { ExecuteCommand(PikachuGame.NewGameFrom, 2); }
    public void StartFromLevel4() { ExecuteCommand(PikachuGame.NewGameFrom, 3); }
    public void StartFromLevel5() { ExecuteCommand(PikachuGame.NewGameFrom, 4); }
    public void StartFromLevel6() { ExecuteCommand(PikachuGame.NewGameFrom, 5); }
    public void StartFromLevel7() { ExecuteCommand(PikachuGame.NewGameFrom, 6); }
    public void StartFromLevel8() { ExecuteCommand(PikachuGame.NewGameFrom, 7); }
    public void StartFromLevel9() { ExecuteCommand(PikachuGame.NewGameFrom, 8); }
    public void StartFromLevel10() { ExecuteCommand(PikachuGame.NewGameFrom, 9); }
    public void StartFromLevel11() { ExecuteCommand(PikachuGame.NewGameFrom, 10); }
    public void StartFromLevel12() { ExecuteCommand(PikachuGame.NewGameFrom, 11); }
    public void StartFromLevel13() { ExecuteCommand(PikachuGame.NewGameFrom, 12); }
    public void StartFromLevel14() { ExecuteCommand(PikachuGame.NewGameFrom, 13); }
    public void StartFromLevel15() { ExecuteCommand(PikachuGame.NewGameFrom, 14); }
    public void StartFromLevel16() { ExecuteCommand(PikachuGame.NewGameFrom, 15); }
    public void StartFromLevel17() { ExecuteCommand(PikachuGame.NewGameFrom, 16); }
    public void StartFromLevel18() { ExecuteCommand(PikachuGame.NewGameFrom, 17); }
    public void StartFromLevel19() { ExecuteCommand(PikachuGame.NewGameFrom, 18); }
    public void StartFromLevel20() { ExecuteCommand(PikachuGame.NewGameFrom, 19); }
    public void StartFromLevel21() { ExecuteCommand(PikachuGame.NewGameFrom, 20); }
    public void StartFromLevel22() { ExecuteCommand(PikachuGame.NewGameFrom, 21); }
    public void StartFromLevel23() { ExecuteCommand(PikachuGame.NewGameFrom, 22); }
    public void StartFromLevel24() { ExecuteCommand(PikachuGame.NewGameFrom, 23); }
    public void StartFromLevel25() { ExecuteCommand(PikachuGame.NewGameFrom, 24); }
    public void StartFromLevel26() { ExecuteCommand(PikachuGame.NewGameFrom, 25); }
    public void StartFromLevel27() { ExecuteCommand(PikachuGame.NewGameFrom, 26); }
    public void StartFromLevel28() { ExecuteCommand(PikachuGame.NewGameFrom, 27); }
    public void StartFromLevel29() { ExecuteCommand(PikachuGame.NewGameFrom, 28); }
    public void StartFromLevel30() { ExecuteCommand(PikachuGame.NewGameFrom, 29); }
    public void StartFromLevel31() { ExecuteCommand(PikachuGame.NewGameFrom, 30); }
    public void StartFromLevel32() { ExecuteCommand(PikachuGame.NewGameFrom, 31); }
    public void StartFromLevel33() { ExecuteCommand(PikachuGame.NewGameFrom, 32); }
    public void StartFromLevel34() { ExecuteCommand(PikachuGame.NewGameFrom, 33); }
    public void StartFromLevel35() { ExecuteCommand(PikachuGame.NewGameFrom, 34); }
    public void StartFromLevel36() { ExecuteCommand(PikachuGame.NewGameFrom, 35); }
    public void StartFromLevel37() { ExecuteCommand(PikachuGame.NewGameFrom, 36); }
    public void StartFromLevel38() { ExecuteCommand(PikachuGame.NewGameFrom, 37); }
    public void StartFromLevel39() { ExecuteCommand(PikachuGame.NewGameFrom, 38); }
    public void StartFromLevel40() { ExecuteCommand(PikachuGame.NewGameFrom, 39); }
    public void StartFromLevel41() { ExecuteCommand(PikachuGame.NewGameFrom, 40); }
    public void StartFromLevel42() { ExecuteCommand(PikachuGame.NewGameFrom, 41); }
    public void StartFromLevel43() { ExecuteCommand(PikachuGame.NewGameFrom, 42); }
    public void StartFromLevel44() { ExecuteCommand(PikachuGame.NewGameFrom, 43); }
    public void StartFromLevel45() { ExecuteCommand(PikachuGame.NewGameFrom, 44); }
    public void StartFromLevel46() { ExecuteCommand(PikachuGame.NewGameFrom, 45); }
    public void StartFromLevel47() { ExecuteCommand(PikachuGame.NewGameFrom, 46); }
    public void StartFromLevel48() { ExecuteCommand(PikachuGame.NewGameFrom, 47); }
    /// <summary>
    /// The last handler covers index 48. A button with no matching handler here would have nothing
    /// to call.
    /// </summary>
    public void StartFromLevel49() { ExecuteCommand(PikachuGame.NewGameFrom, 48); }
}
