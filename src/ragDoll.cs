/*
 * Drives one ragdoll part. At start it switches off collisions between layer 8 and layers 8 and 9,
 * and each frame the part named govde gets extra downward speed, plus a leftward push and the fall
 * sound once it drops below the kill height.
 */
using UnityEngine;

[System.Serializable]
public class ragDoll : MonoBehaviour
{
    private soundLibrary soundLibrary;
    private bool attackFallSound;

    public void Start()
    {
        // These calls change the global physics settings, not just this object.
        Physics2D.IgnoreLayerCollision(8, 8);
        Physics2D.IgnoreLayerCollision(8, 9);

        soundLibrary = GameObject.Find("soundLibrary").transform.GetComponent("soundLibrary") as soundLibrary;
    }

    public void Update()
    {
        if (this.name == "govde")
        {

            Vector2 velocity = this.rigidbody2D.velocity;
            velocity.y -= 5;
            this.rigidbody2D.velocity = velocity;

            if (this.transform.position.y < -2.818022f)
            {
                velocity = this.rigidbody2D.velocity;
                velocity.x -= 3;
                this.rigidbody2D.velocity = velocity;

                // attackFallSound limits the sound to once per part.
                if (!soundLibrary.fallGround.isPlaying && !attackFallSound)
                {
                    soundLibrary.fallGround.Play();
                    attackFallSound = true;
                }
            }
        }
    }

}
