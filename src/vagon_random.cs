using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class vagon_random : MonoBehaviour
{
    public float numb;

    public UnityEngine.GameObject vagon;

    private mainControl mControl;

    private UnityEngine.GameObject locomative;

    private UnityEngine.Animator tekerAni1;

    private UnityEngine.Animator tekerAni2;

    public virtual void Start()
    {
        // Needs a scene object named "mainControl" carrying that component, or this throws.
        mControl = (mainControl)UnityEngine.GameObject.Find("mainControl").GetComponent("mainControl");
        locomative = ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("Locomative")).gameObject;
        // Hidden by default so only the car just past the limit reveals it.
        locomative.SetActive(false);
        ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("train_main_structur")).gameObject.renderer.enabled = false;
        ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("teker_01")).gameObject.renderer.enabled = false;
        ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("teker_02")).gameObject.renderer.enabled = false;
        tekerAni1 = (UnityEngine.Animator)((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("teker_01")).GetComponent("Animator");
        tekerAni2 = (UnityEngine.Animator)((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("teker_02")).GetComponent("Animator");
        ((UnityEngine.Behaviour)this.tekerAni1).enabled = false;
        ((UnityEngine.Behaviour)this.tekerAni2).enabled = false;
        // Hides children "01" to "06" before one is picked; each must exist and have a renderer
        // and a Collider2D.
        for (var i = 1; i < 7; i++) { 
            UnityEngine.GameObject vagonChild = ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild(RuntimeServices.op_Addition("0", i))).gameObject;
            vagonChild.renderer.enabled = false;
            ((UnityEngine.Behaviour)vagonChild.collider2D).enabled = false;
        }
        // Only cars within the limit get visible parts; past it, everything stays hidden.
        if (!(mControl.currentVagonCount > mControl.maxVagonCount)){
            ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("train_main_structur")).gameObject.renderer.enabled = true;
            ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("teker_01")).gameObject.renderer.enabled = true;
            ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild("teker_02")).gameObject.renderer.enabled = true;
            int a = 7;
            if (((UnityEngine.Object)this).name == "vagon"){
                a = 6;
            }

            // Random.Range with ints excludes the upper bound, so numb is 1..6 normally and 1..5
            // when the object is named "vagon"; e.g. a = 6 gives 1, 2, 3, 4 or 5.
            numb = UnityEngine.Random.Range(1, a);
            // numb is a float, so the child name must come out as "0" plus a whole number, for
            // example "03", or FindChild returns null and .gameObject throws.
            vagon = ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild(RuntimeServices.op_Addition("0", this.numb))).gameObject;
            vagon.renderer.enabled = true;
            ((UnityEngine.Behaviour)vagon.collider2D).enabled = true;
            ((UnityEngine.Behaviour)this.tekerAni1).enabled = true;
            ((UnityEngine.Behaviour)this.tekerAni2).enabled = true;
        } else if (mControl.currentVagonCount == mControl.maxVagonCount + 1){
            this.locomative.SetActive(true);
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

    public vagon_random()
    {
    }
}
