using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Also scales every GUITexture under GUIObj. It works from each texture's current pixelInset
/// rather than its image size.
/// </summary>
public class GUIFixerNew : MonoBehaviour {

    public GUITexture[] MyGUITextures;
    public GUIText[] Texts;
    public GUITexture[] FullScreenTex;

	  private float GUIPageWidth;
      private float GUIPageHeight;
      public GameObject GUIObj;
      public List<Component> GUIObjs;

      private int TextValue;
	
	private float GUITextureHeight;
	private float GUITextureWidth;
	
	// Use this for initialization
	void Start () {
		GUIPageWidth = 1280;
		GUIPageHeight = 800;
        TextValue = Screen.width;
        // GUIObj must be assigned. Children are collected once, and only active ones, so textures
        // added or enabled later are not scaled.
        GUIObjs = new List<Component>(GUIObj.GetComponentsInChildren(typeof(GUITexture)));


		Invoke("GUIFixing", 0f);
	}

    void GUIFixing()
    {
        for (int GUIFixerArray = 0; GUIFixerArray < GUIObjs.Count; GUIFixerArray++)
        {
            // Textures tagged UIBTN keep their aspect ratio, because both sides scale by width.
            if (GUIObjs[GUIFixerArray].transform.tag != "UIBTN")
            {
                GuiTextureSizer(GUIObjs[GUIFixerArray].gameObject.GetComponent<GUITexture>());
            }
            else
            {
                GuiBTNSizer(GUIObjs[GUIFixerArray].gameObject.GetComponent<GUITexture>());
            }
        }

        for (int GUIFixerArray = 0; GUIFixerArray < MyGUITextures.Length; GUIFixerArray++)
        {
            GuiTextureSizer(MyGUITextures[GUIFixerArray]);
        }

        for (int i = 0; i < Texts.Length; i++)
        {
            // LCscore text uses width/20 and the rest use width/35. At 1280 wide that gives 64 and
            // 36.
            if (Texts[i].gameObject.tag != "LCscore")
            {
                Texts[i].fontSize = TextValue / 35;
            }
            else
            {
                Texts[i].fontSize = TextValue / 20;
            }
        }

        for (int j = 0; j < FullScreenTex.Length; j++)
        {
            FullScreenTex[j].transform.position = new Vector3(0, 0, FullScreenTex[j].transform.position.z);
            FullScreenTex[j].GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        }

    }	
	
	void GuiTextureSizer(GUITexture GUITextureName)
	{
        // This scales the existing inset, so every call compounds. GUIFixing must run only once.
        GUITextureName.pixelInset = new Rect(0, 0, Screen.width * (GUITextureName.pixelInset.width / GUIPageWidth), Screen.height * (GUITextureName.pixelInset.height / GUIPageHeight));
    }


    void GuiBTNSizer(GUITexture GUITextureName)
    {
        // Both sides use Screen.width/1280. A 100x100 button on a 1920-wide screen becomes 150x150
        // whatever the height.
        GUITextureName.pixelInset = new Rect(0, 0, Screen.width * (GUITextureName.pixelInset.width / GUIPageWidth), Screen.width * (GUITextureName.pixelInset.height / GUIPageWidth));
    }
}
