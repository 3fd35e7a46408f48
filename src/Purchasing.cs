using UnityEngine;
using Soomla.Store;

/// <summary>
/// Real-money gun purchases. BuyGun1 to BuyGun8 are guns 2 to 9 of the gun screen; a paid purchase unlocks
/// the gun through the same WeponData setter as a coin purchase, an unpaid one leaves it locked.
/// </summary>
public class Purchasing : MonoBehaviour {

	public static Purchasing myInstance;

	public static Purchasing Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(Purchasing)) as Purchasing;
			}
			return myInstance;
		}
	}

	void Buy(string itemId, System.Action<string> unlock)
	{
		if (StoreInventory.BuyItem (itemId)) {
			unlock ("Unlock");
		}
	}

	public void BuyGun1(){ Buy ("gun_2", WeponData.Instance.Set_Sniper_M24Semi_Status); }
	public void BuyGun2(){ Buy ("gun_3", WeponData.Instance.Set_Lugar_Status); }
	public void BuyGun3(){ Buy ("gun_4", WeponData.Instance.Set_MP44_Status); }
	public void BuyGun4(){ Buy ("gun_5", WeponData.Instance.Set_Bren_Status); }
	public void BuyGun5(){ Buy ("gun_6", WeponData.Instance.Set_PPSH_Status); }
	public void BuyGun6(){ Buy ("gun_7", WeponData.Instance.Set_SMG_Status); }
	public void BuyGun7(){ Buy ("gun_8", WeponData.Instance.Set_Sniper_Rifle_Status); }
	public void BuyGun8(){ Buy ("gun_9", WeponData.Instance.Set_PenzerSchrek_Status); }
}
