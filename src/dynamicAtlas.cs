/*
 * At start, packs atlasTextures into one texture and puts it on the sprite material of btn's
 * atlas.
 */
using UnityEngine;

/// <summary>
/// Dynamic atlas.
/// </summary>
public class dynamicAtlas : MonoBehaviour {
	public UISprite btn;
	public Texture2D[] atlasTextures;
	public Rect[] rects;

	void Start () 
	{ 
		Texture2D tempTex = new Texture2D(256, 256);
		// Padding is 1 and maximum size is 256; the returned rects are in normalized UV space.
		this.rects = tempTex.PackTextures(this.atlasTextures, 1,256);
		Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
		mat.mainTexture = tempTex;
		
		

		btn.atlas.spriteMaterial=mat;

	}
}
