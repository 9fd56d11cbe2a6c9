/*
 * Scrolls a tiled object sideways by speedx each frame and keeps the row unbroken. When a tile's
 * right edge is about to enter the view, the tile clones itself once just to its right. When that
 * edge has passed the left side of the view, the tile destroys itself. Each tile runs this on its
 * own, so the row is a chain of clones. It stops while mainControl is paused and eases speed
 * toward zero once the static selectMode is "levelComplete".
 */
using System;
using UnityEngine;

[Serializable]
public class loopObj : MonoBehaviour
{
        public float speedx;
        GameObject cam;
        bool makedCopy;
        float curPosX;
        mainControl mControl;

        public loopObj (){
                speedx = 1.0f;
        }

        public virtual void Start (){
                mControl = ((mainControl)GameObject.Find("mainControl").GetComponent("mainControl"));
                cam = GameObject.Find("Camera");
        }

        public virtual void Update (){
                // This check is what halts scrolling. The step below is per frame and not scaled
                // by Time.deltaTime, so a Time.timeScale of 0 alone would not stop it.
                if ((mControl.pauseGame == true))
                {
                        return;
                }
                if (cam){
                        this.transform.localPosition = new Vector3(this.transform.localPosition.x + this.speedx, this.transform.localPosition.y, this.transform.localPosition.z);
                        // Position plus half the rendered width, e.g. x 4 with width 6 gives 7.
                        // The copy is centred a further half width on, at 10, so it spans 7 to 13
                        // and meets this tile edge to edge.
                        curPosX = (this.transform.position.x + (this.renderer.bounds.size.x / 2f));
                        float rightEdge = Camera.main.ScreenPointToRay(new Vector2(Camera.main.pixelWidth, 0.0f)).origin.x;
                        float leftEdge = Camera.main.ScreenPointToRay(new Vector2(0.0f, 0.0f)).origin.x;
                        if ((curPosX + this.speedx) < leftEdge) {
                                UnityEngine.Object.Destroy(this.gameObject);
                        }
                        if (curPosX + this.speedx < rightEdge && !makedCopy){
                                Vector3 newPos = new Vector2(
                                        curPosX + this.renderer.bounds.size.x / 2.0f,
                                        this.transform.position.y
                                );
                                loopObj newObj = (loopObj)Instantiate(
                                        this,
                                        newPos,
                                        Quaternion.identity
                                );
                                newObj.transform.parent = transform.parent;
                                newObj.gameObject.layer = 2;
                                // Set only after Instantiate, so the clone starts with it false
                                // and later spawns its own successor.
                                makedCopy = true;
                        }
                }

                if (mainControl.selectMode == "levelComplete"){
                        // Keeps 49/50 of the speed each frame, e.g. 1.0, 0.98, 0.9604, so it tends
                        // to zero without reaching it. Paused frames return early and skip it.
                        speedx = speedx - (speedx / 50.0f);
                }
        }
}
