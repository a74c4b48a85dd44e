/*
 * Assigns the texture to its GUITexture and centers it, since GUITexture positions are in viewport
 * units.
 */
using UnityEngine;

public class ArkaPlan : MonoBehaviour
{
	public Texture2D resim;
	void Awake()
	{
		guiTexture.texture = resim;
		transform.position = new Vector3(.5f,.5f,0);
	}
}
