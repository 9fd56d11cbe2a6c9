/*
 * Removes its object once it scrolls off the left of the screen. Each frame it compares its x plus
 * 2 with the world x of the bottom-left screen pixel and draws debug rays. Nothing happens unless
 * an object named Camera was found at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class coinsDestroy : MonoBehaviour
{
	private GameObject cam;

	public virtual void Start()
	{
		cam = GameObject.Find("Camera");
	}

	public virtual void Update()
	{
		if (cam)
		{
			float posX = base.transform.position.x + 2f;
			float rightEdge = Camera.main.ScreenPointToRay(new Vector2(Camera.main.pixelWidth, 0f)).origin.x;
			float leftEdge = Camera.main.ScreenPointToRay(new Vector2(0f, 0f)).origin.x;
			Debug.DrawRay(new Vector3(rightEdge, 0f, 0f), new Vector3(0f, -3f, 0f), Color.yellow);
			Debug.DrawRay(new Vector3(posX, 0f, 0f), new Vector3(0f, -3f, 0f), Color.red);
			if (posX < leftEdge)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
}
