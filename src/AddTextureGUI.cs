/*
 * Draws one texture on the IMGUI layer, laid out in a fixed design resolution and scaled to the
 * real screen. Each OnGUI call sets the draw order and works out the screen-to-design ratio. It
 * then places the rect with getAlignTransform, scales GUI.matrix by the ratio and draws the
 * texture with the chosen alpha. The rect is anchored to the screen point of the camera position
 * plus this object's local position, so the texture moves with the camera.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class AddTextureGUI : MonoBehaviour
{
	public Texture texture;

	public Rect transformTexture = new Rect(0.0f, 0.0f, 0.0f, 0.0f);

	public Vector2 nativeSize = new Vector2(1024f, 600f);

	public horizontalModes horizontalAlign;

	public verticalModes verticalAlign;

	private Vector2 currentSize;

	private Vector2 ratio;

	public int depth;

	public float alpha = 1f;

	public virtual void Start()
	{
		// A zero width or height falls back to the texture's own pixel size, so texture must be
		// assigned before Start runs.
		transformTexture.width = (transformTexture.width == 0f) ? texture.width : transformTexture.width;
		transformTexture.height = (transformTexture.height == 0f) ? texture.height : transformTexture.height;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.depth = depth;
		// getAlignTransform reads this ratio, so it has to be set first. Example: a 2048x1200
		// screen over the 1024x600 native size gives a ratio of 2,2.
		ratio = new Vector2(Screen.width / nativeSize.x, Screen.height / nativeSize.y);
		currentSize = new Vector2(transformTexture.width * ratio.x, transformTexture.height * ratio.y);
		Matrix4x4 matrix = Matrix4x4.identity;
		Rect alignTransform = getAlignTransform();
		matrix.SetTRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ratio.x, ratio.y, 1f));
		GUI.matrix = matrix;
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.DrawTexture(alignTransform, texture);
	}

	public virtual Rect getAlignTransform()
	{
		Rect result = new Rect(0f, 0f, 0f, 0f);
		Vector2 vector = Camera.main.WorldToScreenPoint(Camera.main.transform.position + base.transform.localPosition);
		// Pixels are divided back into design units because GUI.matrix scales them again, and y
		// is turned to count from the top, as GUI rects do.
		vector = new Vector2(vector.x / ratio.x, (Screen.height - vector.y) / ratio.y);
		switch (horizontalAlign)
		{
		case horizontalModes.left:
			result.x = vector.x + transformTexture.x;
			break;
		case horizontalModes.center:
			// Centering subtracts half the width: anchor x 300, offset 0 and width 100 give 250.
			result.x = vector.x + transformTexture.x - transformTexture.width / 2f;
			break;
		case horizontalModes.right:
			result.x = vector.x + transformTexture.x - transformTexture.width;
			break;
		}
		switch (verticalAlign)
		{
		case verticalModes.top:
			result.y = vector.y + transformTexture.y;
			break;
		case verticalModes.center:
			result.y = vector.y + transformTexture.y - transformTexture.height / 2f;
			break;
		case verticalModes.down:
			result.y = vector.y + transformTexture.y - transformTexture.height;
			break;
		}
		result.width = transformTexture.width;
		result.height = transformTexture.height;
		return result;
	}
}
