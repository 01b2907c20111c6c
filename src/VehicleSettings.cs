/*
 * Applies a control-scheme choice made in the UI: it plays a button sound, stores tilt or buttons
 * through Constants, has the vehicle camera reposition its buttons, then hides this settings
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSettings : MonoBehaviour
{
    SoundController soundController;
    VehicleCamera vehicleCamera;
    
    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
    }
    public void ControlSelection(string val)
    {
        if(soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Any value other than "tilt" selects buttons.
        if(val == "tilt")
        {
            Constants.SetVehicleControl("tilt");
        }
        else
        {
            Constants.SetVehicleControl("buttons");
        }
        // The camera is looked up again here, so it is found even if the lookup in Start found
        // none.
        vehicleCamera = FindObjectOfType<VehicleCamera>();
        if(vehicleCamera != null)
        {
            vehicleCamera.SetButtonsPosition();
        }
        gameObject.SetActive(false);
    }

}
