/*
 * Holds one background texture; the component runs in edit mode and appears under the Image
 * Effects menu.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Static Background")]

public class StaticBackground : MonoBehaviour {
	public Texture2D background;
}
