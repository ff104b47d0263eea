/*
 * Runs the store screen of the game menu, which has five tabs: level/map selection, weapons, coin
 * shop, rankings and settings. Button clicks arrive in OnClick and are dispatched by the clicked
 * object's name; each Show method turns on its own panel and tab marker, hides the others, sets
 * GameR.gameState and refreshes its labels from the player, weapon, map and mode managers.
 * Starting a match sets the PROGRESS state, which blocks further clicks. It also starts an async
 * scene load whose activation is held back until OnGUI sees the load nearly finished and
 * CompleteSlider releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreFps1 : MonoBehaviour
{
	/// <summary>
	/// Rewritten by loadScene as "map" plus the one-based current map index, so map 3 loads the
	/// scene "map3".
	/// </summary>
	public static string LScene = "map";
	/// <summary>
	/// Assigned in Start, so other scripts can reach this instance through it only after Start has
	/// run.
	/// </summary>
	public static StoreFps1 storeScript;

	public GameObject storeFps1;
	public GameObject wpFps1;
	public GameObject shopFps1;
	public GameObject setFps1;
	public GameObject mapFps1;
	public GameObject rankFps1;
	public Transform wpBtn;
	public Transform shopBtn;
	public Transform setBtn;
	public Transform mapBtn;
	public Transform rankBtn;
	/// <summary>
	/// Index order used by the Show methods: 0 level/map, 1 weapon, 2 shop, 3 rank, 4 settings.
	/// </summary>
	public Transform[] selectedTab;

	//change wea
	public UILabel coins;
	/// <summary>
	/// maps[i] belongs to the one-based map i + 1; its parent also holds the "lock COIN" overlay
	/// used by ShowLevel.
	/// </summary>
	public Transform[] maps;
	/// <summary>
	/// Index order used by ShowMode: 0 competitive, 1 bomb break, 2 hostage rescue.
	/// </summary>
	public Transform[] selectModes;
	public Transform[] modes;
	public UILabel wpName;
	public UISprite weapon;
	public UILabel power;
	public UILabel frate;
	public UILabel price;
	public GameObject buyBtn;
	public GameObject buyClipBtn;
	public UILabel clipPrice;
	public GameObject equipBtn;
	public GameObject equip;
	public UILabel clips;
	/// <summary>
	/// Entry i shows weapon i from the weapon manager; each needs children named "Name", "Price"
	/// (with its own "Price" label) and "lock".
	/// </summary>
	public Transform[] wpList;
	/// <summary>
	/// Ratios of the weapon widget size to the reference sprite's pixel size, applied to every
	/// weapon sprite so all keep the same scale.
	/// </summary>
	private float wpScaleX;
	private float wpScaleY;

	//change set
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;
	public UISlider sensitivity;
	public UILabel sensitivityValue;
	public UILabel defense;
	public UILabel input;

	//chang rank
	public UILabel[] levelModes;
	public UILabel[] customModes;
	public UILabel[] hostageModes;
	public GameObject wVFreeCoinsBtn;

	/// <summary>
	/// Zero-based weapon index; the button "WeaponW3" selects 2.
	/// </summary>
	private int curWp = 0;
	public Transform level;
	public Transform lr;
	public Transform gangsterAndAiSet;
	public UILabel modeDesc;
	/// <summary>
	/// Level buttons per page; the level a button stands for is its number plus levelCount *
	/// curPage.
	/// </summary>
	private int levelCount = 9;
	private int curSelectLevel = 1;
	private int curPage = 0;

	public UILabel eCount;
	public UISlider eAiSlider;
	void Start()
	{
		// Example: a widget 200 wide over a 100-pixel reference sprite gives wpScaleX = 2, so a
		// 150-pixel weapon sprite is later drawn 300 wide.
		wpScaleX = weapon.localSize.x / weapon.atlas.GetSprite("1AK47").width;
		wpScaleY = weapon.localSize.y / weapon.atlas.GetSprite("1AK47").height;
		storeScript = this;
		// The store starts hidden until one of the Show methods is called.
		HideAll();
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// 更新金币
	/// </summary>
	public void updateStoreFps1()
	{
		coins.text = "" + PlayerRManager.player.coins;
	}

	/// <summary>
	/// Dispatches on the clicked button's name and plays the click sound at the end, unless a case
	/// clears bPlaySound or returns early.
	/// </summary>
	public void OnClick()
	{
		// Clicks are ignored while a scene is loading.
		if (GameR.gameState == GameState.PROGRESS)
		{
			return;
		}
		bool bPlaySound = true;
		string clickname = UIButton.current.gameObject.name;
		switch (clickname)
		{
			// Sends the highest value across the five maps, taken from the scaled competitive wins
			// and the bomb and hostage levels.
			case "ACBtn":
				//先发送成就分数
				int maxModeLevel = 0;
				int maps = 5;
				for (int i = 0; i < maps; i++)
				{
					PlayerRManager.player.getCTJ(i + 1);
					//此处不需要和排行榜的值对应，所以使用i+1值，其他模式的排行榜需要和关卡值对应起来，所以不能使用i+1
					if (maxModeLevel < PlayerRManager.player.CWin * 0.3f)
					{	
						// Example: CWin 25 gives 7.5, which beats a max of 7 or lower and is
						// truncated to 7.
						maxModeLevel = (int)(PlayerRManager.player.CWin * 0.3f);
					}

					int bombBreakLevel = GameR.modeManager.getBombBreakModeLevel(i);
					if (maxModeLevel < bombBreakLevel)
					{
						maxModeLevel = bombBreakLevel;
					}
					int hostageRescueLevel = GameR.modeManager.getHostageRescueModeLevel(i);
					if (maxModeLevel < hostageRescueLevel)
					{
						maxModeLevel = hostageRescueLevel;
					}
				}

				U3dCallAndroid.ShowAchievementsRequested(maxModeLevel);
				break;
			case "DHModeBtn":
				break;
			case "ExitBtn":
				HideAll();
				MenuFps1.menuScript.ShowMenu();
				break;
			case "weaponBtn":
				ShowWp();
				break;
			case "ShopBtn":
				ShowShop();
				break;
			case "LevelBtn":
				ShowLevel();
				break;
			case "SettingBtn":
				ShowSetting();
				break;
			case "rankBtn":
				ShowRank();
				break;
			case "CoinsBtn":
				ShowShop();
				break;
			case "FreeCoinsBtn":
				// On the iPhone player the coins are raised directly and the return skips the
				// click sound; elsewhere a rewarded ad is shown instead.
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					PlayerRManager.player.setCoins(PlayerRManager.player.coins + 10000000);
					return;
				}
				else
				{
					UnityAds.unityads.ShowRewordAds();
				}
				break;
			case "WVFreeCoinsBtn":
				ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
				break;
			case "PlayBtn":
				// Hostage rescue opens the level info panel instead of loading here; every other
				// mode starts the async load and shows the progress UI.
				GameMode gameMode = GameR.modeManager.curMode;
				switch (gameMode)
				{
					case GameMode.HostageRescue:
						LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);
						break;
					default:
						StartCoroutine(loadScene());

						ShowProgressUI();
						break;
				}

				break;
			case "mission01":
				GameR.mapManager.SetCurMapIndex(1);
				ShowLevel();
				break;
			case "mission02":
				GameR.mapManager.SetCurMapIndex(2);
				ShowLevel();
				break;
			case "mission03":
				// GetMapByIndex is zero-based while SetCurMapIndex is one-based, so mission03
				// reads map 2 and selects map 3.
				MapR map = GameR.mapManager.GetMapByIndex(2);
				if (map.active)
				{
					GameR.mapManager.SetCurMapIndex(3);
					ShowLevel();
				}
				else
				{
					// A locked map is bought for its price; only a positive result unlocks and
					// selects it.
					int r = Shop.Buy(1, map.price);
					if (r > 0)
					{
						GameR.mapManager.SetCurMapIndex(3);
						map.setActive(true);
						ShowLevel();
					}
				}

				break;
			case "mission04":
				MapR map4 = GameR.mapManager.GetMapByIndex(3);
				if (map4.active)
				{
					GameR.mapManager.SetCurMapIndex(4);
					ShowLevel();
				}
				else
				{
					int r = Shop.Buy(1, map4.price);
					if (r > 0)
					{
						GameR.mapManager.SetCurMapIndex(4);
						map4.setActive(true);
						ShowLevel();
					}
				}
				break;
			case "mission05":
				MapR map5 = GameR.mapManager.GetMapByIndex(4);
				if (map5.active)
				{
					GameR.mapManager.SetCurMapIndex(5);
					ShowLevel();
				}
				else
				{
					int r = Shop.Buy(1, map5.price);
					if (r > 0)
					{
						GameR.mapManager.SetCurMapIndex(5);
						map5.setActive(true);
						ShowLevel();
					}
				}
				break;
			case "PreBtn":
				// Page stays at zero or above; no upper bound is checked for NextBtn.
				if (curPage <= 0)
				{
					return;
				}
				curPage--;
				ShowLevel();
				break;
			case "NextBtn":
				curPage++;
				ShowLevel();
				break;
			case "BuyBtn":
				// The buy sound replaces the generic click sound.
				bPlaySound = false;
				GameSoundResR.gameSoundRes.PlayBuyBullet();
				WeaponR curWeapon = GameR.weaponManager.GetWeapon(curWp);
				int buyResult = Shop.Buy(1, curWeapon.price);
				if (buyResult > 0)
				{
					curWeapon.setActive(true);
					// A newly bought weapon is equipped straight away.
					GameR.weaponManager.EquipeGun(curWp);
					ShowWp();
				}
				break;
			case "BuyClipBtn":
				WeaponR weaponInfo = GameR.weaponManager.GetWeapon(curWp);
				// Clips can be bought only for owned weapons.
				if (!weaponInfo.active)
				{
					ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
					return;
				}
				int clipPriceNumber = weaponInfo.getClipPrice();
				// Buys five clips, matching the 5 * clipPrice shown by ShowWp; the positive result
				// is added to the clip count.
				int buyClipResult = Shop.Buy(5, clipPriceNumber);
				if (buyClipResult > 0)
				{
					weaponInfo.setClips(weaponInfo.clips + buyClipResult);
					ShowWp();
					GameR.gameSoundRes.PlayBuyBullet();
				}
				break;
			case "EquipBtn":
				bPlaySound = false;
				GameSoundResR.gameSoundRes.PlayEquip();
				GameR.weaponManager.EquipeGun(curWp);
				ShowWp();
				break;

			case "Upgrade":
				int amount;
				// Only a positive whole number typed into the input is accepted; each defense
				// point costs 1, and the bought amount is added.
				if (int.TryParse(input.text, out amount) && amount > 0)
				{
					int result = Shop.Buy(amount, 1);
					if (result > 0)
					{
						PlayerRManager.player.setDefense(PlayerRManager.player.defense + result);
						ShowSetting();
					}
				}

				break;
			case "02BreakBombBtn":
				GameR.modeManager.setCurMode(GameMode.BreakBomb);
				ShowLevel();
				break;
			case "03RescueHostageBtn":
				GameR.modeManager.setCurMode(GameMode.HostageRescue);
				ShowLevel();

				break;
			case "01CompetitiveBtn":
				GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
				ShowLevel();
				break;
			case "Add":
				GangsterQModeManager.eCount++;
				eCount.text = "" + GangsterQModeManager.eCount;
				break;
			case "Reduce":
				// Keeps the enemy count at 2 or more; at 2 the click returns without the click
				// sound.
				if (GangsterQModeManager.eCount <= 2)
				{
					return;
				}
				GangsterQModeManager.eCount--;
				eCount.text = "" + GangsterQModeManager.eCount;
				break;
			case "Map1Mode1":
				// The map number comes from the parent object's name, so a parent "Map3" gives 3.
				int mapIndex = int.Parse(UIButton.current.transform.parent.name.Replace("Map", ""));
				U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getBombBreakModeLevel(mapIndex - 1), mapIndex);
				break;

			case "Map1Mode2":
				int mapIndex2 = int.Parse(UIButton.current.transform.parent.name.Replace("Map", ""));
				PlayerRManager.player.getCTJ(mapIndex2);
				// Leaderboard ids are offset by mode: bomb break uses the map number, competitive
				// 4 plus it, hostage 8 plus it; "Map2" gives 6 and 10.
				U3dCallAndroid.ShowLeaderboardsRequested(PlayerRManager.player.CWin, 4 + mapIndex2);
				break;
			case "Map1Mode3":
				int mapIndex3 = int.Parse(UIButton.current.transform.parent.name.Replace("Map", ""));
				U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getHostageRescueModeLevel(mapIndex3 - 1), 8 + mapIndex3);
				break;
			default:
				if (clickname.StartsWith("Level"))
				{
					// Example: on page 1, "Level3" stands for level 3 + 9 * 1 = 12.
					int level = int.Parse(clickname.Replace("Level", "")) + levelCount * curPage;
					UnityEngine.Debug.Log("level:" + level);
					int maxLevel = 1;
					switch (GameR.modeManager.curMode)
					{
						case GameMode.BreakBomb:
							maxLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
							break;
						case GameMode.HostageRescue:
							maxLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
							break;
						case GameMode.CompetitiveMode:
							break;
					}
					// Only levels up to the highest unlocked one for the current map and mode can
					// be selected; competitive keeps maxLevel at 1.
					if (level <= maxLevel)
					{
						switch (GameR.modeManager.curMode)
						{
							case GameMode.BreakBomb:
								BreakBombModeManager.curSelectLevel = level;
								break;
							case GameMode.HostageRescue:
								HostageRescueModeManager.curSelectLevel = level;
								break;
							case GameMode.CompetitiveMode:
								break;
						}

						// Passing true makes ShowMapsInfo keep the selection just stored instead
						// of resetting it.
						ShowLevel(true);
					}
				}
				else if (clickname.StartsWith("WeaponW"))
				{
					// "WeaponW1" maps to index 0.
					curWp = int.Parse(clickname.Replace("WeaponW", "")) - 1;
					ShowWp();
				}
				break;
		}
		if (bPlaySound)
		{
			GameSoundResR.gameSoundRes.ButtonClick();
		}
	}

	/// <summary>
	/// Shows only the marker at tabIndex; any other index hides all of them.
	/// </summary>
	private void ShowSelectedTab(int tabIndex)
	{
		for (int i = 0; i < selectedTab.Length; i++)
		{
			if (i == tabIndex)
			{
				selectedTab[i].gameObject.SetActive(true);
			}
			else
			{
				selectedTab[i].gameObject.SetActive(false);
			}
		}
	}



	public void ShowWp()
	{
		GameR.gameState = GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(true);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		ShowSelectedTab(1);



		// Fills the detail panel for the weapon at curWp.
		WeaponR weaponR = GameR.weaponManager.GetWeapon(curWp);
		wpName.text = "" + weaponR.name;
		weapon.spriteName = weaponR.spriteName;
		power.text = "" + weaponR.attackPower;
		frate.text = "" + weaponR.FRATES;
		clips.text = "" + weaponR.clips;
		// Resizes the widget by the ratios from Start so each weapon sprite keeps the reference
		// scale.
		weapon.width = (int)(wpScaleX * weapon.atlas.GetSprite(weapon.spriteName).width);
		weapon.height = (int)(wpScaleY * weapon.atlas.GetSprite(weapon.spriteName).height);
		// Owned weapons show clip buying and either the equipped marker or the equip button;
		// unowned ones show only the price and buy button.
		if (weaponR.active)
		{
			buyBtn.gameObject.SetActive(false);
			price.gameObject.SetActive(false);
			buyClipBtn.SetActive(true);
			clipPrice.text = "" + 5 * weaponR.clipPrice;
			if (GameR.weaponManager.CheckCurGunEquiped(curWp))
			{
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}
			else
			{
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}
		}
		else
		{
			buyClipBtn.SetActive(false);
			buyBtn.SetActive(true);
			price.text = "" + weaponR.price;
			price.gameObject.SetActive(true);
			equip.SetActive(false);
			equipBtn.SetActive(false);
		}
		// Refreshes every list entry: the price is shown only for unowned weapons, and the "lock"
		// child only for the entry at curWp.
		for (int i = 0; i < wpList.Length; i++)
		{
			weaponR = GameR.weaponManager.GetWeapon(i);
			UILabel hName = wpList[i].FindChild("Name").GetComponent<UILabel>();
			hName.text = weaponR.name;

			Transform hPrice = wpList[i].FindChild("Price");
			UILabel hp = hPrice.FindChild("Price").GetComponent<UILabel>();
			if (weaponR.active)
			{
				hPrice.gameObject.SetActive(false);
			}
			else
			{
				hp.text = "" + weaponR.price;
				hPrice.gameObject.SetActive(true);
			}

			Transform lockTrans = wpList[i].FindChild("lock");
			if (curWp == i)
			{
				lockTrans.gameObject.SetActive(true);
			}
			else
			{
				lockTrans.gameObject.SetActive(false);
			}
		}

		coins.text = "" + PlayerRManager.player.coins;
	}
	public void ShowRank()
	{
		GameR.gameState = GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(true);

		ShowSelectedTab(3);


		// Fills four map rows of the ranking table, one per zero-based map index.
		for (int i = 0; i < 4; i++)
		{
			levelModes[i].text = "" + GameR.modeManager.getBombBreakModeLevel(i);
			hostageModes[i].text = "" + GameR.modeManager.getHostageRescueModeLevel(i);
			// Each read of CWin follows a getCTJ call with that map's one-based number.
			PlayerRManager.player.getCTJ(i + 1);
			customModes[i].text = "" + PlayerRManager.player.CWin;
		}
	}


	public void ShowShop()
	{
		GameR.gameState = GameState.SHOP2;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(true);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		ShowSelectedTab(2);

		// The rewarded-video button is shown only while Chartboost reports a video ready for the
		// default location.
		if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
		{
			wVFreeCoinsBtn.SetActive(true);
		}
		else
		{
			wVFreeCoinsBtn.SetActive(false);
		}
		coins.text = "" + PlayerRManager.player.coins;
	}

	private void ShowSelectedMode(int modeIndex)
	{
		for (int i = 0; i < selectModes.Length; i++)
		{
			if (i == modeIndex)
			{
				selectModes[i].gameObject.SetActive(true);
			}
			else
			{
				selectModes[i].gameObject.SetActive(false);
			}
		}
	}


	/// <summary>
	/// Highlights the mode button and sets the description; ShowLevel calls it first.
	/// </summary>
	public void ShowMode()
	{
		switch (GameR.modeManager.curMode)
		{
			case GameMode.BreakBomb:
				ShowSelectedMode(1);
				modeDesc.text = "CHOOSE LEVEL";
				break;
			case GameMode.HostageRescue:
				modeDesc.text = "CHOOSE LEVEL";
				ShowSelectedMode(2);
				break;
			case GameMode.CompetitiveMode:
				modeDesc.text = "SET COUNT AND AI";
				ShowSelectedMode(0);
				break;
		}
	}

	/// <summary>
	/// Shows the map tab; when bSelectedLevel is false the level selection is reset to the highest
	/// unlocked level.
	/// </summary>
	public void ShowLevel(bool bSelectedLevel = false)
	{
		ShowMode();

		GameR.gameState = GameState.LEVEL;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(true);
		rankFps1.SetActive(false);
		ShowSelectedTab(0);
		for (int i = 0; i < maps.Length; i++)
		{
			// curMapIndex is one-based, so maps[0] is shown for map 1.
			if (GameR.mapManager.curMapIndex == i + 1)
			{
				maps[i].gameObject.SetActive(true);
			}
			else
			{
				maps[i].gameObject.SetActive(false);
			}

			MapR mapR = GameR.mapManager.GetMapByIndex(i);
			// Locked maps show the overlay with their unlock price in its "Result" label.
			Transform unLock = maps[i].parent.FindChild("lock COIN");
			if (mapR.active)
			{
				unLock.gameObject.SetActive(false);
			}
			else
			{
				unLock.gameObject.SetActive(true);
				Transform unLockText = unLock.FindChild("Result");
				UILabel priceLabel = unLockText.GetComponent<UILabel>();
				priceLabel.text = "" + mapR.price;
			}
		}
		// Bomb and hostage modes show the level grid and paging arrows; competitive shows the
		// enemy count and AI panel instead.
		switch (GameR.modeManager.curMode)
		{
			case GameMode.BreakBomb:
			case GameMode.HostageRescue:
				gangsterAndAiSet.gameObject.SetActive(false);
				lr.gameObject.SetActive(true);
				level.gameObject.SetActive(true);
				ShowMapsInfo(bSelectedLevel);
				break;
			case GameMode.CompetitiveMode:
				gangsterAndAiSet.gameObject.SetActive(true);
				level.gameObject.SetActive(false);
				lr.gameObject.SetActive(false);
				ShowAiAndECount();
				break;
		}
		coins.text = "" + PlayerRManager.player.coins;
	}
	/// <summary>
	/// Draws the nine level buttons of the current page with number, unlock tint, stars and the
	/// selection highlight.
	/// </summary>
	private void ShowMapsInfo(bool bSelectedLevel)
	{
		for (int i = 0; i < levelCount; i++)
		{
			// Example: page 2, button index 4 gives level 2 * 9 + 4 + 1 = 23.
			int currentLevel = curPage * levelCount + i + 1;
			UILabel numLabel = level.FindChild("Level" + (i + 1)).FindChild("Num1").GetComponent<UILabel>();
			numLabel.text = "" + (currentLevel);


			UISprite levelBg = level.FindChild("Level" + (i + 1)).FindChild("Background").GetComponent<UISprite>();
			Transform star1 = level.FindChild("Level" + (i + 1)).FindChild("Stars1");
			Transform star2 = level.FindChild("Level" + (i + 1)).FindChild("Stars2");
			Transform star3 = level.FindChild("Level" + (i + 1)).FindChild("Stars3");
			//变色
			int currentMapLevel = 1;
			switch (GameR.modeManager.curMode)
			{
				case GameMode.BreakBomb:
					currentMapLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
					break;
				case GameMode.HostageRescue:
					currentMapLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
					break;
				case GameMode.CompetitiveMode:
					break;
			}
			UnityEngine.Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:" + currentMapLevel);
			// Unlocked levels get the unlocked tint and up to three stars from the mode manager;
			// locked ones get the grey tint and no stars.
			if (currentMapLevel >= currentLevel)
			{
				levelBg.color = new Color(0.219607843f, 1f, 0.219607843f, 0.85882354f);
				switch (GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, currentLevel))
				{
					case 0:
						star1.gameObject.SetActive(false);
						star2.gameObject.SetActive(false);
						star3.gameObject.SetActive(false);
						break;
					case 1:
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(false);
						star3.gameObject.SetActive(false);
						break;
					case 2:
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(true);
						star3.gameObject.SetActive(false);
						break;
					case 3:
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(true);
						star3.gameObject.SetActive(true);

						break;
				}
			}
			else
			{
				levelBg.color = new Color(0.219607843f, 0.219607843f, 0.219607843f, 0.85882354f);
				star1.gameObject.SetActive(false);
				star2.gameObject.SetActive(false);
				star3.gameObject.SetActive(false);

				UnityEngine.Debug.Log("LevelLock");
			}






			// false copies the highest unlocked level into the selection and the mode manager;
			// true reads back the selection stored by a Level click.
			if (!bSelectedLevel)
			{
				curSelectLevel = currentMapLevel;
				switch (GameR.modeManager.curMode)
				{
					case GameMode.BreakBomb:
						BreakBombModeManager.curSelectLevel = curSelectLevel;

						break;
					case GameMode.HostageRescue:
						HostageRescueModeManager.curSelectLevel = curSelectLevel;

						break;
					case GameMode.CompetitiveMode:

						break;
				}
			}
			else
			{
				switch (GameR.modeManager.curMode)
				{
					case GameMode.BreakBomb:
						curSelectLevel = BreakBombModeManager.curSelectLevel;
						break;
					case GameMode.HostageRescue:
						curSelectLevel = HostageRescueModeManager.curSelectLevel;
						break;
					case GameMode.CompetitiveMode:
						break;
				}

			}
			UnityEngine.Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:" + curSelectLevel);
			// The selected level's tint overrides the unlocked tint set above.
			if (curSelectLevel == currentLevel)
			{
				levelBg.color = new Color(1, 0.7490196f, 0, 0.85882354f);
			}
		}
	}

	public void ShowSetting()
	{
		GameR.gameState = GameState.SETTING;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		// Slider = value * 0.5 - 0.1, the inverse of SensitivityChange; a sensitivity of 1.2 puts
		// the slider at 0.5.
		sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1F;
		sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue;
		defense.text = "Defense:" + PlayerRManager.player.defense;

		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1F;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed;



		// The settings panel is turned on only after its sliders and labels are filled.
		setFps1.SetActive(true);
		ShowSelectedTab(4);

	}

	public void SensitivityChange()
	{
		// A slider range of 0 to 1 maps to 0.2 to 2.2; 0.5 gives 1.2.
		GameR.sensitivityValue = (sensitivity.value + 0.1F) * 2F;
		sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue.ToString("0.00");
	}

	public void SmoothSpeedChange()
	{
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1F) * 2F;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed.ToString("0.00");
	}

	private void HideAll()
	{
		storeFps1.SetActive(false);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
	}


	public UISlider slider;


	/// <summary>
	/// Starts loading the current map's scene, held back from activation so the progress bar can
	/// fill first.
	/// </summary>
	IEnumerator loadScene()
	{
		LScene = "map" + GameR.mapManager.curMapIndex;
		UnityEngine.Debug.Log(LScene);
		GameR.async = Application.LoadLevelAsync(LScene);
		// With activation off, the load waits after loading until CompleteSlider allows it.
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}

	public void ShowAiAndECount()
	{
		eCount.text = "" + GangsterQModeManager.eCount;
		// The AI value is stored as 0 to 100 and shown on the 0 to 1 slider.
		eAiSlider.value = (float)GangsterQModeManager.ai / 100;
	}

	public void AiSliderChange()
	{
		// Truncates, so a slider value of 0.456 stores 45.
		GangsterQModeManager.ai = (int)(eAiSlider.value * 100);
	}



	void OnGUI()
	{
		// While loading, the progress bar follows the async operation.
		if (GameR.gameState == GameState.PROGRESS)
		{
			// 显示进度
			slider.value = GameR.async.progress;

			// With activation held back, Unity reports progress up to 0.9 until activation is
			// allowed, so 0.9 is treated as loaded.
			if (GameR.async.progress >= 0.9f || GameR.async.isDone)
			{
				Invoke("CompleteSlider", 0.1f);
				slider.value = 1f;
			}

		}


	}


	public void CompleteSlider()
	{
		// Lets the loaded scene activate and replace the menu.
		GameR.async.allowSceneActivation = true;
	}

	/// <summary>
	/// Passes the current sensitivity and smooth speed through GameR's setters, then enters
	/// PROGRESS, which blocks OnClick and drives OnGUI.
	/// </summary>
	public void ShowProgressUI()
	{
		GameR.SetSensitivityValue(GameR.sensitivityValue);
		GameR.SetSmoothSpeed(GameR.smoothSpeed);
		GameR.SetGameState(GameState.PROGRESS);

		//显示UI
		slider.gameObject.SetActive(true);
	}




}
