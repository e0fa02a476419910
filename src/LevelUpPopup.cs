/*
 * Fills the level-complete popup from a LevelBonus. The completed level is shown one-based, and
 * each bonus amount gets a leading plus sign. A null bonus leaves the labels unchanged.
 */
using UnityEngine;

public class LevelUpPopup : LevelUpPopupViewBase
{
	
	public UILabel LevelCompleted;
	
	public UILabel LevelBonus;
	
	public UILabel LeftTimeBonus;
	
	public UILabel HeartPointBonus;

	public LevelUpPopup() { }
	
	public override void LevelBonusChanged(LevelBonus bonus) {
		base.LevelBonusChanged(bonus);
		if (bonus != null) {
			// LevelIndex is zero-based, so 4 is displayed as 5.
			LevelCompleted.text = (bonus.LevelIndex + 1).ToString();
			LevelBonus.text = "+" + bonus.LevelIndexBonus.ToString();
			LeftTimeBonus.text = "+" + bonus.LeftTimeBonus.ToString();
			HeartPointBonus.text = "+" + bonus.HeartPointBonus.ToString();
		}
	}
}
