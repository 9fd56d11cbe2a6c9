/*
 * Every frame writes mainControl's gameplayCoin into the gamePlayCoins label under coinBar, padded
 * to at least three digits, so 7 shows as 007.
 */
using System;
using UnityEngine;

[Serializable]
public class gamePlayUI : MonoBehaviour
{
	private addTextGUI coinText;

	private mainControl mControl;

	public virtual void Start()
	{
		mControl = (mainControl)GameObject.Find("mainControl").GetComponent("mainControl");
		coinText = (addTextGUI)base.transform.FindChild("coinBar").transform.FindChild("gamePlayCoins").GetComponent("addTextGUI");
	}

	public virtual void Update()
	{
		coinText.text = mControl.gameplayCoin.ToString("000");
	}
}
