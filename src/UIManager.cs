using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;
using GooglePlayGames;
using DG.Tweening;


public class UIManager : MonoBehaviour {

	public static event Action SendRewardVideo = delegate {

	};

	private ANIMDIRECTION _direction;

	public GameType.TYPE CurGametype;

	public AnimationCurve entraceBounce;
	public AnimationCurve exitBounce;
	private int _playCount;

	public GameObject canvas;

	public StartScreenFolder folder;

	public RectTransform BtGameType;
	private float _gameTypeFinalPos;
	public Image BTGameTypeIcon;

	public RectTransform ImgBarInfo;
	private float _imgBarInfoFinalPos;
	public GameObject ImgRandom;
	public GameObject ImgSunday;
	public GameObject ImgMonday;
	public GameObject ImgTuesday;
	public GameObject ImgWednesday;
	public GameObject ImgThursday;
	public GameObject ImgFriday;
	public GameObject ImgSaturday;
	public Sprite[] iconType;
	public RectTransform ImgIconType;
	public GameObject BTPress;

	public Sprite[] numbers;

	[Header("Cur Dist Panel")]
	public GameObject[] CurDigits;
	public GameObject PanelCurDigits;
	public GameObject CurNumber;
	private Image[] _CurDigitsImage;


	[Header("Try Panel")]
	public GameObject PanelTry;
	public GameObject[] TryDigits;
	private Image[] _TryDigitsImage;
	public GameObject TryNumber;
	private RectTransform _tryPanelRect;

	[Header("Distance Panel")]
	public GameObject PanelDistance;
	public GameObject[] digits;
	private Image[] _digitsImage;
	public Image ImgMeters;
	public GameObject StarDistance;
	private RectTransform _starRect;
	public GameObject DistanceNumber;

	[Header("UI GameOver")]
	public GameObject PanelGameOver;
	public GameObject ScoreGameOver;
	public GameObject[] ScoreDigits;
	private Image[] _ScoreDigitsImage;
	public Animator GameOverAnimator;

	[Header("UI Ads")]
	public GameObject PanelAds;
	public Animator AdsAnimator;
	public GameObject AdsTab;
	public GameObject NoAds;

	[Header("UI Rate")]
	public GameObject PanelRate;
	public Animator RateAnimator;

	[Header("UI Settings")]
	public GameObject PanelSettings;
	public Animator SettingsAnimator;

	[Header("UI GiveUp")]
	public GameObject PanelGiveUp;
	public Animator GiveUpAnimator;

	[Header("UI powerUpPanels")]
	public RectTransform[] PowerUpButtons;
	public GameObject PowerUpImage;
	public Text[] TextPowerUpInfo;
	public GameObject PowerUpUsedPanel;

	[Header("UI Change Color")]
	public GameObject PanelChangeColor;
	public Animator ChangeColorAnimator;
	public Color[] UiColor;

	[Header("Ads")]
	public bool UseCharboost;
	public bool UseGoogleBanner;
	public bool UseAdColony;
	private InterstitialAd interstitial;
	private AdRequest request;
	private BannerView bannerView;
	private PlayerPrefsClass _playerPrefs;

	[Header("Analytics")]
	public GoogleAnalyticsV3 googleAnalytics;

	[Header("Achievements")]
	public Animator AchievementsAnimator;
	public Image AchievementIcon;
	public Sprite[] BadgeSprites;
	public Text AchievementsText;

	[Header("Google Services")]
	public GameObject PrefabBTSettings;


	void Awake()
	{
		_gameTypeFinalPos = BtGameType.anchoredPosition.y;
		_imgBarInfoFinalPos = ImgBarInfo.anchoredPosition.y;
		_starRect = StarDistance.GetComponent<RectTransform> ();
		_tryPanelRect = PanelTry.GetComponent<RectTransform> ();
		_playerPrefs = new PlayerPrefsClass();

		_CurDigitsImage = new Image[CurDigits.Length];

		for (int i = 0; i < CurDigits.Length; i++) {
			_CurDigitsImage [i] = CurDigits [i].GetComponent<Image> ();
		}

		_digitsImage = new Image[digits.Length];

		for (int i = 0; i < digits.Length; i++) {
			_digitsImage [i] = digits [i].GetComponent<Image> ();
		}

		_TryDigitsImage = new Image[TryDigits.Length];

		for (int i = 0; i < TryDigits.Length; i++) {
			_TryDigitsImage [i] = TryDigits [i].GetComponent<Image> ();
		}

		_ScoreDigitsImage = new Image[ScoreDigits.Length];

		for (int i = 0; i < ScoreDigits.Length; i++) {
			_ScoreDigitsImage [i] = ScoreDigits [i].GetComponent<Image> ();
		}




		TouchDelegate.QuitDetected += ShowGiveUp;

		gameManager.SendAchievement += ShowAchievements;

		KillObstacle.SendPowerUpUsed += ShowUsedPowerUp;


		this.gameObject.SetActive (false);


		PanelGameOver.SetActive (false);
		PanelAds.SetActive (false);
		PanelRate.SetActive (false);
	}

	void Onisable()
	{
		gameManager.SendAchievement -= ShowAchievements;
		TouchDelegate.QuitDetected -= ShowGiveUp;
		KillObstacle.SendPowerUpUsed -= ShowUsedPowerUp;
	}

	// Use this for initialization
	void Start () {

		if (UseAdColony) {
			initAdColony ();
		}

		if (UseCharboost) {
			initCharBoost ();	
		}

		if (UseGoogleBanner) {
			initGoogleBanner ();
		}

		if (gameManager.NOADS) {
			AdsTab.SetActive (false);
		} else {
			AdsTab.SetActive (true);
		}



		canvas.SetActive (true);
			
		ShowPowerUpPanel ();

		ChangeGameType ();
		MountChangeGameType ();

		Chartboost.didDismissInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didCloseInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;

		Chartboost.didCompleteRewardedVideo += HideChangeColorSuccess;
		Chartboost.didFailToLoadRewardedVideo += ChartboostRewardFailed;
	}

	void OnDisable()
	{
		Chartboost.didDismissInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didCloseInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;

		Chartboost.didCompleteRewardedVideo -= HideChangeColorSuccess;
		Chartboost.didFailToLoadRewardedVideo -= ChartboostRewardFailed;
	}


	void initAdColony()
	{
		//first parameter is the client options string. Contains information about the platform/store running
		//the app.

		AdColony.OnV4VCResult = OnVideoFinished;
		AdColony.Configure("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID");
	}

	void initGoogleBanner()
	{
		bannerView = new BannerView ("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd (request);
	}

	void initCharBoost()
	{
		Chartboost.setAutoCacheAds(true);
		Chartboost.cacheInterstitial(CBLocation.GameOver);
		Chartboost.cacheInterstitial(CBLocation.Quit);
		Chartboost.cacheRewardedVideo (CBLocation.MainMenu);
	}


	void HideGooglePlayServices()
	{
		PrefabBTSettings.SetActive (false);
	}
	
	public void MountSameGameType()
	{
		hideBanner ();
		ShowPowerUpPanel ();

		StopAllCoroutines ();
		BTPress.SetActive (true);
		PanelCurDigits.SetActive(false);
		HideGameOver ();

		StartCoroutine (animateUI (0.8f, BtGameType, BtGameType.rect.height, _gameTypeFinalPos, 0f, entraceBounce, -1, ANIMDIRECTION.top));
		StartCoroutine (animateUI (0.8f, ImgBarInfo, ImgBarInfo.rect.height, _imgBarInfoFinalPos, 0.2f, entraceBounce, -1, ANIMDIRECTION.top));
		StartCoroutine (animateUI (0.8f, _tryPanelRect, 2300, 0, 0.4f, entraceBounce, -1, ANIMDIRECTION.right));
	}

	public void MountChangeGameType()
	{
		hideBanner ();
		StopAllCoroutines ();

		StartCoroutine (animateUI (0.8f, BtGameType, BtGameType.rect.height, _gameTypeFinalPos, 0f, entraceBounce, -1, ANIMDIRECTION.top));
		StartCoroutine (animateUI (0.8f, ImgBarInfo, ImgBarInfo.rect.height, _imgBarInfoFinalPos, 0.2f, entraceBounce, -1, ANIMDIRECTION.top));

	}

	public void DeactivateOnClick()
	{
	}

	public void ChangeGameType()
	{
		googleAnalytics.LogEvent (new EventHitBuilder().SetEventCategory("GamePlay").SetEventAction("Change Game Type"));

		ImgRandom.SetActive(false);
		ImgSunday.SetActive(false);
		ImgMonday.SetActive(false);
		ImgTuesday.SetActive(false);
		ImgWednesday.SetActive(false);
		ImgThursday.SetActive(false);
		ImgFriday.SetActive(false);
		ImgSaturday.SetActive(false);

		if (CurGametype == GameType.TYPE.daily)
			folder.UseTransition (0);
		else
			folder.UseTransition (1);
	
		if (CurGametype == GameType.TYPE.daily) {
			BtGameType.GetComponent<Image> ().color = UiColor [0];
			BTGameTypeIcon.overrideSprite = iconType [0];
			ImgBarInfo.GetComponent<Image> ().color = UiColor [0];
			ImgIconType.GetComponent<Image> ().overrideSprite = iconType [0];
			ImgMeters.color = UiColor [0];
			StarDistance.GetComponent<Image> ().color = UiColor [0];

			for (int i = 0; i < _digitsImage.Length; i++) {
				_digitsImage [i].color = UiColor [0];
			}

			switch (DateTime.Now.DayOfWeek) {
			case DayOfWeek.Sunday:
				
				ImgSunday.SetActive (true);

				break;
			case DayOfWeek.Monday:


				ImgMonday.SetActive (true);

				break;
			case DayOfWeek.Tuesday:


				ImgTuesday.SetActive (true);

				break;
			case DayOfWeek.Wednesday:

				ImgWednesday.SetActive (true);

				break;
			case DayOfWeek.Thursday:
				ImgThursday.SetActive (true);

				break;
			case DayOfWeek.Friday:
				ImgFriday.SetActive (true);

				break;
			case DayOfWeek.Saturday:
				ImgSaturday.SetActive (true);

				break;
			default:
				break;
			}

		} else {
			BtGameType.GetComponent<Image> ().color = UiColor [1];
			BTGameTypeIcon.overrideSprite = iconType [1];
			ImgBarInfo.GetComponent<Image> ().color = UiColor [1];
			ImgIconType.GetComponent<Image> ().overrideSprite = iconType [1];
			ImgMeters.color = UiColor [1];
			StarDistance.GetComponent<Image> ().color = UiColor [1];

			for (int i = 0; i < _digitsImage.Length; i++) {
				_digitsImage [i].color = UiColor [1];
			}


			ImgRandom.SetActive(true);
		}
	}

	public void ShowFinalScore(int number)
	{
		// Digits
		int length = number == 0 ? 1 : (int)Mathf.Floor(Mathf.Log10(number) + 1); // number of Digits
		int multiply = 10;
		int subtract = 0;
		int digitToPrint = 0;

		for(int i = 0; i < length; i++)
		{
			digitToPrint = number % multiply;
			digitToPrint -= subtract;
			subtract = number  % multiply;

			while(digitToPrint >= 10)
			{
				digitToPrint /= 10;
			}

			ScoreDigits [i].SetActive (true);

			_ScoreDigitsImage [i].overrideSprite = numbers[digitToPrint];
			multiply *= 10;
		}

		for (int i = length; i < ScoreGameOver.transform.childCount; i++) {
			ScoreDigits [i].SetActive (false);
		}
			


		if (CurGametype == GameType.TYPE.daily) {
			switch (DateTime.Now.DayOfWeek) {
			case DayOfWeek.Sunday:
				Social.ReportScore (number, "LEADERBOARD_ID_SUNDAY", (bool success) => {});
				break;
			case DayOfWeek.Monday:
				Social.ReportScore (number, "LEADERBOARD_ID_MONDAY", (bool success) => {});
				break;
			case DayOfWeek.Tuesday:
				Social.ReportScore (number, "LEADERBOARD_ID_TUESDAY", (bool success) => {});
				break;
			case DayOfWeek.Wednesday:
				Social.ReportScore (number, "LEADERBOARD_ID_WEDNESDAY", (bool success) => {});
				break;
			case DayOfWeek.Thursday:
				Social.ReportScore (number, "LEADERBOARD_ID_THURSDAY", (bool success) => {});
				break;
			case DayOfWeek.Friday:
				Social.ReportScore (number, "LEADERBOARD_ID_FRIDAY", (bool success) => {});
				break;
			case DayOfWeek.Saturday:
				Social.ReportScore (number, "LEADERBOARD_ID_SATURDAY", (bool success) => {});
				break;
			default:
				break;
			}
				
		} else {
			Social.ReportScore (number, "LEADERBOARD_ID_RANDOM", (bool success) => {});
		}

		PlayGamesPlatform.Instance.Events.IncrementEvent("EVENT_ID_DISTANCE", (uint)number);

		PlayGamesPlatform.Instance.Events.IncrementEvent("EVENT_ID_TRIES", (uint)_playerPrefs.getTry("tryCounter"));

	}

	public void UpdateTryPanel(int number)
	{
		if (number == 0) {
			PanelTry.SetActive (false);
			return;
		} else if (PanelTry.activeSelf == false) {
			PanelTry.SetActive (true);
		}

		int length = (int)Mathf.Floor (Mathf.Log10 (number) + 1);
		int multiply = 10;
		int subtract = 0;
		int digitToPrint = 0;

		TryNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2((((length - 1) * 100) + 350), 0);

		for(int i = 0; i < length; i++)
		{
			digitToPrint = number % multiply;
			digitToPrint -= subtract;
			subtract = number  % multiply;

			while(digitToPrint >= 10)
			{
				digitToPrint /= 10;
			}

			TryDigits [i].SetActive(true);

			_TryDigitsImage[i].overrideSprite = numbers[digitToPrint];
			multiply *= 10;
		}

		for (int i = length; i < TryNumber.transform.childCount; i++) {
			TryDigits [i].SetActive (false);
		}
	}

	public void UpdateCurDistance(int number)
	{
		if (number == 0) {
			PanelCurDigits.SetActive (false);
			return;
		} else if (PanelCurDigits.activeSelf == false) {
			PanelCurDigits.SetActive (true);
		}

		int length = (int)Mathf.Floor (Mathf.Log10 (number) + 1);
		int multiply = 10;
		int subtract = 0;
		int digitToPrint = 0;

		for(int i = 0; i < length; i++)
		{
			digitToPrint = number % multiply;
			digitToPrint -= subtract;
			subtract = number  % multiply;

			while(digitToPrint >= 10)
			{
				digitToPrint /= 10;
			}

			CurDigits [i].SetActive(true);

			_CurDigitsImage[i].overrideSprite = numbers[digitToPrint];
			multiply *= 10;
		}

		for (int i = length; i < CurNumber.transform.childCount; i++) {
			CurDigits [i].SetActive (false);
		}
	}

	public void UpdateDistanceLeft(int number)
	{
		if (number == 0) {
			PanelDistance.SetActive (false);
			return;
		} else if (PanelDistance.activeSelf == false) {
			PanelDistance.SetActive (true);
		}

		int length = (int)Mathf.Floor (Mathf.Log10 (number) + 1);
		int multiply = 10;
		int subtract = 0;
		int digitToPrint = 0;

		_starRect.anchoredPosition = new Vector2 (length * -100 +  (_starRect.rect.width/2) * -1, 0);

		for(int i = 0; i < length; i++)
		{
			digitToPrint = number % multiply;
			digitToPrint -= subtract;
			subtract = number  % multiply;

			while(digitToPrint >= 10)
			{
				digitToPrint /= 10;
			}

			digits [i].SetActive(true);

			_digitsImage[i].overrideSprite = numbers[digitToPrint];
			multiply *= 10;
		}

		for (int i = length; i < DistanceNumber.transform.childCount; i++) {
			digits [i].SetActive (false);
		}
	}

	public void ShowUsedPowerUp(PowerUp.EnumPowerUp powerup)
	{
		int indexUi = (int)powerup - 2;

		GameObject powerUpOb = PowerUpUsedPanel.transform.GetChild (indexUi).gameObject;
		Animator powerUpAnimator = powerUpOb.GetComponent<Animator> ();

		powerUpOb.SetActive (true);

		StartCoroutine (StartPowerUpAnimation(powerUpAnimator, delegate {
			powerUpOb.SetActive(false);
		}));
	}

	IEnumerator StartPowerUpAnimation(Animator powerUpAnimator, System.Action OnComplete)
	{

		while (powerUpAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.85f) {

			yield return null;	
		}

		OnComplete ();
	}
	
	public void RateApp()
	{
		googleAnalytics.LogEvent (new EventHitBuilder().SetEventCategory("GamePlay").SetEventAction("Rate"));
		_playerPrefs.setAlrdRate (1);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);

		HideRate ();
	}

	public void BuyRemoveAds()
	{
		HideMyAds ();
		googleAnalytics.LogTransaction (new TransactionHitBuilder().SetTransactionID("NOADS").SetAffiliation("No Ads").SetRevenue(0.99).SetTax(0).SetShipping(0));
		_playerPrefs.setNoAds (1);
		AdsTab.SetActive (false);
	}

	void ShowAchievements(int index)
	{
		string txt = string.Empty;

		switch (index) {
		case 0:
			txt = "Memos";
			Social.ReportProgress("ACHIEVEMENT_ID_MEMOS", 100f, (bool success) => {});
			break;
		case 1:
			txt = "Sharp teeth";
			Social.ReportProgress("ACHIEVEMENT_ID_SHARP_TEETH", 100f, (bool success) => {});
			break;
		case 2:
			txt = "We are lost!";
			Social.ReportProgress("ACHIEVEMENT_ID_LOST", 100f, (bool success) => {});
			break;
		case 3:
			txt = "I saw the Whale";
			Social.ReportProgress("ACHIEVEMENT_ID_WHALE", 100f, (bool success) => {});
			break;
		case 4:
			txt = "Yellow Submarine";
			Social.ReportProgress("ACHIEVEMENT_ID_SUBMARINE", 100f, (bool success) => {});
			break;
		case 5:
			txt = "Scuba Doo!";
			Social.ReportProgress("ACHIEVEMENT_ID_SCUBA", 100f, (bool success) => {});
			break;
		case 6:
			txt = "Double Rainbow";
			Social.ReportProgress("ACHIEVEMENT_ID_RAINBOW", 100f, (bool success) => {});
			break;
		case 7:
			txt = "You are too far";
			Social.ReportProgress("ACHIEVEMENT_ID_TOO_FAR", 100f, (bool success) => {});
			break;
		case 8:
			txt = "Bug ahead!";
			Social.ReportProgress("ACHIEVEMENT_ID_BUG_AHEAD", 100f, (bool success) => {});
			break;
		case 9:
			txt = "The Chosen One";
			Social.ReportProgress("ACHIEVEMENT_ID_CHOSEN_ONE", 100f, (bool success) => {});
			break;
		default:
			break;
		}

		if (index < 9) {
			AchievementsAnimator.Play ("AchievementAnimation", 0, 0f);
			AchievementIcon.overrideSprite = BadgeSprites [index];
			AchievementsText.text = txt;
		}

	}

	public void SignOutGoogle()
	{
		if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.SignOut();
			HideGooglePlayServices ();
		}
	}

	public void ShowRanking()
	{
		if (CurGametype == GameType.TYPE.daily) {
			switch (DateTime.Now.DayOfWeek) {
			case DayOfWeek.Sunday:
				PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_SUNDAY");
				break;
			case DayOfWeek.Monday:
				PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_MONDAY");
				break;
			case DayOfWeek.Tuesday:
				PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_TUESDAY");
				break;
			case DayOfWeek.Wednesday:
				PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_WEDNESDAY");
				break;
			case DayOfWeek.Thursday:
				PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_THURSDAY");
				break;
			case DayOfWeek.Friday:
				PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_FRIDAY");
				break;
			case DayOfWeek.Saturday:
				PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_SATURDAY");
				break;
			default:
				break;
			}

		} else {
			PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_RANDOM");
		}
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI ();
	}

	public void ShowRndAd()
	{
		UIPopUp.PopUpClosed += ShowGameOver;
		_playCount++;

		if (!gameManager.NOADS) {
			switch (_playCount) {
			case 1:
			case 6:
			case 8:
				ShowGameOver ();
				break;

			case 2:
			case 3:
			case 5:
			case 9:
			case 10:
				ShowAds ();
				break;
			case 4:
				ShowMyAds ();
				break;
			case 7:
				if (gameManager.ARDRATE == false) {
					ShowRate ();
				} else {
					ShowGameOver ();
				}
				break;
			default:
				ShowAds ();
				break;
			}
		} else {

			if(_playCount == 10){
				if (gameManager.ARDRATE == false) {
					ShowRate ();
				} else {
					ShowGameOver ();
				}
			}else{
				ShowGameOver ();
			}
		}

		if (_playCount >= 10) {
			_playCount = 0;
		}
	}


	void ShowAds()
	{
		if(UseCharboost)
			ShowCharboostAd ();
	}

	void ShowVideoAds()
	{
		if(UseCharboost)
			ShowCharBoostVideo ();
	}

	public void ShowGameOver()
	{
		if (!gameManager.NOADS) {
			showBanner ();
		} else {
			hideBanner ();
		}
		UIPopUp.PopUpClosed -= ShowGameOver;
		PanelGameOver.SetActive (true);
		GameOverAnimator.SetBool ("ClosePopUp", false);
	}

	public void ShowCharBoostVideo()
	{
		if (Chartboost.hasInterstitial (CBLocation.LevelComplete)) {
			Chartboost.showInterstitial (CBLocation.LevelComplete);
		} else {
			Chartboost.cacheInterstitial (CBLocation.LevelComplete);
			ShowGameOver ();
		}
	}

	public void ShowRewardVideo()
	{
		if (!gameManager.NOADS) {

			ShowOptions options = new ShowOptions ();
			options.resultCallback = AdCallBackhandler;
			if (Advertisement.IsReady ("rewardedVideo")) {
				Debug.Log ("show unity");
				Advertisement.Show ("rewardedVideo", options);
			}else if(AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID")){
				Debug.Log ("show colony");
				AdColony.ShowV4VC (false, "YOUR_ADCOLONY_ZONE_ID");
			} else {
				if (Chartboost.hasRewardedVideo (CBLocation.MainMenu)) {
					Debug.Log ("show chartboost");
					Chartboost.showRewardedVideo (CBLocation.MainMenu);
				} else {
					Chartboost.cacheRewardedVideo (CBLocation.MainMenu);
					NoAdsPopUp ();
				}
			} 
		} else {
			GivePowerUp ();
		}
	}

	void NoAdsPopUp()
	{
		NoAds.SetActive (true);
	}

	void ChartboostRewardFailed(CBLocation location, CBImpressionError error)
	{
		Debug.Log (error);
	}

	void OnVideoFinished(bool success, string name, int amount)
	{
		Debug.Log ("succes colony");
		if (success) {
			GivePowerUp ();
		}
	}

	private void AdCallBackhandler(ShowResult result) 
	{
		switch (result) 
		{
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		case ShowResult.Finished:
			GivePowerUp ();
			break;
		}
	}

	public void ShowCharboostAd()
	{
		if (Chartboost.hasInterstitial (CBLocation.GameOver)) {
			Chartboost.showInterstitial (CBLocation.GameOver);
		} else {
			Chartboost.cacheInterstitial(CBLocation.GameOver);
			ShowGameOver ();
		}
	}

	public void didCloseInterstitial(CBLocation location)
	{
		if(location.ToString () == CBLocation.GameOver.ToString ())
		{
			ShowGameOver ();
		}

		if (location.ToString() == CBLocation.Quit.ToString()) {
			CloseInterstitialAndQuit ();
		}
	}

	public void showBanner()
	{
		if (UseGoogleBanner) {
			bannerView.Show ();
		}
	}

	public void hideBanner()
	{
		if (UseGoogleBanner) {
			bannerView.Hide ();
		}
	}

	public void SharePress()
	{
		googleAnalytics.LogEvent (new EventHitBuilder().SetEventCategory("GamePlay").SetEventAction("SharePress"));
	}

	public void ShowMyAds()
	{
		PurchaserManager.Purchaser.BuySuccess += BuyRemoveAds;

		PurchaserManager.Purchaser.BuyFail += HideMyAds;

		PanelAds.SetActive (true);
		AdsAnimator.SetBool ("ClosePopUp", false);
	}

	public void ShowPowerUpPanel()
	{
		for (int i = 0; i < PowerUpButtons.Length; i++) {
			PowerUpButtons [i].DOAnchorPosY (0f, 1f).SetEase (Ease.OutBounce).SetDelay (0.1f * i);
		}
	}

	public void HidePowerUpPanel()
	{
		for (int i = 0; i < PowerUpButtons.Length; i++) {
			PowerUpButtons [i].DOAnchorPosY (-305f, 0.5f).SetEase (Ease.InBounce).SetDelay (0.1f * i);
		}
	}

	public void ShowChangeColor()
	{
		if (gameManager.NOADS) {
            TextPowerUpInfo[0].text = "FREE power up!";
            TextPowerUpInfo[1].text = "<color=#D7343BFF>FREE</color> power up!";
        }

		gameManager.SELECTEDPOWERUP = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<PowerUpButtonType> ().PowerupButtonType;

		for (int i = 0; i < PowerUpImage.transform.childCount; i++) {
			PowerUpImage.transform.GetChild (i).gameObject.SetActive (false);	
		}

		PowerUpImage.transform.GetChild ((int)gameManager.SELECTEDPOWERUP - 2).gameObject.SetActive (true);

		PanelChangeColor.SetActive (true);
		ChangeColorAnimator.SetBool ("ClosePopUp", false);
	}

	public void ShowSettings()
	{
		Time.timeScale = 0;
		PanelSettings.SetActive (true);
		SettingsAnimator.SetBool ("ClosePopUp", false);
	}

	public void ShowRate()
	{
		PanelRate.SetActive (true);
		RateAnimator.SetBool ("ClosePopUp", false);
	}

	public void ShowGiveUp()
	{
		PanelGiveUp.SetActive (true);
		GiveUpAnimator.SetBool ("ClosePopUp", false);
	}

	public void HideSettings()
	{
		Time.timeScale = 1;
		SettingsAnimator.SetBool ("ClosePopUp", true);
	}

	public void HideGameOver()
	{
		GameOverAnimator.SetBool ("ClosePopUp", true);
	}

	public void HideMyAds()
	{
		PurchaserManager.Purchaser.BuySuccess -= BuyRemoveAds;
		PurchaserManager.Purchaser.BuyFail -= HideMyAds;

		AdsAnimator.SetBool ("ClosePopUp", true);
	}

	public void GivePowerUp()
	{
		SendRewardVideo ();

		foreach (RectTransform Button in PowerUpButtons) {
			PowerUp.EnumPowerUp Power = Button.GetComponent<PowerUpButtonType> ().PowerupButtonType;

			if (Power == gameManager.SELECTEDPOWERUP) {
				Button.DOAnchorPosY (-350f, 1f).SetEase (Ease.InBounce);
				break;	
			}
		}

		HideChangeColor ();
		googleAnalytics.LogEvent (new EventHitBuilder().SetEventCategory("PowerUp").SetEventAction(gameManager.SELECTEDPOWERUP.ToString()));
	}

	public void HideChangeColorSuccess(CBLocation location, int reward)
	{
		GivePowerUp ();
	}

	public void HideChangeColor()
	{
		NoAds.SetActive (false);
		ChangeColorAnimator.SetBool ("ClosePopUp", true);
	}

	public void HideRate()
	{
		RateAnimator.SetBool ("ClosePopUp", true);	
	}

	public void HideGiveUp()
	{
		GiveUpAnimator.SetBool ("ClosePopUp", true);
	}

	public void HideUI()
	{
		if (!Social.localUser.authenticated) {
			HideGooglePlayServices ();
		}

		HidePowerUpPanel ();
		BTPress.SetActive (false);
		PanelCurDigits.SetActive(true);

		StartCoroutine (animateUI (0.8f, BtGameType, _gameTypeFinalPos, BtGameType.rect.height, 0f, exitBounce, -1, ANIMDIRECTION.top));
		StartCoroutine (animateUI (0.8f, ImgBarInfo, _imgBarInfoFinalPos, ImgBarInfo.rect.height, 0.2f, exitBounce, -1, ANIMDIRECTION.top));
		StartCoroutine (animateUI (0.8f, _tryPanelRect, 0, 2300, 0.4f, exitBounce, -1, ANIMDIRECTION.right));
	}

	public void appQuit()
	{
		if (!gameManager.NOADS) {
			if (Chartboost.hasInterstitial (CBLocation.Quit)) {
				Chartboost.showInterstitial (CBLocation.Quit);
			} else {
				CloseInterstitialAndQuit ();
			}
		} else {
			CloseInterstitialAndQuit ();
		}
	}

	void CloseInterstitialAndQuit()
	{
		#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
		#else
		Application.Quit ();
		#endif
	}

	public void keepPlaying()
	{
		HideGiveUp ();
	}

	IEnumerator animateUI(float duration, RectTransform ob, float from, float moveTo, float delay, AnimationCurve bounceType, int back, ANIMDIRECTION dir)
	{
		float timer = 0;
		float finalPos = moveTo;

		switch (dir) {
		case ANIMDIRECTION.top:
			ob.anchoredPosition = new Vector2 (ob.anchoredPosition.x, from);
			break;
		case ANIMDIRECTION.right:
			ob.anchoredPosition = new Vector2 (from, ob.anchoredPosition.y);
			break;
		}

		yield return new WaitForSeconds (delay);

		if (dir == ANIMDIRECTION.top) {
			while (timer < 1) {

				timer += Time.deltaTime / duration;
				float posY = from + bounceType.Evaluate (timer) * (finalPos + (from * back));

				ob.anchoredPosition = new Vector2 (ob.anchoredPosition.x, posY);
				yield return null;
			}


			ob.anchoredPosition = new Vector2 (ob.anchoredPosition.x, moveTo);
		}

		if (dir == ANIMDIRECTION.right) {
			while (timer < 1) {

				timer += Time.deltaTime / duration;
				float posX = from + bounceType.Evaluate(timer) * (finalPos + (from * back));

				ob.anchoredPosition = new Vector2(posX, ob.anchoredPosition.y);
				yield return null;
			}

			ob.anchoredPosition = new Vector2 (moveTo, ob.anchoredPosition.y);
		}
	}

	enum ANIMDIRECTION
	{
		top,
		left,
		right
	}
}
