/*
 * Orbits this object around the Player-tagged object about the world up axis at Speed degrees per
 * second, finding it by tag if unassigned.
 */
using UnityEngine;

public class CameraRotateAround : MonoBehaviour
{
    public GameObject Taxi;
    public int Speed;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!Taxi)
        {
            Taxi = GameObject.FindGameObjectWithTag("Player");
        }

        transform.RotateAround(Taxi.transform.position, Vector3.up, Time.deltaTime * Speed);


    }
}
