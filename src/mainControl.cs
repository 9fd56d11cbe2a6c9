/*
 * Holds the game's shared state and runs it as a mode machine keyed on the static string
 * selectMode, which Update checks every frame. "introGame" shows the menu and horse;
 * "startupPlayGame" removes the menu and starts play once the horse is in "startup"; "startGame"
 * spawns the player and enemy; "gameOver" and "levelComplete" save progress and show a popup after
 * a delay. Progress (coins, level, wagon count, enemyDecayTime) is read from PlayerPrefs in Start
 * and written at the end of a run, so new values apply after the scene reloads. pauseGame,
 * targetVolume and currentVagonCount are shared with the wagon, sound and UI components, and
 * selectMode, being static, keeps its value across scene reloads.
 */
using System;
using UnityEngine;

[Serializable]
public class mainControl : MonoBehaviour
{
        [HideInInspector]
        public float totalCoin;    //long term
        /// <summary>
        /// Added to totalCoin and saved under the "totalCoin" key once, when the run ends.
        /// </summary>
        public float gameplayCoin;     //'s per level
        /// <summary>
        /// Read from the "vagonCount" key; loopVagons stops cloning once currentVagonCount reaches
        /// this plus one.
        /// </summary>
        public float maxVagonCount;
        public float enemyDecayTime;
        public float level;
        [System.NonSerialized]
        public static bool newLevel;

        /// <summary>
        /// Guards the end-of-run save in gameOver and levelComplete so it happens once per
        /// instance.
        /// </summary>
        bool savedCoin;

        public string controlSetting;

        horsePlayer horsePlayer;
        public int currentVagonCount;
        /// <summary>
        /// Seconds spent in gameOver or levelComplete mode. It uses scaled time, so it does not
        /// advance while paused.
        /// </summary>
        float countDown;

        public float trainAnimationSpeed;
        mainSounds mainSounds;
        bool trainStopSoundPlay;

        public int score;

        //ContinuousGame ile devam edilecek ve PauseGame ile durdurulacak
        [HideInInspector]
        public bool pauseGame;          // EXIT BUTONUNDAN GELEN İŞLEMLER

        public GameObject exitPopup;
        public GameObject gamePlayUI;
        public GameObject blackScreen;

        /// <summary>
        /// Level that mainSounds fades the train volume toward each frame: 0 while paused or on the
        /// menu, 1 in play.
        /// </summary>
        public int targetVolume;

        soundLibrary soundLibrary;
        public GameObject controllerButons;

        public GameObject loadingScreen;

        GameObject reklam;
        [System.NonSerialized]
        public static int reklamSayac;


        public mainControl (){
                controlSetting = "touch";
                currentVagonCount = 1;
                trainAnimationSpeed = 0.1f;
        }

        [System.NonSerialized]
        public static string selectMode = "introGame";

        public virtual void Start (){

                if (newLevel){
                        newLevel = false;
                }

                reklam = GameObject.Find("banner");
                // GetFloat returns 0 for a missing key, so 0 stands for unset and is replaced by a
                // default; a stored 0 reads the same way. The defaults are enemyDecayTime 10,
                // wagon count 10, level 1 and total coins 9.
                enemyDecayTime = ((PlayerPrefs.GetFloat("enemyDecayTime") == 0) ? 10 : PlayerPrefs.GetFloat("enemyDecayTime"));
                Debug.Log(enemyDecayTime);
                gameplayCoin = 0;
                maxVagonCount = ((PlayerPrefs.GetFloat("vagonCount") == 0) ? 10 : PlayerPrefs.GetFloat("vagonCount"));
                level = ((PlayerPrefs.GetFloat("level") == 0) ? 1 : PlayerPrefs.GetFloat("level"));
                totalCoin = ((PlayerPrefs.GetFloat("totalCoin") == 0) ? 9 : PlayerPrefs.GetFloat("totalCoin"));
                // GameObject.Find cannot see inactive objects, so each panel is found while still
                // active, kept in a field and only then hidden. Later code shows it again through
                // that field.
                loadingScreen = GameObject.Find("LoadingScreen");
                loadingScreen.SetActive(false);
                controllerButons = GameObject.Find("GamePlayButtons");
                controllerButons.SetActive(false);
                exitPopup = GameObject.Find("ExitPopup");
                exitPopup.SetActive(false);
                blackScreen =  GameObject.Find("black_screen");
                blackScreen.SetActive(false);
                gamePlayUI = GameObject.Find("GamePlayUI");
                gamePlayUI.SetActive(false);
                // Overrides the constructor's 0.1; stopTheTrain decays it from this value.
                trainAnimationSpeed = 1.0f;

                mainSounds =  ((mainSounds)GameObject.Find("MainSounds").transform.GetComponent("mainSounds"));
                soundLibrary = ((soundLibrary)GameObject.Find("soundLibrary").transform.GetComponent("soundLibrary"));

                currentVagonCount = 1;

                // Loads every GameObject asset under Resources; the returned array is discarded.
                Resources.LoadAll("", typeof(GameObject));

        }

        public virtual void Update (){

                // A Time.timeScale of 0 makes Time.deltaTime 0, but Update still runs, so scaled
                // timers such as countDown stop while per-frame code keeps going. targetVolume is
                // not raised here on unpause; ContinuousGame and mainFunctions.cancelExitPopup do
                // that.
                if(pauseGame) {
                        Time.timeScale = 0.0f;
                        targetVolume = 0;
                }
                else{
                        Time.timeScale = 1.0f;
                }


                // World x of the screen's right edge, used to spawn the enemy 80 units beyond it.
                float rightEdge = Camera.main.ScreenPointToRay(new Vector2(Camera.main.pixelWidth, 0.0f)).origin.x;
                // Null once the menu has been destroyed, which the checks below allow for.
                GameObject menuBg = GameObject.Find("MainMenu");


                if (selectMode == "introGame"){
                        // Escape quits here, and the check at the end of Update also sets
                        // pauseGame in the same frame.
                        if (Input.GetKeyUp(KeyCode.Escape)){
                                Application.Quit();
                        }

                        
                        //EĞERKİ ANA EKRANDAYSA ARKAPLAN MUZIGI CALACAK
                        if (soundLibrary.mainMenuMusic.isPlaying == false){
                                soundLibrary.mainMenuMusic.Play(); 

                                targetVolume = 0;

                        }

                        // CREATE HORSE ON THE MENU SCREEN
                        createHorseOnTheGame();
                }
                else if (selectMode == "startupPlayGame") {
                        if (menuBg){
                                UnityEngine.Object.Destroy(menuBg.gameObject);
                        }


                        // CREATE HORSE ON THE GAME
                        createHorseOnTheGame();

                        // HORSE TEXT
                        if (GameObject.Find("HorsePlayer"))
                        {
                                horsePlayer = (horsePlayer)GameObject.Find("HorsePlayer").GetComponent("horsePlayer");

                                // Runs once per horse, because setting mode to "start" stops this
                                // block matching on later frames.
                                if (horsePlayer.mode == "startup")
                                {

                                        gamePlayUI.SetActive(true);
                                        //SET THE MODE
                                        horsePlayer.mode = "start";


                                        // START GAME MUSICS
                                        targetVolume = 1;

                                        soundLibrary.mainMenuMusic.Stop();
                                }

                        }
                }

                else if (selectMode == "startGame") {
                        if (menuBg){
                                UnityEngine.Object.Destroy(menuBg.gameObject);
                        }

                        // A missing object compares as false. Naming the spawned player "Player"
                        // lets the next frame's Find succeed, so the player and enemy are spawned
                        // once. The enemy is not named and is not checked.
                        if (GameObject.Find("Player") == false){

                                // START GAME MUSICS
                                targetVolume = 1;

                                gamePlayUI.SetActive(true);

                                GameObject player = (GameObject)Instantiate(
                                        Resources.Load("Player"),
                                        new Vector2(-2.97313f, 0.2722442f),
                                        Quaternion.identity
                                );

                                player.name = "Player";

                                GameObject enemy = (GameObject)Instantiate(
                                        Resources.Load("Enemy"),
                                        new Vector2(rightEdge + 80, -1.305777f),
                                        Quaternion.identity
                                );

                                controllerButons.SetActive(true);
                        }
                }
                else if (selectMode == "gameOver"){
                        this.gameOver();
                }
                else if (selectMode == "levelComplete"){
                        // stopTheTrain runs before levelComplete on every frame of this mode, so
                        // the slowdown continues while the popup timer runs.
                        this.stopTheTrain();
                        this.levelComplete();
                }



                // Escape pauses in every mode; OnGUI repeats the same check and sets the same
                // flag.
                if (Input.GetKeyUp(KeyCode.Escape)){
                        this.pauseGame = true;
                }



                
        }

        public virtual void OnGUI (){
                if (Input.GetKeyUp(KeyCode.Escape)){
                        this.pauseGame = true;
                }
        }

        /// <summary>
        /// Called every frame in the first two modes. The Find check means it spawns one horse,
        /// named "HorsePlayer" so that later Finds see it.
        /// </summary>
        public virtual void createHorseOnTheGame (){

                //SCREEN OF HORSE
                if (GameObject.Find("HorsePlayer") == false) {
                        GameObject horsePlayer = (GameObject)Instantiate(
                                Resources.Load("HorsePlayer"),
                                new Vector2(-2.97313f, -3.285534f),
                                Quaternion.identity
                        );
                        horsePlayer.name = "HorsePlayer";
                }

        }

        /// <summary>
        /// Called every frame while selectMode is "gameOver".
        /// </summary>
        public virtual void gameOver (){

                // SAVE COINT
                countDown += Time.deltaTime;
                if(controllerButons.activeInHierarchy){
                        controllerButons.SetActive(false);
                }


                // With no coins earned, savedCoin stays false and this test repeats each frame
                // with no effect.
                if (savedCoin == false && gameplayCoin > 0){
                        totalCoin += gameplayCoin;
                        PlayerPrefs.SetFloat("totalCoin", totalCoin);
                        savedCoin = true;
                }

                // After 1.5 scaled seconds the ad is requested and the popup spawned. Naming the
                // popup lets Find block a second one, so both happen once.
                if (countDown > 1.5f && GameObject.Find ("GameOverPopup") == false) {
                        showAd();
                        GameObject popupScreen = (GameObject)Instantiate(
                                Resources.Load("GameOverPopup"),
                                new Vector2(0, 0),
                                Quaternion.identity
                        );
                        popupScreen.name = "GameOverPopup";
                }
        }

        /// <summary>
        /// Same flow as gameOver, but it also advances the saved progress and waits 2 seconds
        /// before the popup.
        /// </summary>
        public virtual void levelComplete (){


                // SAVE COINT
                countDown += Time.deltaTime;
                if (controllerButons.activeInHierarchy) {
                        controllerButons.SetActive(false);
                }

                // Writes the next level's settings once: level + 1 and two more wagons (10 becomes
                // 12). enemyDecayTime drops by 0.5 while above 5 and is otherwise stored as 5,
                // e.g. 10 becomes 9.5, 5.5 becomes 5, and 5 stays 5. These take effect only when
                // Start reads them after a reload.
                if (!savedCoin){
                        if (gameplayCoin > 0){
                                totalCoin += gameplayCoin;
                                PlayerPrefs.SetFloat("totalCoin", totalCoin);
                        }

                        PlayerPrefs.SetFloat("level", level + 1);
                        PlayerPrefs.SetFloat("vagonCount", maxVagonCount + 2);
                        if (enemyDecayTime > 5){
                                PlayerPrefs.SetFloat("enemyDecayTime", enemyDecayTime-0.5f);
                        }else if(enemyDecayTime <= 5){
                                PlayerPrefs.SetFloat("enemyDecayTime", 5.0f);
                        }
                        savedCoin = true;
                }

                if (countDown > 2 && GameObject.Find ("LevelCompletePopup") == false) {
                        showAd();
                        GameObject popupScreen = (GameObject)Instantiate(
                                Resources.Load("LevelCompletePopup"),
                                new Vector2(0, 0),
                                Quaternion.identity
                        );

                        popupScreen.name = "LevelCompletePopup";

                }
        }

        /// <summary>
        /// Each call keeps 49/50 of the animation speed and of the pass sound's pitch and volume,
        /// so after 50 frames each is about 0.364 of where it began. mainSounds.Update also assigns
        /// the pass sound's volume every frame from its own fade.
        /// </summary>
        public virtual void stopTheTrain (){
                trainAnimationSpeed = (trainAnimationSpeed - ((trainAnimationSpeed / 50.0f)));
                mainSounds.trainPassObj.pitch = (mainSounds.trainPassObj.pitch - ((mainSounds.trainPassObj.pitch / 50.0f)));

                // The stop sound plays once; the flag is never cleared in this class.
                if (trainStopSoundPlay == false){
                        mainSounds.trainStop.Play();
                        trainStopSoundPlay = true;
                }


                mainSounds.trainPassObj.volume = (mainSounds.trainPassObj.volume - (mainSounds.trainPassObj.volume / 50));
        }

        //ContinuousGame ile devam edilecek ve PauseGame ile durdurulacak

        public virtual void PauseGame (){
                pauseGame = true;
        }

        public virtual void ContinuousGame (){
                pauseGame = false;
                // Pausing set the fade target to 0, so it goes back to full volume.
                targetVolume = 1;
        }

        /// <summary>
        /// reklam is the object named "banner" found in Start, and SendMessage calls ShowAd on its
        /// components; showAdDirect does the same.
        /// </summary>
        public virtual void showAd (){
                reklam.SendMessage("ShowAd");
        }

        public virtual void showAdDirect (){
                reklam.SendMessage("ShowAd");
        }
}
