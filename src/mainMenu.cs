/*
 * exitMenuAni looks up this object's Animator and sets its exit bool. exit sets mainControl's
 * static selectMode to startupPlayGame and plays the start-game sound.
 */
using System;
using UnityEngine;

[Serializable]
public class mainMenu : MonoBehaviour
{
	public Animator ani;

	private mainControl mControl;

	private soundLibrary soundLibrary;

	public virtual void Start()
	{
		mControl = (mainControl)GameObject.Find("mainControl").GetComponent("mainControl");
		soundLibrary = (soundLibrary)GameObject.Find("soundLibrary").transform.GetComponent("soundLibrary");
	}

	public virtual void Update()
	{
	}

	public virtual void exitMenuAni()
	{
		ani = (Animator)base.gameObject.GetComponent("Animator");
		ani.SetBool("exit", true);
	}

	public virtual void exit()
	{
		mainControl.selectMode = "startupPlayGame";
		soundLibrary.startGameSound.Play();
	}
}
