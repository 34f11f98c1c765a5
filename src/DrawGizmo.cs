using UnityEngine;

public class DrawGizmo : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Editor-only marker: a red sphere of radius 2 at this object's position.
    /// </summary>
    void OnDrawGizmos()
    {

        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 2);

    }
}
