/*
 * Owns the train sounds. Start adds three AudioSources (pass loop, horn and stop) and loads their
 * clips. Update fades the pass and horn volumes toward mainControl.targetVolume and sounds the
 * horn at random. OnGUI starts the looping pass sound once play begins. mainControl.stopTheTrain
 * also plays trainStop and lowers the pass sound's pitch and volume.
 */
using System;
using UnityEngine;

[Serializable]
public class mainSounds : MonoBehaviour
{
        public AudioClip trainPass;
        public AudioClip trainHorn;
        public AudioSource trainPassObj;
        public AudioSource trainHornObj;
        public AudioSource trainStop;
        public float timeCount;

        public bool trainSoundPlaying;

        mainControl mControl;
        float rndm;

        float targetVolume;
        float currentVolume;

        public virtual void Start (){
                mControl = ((mainControl)GameObject.Find("mainControl").GetComponent("mainControl"));
                this.trainPassObj = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
                trainPassObj.clip = (AudioClip)Resources.Load("Sounds/chugchug1");
                this.trainHornObj = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
                trainHornObj.clip = (AudioClip)Resources.Load("Sounds/sound 54");

                this.trainStop = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
                trainStop.clip = (AudioClip)Resources.Load("Sounds/trainstop");
        }

        public virtual void OnGUI (){

                // OnGUI runs after Update in a frame, so while paused this zeroing overrides the
                // fade.
                if (mControl.pauseGame){
                        trainPassObj.volume = 0.0f;
                        trainHornObj.volume = 0.0f;
                }
                else{
                        // trainSoundPlaying is never cleared here, so the loop starts once per
                        // instance, on the first unpaused frame outside the menu.
                        if (trainSoundPlaying == false && mainControl.selectMode != "introGame"){
                                trainPassObj.loop = true;
                                trainPassObj.Play();
                                trainSoundPlaying = true;
                        }
                }
        }

        public virtual void Update (){

                targetVolume = mControl.targetVolume;
                // Moves 1/20 of the remaining gap per frame, e.g. from 0 toward 1: 0.05, then
                // 0.0975, and about 0.64 after 20 frames. This is counted per frame, so a
                // timeScale of 0 does not stop it.
                currentVolume = (currentVolume - ((currentVolume - targetVolume) / 20));

                trainPassObj.volume = currentVolume;
                trainHornObj.volume = currentVolume;

                // Pausing stops the horn and skips the timer, the position follow and the horn
                // roll below.
                if(mControl.pauseGame){
                        trainHornObj.Stop();
                        return;
                }

                // The timer counts only while the horn is silent, and it uses scaled time.
                if (!trainHornObj.isPlaying){
                        timeCount += Time.deltaTime;
                }

                // Keeps the sources at the position of the object named "Camera".
                this.transform.position = GameObject.Find("Camera").transform.position;
                rndm = UnityEngine.Random.Range(0, 2);
                // After more than 3 seconds of silence the horn gets a 50% chance, since Range(0,
                // 2) gives 0 or 1. The timer restarts either way, and there is no horn during
                // level completion.
                if (timeCount > 3 && mainControl.selectMode != "levelComplete") {
                        if (rndm == 1 && trainHornObj.isPlaying == false){
                                trainHornObj.Play();
                        }
                        timeCount = 0.0f;
                }
        }
}
