/*
 * Destroys its object once the one-second countdown drops below 0.1, about 0.9 seconds after the
 * object appears.
 */
using System;
using UnityEngine;

[Serializable]
public class coinParticle : MonoBehaviour
{
	private float countdown = 1f;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		countdown -= Time.deltaTime;
		if (countdown < 0.1f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
