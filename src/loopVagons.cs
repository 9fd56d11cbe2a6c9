/*
 * Moves a train wagon by speedx each frame and grows the train one wagon at a time, using
 * mainControl.currentVagonCount as a counter shared by all wagons. Each wagon clones itself once,
 * half a wagon past its right edge, when that edge is about to enter the view, and destroys itself
 * once the edge has passed the left side. The clone that takes the counter to maxVagonCount is
 * renamed "lastVagon", the one that takes it to maxVagonCount + 1 becomes "locomative", and the
 * others may get a coin group. Once the locomotive's body has left the view, the camera
 * component's lockPos is cleared.
 */
using System;
using UnityEngine;

[Serializable]
public class loopVagons : MonoBehaviour
{
        public float speedx;
        GameObject cam;
        bool makedCopy;
        float curPosX;
        mainControl mControl;

        float cointRandom;

        public loopVagons (){
                speedx = 1.0f;
        }


        public virtual void Start (){
                cam = GameObject.Find("Camera");
                mControl = ((mainControl)GameObject.Find("mainControl").GetComponent("mainControl"));
        }

        public virtual void Update (){
                if (cam){
                        // Half the width of the child train_main_structur, used instead of the
                        // whole object's bounds. Every wagon needs that child, or FindChild
                        // returns null and this line throws.
                        float vagonSizeX = this.transform.FindChild("train_main_structur").renderer.bounds.size.x / 2.0f;
                        this.transform.position = new Vector3(this.transform.position.x + this.speedx, this.transform.position.y, this.transform.position.z);
                        curPosX = (this.transform.position.x + vagonSizeX);

                        float rightEdge = Camera.main.ScreenPointToRay(new Vector2(Camera.main.pixelWidth, 0.0f)).origin.x;
                        float leftEdge = Camera.main.ScreenPointToRay(new Vector2(0.0f, 0.0f)).origin.x;

                        // CAMERA RIGHT EDGE
                        Debug.DrawRay (new Vector3 (rightEdge, 0, 0), new Vector3 (0, -3, 0), Color.yellow);

                        // VAGON POINT
                        Debug.DrawRay (new Vector3 (curPosX, 0, 0), new Vector3 (0, -3, 0), Color.red);

                        // Destroy takes effect at the end of the frame, so the rest of this Update
                        // still runs for the wagon.
                        if ((curPosX + this.speedx) < leftEdge) {
                                UnityEngine.Object.Destroy(this.gameObject);
                        }

                        // The counter starts at 1 in mainControl.Start and cloning stops at
                        // maxVagonCount + 1. With maxVagonCount 10, ten clones are made, taking
                        // the count from 2 to 11, and after that no wagon copies again.
                        if (mControl.currentVagonCount < mControl.maxVagonCount + 1 && (curPosX + this.speedx) < rightEdge && !makedCopy){
                                mControl.currentVagonCount += 1;
                                Vector3 newPos = new Vector2(
                                        curPosX + vagonSizeX,
                                        this.transform.position.y
                                );
                                loopVagons newObj = (loopVagons)Instantiate(
                                        this,
                                        newPos,
                                        Quaternion.identity
                                );
                                newObj.transform.parent = transform.parent;

                                // DIP VAGON LOKOMOTIF OLARAK ADLANDIRILIYOR
                                if (mControl.currentVagonCount == (mControl.maxVagonCount + 1)){
                                        newObj.name = "locomative";
                                }

                                // SON VAGON ILK BASTAKI VAGONLARDAN FARKLI BIR TASARIMA SAHIP
                                if (mControl.currentVagonCount == (mControl.maxVagonCount)){
                                        newObj.name = "lastVagon";
                                }

                                // locomative ve lastVagon arasina altin sikistir
                                if (newObj.name != "locomative" && newObj.name != "lastVagon"){

                                        // BAZEN COIN ATIYOR
                                        attachCoint( newObj.transform.position );
                                }

                                // Set only after Instantiate, so the clone begins with it false
                                // and adds the next wagon itself.
                                makedCopy = true;
                        }

                        // The child Locomative must exist for this to run. The body's half width
                        // plus a 1-unit margin is compared with the left edge, so lockPos is
                        // cleared only once the body is more than 1 unit out of view. It is
                        // cleared again on each later frame until the wagon is destroyed.
                        if (this.name == "locomative" && this.transform.FindChild("Locomative")){
                                float vagonSizeX2 = this.transform.FindChild("Locomative").FindChild("locomative_body").renderer.bounds.size.x / 2.0f;
                                if ((this.transform.position.x + vagonSizeX2 + 1.0f) < leftEdge){
                                        camera c = (camera)cam.GetComponent("camera");
                                        c.lockPos = "";
                                }
                        }
                }
        }

        //BAZEN ALTINLAR OLUŞUYOR
        public virtual void attachCoint (Vector2 pos){

                // Range with int arguments excludes the upper bound, so the result is 0 or 1 and a
                // coin group appears about half the time.
                cointRandom = UnityEngine.Random.Range(0, 2);
                if (cointRandom != 1){
                        return;
                }

                GameObject coint = (GameObject)Instantiate(
                        Resources.Load("CoinGroups"),
                        new Vector2( pos.x, pos.y+1.3f),
                        Quaternion.identity
                );

                // All children are switched off so that just the one picked below stays visible.
                foreach (Transform someChild in coint.transform) {
                        someChild.gameObject.SetActive(false);
                }
                // Every child is equally likely. The loaded CoinGroups object needs at least one
                // child, since GetChild(0) on an empty group throws.
                int pick = UnityEngine.Random.Range(0, coint.transform.childCount);
                coint.transform.GetChild (pick).gameObject.SetActive(true);
        }


}
