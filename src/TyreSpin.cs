/*
 * Spins a wheel each LateUpdate about the (x, y, z) axis at three times the train's speed in
 * degrees per second; at 10 m/s with x = 1 that is 30 degrees per second.
 */
using UnityEngine;

public class TyreSpin : MonoBehaviour
{

    public Rigidbody Train;
    public float x, y, z;
    public float speed = 50;

    [HideInInspector]
    public float angle = 90;
    void Start()
    {
        Vector3 angles = new Vector3(0, 0, 0);
        transform.Rotate(angles);


    }

    void LateUpdate()
    {
        speed = Train.velocity.magnitude*3f;
        Vector3 angles = new Vector3(x, y, z);

        transform.Rotate(angles * speed * Time.deltaTime);
    }
}
