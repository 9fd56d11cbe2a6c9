/*
 * Every frame copies mainControl's totalCoin into the text of the TotalCointInfo child label,
 * which Start finds once.
 */
using System;
using UnityEngine;

[Serializable]
public class gameOverPopup : MonoBehaviour
{
	private addTextGUI coinText;

	private mainControl mControl;

	public virtual void Start()
	{
		mControl = (mainControl)GameObject.Find("mainControl").GetComponent("mainControl");
		coinText = (addTextGUI)base.transform.FindChild("TotalCointInfo").GetComponent("addTextGUI");
	}

	public virtual void Update()
	{
		coinText.text = mControl.totalCoin.ToString();
	}
}
