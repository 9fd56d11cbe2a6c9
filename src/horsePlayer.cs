/*
 * Moves a horse through three modes chosen by the mode string and fades its looping sound. In
 * startup it sways near x -6. In start it runs right and triggers the jumpPlayer animation at a
 * fixed x. After attackPlayer it runs left in outGame until it is far off screen, then it is
 * destroyed. While the game is paused, Update stops early and OnGUI mutes the sound.
 */
using System;
using UnityEngine;

[Serializable]
public class horsePlayer : MonoBehaviour
{
	public string mode = "startup";

	private float angle;

	private Animator anim;

	private AudioSource sound;

	private bool startSound;

	private mainControl mControl;

	private float targetVolume;

	private float currentVolume;

	public virtual void Start()
	{
		mControl = (mainControl)GameObject.Find("mainControl").GetComponent("mainControl");
		sound = (AudioSource)base.gameObject.AddComponent("AudioSource");
		sound.clip = (AudioClip)Resources.Load("Sounds/horseSound");
		anim = (Animator)base.gameObject.GetComponent("Animator");
		Vector3 position = base.transform.position;
		position.y = -3.285534f;
		base.transform.position = position;
	}

	public virtual void Update()
	{
		targetVolume = mControl.targetVolume;
		if (mControl.pauseGame)
		{
			return;
		}
		if (mode == "startup")
		{
			// Moves one twentieth of the way toward mainControl's targetVolume each frame: from 0
			// toward 1 it goes 0.05, then 0.0975.
			currentVolume -= (currentVolume - targetVolume) / 20f;
			startup();
		}
		else if (mode == "start")
		{
			currentVolume -= (currentVolume - targetVolume) / 20f;
			startGame();
		}
		else if (mode == "outGame")
		{
			// Fades out by an eightieth of the current volume each frame, so it nears but never
			// reaches zero.
			currentVolume -= currentVolume / 80f;
			outHorseInGame();
		}
		sound.volume = currentVolume;
	}

	public virtual void OnGUI()
	{
		if (mControl.pauseGame)
		{
			sound.volume = 0f;
		}
		else if (!startSound && mode == "start")
		{
			sound.loop = true;
			sound.minDistance = 8f;
			sound.Play();
			startSound = true;
		}
	}

	public virtual void startup()
	{
		float baseX = -6f;
		Vector3 position = base.transform.position;
		// Cosine keeps x between -6.8 and -5.2, with angle growing 0.02 per frame.
		position.x = baseX + Mathf.Cos(angle) * 0.8f;
		base.transform.position = position;
		angle += 0.02f;
	}

	public virtual void startGame()
	{
		float jumpX = -2.97313f;
		Vector3 position = base.transform.position;
		position.x += 0.03f;
		base.transform.position = position;
		// At 0.03 per frame, the 0.1 window on each side of the jump point covers several frames,
		// so the bool is set again on each of them.
		if (Mathf.Abs(base.transform.position.x - jumpX) < 0.1f)
		{
			anim.SetBool("jumpPlayer", true);
		}
	}

	public virtual void attackPlayer()
	{
		mainControl.selectMode = "startGame";
		mode = "outGame";
	}

	public virtual void outHorseInGame()
	{
		Vector3 position = base.transform.position;
		position.x -= 0.02f;
		base.transform.position = position;
		float leftEdge = Camera.main.ScreenPointToRay(new Vector2(0f, 0f)).origin.x;
		if (base.transform.position.x + 30f < leftEdge)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
