/*
 * Every frame fills three child labels from mainControl: total coins padded to eleven digits, so
 * 42 shows as 00000000042, then the current level and maxVagonCount. Start finds each label once
 * by child name.
 */
using System;
using UnityEngine;

[Serializable]
public class mainBar : MonoBehaviour
{
	private addTextGUI coinText;

	private addTextGUI levelText;

	private addTextGUI vagonText;

	private mainControl mControl;

	public virtual void Start()
	{
		mControl = (mainControl)GameObject.Find("mainControl").GetComponent("mainControl");
		coinText = (addTextGUI)base.transform.FindChild("CoinInfo").GetComponent("addTextGUI");
		levelText = (addTextGUI)base.transform.FindChild("LevelInfo").GetComponent("addTextGUI");
		vagonText = (addTextGUI)base.transform.FindChild("VagonInfo").GetComponent("addTextGUI");
	}

	public virtual void Update()
	{
		coinText.text = mControl.totalCoin.ToString("00000000000");
		levelText.text = "CURRENT LEVEL: " + mControl.level;
		vagonText.text = "Total Vagon: " + mControl.maxVagonCount;
	}
}
