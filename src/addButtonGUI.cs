/*
 * Draws a repeat button that shows only a texture, in design units scaled to the screen and placed
 * the same way as the texture overlay, and turns presses into messages. targetFunction and
 * outTargetFunction hold dotted object, component and method names, which Start parses. While the
 * button is held, OnGUI sends the press message. While isButtonDown is false, Update sends the
 * release message every frame. isButtonDown is public so other scripts can set it and swap in the
 * hover texture.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class addButtonGUI : MonoBehaviour
{
	public Texture buttonTexture;

	public Texture buttonHoverTexture;

	public string targetFunction = "GameObject.Component.Function";

	public string outTargetFunction = "GameObject.Component.Function";

	public horizontalModes horizontalAlign;

	public verticalModes verticalAlign;

	public Rect transformTexture = new Rect(0.0f, 0.0f, 0.0f, 0.0f);

	public Vector2 nativeSize = new Vector2(1024f, 600f);

	public int depth;

	[HideInInspector]
	public float alpha = 1f;

	[HideInInspector]
	public bool isButtonDown;

	private UnityScript.Lang.Array targetPath;

	private UnityScript.Lang.Array outTargetPath;

	private Vector2 currentSize;

	private Vector2 ratio;

	private Texture currentTexture;

	public virtual void Start()
	{
		currentTexture = buttonTexture;
		isButtonDown = false;
		targetPath = (UnityScript.Lang.Array)targetFunction.Split('.');
		// The release path is parsed only when it was changed from the placeholder and is not
		// empty. Otherwise it stays null and executeTargetFunction ignores it.
		if (outTargetFunction != "GameObject.Component.Function" && outTargetFunction != string.Empty)
		{
			outTargetPath = (UnityScript.Lang.Array)outTargetFunction.Split('.');
		}
		transformTexture.width = (transformTexture.width == 0f) ? buttonTexture.width : transformTexture.width;
		transformTexture.height = (transformTexture.height == 0f) ? buttonTexture.height : transformTexture.height;
	}

	public virtual void Update()
	{
		if (isButtonDown)
		{
			if (buttonHoverTexture != null)
			{
				currentTexture = buttonHoverTexture;
			}
		}
		else
		{
			executeTargetFunction(outTargetPath);
			currentTexture = buttonTexture;
		}
	}

	/// <summary>
	/// Uses only the first three parts: the object is found by name and the component by type name,
	/// and the method name goes to SendMessage. SendMessage reaches every script on that object, so
	/// the component lookup only checks that the component exists.
	/// </summary>
	public virtual void executeTargetFunction(UnityScript.Lang.Array path)
	{
		if (path != null)
		{
			GameObject target = GameObject.Find((string)path[0]);
			if (!target)
			{
				Debug.Log("Error!! This Game Object not found!");
				return;
			}
			Component component = target.GetComponent((string)path[1]);
			if (!component)
			{
				Debug.Log("Error!! This Companent not found on the Game Object!");
			}
			else
			{
				component.SendMessage((string)path[2]);
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.depth = depth;
		ratio = new Vector2(Screen.width / nativeSize.x, Screen.height / nativeSize.y);
		currentSize = new Vector2(transformTexture.width * ratio.x, transformTexture.height * ratio.y);
		Matrix4x4 matrix = Matrix4x4.identity;
		matrix.SetTRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ratio.x, ratio.y, 1f));
		GUI.matrix = matrix;
		Rect alignTransform = getAlignTransform();
		GUIStyle style = new GUIStyle();
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		// With no background, only currentTexture shows on the button.
		style.normal.background = null;
		// RepeatButton returns true on each GUI call while the button is held, so the press
		// message can be sent several times in one frame.
		if (GUI.RepeatButton(alignTransform, currentTexture, style))
		{
			isButtonDown = true;
			executeTargetFunction(targetPath);
		}
		else
		{
			isButtonDown = false;
		}
	}

	public virtual Rect getAlignTransform()
	{
		Rect result = new Rect(0f, 0f, 0f, 0f);
		Vector2 vector = Camera.main.WorldToScreenPoint(Camera.main.transform.position + base.transform.localPosition);
		vector = new Vector2(vector.x / ratio.x, (Screen.height - vector.y) / ratio.y);
		switch (horizontalAlign)
		{
		case horizontalModes.left:
			result.x = vector.x + transformTexture.x;
			break;
		case horizontalModes.center:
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
