/*
 * Moves an enemy along x by speedx world units each frame, not scaled by frame time, and recycles
 * it after it passes the left screen edge. Once the enemy is off screen, a timer counts up to
 * decayTime seconds. Then, unless an object named lastVagon exists, a copy is spawned at the right
 * edge with the same y and parent, and this one is destroyed. A pause in mainControl freezes both
 * the movement and the timer.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyCreate : MonoBehaviour
{
	public float speedx = 1f;

	private GameObject cam;

	private bool makedCopy;

	private float curPosX;

	[HideInInspector]
	public int decayTime;

	private float curTime;

	private bool startCountDown;

	private mainControl mControl;

	public virtual void Start()
	{
		mControl = (mainControl)GameObject.Find("mainControl").GetComponent("mainControl");
		cam = GameObject.Find("Camera");
		Vector3 position = base.transform.position;
		position.y = -1.305777f;
		base.transform.position = position;
		// Truncated to whole seconds: 2.7 becomes 2, so the respawn happens on the first frame
		// after 2 seconds off screen.
		decayTime = (int)mControl.enemyDecayTime;
		Debug.Log(decayTime);
	}

	public virtual void Update()
	{
		if (mControl.pauseGame)
		{
			return;
		}
		if (startCountDown)
		{
			curTime += Time.deltaTime;
		}
		if (cam)
		{
			float offset = 0f;
			Vector3 position = base.transform.position;
			position.x = base.transform.position.x + speedx;
			base.transform.position = position;
			curPosX = base.transform.position.x + offset;
			float rightEdge = Camera.main.ScreenPointToRay(new Vector2(Camera.main.pixelWidth, 0f)).origin.x;
			float leftEdge = Camera.main.ScreenPointToRay(new Vector2(0f, 0f)).origin.x;
			Debug.DrawRay(new Vector3(rightEdge, 0f, 0f), new Vector3(0f, -3f, 0f), Color.yellow);
			Debug.DrawRay(new Vector3(curPosX, 0f, 0f), new Vector3(0f, -3f, 0f), Color.red);
			if (curPosX + speedx < leftEdge)
			{
				startCountDown = true;
				if (Mathf.Abs(curTime) > decayTime)
				{
					if (!GameObject.Find("lastVagon"))
					{
						enemyCreate copy = (enemyCreate)UnityEngine.Object.Instantiate(this, new Vector2(rightEdge + offset, base.transform.position.y), Quaternion.identity);
						copy.transform.parent = base.transform.parent;
						makedCopy = true;
					}
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
		}
	}
}
