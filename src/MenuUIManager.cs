/*
 * Drives a Unity main menu. Button handlers switch panels on and off, while Update keeps the level
 * and location page dots in step with two scroller indices and OnGUI copies coins, XP and level
 * values from PlayerPrefs into text and fill images. Gun and store purchases read the selected
 * item from scroller singletons, compare the PlayerPrefs coin balance with fixed prices, and
 * either deduct coins or open a not-enough-coins popup. Store purchases depend on flag fields set
 * when a pack panel opens, so the confirm, cancel and okStore handlers know which panel to hide
 * and restore. PlayGame keeps the async scene load so Update can fill the loading slider.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Each panel, popup and dot field is assigned in the Inspector. Every handler below touches some
/// of them without a null check, so each one it uses must be assigned.
/// </summary>
public class MenuUIManager : MonoBehaviour {
	public GameObject StoreScreen;
	public GameObject MissionScreen;
	public GameObject LevelScreen;
	public GameObject MainScreen;
	public GameObject GunsScreen;
	public GameObject CoinsScreenPack;
	public GameObject BulletsScreenPack;
	public GameObject SheildScreenPack;
	public GameObject HealthScreenPack;
	public GameObject MissilesScreenPack;
	public GameObject ConfirmationPopup;
	public GameObject Quit_ConfirmationPopUp;
	public GameObject Store_Button;
	public GameObject MainScreens;
	public GameObject SettingArea;
	public GameObject XP_Bar;
	public GameObject Level_Bar;
	public GameObject level_index_text;
	public GameObject NotEnoughCoins;
	public GameObject NotEnoughCoinForGun;


	/// <summary>
	/// Page dots for the level scroller. setlevelindexSprite gives exactly one of them indexOn when
	/// levelScrollerIndex is 1 to 3.
	/// </summary>
	public GameObject levelindex1;
	public GameObject levelindex2;
	public GameObject levelindex3;


	/// <summary>
	/// Page dots for the location scroller. Each dot is paired with the Location object of the same
	/// number, which setLocationindexSprite shows only while that page is current.
	/// </summary>
	public GameObject Locationindex1;
	public GameObject Locationindex2;
	public GameObject Locationindex3;

	public GameObject Location1;
	public GameObject Location2;
	public GameObject Location3;
	public GameObject Gun_Price;

	public Sprite indexOn;
	public Sprite indexOff;

	/// <summary>
	/// Static, so the chosen level keeps its value across the scene load in PlayGame and can be
	/// read without a reference to this component. The Level handlers set it to 1 through 15.
	/// </summary>
	public static int levelindex = 1;

	public Animator Setting_Button;
	public Animator Setting_Popup;

	public Slider loading;
	/// <summary>
	/// Null until PlayGame starts the scene load. Update only reads progress once it is set.
	/// </summary>
	AsyncOperation async;

	/// <summary>
	/// Public but hidden in the Inspector. Update redraws the dots from these every frame, so any
	/// write shows on the next frame. Start resets both to 1.
	/// </summary>
	[HideInInspector] public int levelScrollerIndex;
	[HideInInspector] public int LocationScrollerIndex;
	public GameObject CoinsAmount;
	public GameObject LoadingScreen;
	public static MenuUIManager myInstance;

	//Referneces for store
	public GameObject NotEnoughCoinsPopupStore;
	public GameObject StoreItem_Confiramtion_PopUp;

	/// <summary>
	/// Lazily finds a MenuUIManager in the loaded scene the first time it is read and caches it in
	/// myInstance. If none is found, it returns null and searches again on the next read.
	/// </summary>
	public static MenuUIManager Instance{
		get{ 
			if(myInstance==null) {
				myInstance = FindObjectOfType(typeof(MenuUIManager)) as MenuUIManager;
			}
			return myInstance;
		}
	}

	/// <summary>
	/// Coin prices by gun scroller index, used by Yes: index 2 costs 5000 and index 9 costs 100000.
	/// Index 1 has no price, so Yes does nothing for it.
	/// </summary>
	private int priceforGun2 = 5000;
	private int priceforGun3 = 10000;
	private int priceforGun4 = 15000;
	private int priceforGun5 = 20000;
	private int priceforGun6 = 25000;
	private int priceforGun7 = 50000;
	private int priceforGun8 = 75000;
	private int priceforGun9 = 100000;

	/// <summary>
	/// True while the menu was entered from the main screen. showLevelScreen clears it and
	/// levelBack sets it, and BackStore reads it to decide whether SettingArea comes back.
	/// </summary>
	private bool isfrommainscreen = true;
	/// <summary>
	/// The single value every WeponData setter receives when a gun is bought with coins in Yes.
	/// </summary>
	private string Status = "Unlock";


	/// <summary>
	/// Both indices start at 1 so the first dot and the first location are shown on the first
	/// Update.
	/// </summary>
	void Start()
	{
		levelScrollerIndex = 1;
		LocationScrollerIndex = 1;
		SetScreen ();
		// GameObject.Find only returns active objects with exactly this name. If no such object
		// exists it returns null and this call throws, so the scene must contain MainMenuSound and
		// ClickSound with AudioSource components.
		GameObject.Find("MainMenuSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Hides the loading screen and both confirmation popups so the menu always opens on a clean
	/// main view, whatever state the scene was saved in.
	/// </summary>
	void SetScreen(){
		LoadingScreen.SetActive (false);
		Quit_ConfirmationPopUp.SetActive (false);
		StoreItem_Confiramtion_PopUp.SetActive (false);
		isfrommainscreen = true;
	}

	/// <summary>
	/// Runs every frame: it repaints both dot rows and, once a scene load is running, copies its
	/// progress (0 to 1) into the loading slider.
	/// </summary>
	void Update(){
		setlevelindexSprite ();
		setLocationindexSprite ();
		if (async != null) {
			Debug.Log (async.progress);
			loading.value = async.progress;
		}
		// P sets Time.timeScale to 0 and R sets it back to 1. The else-if means P is checked first
		// when both keys go down in the same frame.
		if (Input.GetKeyDown (KeyCode.P)) {
			Time.timeScale = 0;
		}else if (Input.GetKeyDown (KeyCode.R)) {
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Each dot is set independently. For example, levelScrollerIndex 2 gives dots 1 off, 2 on and
	/// 3 off. Any value outside 1 to 3 turns all three off.
	/// </summary>
	void setlevelindexSprite(){
		if (levelScrollerIndex == 1) {
			levelindex1.GetComponent<Image> ().sprite = indexOn;
		} else {
			levelindex1.GetComponent<Image>().sprite = indexOff;
		}

		if (levelScrollerIndex == 2) {
			levelindex2.GetComponent<Image> ().sprite = indexOn;
		} else {
			levelindex2.GetComponent<Image>().sprite = indexOff;
		}
		if (levelScrollerIndex == 3) {
			levelindex3.GetComponent<Image> ().sprite = indexOn;
		} else {
			levelindex3.GetComponent<Image>().sprite = indexOff;
		}
	}

	/// <summary>
	/// Same scheme as the level dots, but each dot also shows or hides its Location object. An
	/// index outside 1 to 3 hides all three locations.
	/// </summary>
	void setLocationindexSprite(){
		if (LocationScrollerIndex == 1) {
			Locationindex1.GetComponent<Image> ().sprite = indexOn;
			Location1.SetActive (true);
		} else {
			Locationindex1.GetComponent<Image>().sprite = indexOff;
			Location1.SetActive (false);
		}

		if (LocationScrollerIndex == 2) {
			Locationindex2.GetComponent<Image> ().sprite = indexOn;
			Location2.SetActive (true);
		} else {
			Locationindex2.GetComponent<Image>().sprite = indexOff;
			Location2.SetActive (false);
		}
		if (LocationScrollerIndex == 3) {
			Locationindex3.GetComponent<Image> ().sprite = indexOn;
			Location3.SetActive (true);
		} else {
			Locationindex3.GetComponent<Image>().sprite = indexOff;
			Location3.SetActive (false);
		}
	}

	/// <summary>
	/// Opens an external store page through Application.OpenURL. Game2Link and Game3Link do the
	/// same with their own addresses.
	/// </summary>
	public void Game1Link(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void Game2Link(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void Game3Link(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Level1 through Level15 only differ in the value stored. Each records its level number in the
	/// static levelindex and then opens the gun screen, so the gun choice always follows level
	/// selection.
	/// </summary>
	public void Level1(){
		levelindex = 1;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level2(){
		levelindex = 2;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level3(){
		levelindex = 3;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level4(){
		levelindex = 4;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level5(){
		levelindex = 5;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level6(){
		levelindex = 6;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level7(){
		levelindex = 7;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level8(){
		levelindex = 8;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level9(){
		levelindex = 9;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level10(){
		levelindex = 10;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level11(){
		levelindex = 11;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level12(){
		levelindex = 12;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level13(){
		levelindex = 13;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level14(){
		levelindex = 14;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	public void Level15(){
		levelindex = 15;
		Debug.Log (levelindex);
		ShowGunScreen ();
	}

	/// <summary>
	/// Order matters: the loading screen is shown before the load starts, and async is stored so
	/// Update can fill the slider. Both the banner call and the video call go through the
	/// GoogleMobileAdsImplement singleton before the scene request.
	/// </summary>
	public void PlayGame(){
		Analytics.Instance.LogScreen("GamePlay_Scene");
		GoogleMobileAdsImplement.Instance.HideBanner();
		Debug.Log ("play");
		Debug.Log (levelindex);
 		LoadingScreen.SetActive (true);
		GoogleMobileAdsImplement.Instance.HZVidoAdsShow ();
		// Loads the scene named SniperWarfare asynchronously. The levelindex chosen earlier is not
		// passed along, so it travels only through the static field.
		async=Application.LoadLevelAsync("SniperWarfare");
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Hides the settings area, the store button and the whole MainScreens group while the store is
	/// open. BackStore restores them.
	/// </summary>
	public void showStoreScreen(){
		Analytics.Instance.LogScreen("Store_Screen");
		SettingArea.SetActive (false);
		StoreScreen.SetActive (true);
		Store_Button.SetActive (false);
		MainScreens.SetActive (false);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
	public void showMissionScreen(){
		MissionScreen.SetActive (true);
		LevelScreen.SetActive (false);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Turns off both settings animators along with the settings area while the level screen is
	/// shown. On_Setting turns them back on.
	/// </summary>
	public void showLevelScreen(){
		Analytics.Instance.LogScreen("Play_Game");
		MainScreen.SetActive (false);
		LevelScreen.SetActive (true);
		SettingArea.SetActive (false);
		Setting_Button.enabled = false;
		Setting_Popup.enabled = false;
		isfrommainscreen = false;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Returns to the main screen and sets isfrommainscreen, so a later BackStore shows SettingArea
	/// again.
	/// </summary>
	public void levelBack(){
		SettingArea.SetActive (true);
		LevelScreen.SetActive (false);
		MainScreen.SetActive (true);
		isfrommainscreen = true;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Disables the store item components before leaving, then restores the main view. SettingArea
	/// only comes back if the store was opened from the main screen.
	/// </summary>
	public void BackStore(){
		setAnimatiorForStore ();
		Store_Button.SetActive (true);
		StoreScreen.SetActive (false);
		MainScreens.SetActive (true);
		if(isfrommainscreen){
		SettingArea.SetActive (true);
		} else {
		SettingArea.SetActive (false);
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void BackMission(){
		MissionScreen.SetActive (false);
		LevelScreen.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play(); 
	}
	/// <summary>
	/// Reached from every Level handler. It hides the mission screen, so BackGunScreen is the way
	/// back to it.
	/// </summary>
	public void ShowGunScreen(){
		GunsScreen.SetActive (true);
		MissionScreen.SetActive (false);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play(); 
	}

	/// <summary>
	/// Re-enables both animators, which showLevelScreen may have disabled, before setting their
	/// flags. The flags are false here and true in Close_Setting.
	/// </summary>
	public void On_Setting(){
		Setting_Button.enabled = true;
		Setting_Button.SetBool ("isRotate", false);
		Setting_Popup.enabled = true;
		Setting_Popup.SetBool ("isSlide", false);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void Close_Setting(){
		Setting_Button.SetBool ("isRotate", true);
		Setting_Popup.SetBool ("isSlide", true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Clears the enabled flag on each gun item component held by the GunScreenScroller instance.
	/// It is called whenever the gun screen is left or reopened.
	/// </summary>
	void SetAnimator(){
		GunScreenScroller.Instance.Gun1.enabled = false;
		GunScreenScroller.Instance.Gun2.enabled = false;
		GunScreenScroller.Instance.Gun3.enabled = false;
		GunScreenScroller.Instance.Gun4.enabled = false;
		GunScreenScroller.Instance.Gun5.enabled = false;
		GunScreenScroller.Instance.Gun6.enabled = false;
		GunScreenScroller.Instance.Gun7.enabled = false;
		GunScreenScroller.Instance.Gun8.enabled = false;
		GunScreenScroller.Instance.Gun1.enabled = false;
		GunScreenScroller.Instance.Gun9.enabled = false;
	}

	/// <summary>
	/// The following set* methods do the same for the components exposed by each store, pack and
	/// item screen singleton. The Show and Back handlers call them just before switching panels.
	/// </summary>
	void setAnimatiorForStore(){
		StoreScreenScroller.Instance.Object1.enabled = false;
		StoreScreenScroller.Instance.Object2.enabled = false;
		StoreScreenScroller.Instance.Object3.enabled = false;
		StoreScreenScroller.Instance.Object4.enabled = false;
		StoreScreenScroller.Instance.Object5.enabled = false;
	}

	void setAnimatorCoinScreen(){
		CoinsPack.Instance.Object1.enabled = false;
		CoinsPack.Instance.Object2.enabled = false;
		CoinsPack.Instance.Object3.enabled = false;
		CoinsPack.Instance.Object4.enabled = false;
		CoinsPack.Instance.Object5.enabled = false;
		CoinsPack.Instance.Object6.enabled = false;
	}

	void setAnimatorBulletScreen(){
		BulletsScreen.Instance.Object1.enabled = false;
		BulletsScreen.Instance.Object2.enabled = false;
		BulletsScreen.Instance.Object3.enabled = false;
		BulletsScreen.Instance.Object4.enabled = false;

	}

	void setAnimatorSheildScreen(){
		SheildScreen.Instance.Object1.enabled = false;
		SheildScreen.Instance.Object2.enabled = false;
		SheildScreen.Instance.Object3.enabled = false;
		SheildScreen.Instance.Object4.enabled = false;

	}

	void setAnimatorHealthScreen(){
		HealthScreen.Instance.Object1.enabled = false;
		HealthScreen.Instance.Object2.enabled = false;
		HealthScreen.Instance.Object3.enabled = false;
		HealthScreen.Instance.Object4.enabled = false;

	}


	void setAnimatorMissilesScreen(){
		MissilesScreen.Instance.Object1.enabled = false;
		MissilesScreen.Instance.Object2.enabled = false;
		MissilesScreen.Instance.Object3.enabled = false;
		MissilesScreen.Instance.Object4.enabled = false;

	}

	/// <summary>
	/// OnGUI can run several times per frame, and each call reads the stored values again. A
	/// missing key reads as 0, so a new player sees 0 coins and empty bars. Image.fillAmount clamps
	/// values to the range 0 to 1.
	/// </summary>
	void OnGUI(){
		CoinsAmount.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Coins").ToString();
		XP_Bar.GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("XP");
		Level_Bar.GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("Level_Bar");
		level_index_text.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Level_Index").ToString();
	}

	/// <summary>
	/// Shows the quit confirmation and hides the settings area. It also asks the ads singleton to
	/// show an interstitial.
	/// </summary>
	public void Quit(){
		Analytics.Instance.LogScreen("Quit_Game");
		Quit_ConfirmationPopUp.SetActive (true);
		SettingArea.SetActive (false);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
		GoogleMobileAdsImplement.Instance.ShowInterstitial();
	}

	/// <summary>
	/// Application.Quit has no effect in the editor, so there the log and click sound still run and
	/// SettingArea stays visible.
	/// </summary>
	public void Quit_Yes(){
		SettingArea.SetActive (true);
		Application.Quit ();
		Debug.Log ("Quit");
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void Quit_No(){
		SettingArea.SetActive (true);
		Quit_ConfirmationPopUp.SetActive(false);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}


	/// <summary>
	/// Leaves the gun screen for the mission screen, disabling the gun item components first.
	/// </summary>
	public void BackGunScreen(){
		SetAnimator ();
		GunsScreen.SetActive (false);
		MissionScreen.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Hides the gun screen and opens the confirmation popup. Yes or No then decides what happens
	/// next.
	/// </summary>
	public void PurchaseGun(){
		SetAnimator ();
		GunsScreen.SetActive (false);
		ConfirmationPopup.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Matches the gun scroller's ObjectIndex from 2 to 9 against its price field. If the stored
	/// coin balance is at least the price, the gun's WeponData status is set to Status, the price
	/// is deducted and the gun screen returns. For example, 12000 coins at index 3 (price 10000)
	/// leaves 2000 coins. At index 4 (price 15000) the same balance fails instead. Then Gun_Price
	/// gets a fixed label and NotEnoughCoinForGun opens, and coins are untouched. Any other index
	/// changes nothing but the sound.
	/// </summary>
	public void Yes(){
		Debug.Log ("yes");
		if (GunScreenScroller.Instance.ObjectIndex == 2) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun2) {
				WeponData.Instance.Set_Sniper_M24Semi_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun2);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);

			} else {
				Gun_Price.GetComponent<Text> ().text = "1 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} else if (GunScreenScroller.Instance.ObjectIndex == 3) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun3) {
				WeponData.Instance.Set_Lugar_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun3);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			} else {
				Gun_Price.GetComponent<Text> ().text = "2 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} else if (GunScreenScroller.Instance.ObjectIndex == 4) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun4) {
				WeponData.Instance.Set_MP44_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun4);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			} else {
				Gun_Price.GetComponent<Text> ().text = "3 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} else if (GunScreenScroller.Instance.ObjectIndex == 5) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun5) {
				WeponData.Instance.Set_Bren_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun5);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			} else {
				Gun_Price.GetComponent<Text> ().text = "4 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} else if (GunScreenScroller.Instance.ObjectIndex == 6) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun6) {
				WeponData.Instance.Set_PPSH_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun6);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			} else {
				Gun_Price.GetComponent<Text> ().text = "5 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} else if (GunScreenScroller.Instance.ObjectIndex == 7) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun7) {
				WeponData.Instance.Set_SMG_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun7);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			} else {
				Gun_Price.GetComponent<Text> ().text = "6 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} else if (GunScreenScroller.Instance.ObjectIndex == 8) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun8) {
				WeponData.Instance.Set_Sniper_Rifle_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun8);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			} else {
				Gun_Price.GetComponent<Text> ().text = "7 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} else if (GunScreenScroller.Instance.ObjectIndex == 9) {
			if (PlayerPrefs.GetInt ("Coins") >= priceforGun9) {
				WeponData.Instance.Set_PenzerSchrek_Status (Status);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - priceforGun9);
				SetAnimator ();
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			} else {
				Gun_Price.GetComponent<Text> ().text = "9 . 99 ?";
				ConfirmationPopup.SetActive(false);
				NotEnoughCoinForGun.SetActive(true);
			}
		} 
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Closes the NotEnoughCoins panel and returns to the gun screen with its item components
	/// disabled.
	/// </summary>
	public void ok(){
		NotEnoughCoins.SetActive (false);
		SetAnimator ();
		GunsScreen.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Closes the gun not-enough-coins popup and reopens the gun screen. BuyGun reuses it as its
	/// first step.
	/// </summary>
	public void ok_Gun(){
		NotEnoughCoinForGun.SetActive (false);
		SetAnimator ();
		GunsScreen.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Closes the popup first, then calls a Purchasing method whose number is one lower than the
	/// scroller index: index 2 calls BuyGun1 and index 9 calls BuyGun8. Index 1 or any other value
	/// calls nothing.
	/// </summary>
	public void BuyGun(){
		ok_Gun ();
		if (GunScreenScroller.Instance.ObjectIndex == 2) {
			Purchasing.Instance.BuyGun1 ();
		}else if (GunScreenScroller.Instance.ObjectIndex == 3) {
			Purchasing.Instance.BuyGun2 ();
		} else if (GunScreenScroller.Instance.ObjectIndex == 4) {
			Purchasing.Instance.BuyGun3 ();
		}else if (GunScreenScroller.Instance.ObjectIndex == 5) {
			Purchasing.Instance.BuyGun4 ();
		}else if (GunScreenScroller.Instance.ObjectIndex == 6) {
			Purchasing.Instance.BuyGun5 ();
		}else if (GunScreenScroller.Instance.ObjectIndex == 7) {
			Purchasing.Instance.BuyGun6 ();
		}else if (GunScreenScroller.Instance.ObjectIndex == 8) {
			Purchasing.Instance.BuyGun7 ();
		}else if (GunScreenScroller.Instance.ObjectIndex == 9) {
			Purchasing.Instance.BuyGun8 ();
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Cancels the gun confirmation without touching coins or weapon data.
	/// </summary>
	public void No(){
		ConfirmationPopup.SetActive (false);
		GunsScreen.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Opens the coin pack panel from the store. Unlike the other pack screens, it sets no purchase
	/// flag, so the store confirmation handlers do not act on it.
	/// </summary>
	public void ShowCOinScreen(){
		setAnimatiorForStore ();
		StoreScreen.SetActive (false);
		CoinsScreenPack.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
	public void BackCOinScreen(){
		setAnimatorCoinScreen ();
		StoreScreen.SetActive (true);
		CoinsScreenPack.SetActive (false);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Sets Purchase_Bullets so the shared confirm and cancel handlers know which pack panel to
	/// hide and restore. Each Back method clears its flag, so only one should be set at a time.
	/// </summary>
	public void ShowBulletsScreen(){
		setAnimatiorForStore ();
		StoreScreen.SetActive (false);
		BulletsScreenPack.SetActive (true);
		Purchase_Bullets = true;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
	public void BackBulletsScreen(){
		setAnimatorBulletScreen ();
		StoreScreen.SetActive (true);
		BulletsScreenPack.SetActive (false);
		Purchase_Bullets = false;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Missiles, Health and Sheild follow the same pattern as Bullets. Each sets its own Purchase
	/// flag on opening, and its Back handler clears that flag.
	/// </summary>
	public void ShowMissilesScreen(){
		setAnimatiorForStore ();
		StoreScreen.SetActive (false);
		MissilesScreenPack.SetActive (true);
		Purchase_Missiles = true;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
	public void BackMissilesScreen(){
		setAnimatorMissilesScreen ();
		StoreScreen.SetActive (true);
		MissilesScreenPack.SetActive (false);
		Purchase_Missiles = false;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void ShowHealthScreen(){
		setAnimatiorForStore ();
		StoreScreen.SetActive (false);
		HealthScreenPack.SetActive (true);
		Purchase_Health = true;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
	public void BackHealthScreen(){
		setAnimatorHealthScreen ();
		StoreScreen.SetActive (true);
		HealthScreenPack.SetActive (false);
		Purchase_Health = false;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void ShowSheildScreen(){
		setAnimatiorForStore ();
		StoreScreen.SetActive (false);
		SheildScreenPack.SetActive (true);
		Purchase_Sheild = true;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void BackSheildScreen(){
		setAnimatorSheildScreen ();
		StoreScreen.SetActive (true);
		SheildScreenPack.SetActive (false);
		Purchase_Sheild = false;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}




	/// <summary>
	/// Hides whichever pack panel is flagged. The check order is Bullets, Health, Sheild, then
	/// Missiles, so if several flags were set, only the first is hidden.
	/// </summary>
	void SetSubStoreScreen(){
		if (Purchase_Bullets) {
			BulletsScreenPack.SetActive (false);
		} else if (Purchase_Health) {
			HealthScreenPack.SetActive (false);
		} else if (Purchase_Sheild) {
			SheildScreenPack.SetActive (false);
		} else if (Purchase_Missiles) {
			MissilesScreenPack.SetActive (false);
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// The reverse of SetSubStoreScreen, with the same check order. StoreItem_No and StoreItem_Yes
	/// call it to bring the pack panel back behind the popup.
	/// </summary>
	void SetSubStoreScreen_B(){
		if (Purchase_Bullets) {
			BulletsScreenPack.SetActive (true);
		} else if (Purchase_Health) {
			HealthScreenPack.SetActive (true);
		} else if (Purchase_Sheild) {
			SheildScreenPack.SetActive (true);
		} else if (Purchase_Missiles) {
			MissilesScreenPack.SetActive (true);
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Hides the open pack panel first, so that only the confirmation popup is visible.
	/// </summary>
	public void StoreConfirmationPopUp(){
		SetSubStoreScreen ();
		StoreItem_Confiramtion_PopUp.SetActive (true);
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	public void StoreItem_No(){
		StoreItem_Confiramtion_PopUp.SetActive (false);
		SetSubStoreScreen_B ();
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// The panel is restored before the purchase runs. A failing purchase can then hide it again
	/// and show the not-enough-coins popup in its place.
	/// </summary>
	public void StoreItem_Yes(){
		StoreItem_Confiramtion_PopUp.SetActive (false);
		SetSubStoreScreen_B ();
		if (Purchase_Bullets) {
			PurchaseBullets ();
		} else if (Purchase_Health) {
			PurchaseHealth ();
		} else if (Purchase_Sheild) {
			PurchaseSheild ();
		} else if (Purchase_Missiles) {
			PurchaseMissiles ();
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Maps HealthScreen's ObjectIndex 1 to 4 to pack prices of 3000, 5000, 10000 and 15000 coins,
	/// granting 5, 10, 15 and 20 HealthPacks. For example, index 2 with 7000 coins adds 10 packs
	/// and leaves 2000 coins. An index outside 1 to 4 changes nothing.
	/// </summary>
	public void PurchaseHealth(){
		Debug.Log ("health_purchasing");
		if (HealthScreen.Instance.ObjectIndex == 1) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack1) {
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks") + 5);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack1);
			} else {
				setAnimatorHealthScreen ();
				HealthScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isHealth = true;
				setBool ();
			}
		} else if (HealthScreen.Instance.ObjectIndex == 2) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack2) {
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks") + 10);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack2);
			} else {
				setAnimatorHealthScreen ();
				HealthScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isHealth = true;
				setBool ();
			}
		} else if (HealthScreen.Instance.ObjectIndex == 3) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack3) {
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks") + 15);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack3);
			} else {
				setAnimatorHealthScreen ();
				HealthScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isHealth = true;
				setBool ();
			}
		} else if (HealthScreen.Instance.ObjectIndex == 4) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack4) {
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks") + 20);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack4);
			} else {
				setAnimatorHealthScreen ();
				HealthScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isHealth = true;
				setBool ();
			}
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}


	/// <summary>
	/// Same prices as health. The four indices grant 10, 15, 20 and 30 SheildPacks, and isSheild
	/// marks the panel for okStore on failure.
	/// </summary>
	public void PurchaseSheild(){
		Debug.Log ("sheild_purchasing");
		if (SheildScreen.Instance.ObjectIndex == 1) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack1) {
				PlayerPrefs.SetInt ("SheildPacks", PlayerPrefs.GetInt ("SheildPacks") + 10);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack1);
			} else {
				setAnimatorSheildScreen ();
				SheildScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isSheild = true;
				setBool ();
			}
		} else if (SheildScreen.Instance.ObjectIndex == 2) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack2) {
				PlayerPrefs.SetInt ("SheildPacks", PlayerPrefs.GetInt ("SheildPacks") + 15);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack2);
			} else {
				setAnimatorSheildScreen ();
				SheildScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isSheild = true;
				setBool ();
			}
		} else if (SheildScreen.Instance.ObjectIndex == 3) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack3) {
				PlayerPrefs.SetInt ("SheildPacks", PlayerPrefs.GetInt ("SheildPacks") + 20);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack3);
			} else {
				setAnimatorSheildScreen ();
				SheildScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isSheild = true;
				setBool ();
			}
		} else if (SheildScreen.Instance.ObjectIndex == 4) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack4) {
				PlayerPrefs.SetInt ("SheildPacks", PlayerPrefs.GetInt ("SheildPacks") + 30);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack4);
			} else {
				setAnimatorSheildScreen ();
				SheildScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isSheild = true;
				setBool ();
			}
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}


	/// <summary>
	/// Same prices again. Indices 1 to 4 grant 5, 10, 20 and 50 Missiles, and isMissiles marks the
	/// panel on failure.
	/// </summary>
	public void PurchaseMissiles(){
		Debug.Log ("missiles_purchasing");
		if (MissilesScreen.Instance.ObjectIndex == 1) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack1) {
				PlayerPrefs.SetInt ("Missiles", PlayerPrefs.GetInt ("Missiles") + 5);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack1);
			} else {
				setAnimatorMissilesScreen ();
				MissilesScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isMissiles = true;
				setBool ();
			}
		} else if (MissilesScreen.Instance.ObjectIndex == 2) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack2) {
				PlayerPrefs.SetInt ("Missiles", PlayerPrefs.GetInt ("Missiles") + 10);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack2);
			} else {
				setAnimatorMissilesScreen ();
				MissilesScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isMissiles = true;
				setBool ();
			}
		} else if (MissilesScreen.Instance.ObjectIndex == 3) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack3) {
				PlayerPrefs.SetInt ("Missiles", PlayerPrefs.GetInt ("Missiles") + 20);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack3);
			} else {
				setAnimatorMissilesScreen ();
				MissilesScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isMissiles = true;
				setBool ();
			}
		} else if (MissilesScreen.Instance.ObjectIndex == 4) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack4) {
				PlayerPrefs.SetInt ("Missiles", PlayerPrefs.GetInt ("Missiles") + 50);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack4);
			} else {
				setAnimatorMissilesScreen ();
				MissilesScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isMissiles = true;
				setBool ();
			}
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Two flag sets. The Purchase flags record which pack panel the store popup belongs to, and
	/// the is flags record which panel a not-enough-coins popup must reopen. The Purchase flags
	/// stay set until their Back handler runs, while okStore clears every is flag.
	/// </summary>
	bool isHealth = false;
	bool Purchase_Health = false;
	bool isSheild = false;
	bool Purchase_Sheild = false;
	bool isMissiles = false;
	bool Purchase_Missiles = false;
	bool isBullets = false;
	bool Purchase_Bullets = false;
	/// <summary>
	/// Shared coin prices for pack slots 1 to 4 in the health, shield, missile and bullet screens.
	/// </summary>
	private int AmountForPack1 = 3000;
	private int AmountForPack2 = 5000;
	private int AmountForPack3 = 10000;
	private int AmountForPack4 = 15000;

	/// <summary>
	/// The first true flag in the order Health, Sheild, Missiles, Bullets wins, and the other three
	/// are cleared. If none is set, nothing changes.
	/// </summary>
	void setBool(){
		if (isHealth) {
			isSheild = false;
			isBullets = false;
			isMissiles = false;
		} else if (isSheild) {
			isHealth = false;
			isBullets = false;
			isMissiles = false;
		} else if (isMissiles) {
			isSheild = false;
			isBullets = false;
			isHealth = false;
		} else if (isBullets) {
			isSheild = false;
			isHealth = false;
			isMissiles = false;
		}
	}


	/// <summary>
	/// Same prices as the other packs. Indices 1 to 4 grant 100, 300, 600 and 1000 Bullets, and
	/// isBullets marks the panel on failure.
	/// </summary>
	public void PurchaseBullets(){
		Debug.Log ("bullets_purchasing");
		if (BulletsScreen.Instance.ObjectIndex == 1) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack1) {
				PlayerPrefs.SetInt ("Bullets", PlayerPrefs.GetInt ("Bullets") + 100);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack1);
			} else {
				setAnimatorBulletScreen ();
				BulletsScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isBullets = true;
				setBool ();
			}
		} else if (BulletsScreen.Instance.ObjectIndex == 2) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack2) {
			PlayerPrefs.SetInt ("Bullets", PlayerPrefs.GetInt ("Bullets") + 300);
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack2);
			} else {
				setAnimatorBulletScreen ();
				BulletsScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isBullets = true;
				setBool ();
			}
		} else if (BulletsScreen.Instance.ObjectIndex == 3) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack3) {
				PlayerPrefs.SetInt ("Bullets", PlayerPrefs.GetInt ("Bullets") + 600);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack3);
			} else {
				setAnimatorBulletScreen ();
				BulletsScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isBullets = true;
				setBool ();
			}
		} else if (BulletsScreen.Instance.ObjectIndex == 4) {
			// Buy Now
			if (PlayerPrefs.GetInt ("Coins") >= AmountForPack4) {
				PlayerPrefs.SetInt ("Bullets", PlayerPrefs.GetInt ("Bullets") + 1000);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AmountForPack4);
			} else {
				setAnimatorBulletScreen ();
				BulletsScreenPack.SetActive (false);
				NotEnoughCoinsPopupStore.SetActive (true);
				isBullets = true;
				setBool ();
			}
		}
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Reopens the pack panel hidden by the failed purchase, checking Health, Sheild, Bullets, then
	/// Missiles. It then clears all four flags so a later failure starts clean.
	/// </summary>
	public void okStore(){
		NotEnoughCoinsPopupStore.SetActive (false);
		if (isHealth) {
			HealthScreenPack.SetActive (true);
		} else if (isSheild) {
			SheildScreenPack.SetActive (true);
		} else if (isBullets) {
			BulletsScreenPack.SetActive (true);
		} else if (isMissiles) {
			MissilesScreenPack.SetActive (true);
		} 
		isHealth = false;
		isSheild = false;
		isBullets = false;
		isMissiles = false;
		GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
	}
}
