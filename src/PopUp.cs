/*
 * Shows or hides a popup panel, switching the shared game state to POPUP while it is open and
 * restoring the saved state when it closes. Start hides the panel and publishes the instance
 * statically. Button names passed to ResponsePopupBtn either close the popup or open a download
 * listing.
 */
using UnityEngine;

public class PopUp : MonoBehaviour {
	public static PopUp popUpScript=null;

	public GameObject popUpObj;
	private GameState preState;
    public static int showCount = 0;
	// Use this for initialization
	void Start () {
		popUpObj.SetActive(false);
		popUpScript=this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowPopUp(bool bShow){
		if(bShow){
            showCount++;
            // showCount is static and grows on every show request, including skipped ones, so
            // after the third request the popup stays hidden; the hide branch does not check it.
            if (showCount > 3) { return; }
			preState=GameR.gameState;
			Debug.Log("preState:"+preState);
			GameR.gameState=GameState.POPUP;
			popUpObj.SetActive(true);
		}else{
			GameR.gameState=preState;
			popUpObj.SetActive(false);
		}
	}

	public void ResponsePopupBtn(string btnStr){
		switch(btnStr){
			case "Close":
				ShowPopUp(false);
				break;
			case "Game1":
                U3dCallAndroid.OpenDownload("com.gs.gunshoot");
                break;
            case "Game2":
                U3dCallAndroid.OpenDownload("com.deadstrike.ds");
                break;
        }
	}
}
