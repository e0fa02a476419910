/*
 * Shows the best score and best level. The stored level index is zero-based and is turned into a
 * one-based number, so index 0 reads as 1.
 */
using System;
using UnityEngine;

public class HighScorePopup : HighScorePopupViewBase
{
	
	public UILabel BestScore;
	public UILabel BestLevel;

	public HighScorePopup() { }
	
	public override void BestScoreChanged(Int32 value) {
		base.BestScoreChanged(value);
		BestScore.text = value.ToString();
	}
	
	public override void BestLevelIndexChanged(Int32 value) {
		base.BestLevelIndexChanged(value);
		BestLevel.text = (value + 1).ToString();
	}


}
