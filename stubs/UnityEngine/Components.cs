// Stand-in for the Unity engine: the built-in components the game's scripts use (legacy GUI,
// UI, audio, animation, camera, collision), holding their values with no drawing or sound.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The object's position in viewport units times the screen, plus pixelInset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>Remembers the last clip asked for.</summary>
	public class Animation : Behaviour
	{
		public string Playing { get; private set; }

		public bool Play(string animation)
		{
			Playing = animation;
			return true;
		}

		public void CrossFade(string animation)
		{
			Playing = animation;
		}
	}

	public class Camera : Behaviour
	{
		public float[] layerCullDistances = new float[32];

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class ScrollRect : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
		/// <summary>There is no layout to bring up to date.</summary>
		public static void ForceUpdateCanvases()
		{
		}
	}
}
