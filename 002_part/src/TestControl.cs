/*
 * Controls the player ship. FixedUpdate replays the engine sound at a speed-dependent interval,
 * runs movement and the jump impulse once three seconds have passed, and steers the child camera.
 * Update handles the menu and restart keys, music, falling out of the level, respawning, fuel
 * refill and the jump key. Speedometer and GUIControl read Speed and JumpFuel, _destroyed and
 * _gameEnded stop control, and objects named Checkpoint plus a number mark where the ship
 * respawns.
 */
using UnityEngine;

/// <summary>
/// Контроллер корабля.
/// </summary>
public class TestControl : MonoBehaviour
{
    public ParticleSystem[] Particles;

    public int MaximumSpeed = 60;
    public float SpeedupCoef = 1f;
    public float MaximumRotationCoef = 3f;
    private int _reverseMove = 1;
    private float _break = 1f;
    private Vector3 _additionalForces = Vector3.zero;
    private float _verticalPos = 3f;
    public AudioClip[] Music;
    private AudioSource _musicPlayer;

    private Rigidbody _r;
    private Transform _t;
    private Transform _model;
    public float Speed;
    private Vector3 _oldPos;
    private Vector3 _moveDir;
    private Vector3 _rotateDir;
    private Vector3 _rotateDir2;

    private Transform _cameraTransform;
    public Vector3 CameraDefaultPosition;
    private float _cameraRotateY;

    /// <summary>
    /// Before any AddCheckpoint call the ship respawns at Checkpoint0, then at Checkpoint1 and so
    /// on.
    /// </summary>
    public int CurrentCheckPoint;
    private RaycastHit _hit;
    private bool _grounded;

    private Quaternion _deg;
    private Quaternion _rot;

    /// <summary>
    /// Refills by one unit per second up to 8 while the ship is intact; a jump needs the full 8 and
    /// empties it.
    /// </summary>
    public float JumpFuel;
    private bool _jumped;
    /// <summary>
    /// Vertical velocity written on each Move step: it rests at -15, a jump sets it to 30, and it
    /// drops by 1 per step, so it points upward for 30 steps and is back at rest after 45.
    /// </summary>
    private float jumpForce = -15;

    private float _respawnTimer;

    /// <summary>
    /// Seconds since start. Movement, music and the jump key wait until it reaches 3, the same time
    /// the GUIStartText countdown takes to reach its go word.
    /// </summary>
    private float _timerToGo;
    private float _audioTimer;

    private bool _destroyed;

    private Vector3 _startRotation;

    public GameObject Explosion;
    public GameObject RespawnEffect;
    public GameObject CollisionEffect;

    private bool _gameEnded;

    void Start()
    {
        _t = transform;
        _model = _t.FindChild("Model");
        Transform temp = GameObject.Find("Camera").transform;
        // Any object named Camera that is not this ship's child is destroyed, leaving the child
        // camera that follows the ship.
        if (temp.parent != _t)
            Destroy(temp.gameObject);
        _cameraTransform = _t.FindChild("Camera");
        // Used as the respawn rotation until a checkpoint replaces it.
        _startRotation = _t.eulerAngles;
        _musicPlayer = _cameraTransform.GetComponent<AudioSource>();
    }


    void FixedUpdate()
    {
        if (!_destroyed && !_gameEnded)
        {
            _audioTimer += Time.deltaTime;
            // The retrigger interval is Speed / 600 clamped to 0.1 to 0.3 s: Speed 120 gives 0.2
            // s, and Speed 0 or below gives 0.1 s.
            if (_audioTimer > Mathf.Clamp(Speed / 600, 0.1f, 0.3f))
            {
                GetComponent<AudioSource>().Play();
                _audioTimer = 0;
            }
            if (_timerToGo >= 3)
            {
                Move();
                JumpPhysics();
            }
            CameraController();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            Application.LoadLevel("Menu");
        }
        if (Input.GetKeyDown(KeyCode.Escape))  
        {
            Application.LoadLevel("Menu");
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        if (_timerToGo >= 3)
        {
            if (_musicPlayer.volume < 0.15f)
            {
                _musicPlayer.volume += Time.deltaTime / 5;
            }
            if (!_musicPlayer.isPlaying)
            {
                _musicPlayer.clip = Music[Random.Range(0, Music.Length)];
                _musicPlayer.Play();
            }
            // Falling below y = -20 counts as a crash.
            if (_t.position.y < -20f)
                SimulateDestroy();
            if (_destroyed)
            {
                _respawnTimer += Time.deltaTime;
                // The ship respawns 1.5 s after a crash, and fuel does not refill while it is
                // destroyed.
                if (_respawnTimer >= 1.5f)
                {
                    Spawn();
                }
            }
            else
                JumpFuel = Mathf.Clamp(JumpFuel + Time.deltaTime, 0, 8);
            // The jump key is read here, every frame, so no press falls between physics steps.
            if (!_destroyed && !_gameEnded)
                Jump();
        }
        _timerToGo += Time.deltaTime;
    }

    void AddCheckpoint()
    {
        CurrentCheckPoint++;
        // Also takes the respawn rotation from the new checkpoint object, which must exist under
        // that name.
        _startRotation = GameObject.Find("Checkpoint" + CurrentCheckPoint).transform.eulerAngles;
    }

    void JumpPhysics()
    {
        // Turns the flag that Jump sets in Update into upward velocity on the next physics step.
        if (_jumped)
        {
            jumpForce = 30;
            for (int i = 0; i < Particles.Length; i++)
            { Particles[i].gravityModifier = 3; }
            _jumped = false;
        }
    }

    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.F) && JumpFuel >= 8f)
        {
            _jumped = true;
            JumpFuel = 0;
            Speed += 30;
        }
    }

    void Move()
    {
        // Forward input adds its axis value per step, backward input adds twice its value, and no
        // input moves Speed 1 toward zero.
        if (Input.GetAxis("Vertical") != 0)
        {

            if (Input.GetAxis("Vertical") > 0)
            {
                Speed += Input.GetAxis("Vertical");
            }
            else
            {
                Speed += Input.GetAxis("Vertical") * 2;
            }
        }
        else if (Speed > 0)
        {
            Speed--;
        }
        else if (Speed < 0)
        {
            Speed++;
        }
        else Speed = 0;

        if (jumpForce > -15)
            jumpForce--;
        else jumpForce = -15;

        // Space brakes by 5 per step toward zero whatever the vertical axis reads; all three
        // branches do the same.
        if (Input.GetKey(KeyCode.Space))
        {
            if (Input.GetAxis("Vertical") > 0)
            {
                if (Speed > 0)
                    Speed -= 5;
                else if (Speed < 0)
                    Speed += 5;
                else Speed = 0;
            }
            else if (Input.GetAxis("Vertical") < 0)
            {
                if (Speed > 0)
                    Speed -= 5;
                else if (Speed < 0)
                    Speed += 5;
                else Speed = 0;
            }
            else
            {
                if (Speed > 0)
                    Speed -= 5;
                else if (Speed < 0)
                    Speed += 5;
                else Speed = 0;
            }
        }
        transform.GetComponent<Rigidbody>().velocity = transform.forward * Speed;
        // The vertical part of forward * Speed is replaced by jumpForce, so height comes only from
        // the jump curve.
        transform.GetComponent<Rigidbody>().velocity = new Vector3(transform.GetComponent<Rigidbody>().velocity.x, jumpForce, transform.GetComponent<Rigidbody>().velocity.z);
        // Holding both turn buttons or neither gives no turn.
        if (Input.GetButton("Right") && Input.GetButton("Left"))
        {
            _rotateDir = Vector3.zero;
        }
        else if (Input.GetButton("Right"))
        {
            _rotateDir = _t.position + _t.right;
        }
        else if (Input.GetButton("Left"))
        {
            _rotateDir = _t.position - _t.right;
        }
        else
        {
            _rotateDir = Vector3.zero;
        }
        // The target direction is the ship's right or left vector, and the ship turns toward it by
        // a Lerp fraction of deltaTime * 1.35 per step, so it keeps turning while the key is held.
        _rot = Quaternion.LookRotation((_rotateDir - _t.position) * _reverseMove);
        if (_rotateDir != Vector3.zero)
        {
            _t.rotation = Quaternion.Lerp(_t.rotation, _rot, Time.deltaTime*1.35f);
        }
    }

    void OnTriggerEnter(Collider _other)
    {
        // Any trigger without one of these four tags destroys the ship.
        if (_other.tag != "Checkpoint" && _other.tag != "Waypoint" && _other.tag != "Collider" && _other.tag != "Enemy")
            SimulateDestroy();
    }
    void OnCollisionEnter(Collision col)
    {
        // Hitting a Collider or an Enemy stops the ship outright.
        if (col.transform.tag == "Collider" || col.transform.tag == "Enemy")
        {
            Speed = 0;
            Instantiate(CollisionEffect, transform.position, Quaternion.identity);
        }
    }

    void SimulateDestroy()
    {
        // The guard keeps a crash from repeating until Spawn clears _destroyed; Update then counts
        // the respawn delay.
        if (!_destroyed)
        {
            Instantiate(Explosion, _t.position, Quaternion.identity);
            _model.GetComponent<Renderer>().enabled = false;
            GetComponent<AudioSource>().Stop();
            _destroyed = true;
            for (int i = 0; i < Particles.Length; i++)
            {
                Particles[i].enableEmission = false;
            }
        }
    }
    void Spawn()
    {
        // Places the ship at rest on the current checkpoint, with the rotation stored for it.
        _t.position = GameObject.Find("Checkpoint" + CurrentCheckPoint).transform.position;
        _t.eulerAngles = _startRotation;
        Speed = 0f;
        _model.GetComponent<Renderer>().enabled = true;
        Instantiate(RespawnEffect, _t.position, Quaternion.identity);
        _respawnTimer = 0f;
        _destroyed = false;
        for (int i = 0; i < Particles.Length; i++)
        {
            Particles[i].enableEmission = true;
        }
    }

    void CameraController()
    {
        if (Input.GetButton("Left"))
        {
            // Left wins here when both buttons are held, while Move cancels the turn; ±15 becomes
            // a sideways camera offset of ±0.75.
            _cameraRotateY = -15;
        }
        else if (Input.GetButton("Right"))
        {
            _cameraRotateY = 15;
        }
        else
        {
            _cameraRotateY = 0;
        }
        if (_cameraRotateY != 0)
        {
            _cameraRotateY /= 20f;
        }
        _cameraTransform.localPosition = Vector3.Lerp(_cameraTransform.localPosition, CameraDefaultPosition + new Vector3(_cameraRotateY * _reverseMove, 0, 0), Time.deltaTime * 2);
        // Above Speed 125 the camera also aims at a point 2 units above the ship and 3 units
        // toward the turning side.
        if (Speed > 125f)
            _cameraTransform.rotation = Quaternion.Lerp(_cameraTransform.rotation, Quaternion.LookRotation(_t.position + new Vector3(_cameraRotateY * 4f, 2f, 0) - _cameraTransform.position), Time.deltaTime * 2);

        if (_cameraTransform.localPosition != CameraDefaultPosition + new Vector3(_cameraRotateY * _reverseMove, 0, 0))
        {
            // Moves the camera the rest of the way to its offset, which the Lerp above only nears,
            // by deltaTime units per step.
            _cameraTransform.localPosition = Vector3.MoveTowards(_cameraTransform.localPosition, CameraDefaultPosition + new Vector3(_cameraRotateY * _reverseMove, 0, 0), Time.deltaTime);
        }

        // Still above 125, its local rotation is then turned back toward the ship's facing at 50
        // degrees per second.
        if (Speed > 125f && _cameraTransform.localRotation != Quaternion.identity)
        {
            _cameraTransform.localRotation = Quaternion.RotateTowards(_cameraTransform.localRotation, Quaternion.identity, Time.deltaTime * 50);
        }
    }
    void EndGame()
    {
        // Ends play: FixedUpdate work and Jump stop, but the menu, restart and music handling in
        // Update keep running.
        _gameEnded = true;
        _model.GetComponent<Renderer>().enabled = false;
        GetComponent<Collider>().enabled = false;
        Instantiate(RespawnEffect, _t.position, Quaternion.identity);
        Speed = 0f;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<AudioSource>().Stop();
        for (int i = 0; i < Particles.Length; i++)
        {
            Particles[i].enableEmission = false;
        }
    }
}
