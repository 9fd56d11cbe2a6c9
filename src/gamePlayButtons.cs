using System;
using UnityEngine;

[Serializable]
public class gamePlayButtons : MonoBehaviour
{
	private addButtonGUI button1;

	private addButtonGUI button2;

	public virtual void Start()
	{
		button1 = (addButtonGUI)GameObject.Find("CrouchBtn").transform.GetComponent("addButtonGUI");
		button2 = (addButtonGUI)GameObject.Find("JumpBtn").transform.GetComponent("addButtonGUI");
	}

	public virtual void Update()
	{
		// Arrow keys mirror the on-screen buttons so that the pressed texture shows while a key is
		// held.
		if (Input.GetKey(KeyCode.UpArrow))
		{
			button2.isButtonDown = true;
		}
		else
		{
			button2.isButtonDown = false;
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			button1.isButtonDown = true;
		}
		else
		{
			button1.isButtonDown = false;
		}
	}
}
