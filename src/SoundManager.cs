using UnityEngine;

public class SoundManager : MonoBehaviour {

		public static SoundManager _instance;
		public AudioSource Sound_Btn;
		public AudioSource Sound_MenuBG;

		void Awake(){
				// Kept across scene loads. A copy woken by loading the scene again is destroyed,
				// so the first manager stays the only one.
				if (_instance && _instance != this) {
						Destroy (gameObject);
						return;
				}
				_instance = this;
				DontDestroyOnLoad (this);
		}

		public void Stop_AllSounds(){
			Sound_Btn.Stop ();
			Sound_MenuBG.Stop ();
		}
}
