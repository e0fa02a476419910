/*
 * Shows ads for the game. It keeps a persistent count of finished games and shows an interstitial
 * at game over once that count reaches DelayGame. It also shows one when play starts from
 * Unitlized, and after three declines of the ad popup. A coroutine reveals an ad bubble every 180
 * seconds. Popup, game-state and pause changes from the base class each re-check the banner. SDK
 * calls run only on Android.
 */
using UnityEngine;
using System.Collections;

public class AdvView : AdvViewViewBase {

	private const bool EnableBanner = false;
	private const int SHOW_INTERSTITIAL_PERIOD = 1;
	public const string COUNT_START_GAME_KEY = "DELAY_START_GAME";
	public int DelayGame;
	public AskRatePopup AskRatePopup;
	private int noCount;
	/// <summary>
	/// Count of game overs, loaded from PlayerPrefs in Awake and saved on every increment so it
	/// survives restarts.
	/// </summary>
	private int _GameCount;   
	private GameState _LastGameState;
    /// <summary>
    /// Starts true, so the first UpdateBanner on Android calls HideBanner once when banners are
    /// off.
    /// </summary>
    private bool _IsShowingAdv = true;
    private System.Random _Random = new System.Random();
	private bool _ShownStartAds = false;
	public GameObject adPopup;
	public GameObject adBubble;
	public UILabel noLabel;

    public AdvView() {}
    
	public override void Awake ()
    {
		_GameCount = PlayerPrefs.GetInt(COUNT_START_GAME_KEY, 0);
        
        if (Application.platform == RuntimePlatform.Android)
        {
            // Preloads an interstitial; ShowInterstitial requests the next one right after
            // showing.
            GoogleMobileAdsScript.RequestInterstitial();
        }
    }

	public override void Start()
	{
       	StartCoroutine(showPopup());
    }

	IEnumerator showPopup()
	{
        while(true){
            // Loops for the component's lifetime; ShowBubbleAd does nothing to a bubble that is
            // already visible.
            yield return new WaitForSeconds(180);
            ShowBubbleAd();
        }
	}
	public void SaidNo()
	{
		noCount++;
		HidePopupAd();
		// Third decline resets the counter and shows an interstitial.
		if(noCount >= 3)
        {
            noCount = 0;
            ShowInterstitial();
		}
	}

    public void ShowBubbleAd()
    {
        if(!adBubble.activeSelf){
            adBubble.SetActive(true);
        }
    }
    public void HideBubbleAd()
    {
        adBubble.SetActive(false);
    }
    public void ShowPopupAd()
    {
        adPopup.SetActive(true);
        // After two declines the button reads YES, since the next press triggers an interstitial.
        if(noCount >= 2)
        {
            noLabel.text = "YES";
        }else{
            noLabel.text = "NO";
        }
        HideBubbleAd();
    }
    public void HidePopupAd()
    {
        adPopup.SetActive(false);
    }
	private void IncreateGameCount()
	{
		_GameCount++;
		PlayerPrefs.SetInt(COUNT_START_GAME_KEY, _GameCount);
		PlayerPrefs.Save();
	}
    
    public override void CurrentPopupChanged(PopupState value)
    {
        base.CurrentPopupChanged(value);
        if(value == PopupState.GameOver)
        {
            if(ShouldShowInterstitial())
            {
				ShowInterstitial();
			}
			// Incremented after the check: with DelayGame 3, the game over that sees count 3 shows
			// an ad, then stores 4, and every later game over also qualifies.
			IncreateGameCount();
        }
        
        UpdateBanner();
    }
    public override void GameStateChanged (GameState state)
    {
        base.GameStateChanged(state);
        // _LastGameState is assigned only at the end, so this compares against the previous state.
        if(state == GameState.Playing && _LastGameState == GameState.Unitlized )
        {
			ShowInterstitial();
		}
		
		UpdateBanner();
		
		_LastGameState = state;
    }
	public override void IsPausedChanged (bool value)
	{
		base.IsPausedChanged (value);
		
		UpdateBanner();
	}
	
    private bool ShouldShowBanner()
    {
        return EnableBanner;
    }
    
    private bool ShouldShowInterstitial()
    {
        return _GameCount >= DelayGame && (_GameCount - DelayGame) % SHOW_INTERSTITIAL_PERIOD == 0;
    }
    
    public void ShowInterstitial()
    {
        // Any interstitial restarts the decline count.
        noCount = 0;
		if (Application.platform == RuntimePlatform.Android) {
			GoogleMobileAdsScript.ShowInterstitial();
			GoogleMobileAdsScript.RequestInterstitial();
		}
    }
    
    private void UpdateBanner()
    {
        bool showBanner = ShouldShowBanner();
        // Calls the SDK only when the wanted state differs from the tracked one.
        if (showBanner != _IsShowingAdv && Application.platform == RuntimePlatform.Android) {
            if (showBanner) {
                GoogleMobileAdsScript.ShowBanner ();
                _IsShowingAdv = true;
            } else {
                GoogleMobileAdsScript.HideBanner ();
                _IsShowingAdv = false;
            }
        }
    }
}
