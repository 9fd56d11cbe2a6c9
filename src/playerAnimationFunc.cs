/*
 * Plays alternating footstep sounds and flags crouching on the playerCustom component of the
 * object named "Player". That component is found in Start, so the object must exist by then.
 */
using System;
using UnityEngine;

[Serializable]
public class playerAnimationFunc : MonoBehaviour
{
        soundLibrary soundLibrary;
        playerCustom playerClass;

        int foot;

        public playerAnimationFunc (){
                foot = 1;
        }

        public virtual void Start (){
                this.soundLibrary = ((soundLibrary)GameObject.Find("soundLibrary").transform.GetComponent("soundLibrary"));
                playerClass = ((playerCustom)GameObject.Find("Player").transform.GetComponent("playerCustom"));
        }

        public virtual void Update (){
        }

        public virtual void footSound (){
                // foot only ever holds 1 or 2, so each call plays the step the previous call did
                // not, starting with footStep1.
                if (foot == 1) {
                        soundLibrary.footStep1.Play();
                        foot = 2;
                }
                else if (foot == 2) {
                        soundLibrary.footStep2.Play();
                        foot = 1;
                }
        }

        public virtual void crouchModeOn (){
                playerClass.crouched = true;
        }
}
