/*
 * Draws a text label in design units scaled to the screen, taking its font, size, color, alpha and
 * draw order from its fields. The label's top-left corner sits at the screen point of the camera
 * position plus this object's local position, offset by textTransform.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class addTextGUI : MonoBehaviour
{
	public string text;

	public int fontSize = 24;

	public Color color = Color.white;

	public Font FontFile;

	public horizontalModes textAlign;

	public Rect textTransform = new Rect(0.0f, 0.0f, 0.0f, 0.0f);

	public Vector2 nativeSize = new Vector2(1024f, 600f);

	public int depth;

	[HideInInspector]
	public float alpha = 1f;

	[HideInInspector]
	public bool isButtonDown;

	private UnityScript.Lang.Array targetPath;

	private Vector2 currentSize;

	private Vector2 ratio;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.depth = depth;
		ratio = new Vector2(Screen.width / nativeSize.x, Screen.height / nativeSize.y);
		Matrix4x4 matrix = Matrix4x4.identity;
		matrix.SetTRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ratio.x, ratio.y, 1f));
		GUI.matrix = matrix;
		GUIStyle style = new GUIStyle();
		Color guiColor = GUI.color;
		guiColor.a = alpha;
		GUI.color = guiColor;
		style.font = FontFile;
		style.fontSize = fontSize;
		style.alignment = getAlignment();
		style.normal.textColor = color;
		GUI.Label(getAlignTransform(), text, style);
	}

	/// <summary>
	/// Center and right map to their middle anchors, and any other value gives MiddleLeft.
	/// Alignment happens inside the rect and does not move it.
	/// </summary>
	public virtual TextAnchor getAlignment()
	{
		return (textAlign == horizontalModes.center) ? TextAnchor.MiddleCenter : ((textAlign == horizontalModes.right) ? TextAnchor.MiddleRight : TextAnchor.MiddleLeft);
	}

	public virtual Rect getAlignTransform()
	{
		Rect result = new Rect(0f, 0f, 0f, 0f);
		Vector2 vector = Camera.main.WorldToScreenPoint(Camera.main.transform.position + base.transform.localPosition);
		vector = new Vector2(vector.x / ratio.x, (Screen.height - vector.y) / ratio.y);
		result.x = vector.x + textTransform.x;
		result.y = vector.y + textTransform.y;
		// Width and height are used exactly as set, with no fallback when they are zero.
		result.width = textTransform.width;
		result.height = textTransform.height;
		return result;
	}
}
