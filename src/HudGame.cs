/*
 * Keeps the in-game HUD in step with the game view model: score, level, heart count, time left,
 * and the pause and sound buttons. The play icon depends on both the pause flag and the game
 * state, so the change handlers for both refresh it. When the heart count crosses zero, the three
 * helper buttons shrink away or grow back. The sound flag also sets the AudioController volume
 * directly.
 */
using System;
using UnityEngine;

public class HudGame : HudGameViewBase
{
	public UIButton ButtonSound;

	public UISprite SoundSprite;

	public AudioController AudioController;
	
	public UIButton PlayButton;

	public UISprite PlayIconSprite;
	
	public UILabel ScoreLabel;
	
	public UILabel LevelLabel;
	
	public UILabel HeartLabel;
	
	public UILabel TimeLeftLabel;
	
	public UISlider TimeLeftSlider;

	public GameObject SuggestButton;

	public GameObject ShuffleButton;

	public GameObject MoreTimeButton;

	/// <summary>
	/// Int32.MinValue means no heart value has been seen yet, so the first update only records the
	/// count and starts no tween.
	/// </summary>
	Int32 _LastHeart = Int32.MinValue;
	
	public HudGame() { }

	public override void IsPausedChanged(Boolean isPaused) {
		base.IsPausedChanged(isPaused);
		PlayButton.normalSprite = isPaused ? "circle_red" : "circle_blue";
		UpdatePlayIcon();
	}

	private void UpdatePlayIcon () {
		// The pause icon appears only while the game is Playing and not paused. Every other
		// combination shows the play icon.
		PlayIconSprite.spriteName = !PikachuGame.IsPaused && PikachuGame.GameState == GameState.Playing ? "icon_pause" : "icon_play";
	}

	public override void SoundOnChanged(Boolean soundOn) {
		base.SoundOnChanged(soundOn);
		ButtonSound.normalSprite = soundOn ? "circle_blue" : "circle_red";
		SoundSprite.spriteName = soundOn ? "icon_sound_on" : "icon_sound_off";
		// Sound off sets the volume to 0 rather than stopping playback.
		AudioController.Volume = soundOn ? 1 : 0;
	}
	
	public override void ScoreChanged(Int32 value) {
		base.ScoreChanged(value);
		// Negative scores are shown as 0. The clamp only changes the label, not the model.
		value = Math.Max(value, 0);
		ScoreLabel.text = value.ToString();
	}
	
	public override void HeatPointChanged(Int32 heart) {
		base.HeatPointChanged(heart);
		heart = Math.Max(heart, 0);
		HeartLabel.text = heart.ToString();

        // The buttons animate only when the count crosses zero. Going from above zero to zero
        // shrinks them to nothing over one second, and going from zero back above it grows them to
        // full size. Example: 1 then 0 shrinks them, while 0 then 0 does nothing. Because heart is
        // already clamped, heart <= 0 here means exactly 0.
        if (_LastHeart != Int32.MinValue && heart <= 0 && _LastHeart > 0)
        {
			iTween.ScaleTo(SuggestButton, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1f));
			iTween.ScaleTo(ShuffleButton, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1f));
			iTween.ScaleTo(MoreTimeButton, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1f));
        }
        else if (_LastHeart != Int32.MinValue && heart > 0 && _LastHeart <= 0)
        {
			iTween.ScaleTo(SuggestButton, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1f));
			iTween.ScaleTo(ShuffleButton, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1f));
			iTween.ScaleTo(MoreTimeButton, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1f));
        }
        // The clamped value is stored, so a negative update counts as 0 at the next comparison.
        _LastHeart = heart;
	}
	
	public override void LeftTimeChanged(Int32 seconds) {
		base.LeftTimeChanged(seconds);
		seconds = Math.Max(seconds, 0);
		// Outside Playing, the label and the slider keep their last values.
		if (PikachuGame.GameState == GameState.Playing) {
			string text_phut, text_giay;
			int phut = seconds / 60;
			text_phut = phut.ToString();
			text_giay = (seconds % 60).ToString();
			// Each part is padded with a leading zero to two digits. For example, 125 seconds
			// gives text_phut "02" and text_giay "05", shown as "02 : 05".
			if (text_phut.Length == 1)
				text_phut = "0" + text_phut;
			if (text_giay.Length == 1)
				text_giay = "0" + text_giay;
			
			TimeLeftLabel.text = text_phut + " : " + text_giay;
			// The slider shows the share of TotalTime left; 30 of 120 seconds gives 0.25. The
			// float cast keeps the division from truncating to 0.
			TimeLeftSlider.value = (float)seconds / PikachuGame.TotalTime;
		}
	}
	
	public override void GameStateChanged(GameState value) {
		base.GameStateChanged(value);
        UpdatePlayIcon();
	}
	
	public override void LevelIndexChanged(Int32 value) {
		base.LevelIndexChanged(value);
		value = Math.Max(value, 0);
		// The index is zero-based, so 0 is displayed as level 1.
		LevelLabel.text = (value + 1).ToString();
	}


}
