/*
 * Moves the player with a hand-made kinematic controller. Each Update rebuilds the frame's
 * displacement nVelocity from accumulated gravity, friction-damped forces and input. It then casts
 * 2D rays from the collider box edges to cut that displacement at ground, ceiling and walls,
 * rotates it by the body's z angle and adds it to the position. The collision methods read the
 * copy passed in but correct the nVelocity field itself, so they must run after it is built and
 * before the move. Ray hits also collect coins, kill the player on enemies, end the level and tilt
 * the body to the ground normal.
 */
using UnityEngine;

[System.Serializable]
public class playerCustom : MonoBehaviour
{
    public AudioClip coinSound;

    public string controlMode = "";                

    /// <summary>
    /// Active box: x,y is an offset from the transform, width and height are in world units; Update
    /// copies the idle or crouch box into it each frame.
    /// </summary>
    private Rect colliderBox = new Rect(0, 0, 0.449f, 0.449f);         

    public Rect colliderBoxIdle = new Rect(0, 0, 0.449f, 0.449f);        

    public Rect colliderBoxCrouch = new Rect(0, 0, 0.223f, 0.223f);      

    /// <summary>
    /// World-space centre of the active box, recomputed every Update; all collision probes start
    /// from it.
    /// </summary>
    private Vector2 colliderBoxGlobalPos;                                 

    private Animator anim;

    public float speedX = 0.1f;                                               

    /// <summary>
    /// Set when a jump starts and cleared only by a ground hit once maxJumpTime reaches 0.5 s, so
    /// holding jump cannot re-trigger in mid-air.
    /// </summary>
    private bool jumped;
    /// <summary>
    /// Selects the crouch box and blocks jumping; Update itself only ever clears it.
    /// </summary>
    public bool crouched;
    private float xScale;
    /// <summary>
    /// Horizontal drive added to fX each frame; crouching sets it to zero for that frame.
    /// </summary>
    private float vx;

    public float jumpForce = 1;                                               
    /// <summary>
    /// Accumulated fall speed: grows by gFactor per unpaused frame and resets to 0 on a ground hit.
    /// With weight 1 it reaches 0.07 after seven airborne frames, past the 0.06 threshold that
    /// relaxes targetRot.
    /// </summary>
    private float gravity;
    [HideInInspector]
    public float fX;
    [HideInInspector]
    public float fY;
    [HideInInspector]
    public Vector2 nVelocity = new Vector2(0, 0);

    private float gFactor;
    public float weight = 1;

    [HideInInspector]
    public float targetRot;

    [HideInInspector]
    public bool onGround;
    /// <summary>
    /// Multiplier applied to fX and fY every frame: with 0.6 a force falls to 36% after two frames.
    /// </summary>
    public float friction = 0.6f;

    /// <summary>
    /// Half box size divided by 0.449, used to scale ray insets: the idle box gives 0.5, the crouch
    /// box about 0.248.
    /// </summary>
    private Vector2 sizeFactor;

    /// <summary>
    /// The side loops add rays for i = 1 up to this count minus one; with 3 they add two interior
    /// rays at one third and two thirds across the side.
    /// </summary>
    public float extraRaycastCount = 3;

    /// <summary>
    /// Seconds since the last jump reset, counted only while unpaused.
    /// </summary>
    private float maxJumpTime;

    /// <summary>
    /// Guards killPlayer so repeated hits spawn only one ragdoll.
    /// </summary>
    private bool deadMode;

    private soundLibrary soundLibrary;

    private mainControl mControl;

    /// <summary>
    /// Set when landing on a child of lastVagon; in this mode input is ignored, and nothing in this
    /// class clears it.
    /// </summary>
    private bool playerAutoMode;

    /// <summary>
    /// Held-button flags set and cleared by the In/Out methods and read each Update alongside the
    /// arrow keys.
    /// </summary>
    private bool jumpButtonActive;
    private bool crouchButtonActive;

    /// <summary>
    /// Requires scene objects named mainControl, player_animations and soundLibrary; the lookups
    /// run once, so later replacements of those objects are not seen.
    /// </summary>
    public void Start()
    {
        mControl = GameObject.Find("mainControl").GetComponent("mainControl") as mainControl;

        // Copied once; later changes to the shared setting are not picked up.
        controlMode = mControl.controlSetting;                            

        anim = GameObject.Find("player_animations").GetComponent("Animator") as Animator;

        // Stored but not used again.
        xScale = gameObject.transform.localScale.x;                     

        // Starting at zero makes the first frame fall by exactly gFactor.
        gravity = 0;

        soundLibrary = GameObject.Find("soundLibrary").transform.GetComponent("soundLibrary") as soundLibrary;
    }

    /// <summary>
    /// A press sets the flag until the matching release, so a held on-screen button acts like a
    /// held Up arrow; the crouch pair below works the same way.
    /// </summary>
    public void JumpIn ()
    {
        jumpButtonActive = true;
    }
    public void JumpOut ()
    {
        jumpButtonActive = false;
    }
    public void CrouchIn()
    {
        crouchButtonActive = true;
    }
    public void CrouchOut()
    {
        crouchButtonActive = false;
    }

    public void Update()
    {        
        // Returning before maxJumpTime is incremented keeps paused time from counting toward the
        // 0.5 s landing gate.
        if (mControl.pauseGame == true)
            return;

        maxJumpTime += Time.deltaTime;

        // The box is picked first so every probe and size factor this frame uses the same one.
        if (crouched)
            colliderBox = colliderBoxCrouch;
        else
            colliderBox = colliderBoxIdle;

        // Falling below this fixed height kills without the extra spawn offset; ragDoll uses the
        // same threshold.
        if (this.transform.position.y < -2.818022f)
            killPlayer(false);

        colliderBoxGlobalPos = new Vector2(this.transform.position.x + colliderBox.x, this.transform.position.y + colliderBox.y);

        // For the idle box: 0.449 / 2 / 0.449 = 0.5 on each axis.
        sizeFactor = new Vector2(colliderBox.width / 2 / 0.449f, colliderBox.height / 2 / 0.449f);

        gFactor = weight * 0.01f;
        onGround = false;

        fY *= friction;
        fX *= friction;
        // Rebuilt from zero so only gravity and the decayed forces carry over from the previous
        // frame.
        nVelocity = new Vector2(0, 0);

        gravity += gFactor;
        nVelocity.y -= gravity;
                     
        // Auto mode keeps the run speed and skips all jump and crouch input.
        if (playerAutoMode == true)
            vx = speedX;
        else
        {
            vx = speedX;
            // Jump wins over crouch when both are held; fY gets jumpForce once and then decays: 1,
            // 0.6, 0.36, while gravity keeps growing.
            if ((Input.GetKey(KeyCode.UpArrow) || jumpButtonActive == true) && !crouched)        
            {
                if (!jumped)       
                {
                    anim.SetBool("jump", true);        
                    fY += jumpForce;        
                    jumped = true;
                }
            }
            else if ((Input.GetKey(KeyCode.DownArrow) || crouchButtonActive == true) && !jumped)      
            {
                anim.SetBool("crouch", true);        
                fX = 0;        
                vx = 0;
            }

            else if (crouched == true)        
            {
                crouched = false;        
                anim.SetBool("crouch", false);        
                fX = 0;
                vx = 0;
            }
        }
        // With friction 0.6 and speedX 0.1, fX settles where fX = 0.6 fX + 0.1, that is 0.25 per
        // frame.
        fX += vx;
        nVelocity += new Vector2(fX, fY);

        // Probes from the predicted position: a centre ray of half height plus 0.1 for the idle
        // box, i.e. 0.3245, and only if it misses, two edge rays 0.05 shorter. These rays set
        // targetRot and do not move the player.
        if (!stickGround(colliderBoxGlobalPos + nVelocity, nVelocity, 0, colliderBox.height / 2 + 0.2f * sizeFactor.y))
        {
            stickGround(colliderBoxGlobalPos + nVelocity, nVelocity, -colliderBox.width / 2, colliderBox.height / 2 + 0.1f * sizeFactor.y);
            stickGround(colliderBoxGlobalPos + nVelocity, nVelocity, colliderBox.width / 2, colliderBox.height / 2 + 0.1f * sizeFactor.y);
        }

        // While falling fast, targetRot loses a tenth of its value per frame, easing the tilt back
        // toward level.
        if (gravity > 0.06f)        
            targetRot += -targetRot / 10;        
        // A quaternion z of 0.35 is sin(θ/2), about a 41° tilt, so steeper normals are ignored.
        if (targetRot < 0.35f && targetRot > -0.35f)        
        {
            // rot simplifies to targetRot, so the quaternion's z component is written straight
            // from it.
            float rot = transform.rotation.z - (transform.rotation.z - targetRot);        
            Quaternion temp = transform.rotation;        
            temp.z = rot;        
            transform.rotation = temp;
        }

        // Down is checked first so its vertical correction is in place before the upward probe,
        // which only runs while still moving up.
        collDownSide(extraRaycastCount);
        if (nVelocity.y > 0)
            collUpSide(extraRaycastCount);

        collRightSide(extraRaycastCount);

        // Motion is built in body axes and turned to match the tilt: at 30° a displacement of
        // (0.25, 0) becomes about (0.217, 0.125).
        nVelocity = rotateVector(nVelocity, transform.eulerAngles.z);

        this.transform.position += (Vector3)nVelocity;      
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so the rest of this Update still runs;
    /// deadMode keeps a second hit in that frame from spawning another ragdoll.
    /// </summary>
    public void killPlayer(bool extraForce)
    {
        float deadForceFactor = 0;
        // An enemy kill spawns the ragdoll 0.5 units to the left of the player.
        if (extraForce == true)
            deadForceFactor = 0.5f;
        if (!deadMode)
        {
            soundLibrary.playerDead.Play();

            GameObject ragDoll = (GameObject)Instantiate(Resources.Load("PlayerRagdoll"),
                                          this.transform.position - (Vector3)new Vector2(deadForceFactor,0),
                                          Quaternion.identity);
            Destroy(this.gameObject);
            deadMode = true;
            mainControl.selectMode = "gameOver";
        }
    }

    /// <summary>
    /// PlayClipAtPoint uses its own temporary source, so the sound is not tied to this object.
    /// </summary>
    public void playBonusSound()
    {
        mControl.gameplayCoin += 1;
        AudioSource.PlayClipAtPoint(coinSound, this.transform.position);
    }

    /// <summary>
    /// The centre probe uses extraControl, so being within 0.4 of ground below also counts as a hit
    /// and skips all other rays. Edge rays are inset by 0.1 × sizeFactor.x, which is ±0.1745 for
    /// the idle box, and the interior rays land at ±0.0748.
    /// </summary>
    public void collDownSide(float extraRayCount)
    {
        if (!collisionDownControl(colliderBoxGlobalPos, nVelocity, 0, true))
        {
            collisionDownControl(colliderBoxGlobalPos, nVelocity, -colliderBox.width / 2 + 0.1f * sizeFactor.x, false);
            collisionDownControl(colliderBoxGlobalPos, nVelocity, colliderBox.width / 2 - 0.1f * sizeFactor.x, false);

            float deltaPosition = (colliderBox.width / 2) * 2 / extraRayCount;    
            float firstPos = (-colliderBox.width / 2);
            for (int i = 1; i < extraRayCount; i++)
            {
                collisionDownControl(colliderBoxGlobalPos, nVelocity, firstPos + deltaPosition * i, false);
            }


        }

    }

    /// <summary>
    /// Runs only while moving up; the edge rays here are not inset, unlike those of the downward
    /// check.
    /// </summary>
    public void collUpSide(float extraRayCount)
    {
        if (!collisionUpControl(colliderBoxGlobalPos, nVelocity, 0, false))
        {
            collisionUpControl(colliderBoxGlobalPos, nVelocity, -colliderBox.width / 2, false);
            collisionUpControl(colliderBoxGlobalPos, nVelocity, colliderBox.width / 2, false);

            float deltaPosition = colliderBox.width / 2 * 2 / extraRayCount;
            float firstPos = -colliderBox.width / 2;
            for (int i = 1; i < extraRayCount; i++)
            {
                collisionUpControl(colliderBoxGlobalPos, nVelocity, firstPos + deltaPosition * i, false);
            }
        }
    }

    /// <summary>
    /// Casts three fixed rays on the left side, at the centre, just above the bottom with an inset
    /// of 0.1 × sizeFactor.y, and at the top, plus interior rays at thirds of the height.
    /// </summary>
    public void collLeftSide(float extraRayCount)
    {
        collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, -colliderBox.width / 2, 0);
        collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, -colliderBox.width / 2, -colliderBox.height / 2 + 0.1f * sizeFactor.y);
        collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, -colliderBox.width / 2, colliderBox.height / 2);

        float deltaPosition = colliderBox.height / 2 * 2 / extraRayCount;
        float firstPos = -colliderBox.height / 2;
        for (int i = 1; i < extraRayCount; i++)
        {
            collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, -colliderBox.width / 2, firstPos + deltaPosition * i);
        }
    }

    /// <summary>
    /// Mirror of collLeftSide on the right side, which is the side Update probes each frame.
    /// </summary>
    public void collRightSide(float extraRayCount)
    {
        collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, colliderBox.width / 2, 0);
        collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, colliderBox.width / 2, -colliderBox.height / 2 + 0.1f  * sizeFactor.y);
        collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, colliderBox.width / 2, colliderBox.height / 2);

        float deltaPosition = colliderBox.height / 2 * 2 / extraRayCount;
        float firstPos = -colliderBox.height / 2;
        for (int i = 1; i < extraRayCount; i++)
        {
            collisionHorizontalControl(colliderBoxGlobalPos, nVelocity, colliderBox.width / 2, firstPos + deltaPosition * i);

        }

    }

    /// <summary>
    /// Returns true when the ray hits a non-coin object; with extraControl it also returns true for
    /// ground within 0.4 below.
    /// </summary>
    public bool collisionDownControl(Vector2 Pos, Vector2 nVel, float DiffirenceX, bool extraControl)
    {
        RaycastHit2D rayHit = new RaycastHit2D();
        Vector2 raycastStartPos = new Vector2();

        float zAngle = transform.eulerAngles.z * Mathf.Deg2Rad;

        // The offset (DiffirenceX, half height) is rotated by the body angle and subtracted from
        // Pos, giving a start point on the bottom edge of the tilted box.
        Vector2 firstVector = new Vector2(DiffirenceX, colliderBox.height / 2);
        float length = Vector2.Distance(new Vector2(0, 0), firstVector);
        float firstVectorAngle = Mathf.Atan2(firstVector.x, firstVector.y);
        float generalVectorAngle = zAngle + firstVectorAngle;

        // baseVec is the body's up direction, so the ray goes along the body's down.
        Vector2 baseVec = new Vector2(-Mathf.Sin(zAngle), Mathf.Cos(zAngle));
        Vector2 changedVec = new Vector2(Mathf.Sin(-generalVectorAngle), Mathf.Cos(-generalVectorAngle));

        raycastStartPos = new Vector2(Pos.x - changedVec.x * length, Pos.y - changedVec.y * length);

        // The ray length is this frame's fall plus 0.01: falling 0.05 casts 0.06.
        rayHit = Physics2D.Raycast(raycastStartPos, -baseVec, -nVel.y + 0.01f);
        Debug.DrawRay(raycastStartPos, -baseVec, Color.red);

        if (rayHit && rayHit.collider.gameObject.name != "Player")
        {
            // A coin is consumed and reported as no ground, so the player does not land on it.
            if (rayHit.collider.gameObject.tag == "coin")
            {
                Instantiate(Resources.Load("coinParticle"), rayHit.collider.gameObject.transform.position, Quaternion.identity);

                playBonusSound();

                Destroy(rayHit.collider.gameObject);

                return false;
            }
            // An enemy kills the player but the landing below still runs for this frame.
            if (rayHit.collider.gameObject.tag == "Enemy")
            {
                soundLibrary.playerCollision.Play();

                killPlayer(true);
            }

            if (rayHit.collider.gameObject.transform.parent != null && rayHit.collider.gameObject.transform.parent.name == "lastVagon")
                playerAutoMode = true;

            // Adding back gravity removes this frame's fall, and the rest moves the start point to
            // 0.01 above the hit. Start 1.0, hit 0.95, gravity 0.06: nVelocity.y goes from -0.06
            // to -0.04, bottom ends at 0.96.
            nVelocity.y += (rayHit.point.y - (raycastStartPos.y - 0.01f) + gravity);
            gravity = 0;
            // A landing within 0.5 s of the last reset keeps jumped set, so the jump flag clears
            // at most once per half second.
            if (maxJumpTime >= 0.5f)
            {
                anim.SetBool("jump", false);        
                jumped = false;        
                maxJumpTime = 0;
            }
            onGround = true;

            return true;
        }
        else
        {
            if (extraControl == true)
            {
                rayHit = Physics2D.Raycast(raycastStartPos, -baseVec, 0.4f);
                if (rayHit && rayHit.collider.gameObject.name != "Player")
                    return true;
                else
                    return false;
            }
            else
                return false;

        }
    }

    /// <summary>
    /// The start point is found as in collisionDownControl but on the top edge; the ray goes up by
    /// this frame's rise minus 0.01.
    /// </summary>
    public bool collisionUpControl(Vector2 Pos, Vector2 nVel, float DiffirenceX, bool extraControl)
    {
        RaycastHit2D rayHit = new RaycastHit2D();
        Vector2 raycastStartPos = new Vector2();

        float zAngle = transform.eulerAngles.z * Mathf.Deg2Rad;

        Vector2 firstVector = new Vector2(DiffirenceX, -colliderBox.height / 2);
        float length = Vector2.Distance(new Vector2(0, 0), firstVector);
        float firstVectorAngle = Mathf.Atan2(firstVector.x, firstVector.y);
        float generalVectorAngle = zAngle + firstVectorAngle;

        Vector2 baseVec = new Vector2(-Mathf.Sin(zAngle), Mathf.Cos(zAngle));
        Vector2 changedVec = new Vector2(Mathf.Sin(-generalVectorAngle), Mathf.Cos(-generalVectorAngle));

        raycastStartPos = new Vector2(Pos.x - changedVec.x * length, Pos.y - changedVec.y * length);

        rayHit = Physics2D.Raycast(raycastStartPos, baseVec, nVel.y - 0.01f);
        Debug.DrawRay(raycastStartPos, baseVec, Color.red);

        if (rayHit && rayHit.collider.gameObject.name != "Player")
        {
            Debug.DrawRay(rayHit.point, rayHit.normal, Color.green);
            // nVelocity.y is replaced, not added to, and this happens before the coin test, so a
            // coin overhead still clips the rise.
            nVelocity.y = rayHit.point.y - (raycastStartPos.y - 0.01f);

            if (rayHit.collider.gameObject.tag == "coin")
            {
                Instantiate(Resources.Load("coinParticle"), rayHit.collider.gameObject.transform.position, Quaternion.identity);

                playBonusSound();

                Destroy(rayHit.collider.gameObject);

                return false;
            }

            return true;
        }
        else
        {
            if (extraControl == true)
            {
                // Probes downward, not upward, when extraControl is set; every call passes false.
                rayHit = Physics2D.Raycast(raycastStartPos, -baseVec, 0.4f);
                if (rayHit && rayHit.collider.gameObject.name != "Player")
                    return true;
                else
                    return false;
            }
            else
                return false;

        }
    }

    /// <summary>
    /// Starts at Pos shifted along the body's x axis by DiffirenceX and casts down by rayLength; it
    /// only sets targetRot and never changes nVelocity.
    /// </summary>
    public bool stickGround(Vector2 Pos, Vector2 nVel, float DiffirenceX, float rayLength)
    {
        RaycastHit2D rayHit = new RaycastHit2D();
        Vector2 raycastStartPos = new Vector2();

        float zAngle = transform.eulerAngles.z * Mathf.Deg2Rad;

        Vector2 firstVector = new Vector2(DiffirenceX, 0);
        float length = Vector2.Distance(new Vector2(0, 0), firstVector);
        float firstVectorAngle = Mathf.Atan2(firstVector.x, firstVector.y);
        float generalVectorAngle = zAngle + firstVectorAngle;

        Vector2 baseVec = new Vector2(-Mathf.Sin(zAngle), Mathf.Cos(zAngle));
        Vector2 changedVec = new Vector2(Mathf.Sin(-generalVectorAngle), Mathf.Cos(-generalVectorAngle));

        raycastStartPos = new Vector2(Pos.x - changedVec.x * length, Pos.y - changedVec.y * length);

        rayHit = Physics2D.Raycast(raycastStartPos, -baseVec, rayLength);
        Debug.DrawRay(raycastStartPos, -baseVec, Color.red);

        if (rayHit && rayHit.collider.gameObject.name != "Player")
        {
            if (rayHit.collider.gameObject.tag == "coin")
            {
                Instantiate(Resources.Load("coinParticle"), rayHit.collider.gameObject.transform.position, Quaternion.identity);

                playBonusSound();

                Destroy(rayHit.collider.gameObject);

                return false;
            }

            Debug.DrawRay(rayHit.point, rayHit.normal, Color.green);
            // The normal angle minus 90° is the surface tilt: a normal at 120° gives 30°, z = sin
            // 15° ≈ 0.259, which Update applies; a 45° tilt gives z ≈ -0.383, outside ±0.35, so it
            // is not applied.
            targetRot = Quaternion.Euler(0, 0, Mathf.Atan2(rayHit.normal.y, rayHit.normal.x) * Mathf.Rad2Deg - 90).z;

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Casts along the body's x axis from the side point (DiffirenceX, DiffirenceY) and stops the
    /// horizontal motion at the first non-coin hit.
    /// </summary>
    public bool collisionHorizontalControl(Vector2 Pos, Vector2 nVel, float DiffirenceX, float DiffirenceY)
    {
        RaycastHit2D rayHit = new RaycastHit2D();
        Vector2 raycastStartPos = new Vector2();

        // This is the sign of DiffirenceX, 1 for the right side and -1 for the left; zero gives
        // 0/0, which is NaN.
        float pozScaleX = (DiffirenceX / (-Mathf.Abs(DiffirenceX))) * -1;

        // Turning the up vector by -90° or +90° makes baseVec point right or left in body space:
        // at zero tilt, (1, 0) or (-1, 0).
        float zAngle = (transform.eulerAngles.z - 90 * pozScaleX) * Mathf.Deg2Rad;
        Vector2 baseVec = new Vector2(-Mathf.Sin(zAngle), Mathf.Cos(zAngle));

        Vector2 firstVector = new Vector2(DiffirenceX, DiffirenceY);
        float length = Vector2.Distance(new Vector2(0, 0), firstVector);
        float firstVectorAngle = Mathf.Atan2(firstVector.y, firstVector.x);
        float generalVectorAngle = zAngle + firstVectorAngle;

        Vector2 changedVec = new Vector2(Mathf.Sin(-generalVectorAngle), Mathf.Cos(-generalVectorAngle));

        // Works out to the box centre plus (DiffirenceX, DiffirenceY) on either side; checked at
        // zero tilt.
        raycastStartPos = new Vector2(Pos.x - changedVec.x * (-pozScaleX * length), Pos.y - changedVec.y * -pozScaleX * length);

        // The ray reaches only as far as this frame's horizontal travel.
        rayHit = Physics2D.Raycast(raycastStartPos, baseVec, Mathf.Abs(nVel.x));

        Debug.DrawRay(rayHit.point, rayHit.normal, Color.green);
        Debug.DrawRay(raycastStartPos, baseVec, Color.red);

        if (rayHit && rayHit.collider.gameObject.name != "Player")
        {
            if (rayHit.collider.gameObject.rigidbody2D)
            {
                Vector2 hitVelocity = rayHit.collider.gameObject.rigidbody2D.velocity;
                // The part of this frame's travel past the hit point, times 10, is added to the
                // struck body's x velocity: overshooting by 0.02 adds 0.2.
                hitVelocity.x += Mathf.Abs(rayHit.point.x - (raycastStartPos.x + nVel.x)) * pozScaleX * 10;        
                rayHit.collider.gameObject.rigidbody2D.velocity = hitVelocity;
            }
            // Reaching the finish ends the level, but the coin, enemy and clamp checks below still
            // run this frame.
            if (rayHit.collider.gameObject.tag == "FinishArea")
            {
                mainControl.selectMode = "levelComplete";
                Destroy(this.gameObject);
            }

            if (rayHit.collider.gameObject.tag == "coin")
            {
                Instantiate(Resources.Load("coinParticle"), rayHit.collider.gameObject.transform.position, Quaternion.identity);

                playBonusSound();

                Destroy(rayHit.collider.gameObject);

                return false;
            }

            if (rayHit.collider.gameObject.tag == "Enemy")
            {
                soundLibrary.playerCollision.Play();

                killPlayer(true);
            }

            // Moves the start point exactly to the hit: start 2.0, travel 0.25, hit at 2.1 gives a
            // correction of -0.15, leaving 0.1.
            nVelocity.x += rayHit.point.x - (raycastStartPos.x + nVel.x);
            vx = 0;

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Runs only while the object is selected, drawing the idle box in green and the crouch box in
    /// yellow.
    /// </summary>
    public void OnDrawGizmosSelected()
    {
        drawGizmosRect(colliderBoxIdle, Color.green);
        drawGizmosRect(colliderBoxCrouch, Color.yellow);
    }

    /// <summary>
    /// The box offset and all four corners are rotated by the body angle, so the outline follows
    /// the tilt.
    /// </summary>
    public void drawGizmosRect(Rect r, Color clr)
    {
        if (typeof(Transform) != null)
        {
            Vector2 pozScale = rotateVector(new Vector2(r.x, r.y), transform.eulerAngles.z);
            Vector2 refVec = new Vector2(transform.position.x + pozScale.x, transform.position.y + pozScale.y);
            Vector2 size = new Vector2(r.width / 2, r.height / 2);

            Vector2 pos1 = rotateVector(new Vector2(-size.x, -size.y), transform.eulerAngles.z) + refVec;
            Vector2 pos2 = rotateVector(new Vector2(size.x, -size.y), transform.eulerAngles.z) + refVec;
            Vector2 pos3 = rotateVector(new Vector2(size.x, size.y), transform.eulerAngles.z) + refVec;
            Vector2 pos4 = rotateVector(new Vector2(-size.x, size.y), transform.eulerAngles.z) + refVec;

            Gizmos.color = clr;
            Gizmos.DrawLine(pos1, pos2);
            Gizmos.DrawLine(pos2, pos3);
            Gizmos.DrawLine(pos3, pos4);
            Gizmos.DrawLine(pos4, pos1);
        }
    }

    /// <summary>
    /// Rotates counterclockwise by rAngle degrees through polar form: (1, 0) by 90 gives about (0,
    /// 1); the zero vector stays zero because its length is 0.
    /// </summary>
    public Vector2 rotateVector(Vector2 Vec, float rAngle)
    {
        float zAngle = rAngle * Mathf.Deg2Rad;
        float firstVectorAngle = Mathf.Atan2(Vec.y, Vec.x);
        float generalVectorAngle = zAngle + firstVectorAngle;

        Vector2 changedVec = new Vector2(Mathf.Cos(generalVectorAngle), Mathf.Sin(generalVectorAngle));

        float length = Vector2.Distance(new Vector2(0, 0), Vec);
        Vec = new Vector2(length * changedVec.x, length * changedVec.y);

        return Vec;
    }
}
