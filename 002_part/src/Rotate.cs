/*
 * Spins its object about its local z axis by Speed degrees every physics step.
 */
using UnityEngine;
/// <summary>
/// Вращение.
/// </summary>
public class Rotate : MonoBehaviour
{
    private Transform _t;
    public float Speed = 2;

    void Start()
    {
        _t = transform;
    }
    void FixedUpdate()
    {
        _t.Rotate(0, 0, Speed);
    }
}
