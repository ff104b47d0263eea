/*
 * Controls a store screen with five panels (map, weapon, shop, defense, settings), of which
 * ShowStore shows one at a time after setting the shared game state. Button handlers read the
 * clicked name from BtnClick.btnname rather than taking a parameter, so callers set it first;
 * Update does the same for the Escape key. Purchases go through Shop.Buy, and a positive result
 * gates applying the item before the coin label is refreshed. Play either opens level selection or
 * loads the scene for the current map asynchronously. Settings sliders convert between slider
 * positions and the shared sensitivity and smoothing values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store界面控制
/// </summary>
public class Store : MonoBehaviour {
	//当前Store单例
	public static Store storeScript;
	//当前场景名称
	public static string LScene = "map";
	//商店选中的物品名称
	public UILabel labelName;
	//选中物品的对象
	public GameObject storeObj;
	//MAP界面
	//地图界面对象
	public GameObject map;
	//Rank->Score 排名显示
	public UILabel[] rankScores;
	//WEAPON界面
	//武器界面对象
	public GameObject weapon;
	//武器列表
	public Transform[] wps;
	//武器属性
	public UILabel force, frate, reload, clips, capacity, wpName, wpPrice, clipPrice;
	/// <summary>
	/// equip marks the selected weapon as already equipped and equipBtn offers to equip it;
	/// buyClips appears only for owned weapons.
	/// </summary>
	public GameObject equipBtn, equip, buyClips;
	public UISprite selectedWp;
	//药水，商店，设置，界面
	//商店界面对象
	public GameObject shop;
	//医疗包数量和价格   coins的数量
	public UILabel medical, medicalCount, medicalPrice, coins;
	//防御界面
	//防御界面加载条
	public GameObject defense;
	/// <summary>
	/// Activated by Play just before the scene load starts.
	/// </summary>
	public GameObject loading;
	//防御界面属性
	public UILabel defensePoint, inputCoins, updateToNeed;
	//观看视频广告
	public GameObject watchAds;
	//灵敏度设置 
	public GameObject set;
	public UISlider sensitivity;
	public UILabel sensitivityV;
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;

	//当前选中武器
	private int curSWp = 0;
	//当前选中背景图标
	public Transform selectWpBg;
	//顶部对象
	public GameObject topObj;
	//成就
	public GameObject ACHVObj;
	//武器
	public GameObject weaObj;
	//Store
	public GameObject shopObj;
	//地图
	public GameObject mapObj;
	//设置
	public GameObject setObj;
	public GameObject playObj;
	//向左滑动武器
	public GameObject weaponLeftObj;
	//向右滑动武器
	public GameObject weaponRightObj;
	/// <summary>
	/// Awake runs before any Start, so other scripts can use storeScript from their own Start.
	/// </summary>
	void Awake(){
		storeScript=this;
	}

	// Update is called once per frame
	void Update () {
		// Escape is turned into a simulated button press for the current state; states not listed,
		// such as POPUP, ignore it.
		if(Input.GetKeyUp(KeyCode.Escape)){
			switch(GameR.gameState){
				case GameState.MENU:
					BtnClick.btnname="Exit";
					Menu.menuScript.MenuBtnResponse();
					break;
				case GameState.MAP:				
				case GameState.WEAPON:
				case GameState.SHOP:
				case GameState.SET:
				case GameState.DEFENSE:
					BtnClick.btnname="Back";
					StoreBtnResponse();
					break;
				case GameState.LEVEL:
					BtnClick.btnname="Back";
					LevelS.levelScript.LevelBtnResponse();
					break;
			}
		}
	}
	//更新商店面板
	public void UpdateStore(){
		medical.text=""+GameR.propManager.getMedical().getCount();
		coins.text = "" + PlayerRManager.player.coins;
	}
	//显示或者隐藏商店面板
	public void ShowStore(bool bShow,GameState gameState){
		if(bShow){
			// All panels are hidden before the requested one is shown, so only one is visible even
			// when switching tabs.
			GameR.SetGameState(gameState);
			map.SetActive(false);
			weapon.SetActive(false);
			shop.SetActive(false);
			defense.SetActive(false);
			set.SetActive(false);
			UpdateStore();
			switch(gameState){
				case GameState.MAP:
					ShowMap(true);
					labelName.text="Map";
					break;
				case GameState.WEAPON:
					ShowWeapon(true);
					labelName.text="Weapon";
					break;
				case GameState.SHOP:
					ShowShop(true);
					labelName.text="Shop";
					break;
				case GameState.DEFENSE:
					ShowDefense(true);
					labelName.text="Defense";
					break;
				case GameState.SET:
					ShowSet(true);
					labelName.text="Set";
					break;
			}
			storeObj.SetActive(true);
		}else{
			map.SetActive(false);
			weapon.SetActive(false);
			shop.SetActive(false);
			defense.SetActive(false);
			set.SetActive(false);
			storeObj.SetActive(false);
			// Closing with MENU reopens the main menu; any other state just closes the store.
			if(gameState==GameState.MENU){
				Menu.menuScript.ShowMenu(true);
			}
		}
	}
	//Store基本按钮响应
	public bool StoreBtnResponse(){
		// Returns true only for the tab buttons; every other case falls through to false.
		switch(BtnClick.btnname){
			case "FreeCoins":
				UnityAds.unityads.ShowRewordAds();
				break;
			case "TabMap":
				ShowStore(true,GameState.MAP);
				return true;
			case "Weapon":
				ShowStore(true,GameState.WEAPON);
				return true;
			case "Shop":
				ShowStore(true,GameState.SHOP);
				return true;
			case "Defense":
				ShowStore(true,GameState.DEFENSE);
				return true;
			case "Set":
				ShowStore(true,GameState.SET);
				return true;
			case "Play":
                // From any state other than LEVEL, Play only opens level selection; the scene
                // loads only when pressed from the level screen.
                if (GameR.gameState != GameState.LEVEL)
                {
					LevelS.levelScript.ShowLevelS(true);
                    return false;
                }
                // -1 means no level was picked, so the level is taken from the current map, whose
                // index is 1-based here: map 2 reads getSniperModeLevel(1).
                if(GangsterManagerS.curSelectLevel==-1){
					GangsterManagerS.curSelectLevel=GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1);
				}
                loading.SetActive(true);
                StartCoroutine(loadScene());
                // Before the first game only an interstitial is shown; afterwards all ad types.
                if (Ads.HasPlayedGame)
                {
                    Ads.ads.showAllAds();
                }
                else
                {
                    Ads.ads.showAdMobInterstitialOnly();
                }
                return false;
			case "Back":
				ShowStore(false,GameState.MENU);
				break;
			case "Rate":
				U3dCallAndroid.rateGame();
				break;
			case "Task":
				break;
			case "ACHV":
				// The achievement value is the highest level across maps 0 to 3; it stays 0 if all
				// are 0.
				int max=0;
				for (int i=0; i<4; i++)
				{
					int tmp=GameR.modeManager.getSniperModeLevel(i);
					if(max<tmp){
						max=tmp;
					}
				}
				U3dCallAndroid.ShowAchievementsRequested(max);
				break;
			case "Game1":
				U3dCallAndroid.OpenDownload("com.gs.gunshoot");
				break;
		}
		return false;

    }
    private IEnumerator loadScene() {
		// For curMapIndex 3 this loads "map3"; LScene is static so other code can read the scene
		// name.
		LScene = "map" + GameR.mapManager.curMapIndex;
        // The operation is stored in GameR.async so other code can follow loading progress.
        GameR.async = Application.LoadLevelAsync(LScene);
		yield return GameR.async;
    }

	//显示或者隐藏地图面板
	public void ShowMap(bool bShow){
		if(bShow){
			rankScores[0].text=""+GameR.modeManager.getSniperModeLevel(0);
			rankScores[1].text=""+GameR.modeManager.getSniperModeLevel(1);
			rankScores[2].text=""+GameR.modeManager.getSniperModeLevel(2);
            rankScores[3].text = "" + GameR.modeManager.getSniperModeLevel(3);
            map.SetActive(true);
		}else{
			map.SetActive(false);
		}
	}
	//MAP基本按钮响应
	public void MapBtnResponse(){
		if(BtnClick.btnname.StartsWith("Map")){
			// "Map2" selects map 2 and opens level selection; "Rank3" opens leaderboard 3 with the
			// level of map index 2. A non-numeric suffix makes int.Parse throw.
			int index=int.Parse(BtnClick.btnname.Replace("Map",string.Empty));
			GameR.mapManager.SetCurMapIndex(index);
			LevelS.levelScript.ShowLevelS(true);
		}else if(BtnClick.btnname.StartsWith("Rank")){
			int index=int.Parse(BtnClick.btnname.Replace("Rank",string.Empty));
			U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getSniperModeLevel(index-1),index);
		}
	}	
	//显示或者隐藏武器面板
	public void ShowWeapon(bool bShow){
		if(bShow){	
			// Each slot is labeled with the weapon name at its index, and the selection background
			// is moved under the selected slot and centred on it.
			for(int i=0;i<wps.Length;i++){
				wps[i].transform.FindChild("Label").GetComponent<UILabel>().text=GameR.weaponManager.GetWeapon(i).name;
				if(i==curSWp){
					selectWpBg.SetParent(wps[i].transform);				
					selectWpBg.localPosition=Vector3.zero;
				}
			}
			WeaponR w=GameR.weaponManager.GetWeapon(curSWp);
			selectedWp.spriteName=w.spriteName;
			force.text=""+w.attackPower;
			frate.text=""+w.FRATES;
			reload.text=""+w.RELOAD+"S";
			clips.text=""+w.clips;
			capacity.text=""+w.bulletsPerClip;
			wpName.text=""+w.name;
			wpPrice.text=""+w.price;
			// Shows the cost of five clips, matching the five that BuyClipsButton buys at once.
			clipPrice.text=""+(5*w.clipPrice);
			if(GameR.weaponManager.CheckCurGunEquiped(curSWp)){
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}else{
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}
			// An unowned weapon shows its price and hides both equip and clip buttons, overriding
			// the equip choice made above.
			if(w.active){
				wpPrice.transform.parent.gameObject.SetActive(false);
				buyClips.SetActive(true);
			}else{
				wpPrice.transform.parent.gameObject.SetActive(true);
				equipBtn.SetActive(false);
				buyClips.SetActive(false);
			}
			weapon.SetActive(true);
		}else{
			weapon.SetActive(false);
		}
	}
	//Weapon基本按钮响应
	public void WeaponBtnResponse(){
		if(BtnClick.btnname.StartsWith("LW")){
			int i=int.Parse(BtnClick.btnname.Replace("LW",string.Empty));
			// Button names are 1-based: "LW1" selects weapon 0.
			curSWp=i-1;
			Debug.Log(0);
			ShowWeapon(true);
		}else if("UnlockButton".Equals(BtnClick.btnname)){
			WeaponR wep=GameR.weaponManager.GetWeapon(curSWp);

		    // Buying a weapon unlocks it and equips it at once; if Buy returns 0 or less, nothing
		    // changes apart from the refresh.
		    int buyResult=Shop.Buy(1, wep.price);
            if (buyResult > 0)
            {
                wep.setActive(true,false);
                GameR.weaponManager.EquipeGun(curSWp);
            }
            //必须放在Buy之后
            UpdateStore();
			ShowWeapon(true);
		}else if("EquipButton".Equals(BtnClick.btnname)){
			GameR.weaponManager.EquipeGun(curSWp);
			ShowWeapon(true);
			GameSoundResR.gameSoundRes.PlayEquip();
		}else if("BuyClipsButton".Equals(BtnClick.btnname)){
			WeaponR wep=GameR.weaponManager.GetWeapon(curSWp);
			// Clips for an unowned weapon are refused with a message, returning before the coin
			// label refresh.
			if(!wep.active){
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;
			}
			int needCoin=wep.getClipPrice();

            int buyResult = Shop.Buy(5, needCoin);
            if (buyResult > 0) {
                // Adds five clips to match the quantity passed to Buy.
                wep.setClips(wep.clips + 5, false);
                GameR.gameSoundRes.PlayBuyBullet();
                ShowWeapon(true);
            }
            //没使用，仅仅为了更新coins数量
            UpdateStore();
		}
	}	
	
	//显示或者隐藏商店面板
	public void ShowShop(bool bShow){
		if(bShow){
			shop.SetActive(true);
		}else{
			shop.SetActive(false);
		}
	}
	//商店面板基本按钮响应
	public void ShopBtnResponse(){
        if ("CoinsButton".Equals(BtnClick.btnname))
        {
            UnityAds.unityads.ShowRewordAds();
        }
        else if ("WatchAdButton".Equals(BtnClick.btnname))
        {
            UnityAds.unityads.ShowRewordAds();
        }
	}
	
	//显示或者隐藏防御面板
	public void ShowDefense(bool bShow){
		if(bShow){
			// The total is the chosen count times the unit price, so 3 kits at 50 show 150.
			medicalPrice.text=""+int.Parse(medicalCount.text)*GameR.propManager.getMedical().price;
			defensePoint.text="Defense:"+PlayerRManager.player.deflevel;
			updateToNeed.text="Upgrade To Defense "+(PlayerRManager.player.deflevel+1)+"\r\nNeed "+NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel+1)+" Coins.";
			defense.SetActive(true);
		}else{
			defense.SetActive(false);
		}
	}
	//防御面板基本按钮响应
	public void DefenseBtnResponse(){
		switch (BtnClick.btnname){
			case "Add":
				// Add has no upper limit, while Reduce keeps the count at 1 or more.
				medicalCount.text=""+(int.Parse(medicalCount.text)+1);
				ShowDefense(true);
				break;
			case "Reduce":
				int m=int.Parse(medicalCount.text);
				if(m>1){					
					medicalCount.text=""+(m-1);
					ShowDefense(true);
				}
				break;
			case "BuyM":
                PropR pm = GameR.propManager.getMedical();
                int b = Shop.Buy(int.Parse(medicalCount.text),pm.price);
                if (b > 0) {
                    // The count grows by the value Buy returned, not by the number typed in the
                    // label.
                    pm.setCount(pm.count + b, false);
                    ShowDefense(true);
                    UpdateStore();
                }
				break;
			case "Upgrade":
                // The cost is for the next level; on success the level rises by exactly one and
                // the labels refresh.
                int costCoins = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1);
                int a = Shop.Buy(1, costCoins);
                if (a > 0) {
                    PlayerRManager.player.setDefLevel(PlayerRManager.player.deflevel + 1);
                    ShowDefense(true);
                    UpdateStore();
                }
				break;
		}
	}
	//显示或者隐藏设置面板
	public void ShowSet(bool bShow){
		if(bShow){
			// Slider position is value*0.5-0.1, the inverse of OnSSliderChange: a value of 1.0
			// gives position 0.4, and position 0.4 gives back 1.0.
			sensitivity.value=GameR.sensitivityValue*0.5f-0.1f;
			sensitivityV.text=""+GameR.sensitivityValue;
			smoothSpeedSlider.value=GameR.smoothSpeed*0.5f-0.1f;
			smoothSpeedLabel.text=""+GameR.smoothSpeed;
			set.SetActive(true);		
		}else{
			set.SetActive(false);
		}
	}
	//设置面板基本按钮响应
	public void SetBtnResponse(){
	}
	public void OnSSliderChange(){
		// Positions 0 to 1 map to values 0.2 to 2.2; the label shows two decimals.
		GameR.sensitivityValue=(sensitivity.value+0.1f)*2;
		sensitivityV.text=""+GameR.sensitivityValue.ToString("0.00");
	}
	public void OnSSliderChange2(){
		GameR.smoothSpeed=(smoothSpeedSlider.value+0.1f)*2;
		smoothSpeedLabel.text=""+GameR.smoothSpeed.ToString("0.00");
	}
}
