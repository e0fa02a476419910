using UnityEngine;

/// <summary>
/// Asks the player to rate the game once a set number of games has ended, until the player
/// answers. PopupsManagerView re-checks it on each popup change.
/// </summary>
public class AskRatePopup : MonoBehaviour
{
	/// <summary>
	/// Games ended, as AdvView counts them, before the popup is shown.
	/// </summary>
	public int GamesToAsk = 5;

	public AskRatePopup() { }

	public void CheckToShow()
	{
		var gameCount = PlayerPrefs.GetInt(AdvView.COUNT_START_GAME_KEY, 0);
		var answered = PlayerPrefs.GetInt(PreferenceIds.IS_RATE_ANSWERED, 0) == 1;
		gameObject.SetActive(gameCount >= GamesToAsk && !answered);
	}

	public void OnClickedAnswer()
	{
		PlayerPrefs.SetInt(PreferenceIds.IS_RATE_ANSWERED, 1);
		PlayerPrefs.Save();
		gameObject.SetActive(false);
	}
}
