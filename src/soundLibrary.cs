/*
 * Builds the game's sound sources at startup, one AudioSource per clip loaded from Resources, and
 * each frame eases most of their volumes toward mainControl's target volume. Other scripts find
 * this object by name and call Play on its public sources.
 */
using UnityEngine;

[System.Serializable]
public class soundLibrary : MonoBehaviour
{
    public AudioSource playerDead;
    public AudioSource playerCollision;
    public AudioSource fallGround;
    public AudioSource footStep1;
    public AudioSource footStep2;
    public AudioSource mainMenuMusic;
    public AudioSource startGameSound;

    private float targetVolume, currentVolume;

    private mainControl mControl;

    public void Start()
    {
        mControl = GameObject.Find("mainControl").GetComponent("mainControl") as mainControl;

        // Each assignment replaces any source set in the Inspector with a new component added to
        // this object.
        playerDead = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        playerDead.clip = (AudioClip)Resources.Load("Sounds/manHurt");

        playerCollision = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        playerCollision.clip = (AudioClip)Resources.Load("Sounds/Coll01");

        fallGround = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        fallGround.clip = (AudioClip)Resources.Load("Sounds/fallDown");
        // This value lasts only until the first Update, which overwrites it with currentVolume.
        fallGround.volume = 0.7f;

        footStep1 = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        footStep1.clip = (AudioClip)Resources.Load("Sounds/footStep1");

        footStep2 = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        footStep2.clip = (AudioClip)Resources.Load("Sounds/footStep2");

        mainMenuMusic = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        mainMenuMusic.clip = (AudioClip)Resources.Load("Sounds/music");

        startGameSound = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        startGameSound.clip = (AudioClip)Resources.Load("Sounds/startGame");
    }

    public void Update()
    {
        targetVolume = mControl.targetVolume;

        // Closes one twentieth of the gap per frame: from 0 toward 1, volume is 0.05 after one
        // frame and about 0.64 after twenty, so sounds fade in from silence.
        currentVolume -= (currentVolume - targetVolume) / 20;

        // The music and start-game sources are not included and keep their own volume.
        playerDead.volume = currentVolume;
        playerCollision.volume = currentVolume;
        fallGround.volume = currentVolume;
        footStep1.volume = currentVolume;
        footStep2.volume = currentVolume;
    }



}
