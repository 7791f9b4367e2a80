/*
 * Scrolls the material's main texture horizontally at scrollSpeed texture widths per second; at
 * 0.5, the offset reaches 2 after 4 seconds.
 */
using UnityEngine;
[System.Serializable]
public class LavaAnimated : MonoBehaviour
{
	public float scrollSpeed = 0.5f;
	public void Update()
	{
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2(offset, 0f);
	}
}
