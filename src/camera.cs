/*
 * Follows the object named Player along x, and can clone a background object further along x. The
 * player is looked up again every frame, and following happens only while lockPos is "player".
 */
using System;
using UnityEngine;

[Serializable]
public class camera : MonoBehaviour
{
	public GameObject playerobj;

	public float mainw;

	public GameObject groundObj;

	public GameObject backgroundObj;

	public int i;

	public float startX;

	public int level = 1;

	public float repeatLength;

	public string lockPos = "player";

	public bool lockMode;

	public virtual void Start()
	{
		level = 1;
		groundObj = GameObject.Find("Ground");
		backgroundObj = GameObject.Find("Bg");
		startX = base.transform.position.x;
	}

	public virtual void Update()
	{
		playerobj = GameObject.Find("Player");
		if (lockPos == "player")
		{
			if (playerobj)
			{
				float targetX = playerobj.transform.position.x + 5f;
				Vector3 position = base.transform.position;
				// Closes one fifth of the gap each frame: with the camera at 0 and the player at 0
				// the target is 5, so x goes to 1, then 1.8.
				position.x += (targetX - position.x) / 5f;
				base.transform.position = position;
			}
		}
	}

	public virtual void createMap(GameObject bgObject, int nlevel)
	{
		float x = bgObject.transform.position.x;
		float y = bgObject.transform.position.y;
		float width = bgObject.renderer.bounds.size.x;
		// The copy lands at x + width*(1 + nlevel) and z 1. For example, x 0, width 10 and nlevel
		// 2 give 30.
		GameObject copy = (GameObject)UnityEngine.Object.Instantiate(bgObject, new Vector3(x + width + width * nlevel, y, 1f), Quaternion.identity);
		copy.name = bgObject.name + nlevel;
	}
}
