// Stand-in for the Realistic Car Controller asset's vehicle (RCCCarControllerV2), outside code that no
// registry serves: no driving physics, only the two steering options that the scripts switch.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;
}
