using UnityEngine;

public class MapCamMove : MonoBehaviour
{
    public Transform player;

    // Use this for initialization
    void Start()
    {

    }

    void LateUpdate()
    {
    }
}
