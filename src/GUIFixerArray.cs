/*
 * Fits GUI textures and text to the current screen, measured against a 1280x800 reference page.
 * Start calls GUIFixing through Invoke with zero delay, so the fitting happens once, after Start.
 */
using UnityEngine;

public class GUIFixerArray : MonoBehaviour {
    public GUITexture[] MyGUITextures;
    public GUIText[] Texts;
    public GUITexture[] FullScreenTex;

	private float GUIPageWidth;
	private float GUIPageHeight;
    private int TextValue;
	
	private float GUITextureHeight;
	private float GUITextureWidth;
	
	// Use this for initialization
	void Start () {
		GUIPageWidth = 1280;
		GUIPageHeight = 800;
        TextValue = Screen.width;
		
		
		Invoke("GUIFixing", 0f);
	}

    void GUIFixing()
    {
        for (int i = 0; i < MyGUITextures.Length; i++)
        {
            GuiTextureSizer(MyGUITextures[i]);
        }

        for (int i = 0; i < Texts.Length; i++)
        {
            // Font size is the screen width divided by 35 in integer math. For example, a width of
            // 1280 gives 36.
            Texts[i].fontSize = TextValue / 35;
        }

        for (int j = 0; j < FullScreenTex.Length; j++)
        {
            FullScreenTex[j].transform.position = new Vector3(0,0,FullScreenTex[j].transform.position.z);
            FullScreenTex[j].pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        }
    }	
	
	void GuiTextureSizer(GUITexture GUITex)
	{
        // Width and height scale separately from the texture's own size. For example, a 640x400
        // texture on a 1920x1080 screen gets a 960x540 inset at the origin.
        GUITex.pixelInset = new Rect(0, 0, Screen.width * (GUITex.texture.width / GUIPageWidth), Screen.height * (GUITex.texture.height / GUIPageHeight));
	}

}
