/*
 * Loads the scene named game as soon as this component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class preload : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("game");
	}

	public virtual void Update()
	{
	}
}
