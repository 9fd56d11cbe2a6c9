/*
 * Mirrors the arrow keys onto the on-screen buttons: holding Up sets the jump button's
 * isButtonDown, and holding Down sets the crouch button's. A released key writes false every
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class gamePlayButtons : MonoBehaviour
{
	private addButtonGUI crouchButton;

	private addButtonGUI jumpButton;

	public virtual void Start()
	{
		crouchButton = (addButtonGUI)GameObject.Find("CrouchBtn").transform.GetComponent("addButtonGUI");
		jumpButton = (addButtonGUI)GameObject.Find("JumpBtn").transform.GetComponent("addButtonGUI");
	}

	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.UpArrow))
		{
			jumpButton.isButtonDown = true;
		}
		else
		{
			jumpButton.isButtonDown = false;
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			crouchButton.isButtonDown = true;
		}
		else
		{
			crouchButton.isButtonDown = false;
		}
	}
}
