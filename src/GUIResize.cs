/*
 * Each OnGUI call sets GUI.matrix to scale a layout of originalWidth by originalHeight onto the
 * screen, translated by one unit. It draws nothing itself.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIResize : MonoBehaviour
{
	public float originalWidth = 1024f;

	public float originalHeight = 600f;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		Vector2 vector = new Vector2(Screen.width / originalWidth, Screen.height / originalHeight);
		Matrix4x4 matrix = Matrix4x4.identity;
		matrix.SetTRS(new Vector3(1f, 1f, 1f), Quaternion.identity, new Vector3(vector.x, vector.y, 1f));
		GUI.matrix = matrix;
	}
}
