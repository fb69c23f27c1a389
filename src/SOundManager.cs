using UnityEngine;

public class SOundManager : MonoBehaviour {

		public static SOundManager _instance;
		public AudioSource Sound_Btn;
		public AudioSource Sound_MenuBG;

		void Awake(){
				_instance = this;
				// Kept across scene loads, and each Awake overwrites _instance with the newest
				// copy.
				DontDestroyOnLoad (this);
		}

		public void Stop_AllSounds(){
			Sound_Btn.Stop ();
			Sound_MenuBG.Stop ();
		}
}
