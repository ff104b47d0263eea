/*
 * Drives the end-of-round results panel and the loading bar shown when returning to the menu.
 * ShowGameOver is the entry point. It sets the game-over state, writes the win or lose headline
 * and raises the stored unlocked level for leveled modes. It then wears down the selected armor
 * and gloves and schedules ShowQOver one second later. ShowQOver fills the stats labels per mode,
 * adds reward coins, records stats or best star ratings, and reveals stars one per second through
 * Invoke. ResponseQOverBtn routes panel buttons by the static button name. The menu button starts
 * an async load held back from activating until OnGUI sees its progress reach 0.9.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OverUI : MonoBehaviour {
	public GameObject qOver;
	public UILabel kills;
	public UILabel headShots;
	public UILabel time;
	public UILabel reward;

	public GameObject levelObj;
	public UILabel level;
	public GameObject nextLevelBtn;
	bool btnEnable;

	public UILabel result;
	public UILabel mode;

	/// <summary>
	/// Static handle to this panel; it stays null until Start runs, so other scripts must not call
	/// through it earlier.
	/// </summary>
	public static OverUI overUIScript;
	public GameObject winObj;
	public GameObject lostObj;

	GameObject go1;
	GameObject go2;
	GameObject go3;

	public GameObject[] starsParent;
	public GameObject[] stars;
	public GameObject starBg;

	public UISlider slider;
	public static string LScene = "UI2";

	// Use this for initialization
	void Start () {
		// Hides the panel at start so it appears only once ShowQOver activates it.
		qOver.SetActive (false);
		overUIScript = this;
	}


	/// <summary>
	/// Assumes stars holds at least three objects. It is called before the panel opens and before
	/// leaving for the menu, so stars lit in an earlier reveal do not linger.
	/// </summary>
	void ClearAllStars() {
		stars [0].SetActive (false);
		stars [1].SetActive (false);
		stars [2].SetActive (false);
	}

	/// <summary>
	/// star1, star2 and star3 are called by name through Invoke, so renaming any of them silently
	/// stops the timed reveal.
	/// </summary>
	public void star1() {
		stars [0].SetActive (true);
	}

	public void star2() {
		stars [1].SetActive (true);
	}

	public void star3() {
		stars [2].SetActive (true);
	}

	/// <summary>
	/// With allowSceneActivation false, Unity loads the scene but holds its progress at 0.9 without
	/// switching to it. That is why OnGUI treats 0.9 as finished and CompleteSlider later releases
	/// it.
	/// </summary>
	IEnumerator loadScene() {
		GameR.async = Application.LoadLevelAsync (LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}

	void Update() {
	}

	public void ResponseQOverBtn () {
		// While the menu load runs, every button is ignored, so a second load or a restart cannot
		// overlap it.
		if(GameR.gameState == GameState.PROGRESS){
			return;
		}
		// BtnClick.btnname is a static string set outside this class; each case label must match
		// it exactly, or the press does nothing.
		switch (BtnClick.btnname) {
		case "RestartBtn":
			PlayerRManager.player.blood = 100;
			qOver.SetActive(false);
			// ShowQOver already advanced curSelectLevel on a win, so a restart steps it back to
			// replay the same level. Example: winning level 4 makes it 5, and pressing restart
			// sets it back to 4.
			if (GameR.gameManager.bWin) {
				switch(GameR.modeManager.curMode) {
				case GameMode.SniperMode:
					GangsterManagerS.curSelectLevel --;
					break;
				case GameMode.BreakBomb:
					BreakBombModeManager.curSelectLevel --;
					break;
				case GameMode.HostageRescue:
					HostageRescueModeManager.curSelectLevel --;
					break;
				case GameMode.ZombieMode:
					ZombieQModeManager.curSelectLevel --;
					break;
				case GameMode.CompetitiveMode:
					break;
				}
			}
			// Reloading the running scene restarts the round with the player's blood reset to 100
			// above.
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "MenuBtn":

			Ads.ads.displayAdmob();

			ClearAllStars();
			// StartCoroutine runs loadScene up to its first yield at once, so GameR.async is
			// assigned before ShowProgressUI lets OnGUI read it.
			StartCoroutine(loadScene());
			ShowProgressUI();
			break;
		case "NextLevelBtn":
			PlayerRManager.player.blood = 100;
			qOver.SetActive(false);
			// Same reload as restart, but without the step back, so the level counter advanced by
			// ShowQOver on a win carries into the reloaded scene.
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "RateBtn":
			U3dCallAndroid.rateGame();
			break;
		case "ShareBtn":
			U3dCallAndroid.ShareOther();
			break;
		case "RankBtn":
			// Passes the stored sniper level for the current map, using curMapIndex - 1 as every
			// modeManager call in this class does.
			U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1), GameR.mapManager.curMapIndex);
			break;
		case "MoreBtn":
			UnityAds.unityads.ShowAds();
			break;
		case "FreeCoins":
			UnityAds.unityads.ShowRewordAds();
			break;
		case "Game1":
			U3dCallAndroid.OpenDownload("com.gs.gunshoot");
			break;
		case "Game2":
			U3dCallAndroid.OpenDownload("com.deadstrike.ds");
			break;
		}
	}

	/// <summary>
	/// Runs one second after ShowGameOver through Invoke by name.
	/// </summary>
	void ShowQOver() {
		GameR.gameManager.AddYDCount ();
		QDT.qdt.ShowResult (false, false);

		btnEnable = false;

		ClearAllStars ();
		
		GameR.gameManager.ClearEffect ();
		qOver.SetActive (true);

		// The slider stays hidden on the results panel; only ShowProgressUI turns it on.
		slider.gameObject.SetActive (false);

		if (GameR.gameManager.bWin) {
			GamePlayR.gameSoundResPlay.PlayWin ();
			starBg.SetActive(true);
			winObj.SetActive(true);
			lostObj.SetActive(false);
		} else {
			GamePlayR.gameSoundResPlay.PlayLost ();
			starBg.SetActive(false);
			winObj.SetActive(false);
			lostObj.SetActive(true);
		}

		// GangsterManagerS's kill count is added to the player's total before the mode switch,
		// whatever the mode.
		PlayerRManager.player.addKillCount (GangsterManagerS.gCountKilled_DefaultMode);

		PlayerR player=null;
		switch (GameR.modeManager.curMode) {
		case GameMode.SniperMode:
			kills.text = string.Empty + GangsterManagerS.gCountKilled_DefaultMode;
			headShots.text = string.Empty + GangsterManagerS.headshots;
			// The elapsed time is truncated to whole seconds by the int cast: 83.9 seconds shows
			// as 83.
			time.text = string.Empty + (int)(Time.time - GangsterManagerS.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;
			levelObj.SetActive(true);
			player = PlayerRManager.player;
			player.setCoins(player.coins + GameManagerR.rewardCoins);
			player.setSTJ(GameR.gameManager.bWin, GangsterManagerS.gCountKilled_DefaultMode, GangsterManagerS.headshots);
			// The label shows the level just played; the increment below happens afterwards.
			level.text = "L" + GangsterManagerS.curSelectLevel;
			if(GameR.gameManager.bWin){
				GangsterManagerS.curSelectLevel ++;
			}
			break;
		// Competitive and Knife share the GangsterQModeManager counters. The inner if chooses
		// setCTJ for Competitive or setKTJ for Knife to record the result.
		case GameMode.CompetitiveMode:
		case GameMode.KnifeMode:
			kills.text = string.Empty + GangsterQModeManager.killedCount;
			headShots.text = string.Empty + GangsterQModeManager.headshots;
			time.text = string.Empty + (int)(Time.time - GangsterQModeManager.playTime);
			int rewardC = GameManagerR.rewardCoins;
			// Competitive, Knife and Sniper each record to their own stats setter.
			if(GameR.modeManager.curMode == GameMode.CompetitiveMode) {
				reward.text = string.Empty + rewardC;
				PlayerRManager.player.setCTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			} else if(GameR.modeManager.curMode == GameMode.SniperMode) {
				reward.text = string.Empty + rewardC;
				PlayerRManager.player.setSTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			} else if(GameR.modeManager.curMode == GameMode.KnifeMode) {
				reward.text = string.Empty + rewardC;
				PlayerRManager.player.setKTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			}
			levelObj.SetActive(false);
			PlayerRManager.player.setCoins (PlayerRManager.player.coins + rewardC);

			if(GameR.gameManager.bWin)
			{
				player = PlayerRManager.player;
				// The hit ratio decides the stars. 8 hits in 10 shots gives 0.8, so three stars
				// appear at 1, 2 and 3 seconds and ShowCBtn is called at 4. 6 of 10 gives two
				// stars. 5 of 10 gives 0.5, which is not above 0.5, so one star. With zero shots,
				// float division gives NaN (one star) or infinity (three stars).
				float score = (float)player.shoothited / player.shootCount;
				if (score > 0.7f) {
					Invoke ("star1", 1f);
					Invoke ("star2", 2f);
					Invoke ("star3", 3f);
					Invoke ("ShowCBtn", 4f);
				} else if (score <= 0.7f && score > 0.5f) {
					Invoke ("star1", 1f);
					Invoke ("star2", 2f);
					Invoke ("ShowCBtn", 3f);
				} else {
					Invoke ("star1", 1f);
					Invoke ("ShowCBtn", 2f);
				}
			}
			else
			{
				Invoke ("ShowCBtn", 1f);
			}
			break;
		case GameMode.ZombieMode:
			kills.text = string.Empty + ZombieQModeManager.killedCount;
			headShots.text = string.Empty + ZombieQModeManager.headshots;
			time.text = string.Empty + (int)(Time.time - ZombieQModeManager.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;
			levelObj.SetActive(true);
			player = PlayerRManager.player;
			player.setCoins(player.coins + GameManagerR.rewardCoins);
			level.text = "L:" + ZombieQModeManager.curSelectLevel;
			if(GameR.gameManager.bWin)
			{
				float score = (float)player.shoothited / player.shootCount;
				Debug.Log (player.shoothited);
				Debug.Log (player.shootCount);

				// newStars mirrors the number of stars revealed, so the stored rating matches what
				// the player saw.
				int newStars = 0;

				Debug.Log("score:" + score);

				if(score > 0.7f){
					newStars = 3;
					Invoke("star1", 1f);
					Invoke("star2", 2f);
					Invoke("star3", 3f);
					Invoke("ShowCBtn", 4f);
				}
				else if(score <= 0.7f && score > 0.5f){
					newStars = 2;
					Invoke("star1", 1f);
					Invoke("star2", 2f);
					Invoke("ShowCBtn", 3f);
				}
				else{
					newStars = 1;
					Invoke("star1", 1f);
					Invoke("ShowCBtn", 2f);
				}

				// The stored rating is read and written before curSelectLevel is incremented, so
				// it is keyed to the level just played. It is only overwritten when higher,
				// keeping the best result.
				int stars = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, ZombieQModeManager.curSelectLevel);

				if(newStars > stars) {
					GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, 
					                           ZombieQModeManager.curSelectLevel, newStars);
				}

				// Advancing here is what ResponseQOverBtn's restart undoes and next-level relies
				// on.
				ZombieQModeManager.curSelectLevel ++;
			}
			else
			{
				Invoke ("ShowCBtn", 1f);
			}
			break;
		case GameMode.EliteMode:
			kills.text = string.Empty + EliteQModeManager.killedCount;
			headShots.text = string.Empty + EliteQModeManager.headshots;
			time.text = string.Empty + (int)(Time.time - EliteQModeManager.playTime);
			// Elite mode has no level or stars: it shows coins, records via setETJ and schedules
			// ShowCBtn after one second.
			int rewardC1 = GameManagerR.rewardCoins;
			reward.text = string.Empty + rewardC1;
			levelObj.SetActive(false);

			PlayerRManager.player.setCoins(PlayerRManager.player.coins + rewardC1);

			PlayerRManager.player.setETJ(GameR.gameManager.bWin, EliteQModeManager.killedCount, EliteQModeManager.headshots);
			Invoke("ShowCBtn", 1f);
			break;
		case GameMode.BreakBomb:
			kills.text = string.Empty + BreakBombModeManager.killedCount;
			headShots.text = string.Empty + BreakBombModeManager.headshots;
			time.text = string.Empty + (int)(Time.time - BreakBombModeManager.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;
			levelObj.SetActive(true);
			player = PlayerRManager.player;
			player.setCoins(player.coins + GameManagerR.rewardCoins);
			level.text = "L" + BreakBombModeManager.curSelectLevel;
			if(GameR.gameManager.bWin)
			{
				float score = (float)player.shoothited / player.shootCount;
				Debug.Log (player.shoothited);
				Debug.Log (player.shootCount);

				int newStars = 0;

				Debug.Log("score:" + score);

				// A win with no hits counts as three stars, which also avoids the 0/0 NaN case
				// falling to one star.
				if(score > 0.7f || player.shoothited == 0){
					newStars = 3;
					Invoke("star1", 1f);
					Invoke("star2", 2f);
					Invoke("star3", 3f);
					Invoke("ShowCBtn", 4f);
				}
				else if(score <= 0.7f && score > 0.5f){
					newStars = 2;
					Invoke("star1", 1f);
					Invoke("star2", 2f);
					Invoke("ShowCBtn", 3f);
				}
				else{
					newStars = 1;
					Invoke("star1", 1f);
					Invoke("ShowCBtn", 2f);
				}
				
				int stars = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel);
				
				if(newStars > stars) {
					GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel, newStars);
				}
				
				BreakBombModeManager.curSelectLevel ++;
			}
			else
			{
				Invoke ("ShowCBtn", 1f);
			}
			break;
		case GameMode.HostageRescue:
			kills.text = string.Empty + HostageRescueModeManager.killedCount;
			headShots.text = string.Empty + HostageRescueModeManager.headshots;
			time.text = string.Empty + (int)(Time.time - HostageRescueModeManager.playTime);
			reward.text = string.Empty + GameManagerR.rewardCoins;
			levelObj.SetActive(true);
			player = PlayerRManager.player;
			player.setCoins(player.coins + GameManagerR.rewardCoins);
			level.text = "L" + HostageRescueModeManager.curSelectLevel;
			if(GameR.gameManager.bWin)
			{
				float score = (float)player.shoothited / player.shootCount;
				Debug.Log (player.shoothited);
				Debug.Log (player.shootCount);
				
				int newStars = 0;
				
				Debug.Log("score:" + score);
				
				// Same rating rules as BreakBomb, including three stars for zero hits.
				if(score > 0.7f || player.shoothited == 0){
					newStars = 3;
					Invoke("star1", 1f);
					Invoke("star2", 2f);
					Invoke("star3", 3f);
					Invoke("ShowCBtn", 4f);
				}
				else if(score <= 0.7f && score > 0.5f){
					newStars = 2;
					Invoke("star1", 1f);
					Invoke("star2", 2f);
					Invoke("ShowCBtn", 3f);
				}
				else{
					newStars = 1;
					Invoke("star1", 1f);
					Invoke("ShowCBtn", 2f);
				}
				
				int stars = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel);
				
				if(newStars > stars) {
					GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel, newStars);
				}
				
				HostageRescueModeManager.curSelectLevel ++;
			}
			else
			{
				Invoke ("ShowCBtn", 1f);
			}
			break;
		}

		// After the mode-specific work, the play HUD is hidden, ads are shown and the rate prompt
		// is considered.
		PlayUI.playUIScript.ShowPlay(false);
		
		Ads.ads.showAllAds();

		ShowRateDelay ();
	}
	void EnableBtn() {
		btnEnable = true;
	}
	/// <summary>
	/// The rate prompt appears only while rateCount is below 3, and each showing increments it
	/// through AddRateCount.
	/// </summary>
	void ShowRateDelay() {
		if(PlayerRManager.player.rateCount < 3) {
			PlayRateFps1.playRateScript.ShowPlayRate();
			PlayerRManager.player.AddRateCount();
		}
	}
	
	/// <summary>
	/// reason only matters on a loss: 1 shows "TIME UP" in red, and any other value shows "YOU
	/// FAIL" in gray.
	/// </summary>
	public void ShowGameOver (int reason) {
		GameR.SetGameState (GameState.QGAMEOVER);

		
		if(GameR.gameManager.bWin) {
			result.text = "YOU WIN!";
			result.color = Color.green;
			int unlockedLevel = 1;
			switch(GameR.modeManager.curMode) {
			case GameMode.SniperMode:
				unlockedLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
				// The unlock rises only when the played level is at or past the stored one. With 5
				// stored, winning level 5 stores 6, while winning level 3 leaves 5. This runs
				// before ShowQOver increments curSelectLevel.
				if(GangsterManagerS.curSelectLevel >= unlockedLevel) {
					GameR.modeManager.setSniperModeLevel(GameR.mapManager.curMapIndex - 1, unlockedLevel + 1);
				}
				levelObj.SetActive(true);
				level.text = "L" + GangsterManagerS.curSelectLevel;
				nextLevelBtn.SetActive(true);
				break;
			case GameMode.BreakBomb:
				unlockedLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
				if(BreakBombModeManager.curSelectLevel >= unlockedLevel) {
					GameR.modeManager.setBombBreakModeLevel(GameR.mapManager.curMapIndex - 1, unlockedLevel + 1);
				}
				levelObj.SetActive(true);
				level.text = "L" + BreakBombModeManager.curSelectLevel;
				nextLevelBtn.SetActive(true);
				break;
			case GameMode.HostageRescue:
				unlockedLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
				if(HostageRescueModeManager.curSelectLevel >= unlockedLevel) {
					GameR.modeManager.setHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1, unlockedLevel + 1);
				}
				levelObj.SetActive(true);
				level.text = "L" + HostageRescueModeManager.curSelectLevel;
				nextLevelBtn.SetActive(true);
				break;
			case GameMode.CompetitiveMode:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				break;
			case GameMode.ZombieMode:
				// Zombie progress uses a single zombieModeLevel with no map index and sets it to
				// the played level plus one. levelObj and nextLevelBtn keep whatever state they
				// had.
				if(ZombieQModeManager.curSelectLevel >= GameR.modeManager.zombieModeLevel) {
					GameR.modeManager.SetZombieModeLevel(ZombieQModeManager.curSelectLevel + 1);
				}
				break;
			default:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				break;
			}
		} else {
			if(reason == 1) {
				result.text = "TIME UP";
				result.color = Color.red;
			} else {
				result.text = "YOU FAIL";
				result.color = Color.gray;
			}
			nextLevelBtn.SetActive(false);
		}

		// Each game over costs the selected armor one damage point while its count is above 0.
		// When damage reaches 0 or less, one item is used up.
		PropR armor = GameR.propManager.getCurSelectedArmor();
		if(armor.getCount() > 0){
			armor.setDamage (armor.getDamage() - 1, false);
			if(armor.getDamage() <= 0){
				armor.setCount (armor.getCount() - 1, false);
			}
			Debug.Log ("armor.getDamage():" + armor.getDamage());
		}

		// Gloves wear down by the same rule as the armor above.
		PropR gloves = GameR.propManager.getCurSelectedGloves ();
		if(gloves.getCount() > 0){
			gloves.setDamage (gloves.getDamage() - 1, false);
			if(gloves.getDamage() <= 0){
				gloves.setCount (gloves.getCount() - 1, false);
			}
			Debug.Log ("gloves.getDamage():" + gloves.getDamage());
		}

		// ShowQOver is called by name after one second, so renaming it breaks the results panel.
		Invoke ("ShowQOver", 1f);
	}

	/// <summary>
	/// Named target of the delayed Invoke calls scheduled after each star reveal; renaming it
	/// breaks those calls.
	/// </summary>
	void ShowCBtn() {
	}
	
	/// <summary>
	/// OnGUI can run several times per frame. Once progress reaches 0.9 it may schedule
	/// CompleteSlider repeatedly until the scene switches, and each call just sets the same flag.
	/// </summary>
	void OnGUI() {
		if (GameR.gameState == GameState.PROGRESS) {
				slider.value = GameR.async.progress;
				if(GameR.async.progress >= 0.9f || GameR.async.isDone) {
					Invoke("CompleteSlider", 0.1f);
					slider.value = 1f;
				}
		}
	}

	public void CompleteSlider() {
		// Releasing the held load lets Unity switch to LScene.
		GameR.async.allowSceneActivation = true;
	}

	public void ShowProgressUI() {
		// The PROGRESS state both locks the buttons in ResponseQOverBtn and turns on the progress
		// polling in OnGUI.
		GameR.SetGameState (GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}
}
