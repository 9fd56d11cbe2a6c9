/*
 * Hides the four children named 01 to 04 by turning off their renderers and 2D colliders. It then
 * shows the one picked by Random.Range(1, 5), which with integer bounds returns 1 to 4.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy_random : MonoBehaviour
{
	private float rndm;

	private GameObject activeEnemy;

	public GameObject enemy;

	public virtual void Start()
	{
		for (int i = 1; i < 5; i++)
		{
			enemy = base.transform.FindChild("0" + i).gameObject;
			enemy.renderer.enabled = false;
			enemy.collider2D.enabled = false;
		}
		rndm = UnityEngine.Random.Range(1, 5);
		activeEnemy = base.transform.FindChild("0" + rndm).gameObject;
		activeEnemy.renderer.enabled = true;
		activeEnemy.collider2D.enabled = true;
	}

	public virtual void Update()
	{
	}
}
