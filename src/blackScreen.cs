/*
 * Sets GUI.depth to 500 in each OnGUI call and draws nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class blackScreen : MonoBehaviour
{
	[ExecuteInEditMode]
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.depth = 500;
	}
}
