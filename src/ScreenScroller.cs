using UnityEngine;

/// <summary>
/// The scrolling that the store's screens share: ObjectIndex runs from 1 to the number of items, and the
/// arrow buttons (Next, Previous) move it by one and enable the Animator of the item moved to. MenuUIManager
/// switches the Animators off again when a screen closes.
/// </summary>
public abstract class ScreenScroller<T> : MonoBehaviour where T : ScreenScroller<T> {

	public int ObjectIndex = 1;

	public static T myInstance;

	public static T Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(T)) as T;
			}
			return myInstance;
		}
	}

	protected abstract Animator[] Items { get; }

	public void Next(){
		if (ObjectIndex < Items.Length) {
			ObjectIndex++;
			Items [ObjectIndex - 1].enabled = true;
		}
	}

	public void Previous(){
		if (ObjectIndex > 1) {
			ObjectIndex--;
			Items [ObjectIndex - 1].enabled = true;
		}
	}
}

public class GunScreenScroller : ScreenScroller<GunScreenScroller> {
	public Animator Gun1, Gun2, Gun3, Gun4, Gun5, Gun6, Gun7, Gun8, Gun9;
	protected override Animator[] Items => new[] { Gun1, Gun2, Gun3, Gun4, Gun5, Gun6, Gun7, Gun8, Gun9 };
}

public class StoreScreenScroller : ScreenScroller<StoreScreenScroller> {
	public Animator Object1, Object2, Object3, Object4, Object5;
	protected override Animator[] Items => new[] { Object1, Object2, Object3, Object4, Object5 };
}

public class CoinsPack : ScreenScroller<CoinsPack> {
	public Animator Object1, Object2, Object3, Object4, Object5, Object6;
	protected override Animator[] Items => new[] { Object1, Object2, Object3, Object4, Object5, Object6 };
}

// The four pack screens of the store, each with four packs.
public abstract class PackScreen<T> : ScreenScroller<T> where T : PackScreen<T> {
	public Animator Object1, Object2, Object3, Object4;
	protected override Animator[] Items => new[] { Object1, Object2, Object3, Object4 };
}

public class BulletsScreen : PackScreen<BulletsScreen> { }

public class SheildScreen : PackScreen<SheildScreen> { }

public class HealthScreen : PackScreen<HealthScreen> { }

public class MissilesScreen : PackScreen<MissilesScreen> { }
