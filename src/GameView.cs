/*
 * Switches background music with the game state. Entering Playing stops the music, passing 2
 * seconds. Returning to Idle plays the background track. Any other state leaves the music as it
 * is.
 */
using System;
using UnityEngine;

public class GameView : GameViewViewBase
{
	public GameView() { }

	public override void Awake() {
		base.Awake();
	}

	void OnApplicationPause(Boolean pauseStatus) {

	}
	
	public override void GameStateChanged(GameState state) {
		base.GameStateChanged(state);
		if(state == GameState.Playing) {
			AudioController.StopMusic(2f);
		} else if(state == GameState.Idle) {
            AudioController.PlayMusic(SoundIds.Background);
		}
	}


}
