using System;
using UnityEngine;

[Serializable]
public class opener : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void skipGame()
	{
		// Loads the scene that holds preload.
		Application.LoadLevel("preload");
	}
}
