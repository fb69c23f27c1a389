/*
 * Fits GUI to the current screen against a 1280x800 reference page, once, after Start. Every
 * GUITexture under GUIObj is sized from its current pixelInset: textures tagged "UIBTN" keep their
 * aspect ratio, and the rest stretch on each axis. Text size follows the screen width, with
 * "LCscore" text drawn larger. Full-screen textures are pinned to the origin and cover the whole
 * screen. Each pass scales the inset as it stands, not the texture's size.
 */
using UnityEngine;
using System.Collections.Generic;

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
        // The list is built here, before the invoked GUIFixing reads it. It takes every GUITexture
        // found by GetComponentsInChildren on GUIObj.
        GUIObjs = new List<Component>(GUIObj.GetComponentsInChildren(typeof(GUITexture)));


		Invoke("GUIFixing", 0f);
	}

    void GUIFixing()
    {
        for (int i = 0; i < GUIObjs.Count; i++)
        {
            if (GUIObjs[i].transform.tag != "UIBTN")
            {
                GuiTextureSizer(GUIObjs[i].gameObject.GetComponent<GUITexture>());
            }
            else
            {
                GuiBTNSizer(GUIObjs[i].gameObject.GetComponent<GUITexture>());
            }
        }

        for (int i = 0; i < MyGUITextures.Length; i++)
        {
            GuiTextureSizer(MyGUITextures[i]);
        }

        for (int i = 0; i < Texts.Length; i++)
        {
            if (Texts[i].gameObject.tag != "LCscore")
            {
                Texts[i].fontSize = TextValue / 35;
            }
            else
            {
                // Text tagged "LCscore" uses width / 20. At a width of 1280 that gives 64, against
                // 36 for other text.
                Texts[i].fontSize = TextValue / 20;
            }
        }

        for (int j = 0; j < FullScreenTex.Length; j++)
        {
            FullScreenTex[j].transform.position = new Vector3(0, 0, FullScreenTex[j].transform.position.z);
            FullScreenTex[j].pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        }

    }	
	
	void GuiTextureSizer(GUITexture GUITex)
	{
        GUITex.pixelInset = new Rect(0, 0, Screen.width * (GUITex.pixelInset.width / GUIPageWidth), Screen.height * (GUITex.pixelInset.height / GUIPageHeight));
    }


    void GuiBTNSizer(GUITexture GUITex)
    {
        // Both axes use the width ratio, so buttons keep their shape. For example, a 128x64 inset
        // on a 1920-wide screen becomes 192x96.
        GUITex.pixelInset = new Rect(0, 0, Screen.width * (GUITex.pixelInset.width / GUIPageWidth), Screen.width * (GUITex.pixelInset.height / GUIPageWidth));
    }
}
