/*
 * Public actions that drive mainControl: starting play from the menu, opening and closing the exit
 * popup, quitting, replaying the level and moving to the next one. They change the shared
 * pauseGame and targetVolume fields and the static selectMode. Replay and next level also reload
 * the current scene.
 */
using System;
using UnityEngine;

[Serializable]
public class mainFunctions : MonoBehaviour
{
        mainControl mControl;        
        soundLibrary soundLibrary;

        public virtual void Start (){
                mControl = ((mainControl)GameObject.Find("mainControl").GetComponent("mainControl"));
                soundLibrary = ((soundLibrary)GameObject.Find("soundLibrary").transform.GetComponent("soundLibrary"));
        }

        public virtual void Update (){

        }

        public virtual void startGame (){

                GameObject menuBg = GameObject.Find("MainMenu");
                // Acts only while the menu exists, so once it is gone the call does nothing.
                // mainControl.Update then finishes the start in "startupPlayGame" mode.
                if (menuBg) {
                        soundLibrary.startGameSound.Play();
                        mainControl.selectMode = "startupPlayGame";
                        UnityEngine.Object.Destroy(menuBg.gameObject);
                }
        }

        public virtual void exitPopup (){

                // The exit popup is not offered once a run has ended.
                if (mainControl.selectMode == "gameOver" || mainControl.selectMode == "levelComplete"){
                        return;
                }

                if(mControl.controllerButons.activeInHierarchy){
                        mControl.controllerButons.SetActive(false);
                }

                // Pausing makes mainControl.Update zero Time.timeScale and targetVolume.
                mControl.pauseGame = true;
                mControl.exitPopup.SetActive(true);
        }

        public virtual void cancelExitPopup (){
                mControl.pauseGame = false;
                mControl.exitPopup.SetActive(false);

                // Pausing left targetVolume at 0, so it is restored here. The controller buttons
                // are shown again whether or not they were shown before the popup.
                mControl.targetVolume = 1;

                if (mControl.controllerButons.activeInHierarchy == false){
                        mControl.controllerButons.SetActive(true);
                }
        }

        public virtual void confirmExitPopup (){
                mControl.pauseGame = true;
                Application.Quit();
        }

        public virtual void replayGame (){

                mControl.gamePlayUI.SetActive(false);
                mControl.gamePlayUI.transform.FindChild("exitBtn").gameObject.SetActive(false);

                mControl.loadingScreen.SetActive(true);

                // selectMode is static, so the value set after the reload call is the one the
                // reloaded scene's mainControl sees; "startGame" skips the menu and spawns the
                // player directly.
                Application.LoadLevel(Application.loadedLevel);
                mainControl.selectMode = "startGame";
        }

        public virtual void nextLevel (){

                mControl.gamePlayUI.SetActive(false);
                mControl.gamePlayUI.transform.FindChild("exitBtn").gameObject.SetActive(false);

                mControl.loadingScreen.SetActive(true);

                mainControl.newLevel = true;
                Application.LoadLevel(Application.loadedLevel);
                // Goes back through the menu flow; the level settings saved by levelComplete are
                // read by the new mainControl.Start.
                mainControl.selectMode = "introGame";
        }
}
