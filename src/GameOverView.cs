/*
 * Shows the final score and final level of a finished game as plain numbers, and rewrites each
 * label whenever its bound value changes.
 */
using System;
using UnityEngine;

public class GameOverView : GameOverViewViewBase
{
	public UILabel FinalScore;
	public UILabel FinalLevel;

	public GameOverView() { }
	
	public override void FinalScoreChanged(Int32 value) {
		base.FinalScoreChanged(value);
		FinalScore.text = value.ToString();
	}
	
	public override void FinalLevelChanged(Int32 value) {
		base.FinalLevelChanged(value);
		FinalLevel.text = value.ToString();
	}


}
