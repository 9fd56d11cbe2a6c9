/*
 * On start, hides the body, wheels, locomotive and all numbered car children. It then reads shared
 * counts from the scene's mainControl component. Within the maximum, it shows the body and wheels
 * and one randomly picked car. One past the maximum, it shows only the locomotive.
 */
using System;
using UnityEngine;

[Serializable]
public class vagon_random : MonoBehaviour
{
    public float numb;

    public GameObject vagon;

    private mainControl mControl;

    private GameObject locomative;

    private Animator tekerAni1;

    private Animator tekerAni2;

    public virtual void Start()
    {
        // The scene must contain an object named "mainControl"; its two counts choose the branch
        // below.
        mControl = (mainControl)GameObject.Find("mainControl").GetComponent("mainControl");
        locomative = transform.FindChild("Locomative").gameObject;
        locomative.SetActive(false);
        transform.FindChild("train_main_structur").gameObject.renderer.enabled = false;
        transform.FindChild("teker_01").gameObject.renderer.enabled = false;
        transform.FindChild("teker_02").gameObject.renderer.enabled = false;
        tekerAni1 = (Animator)transform.FindChild("teker_01").GetComponent("Animator");
        tekerAni2 = (Animator)transform.FindChild("teker_02").GetComponent("Animator");
        tekerAni1.enabled = false;
        tekerAni2.enabled = false;
        // Children "01" to "06" are hidden and made non-colliding, so later only the chosen one
        // shows.
        for (var i = 1; i < 7; i++) { 
            GameObject vagonChild = transform.FindChild("0" + i).gameObject;
            vagonChild.renderer.enabled = false;
            vagonChild.collider2D.enabled = false;
        }
        // With maxVagonCount 5, counts up to 5 get a car, 6 gets the locomotive, and higher counts
        // leave everything hidden.
        if (mControl.currentVagonCount <= mControl.maxVagonCount){
            transform.FindChild("train_main_structur").gameObject.renderer.enabled = true;
            transform.FindChild("teker_01").gameObject.renderer.enabled = true;
            transform.FindChild("teker_02").gameObject.renderer.enabled = true;
            int rangeEnd = 7;
            if (name == "vagon"){
                rangeEnd = 6;
            }

            // Random.Range with ints excludes the upper bound, so numb is 1..6 normally and 1..5
            // when the object is named "vagon"; e.g. rangeEnd = 6 gives 1, 2, 3, 4 or 5.
            numb = UnityEngine.Random.Range(1, rangeEnd);
            // numb holds a whole value, so the name built here matches a child such as "03".
            vagon = transform.FindChild("0" + numb).gameObject;
            vagon.renderer.enabled = true;
            vagon.collider2D.enabled = true;
            tekerAni1.enabled = true;
            tekerAni2.enabled = true;
        } else if (mControl.currentVagonCount == mControl.maxVagonCount + 1){
            // Only the locomotive is shown here; body and wheel renderers and wheel animators stay
            // off.
            locomative.SetActive(true);
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
