/*
 * Recolors the truck body material from color buttons. A button stores the color name in
 * TruckColor and in the static VehicleColor, which keeps its value across scene loads. While
 * TruckSetting is active, Update writes the matching color into Truck_Body every frame.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour
{


    public Material Truck_Body;
    public GameObject TruckSetting;
    string TruckColor;
    public static string VehicleColor;


    void Start()
    {

    }

    void Update()
    {

        if (TruckSetting.gameObject.activeSelf)
        {
            // Before any button is pressed TruckColor is null, no case matches, and the material
            // keeps its color.
            switch (TruckColor)
            {
                case "Red":

                    Truck_Body.color = Color.red;
                    break;



                case "Green":
                    Truck_Body.color = Color.green;
                    break;



                case "Blue":
                    Truck_Body.color = Color.blue;
                    break;

                case "Yellow":
                    Truck_Body.color = Color.yellow;
                    break;








            }
        }
    }

    public void RedTruckActive()
    {
        TruckColor = "Red";
        VehicleColor = "Red";

    }

    public void GreenTruckActive()
    {
        TruckColor = "Green";
        VehicleColor = "Green";

    }

    public void BlueTruckActive()
    {
        TruckColor = "Blue";
        VehicleColor = "Blue";
    }

    public void YellowTruckActive()
    {
        TruckColor = "Yellow";
        VehicleColor = "Yellow";
    }
}
