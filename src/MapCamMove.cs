using UnityEngine;

public class MapCamMove : MonoBehaviour
{
    public Transform player;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Keeps this object above the Player-tagged object in LateUpdate, after movement, copying x
    /// and z but keeping its own height.
    /// </summary>
    void LateUpdate()
    {
        if (!player)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }

        transform.position = new Vector3(player.position.x, transform.position.y, player.position.z);
    }
}
