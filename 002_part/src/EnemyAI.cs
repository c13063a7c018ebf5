/*
 * Drives a computer racer along the scene's numbered waypoint objects in fixed steps, after a
 * three-second start delay. Start collects the waypoints and picks a random colour style and
 * acceleration offset. Each step, Move speeds up toward waypoints facing a right angle, slows
 * elsewhere, and steers toward the current waypoint. Falling below -20 calls Destroy, and 2.25
 * seconds later Respawn returns the racer to its last checkpoint with the waypoint index saved by
 * AddCheckpoint. Checkpoint triggers send AddCheckpoint and WinLolka.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{

    public int CurrentCheckPoint = 0;
    public float MaxSpeedupCoef = 2f;
    public Transform[] Waypoints;
    public int _curWaypoint = 0;
    private int _oldWaypoint;
    private float _speedup = 0, _respawnTimer = 2.25f;
    private Transform _t, _model;
    private bool _destroyed = false;
    private TestControl _control;
    public GameObject Explosion, RespawnEffect;
    public Texture[] Texs;
    public Color[] Colors;
    public ParticleSystem[] Particles;
    private int _selectedStyle;
    private float _randomCoef;
    private float _timerToGo;


    private void Start()
    {
        _control = GameObject.Find("Player").GetComponent<TestControl>();
        _t = transform;
        _model = _t.FindChild("Model");
        // Any inspector value is replaced here. The loop stops at the first missing name, so
        // waypoints must be numbered without gaps from Waypoint0, and at most 100 are taken.
        Waypoints = new Transform[100];
        for (int i = 0; i < Waypoints.Length; i++)
            if (GameObject.Find("Waypoint" + i) != null)
                Waypoints[i] = GameObject.Find("Waypoint" + i).transform;
            else
                break;

        // The index is drawn from Colors, so Texs needs at least as many entries as Colors.
        _selectedStyle = Random.Range(0, Colors.Length);
        _model.GetComponent<Renderer>().material.mainTexture = Texs[_selectedStyle];
        for (int i = 0; i < Particles.Length; i++)
        {
            Particles[i].startColor = Colors[_selectedStyle];
            Particles[i].GetComponent<Light>().color = Colors[_selectedStyle];
            Particles[i].startSpeed = 0.5f;
        }

        // Changes the acceleration divisor per enemy, so racers gain speed at different rates.
        _randomCoef = Random.Range(-0.2f, 0.3f);
    }

    private void FixedUpdate()
    {
        if (_timerToGo >= 3)
        {
            // Movement stops at the first null slot, which is past the last waypoint found.
            if (!_destroyed && _curWaypoint < Waypoints.Length && Waypoints[_curWaypoint] != null)
            {
                Move();
            }
            else if (_destroyed)
            {
                _respawnTimer -= Time.deltaTime;
                if (_respawnTimer <= 0)
                    Respawn();
            }
            if (_t.position.y < -20)
                Destroy();
        }
        _timerToGo += Time.deltaTime;

        // The timer rises by deltaTime each step, so this band catches about the first 0.1 seconds
        // after the delay ends.
        if (_timerToGo >= 3 && _timerToGo < 3.1f)
        {
            for (int i = 0; i < Particles.Length; i++)
                Particles[i].startSpeed = -15;
        }
    }

    private void Move()
    {
        // The acceleration divisor grows with _randomCoef and shrinks on later levels. At level 0
        // with offset 0 and a 0.02 step, speed rises by about 0.0076 per step and reaches 2 in
        // about 5.25 seconds.
        if (Near(Waypoints[_curWaypoint].eulerAngles.y, 0, 0.1f) || Near(Waypoints[_curWaypoint].eulerAngles.y, 90, 0.1f)|| Near(Waypoints[_curWaypoint].eulerAngles.y, 180, 0.1f)|| Near(Waypoints[_curWaypoint].eulerAngles.y, 270, 0.1f))
            _speedup = Mathf.Clamp(_speedup + Time.deltaTime / 1.25f / (2.1f - Application.loadedLevel/40f + _randomCoef), 0, MaxSpeedupCoef);
        else
            _speedup = Mathf.Clamp(_speedup - Time.deltaTime, 1, MaxSpeedupCoef);
        // Moves _speedup units per fixed step, without scaling by time.
        _t.position += _t.forward * _speedup;
        // Eases the height toward 3 units above the waypoint instead of snapping to it.
        _t.position = new Vector3(_t.position.x, Mathf.Lerp(_t.position.y, Waypoints[_curWaypoint].position.y + 3, Time.deltaTime * 3), _t.position.z);
        // Turns toward the waypoint's rotation at up to 150 degrees per second.
        _t.rotation = Quaternion.RotateTowards(_t.rotation, Waypoints[_curWaypoint].rotation, Time.deltaTime * 150);
    }

    private void Destroy()
    {
        // The flag stops repeat calls while the racer is parked at y -1000, which is below the -20
        // check.
        if (!_destroyed)
        {
            _destroyed = true;
            _model.GetComponent<Renderer>().enabled = false;
            Instantiate(Explosion, _t.position, Quaternion.identity);
            _t.position = new Vector3(0, -1000, 0);
            _speedup = 0;
            for (int i = 0; i < Particles.Length; i++)
                Particles[i].enableEmission = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
       
    }

    private void OnCollisionEnter(Collision other)
    {
       
    }

    private void AddCheckpoint()
    {
        CurrentCheckPoint++;
        // Remembers the waypoint index at this checkpoint so Respawn resumes from the matching
        // point.
        _oldWaypoint = _curWaypoint;
    }

    private void AddWaypoint()
    {
        _curWaypoint++;
    }

    private void Respawn()
    {
        _destroyed = false;
        // Needs an active object named "Checkpoint" plus the count, so a racer with count 0 needs
        // Checkpoint0.
        _t.position = GameObject.Find("Checkpoint" + CurrentCheckPoint).transform.position + new Vector3(0, 3, 0);
        _speedup = 0;
        _model.GetComponent<Renderer>().enabled = true;
        Instantiate(RespawnEffect, _t.position, Quaternion.identity);
        _curWaypoint = _oldWaypoint;
        _respawnTimer = 2.25f;
        for (int i = 0; i < Particles.Length; i++)
            Particles[i].enableEmission = true;
    }

    private void WinLolka()
    {
        // Hides the racer and turns off its collider but leaves _destroyed false, so FixedUpdate
        // keeps calling Move.
        _model.GetComponent<Renderer>().enabled = false;
        GetComponent<Collider>().enabled = false;
        Instantiate(RespawnEffect, _t.position, Quaternion.identity);
        for (int i = 0; i < Particles.Length; i++)
            Particles[i].enableEmission = false;
    }

    private bool Near(float n1, float n2, float difference)
    {
        // Compares absolute values: Near(89.95, 90, 0.1) is true, and so is Near(-90, 90, 0.1).
        return Mathf.Abs(Mathf.Abs(n1) - Mathf.Abs(n2)) < difference;
    }
}
