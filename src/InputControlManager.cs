/*
 * Switches the car controller between three steering modes from UI buttons; Start finds the
 * controller and begins with both tilt and wheel off.
 */
using UnityEngine;

public class InputControlManager : MonoBehaviour
{
    public RCCCarControllerV2 CarController;
    // Use this for initialization
    void Start()
    {

        CarController = FindObjectOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2;


        CarController.useAccelerometerForSteer = false;
        CarController.steeringWheelControl = false;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MobileInput()
    {
        CarController.useAccelerometerForSteer = false;
        CarController.steeringWheelControl = false;
    }


    /// <summary>
    /// Wheel mode turns tilt off so that only the wheel steers.
    /// </summary>
    public void Steering()
    {
        CarController.useAccelerometerForSteer = false;
        CarController.steeringWheelControl = true;
    }


    /// <summary>
    /// Only turns tilt on; the wheel flag keeps whatever value it had.
    /// </summary>
    public void TitltControl()
    {
        CarController.useAccelerometerForSteer = true;
    }
}
