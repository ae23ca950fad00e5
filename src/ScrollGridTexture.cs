/*
 * Scrolls the renderer's main texture along y each frame, stepping the offset by speed times
 * elapsed time times 0.3 and adding 1 when it is below 1.
 */
using UnityEngine;

public class ScrollGridTexture : MonoBehaviour {
	
	float texOffsetY;
	
	void Start () {
		texOffsetY = 0;
	}
	
	void Update () {
		texOffsetY -= StaticVariables.speed * Time.deltaTime * 0.3f;
		if (texOffsetY < 1) texOffsetY += 1;
		Vector2 offset = GetComponent<Renderer>().material.mainTextureOffset;
		offset.y = texOffsetY;
		GetComponent<Renderer>().material.mainTextureOffset = offset;
	}
}
