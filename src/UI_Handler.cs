using UnityEngine;

/// <summary>
/// Menu pages: 0 welcome bonus, 1 main, 2 settings, 3 store, 4 theme choice, 5 city levels,
/// 6 forest levels, 7 packs, 8 free coins, 9 rate, 10 rate thanks. One page is shown at a time.
/// </summary>
public class UI_Handler : MonoBehaviour {

#region Reference declaration
	public static UI_Handler _instance;
	public GameObject[] mg_UIPages;
#endregion

#region Primary Part
	void Awake () {
		_instance = this;
	}

	void Start () {
		int index = MyGameprefs.si_EnablePageIndex;
		// Once the welcome bonus is claimed, its page gives way to the main page.
		if (index == 0 && PlayerPrefs.GetInt (MyGameprefs.WelcomeBonus) == 1) {
			index = 1;
		}
		Enable_UIObj (index);
	}

	public void Enable_UIObj (int index)
	{
		for (int i=0; i<mg_UIPages.Length; i++) {
			mg_UIPages [i].SetActive (i == index);
		}
	}
#endregion
}
