/*
 * Applies the sky and sun brightness chosen by MenuMaster.EnvironmentNo, setting them again every
 * frame so a change takes effect at once.
 */
using UnityEngine;

public class EnvironmentHander : MonoBehaviour
{
    public Material CleanSky;
    public Material StaryNight;
    public Material Dusk;
    public Light Sunlight;
    public Material TruckBody;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        // Value 1 gets exposure 1.44 and light 1.2; 2 and 3 share the darker 0.44 and 0.4; any
        // other value leaves the current settings.
        if (MenuMaster.EnvironmentNo == 1)
        {
            RenderSettings.skybox = CleanSky;
            RenderSettings.skybox.SetFloat("_Exposure", 1.44f);
            Sunlight.intensity = 1.2f;
        }
        else if (MenuMaster.EnvironmentNo == 2)
        {
            RenderSettings.skybox = StaryNight;
            RenderSettings.skybox.SetFloat("_Exposure", 0.44f);
            Sunlight.intensity = 0.4f;
        }
        else
        {
            if (MenuMaster.EnvironmentNo == 3)
            {
                RenderSettings.skybox = Dusk;
                RenderSettings.skybox.SetFloat("_Exposure", 0.44f);
                Sunlight.intensity = 0.4f;
            }
        }
    }
}
