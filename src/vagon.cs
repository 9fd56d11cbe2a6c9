/*
 * Each frame, when the wagon has children teker_01 and teker_02, sets their Animator speed, and
 * that of a Locomative child if there is one, to mainControl's trainAnimationSpeed.
 */
using UnityEngine;

[System.Serializable]
public class vagon : MonoBehaviour
{
    private Animator ani;

    private mainControl mControl;

    public void Start()
    {
        mControl = GameObject.Find("mainControl").GetComponent("mainControl") as mainControl;
    }

    public void Update()
    {
        // Children are searched by name every frame; a wagon missing either wheel child gets no
        // speed update, not even for its Locomative.
        if (this.transform.FindChild("teker_01") && this.transform.FindChild("teker_02"))
        {
            ani = (Animator)this.transform.FindChild("teker_01").GetComponent("Animator");
            ani.speed = mControl.trainAnimationSpeed;

            ani = (Animator)this.transform.FindChild("teker_02").GetComponent("Animator");
            ani.speed = mControl.trainAnimationSpeed;

            if (this.transform.FindChild("Locomative"))
            {                
                ani = (Animator)this.transform.FindChild("Locomative").GetComponent("Animator");
                ani.speed = mControl.trainAnimationSpeed;
            }
        }

    }
}
