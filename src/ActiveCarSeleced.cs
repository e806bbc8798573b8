/*
 * On start, reads the saved "Car" index from PlayerPrefs and applies settings for that vehicle.
 * Indices 0 and 1 swap textures on two referenced materials, 3 moves the follow camera, and any
 * other value changes nothing.
 */
using UnityEngine;
using EVP;

public class ActiveCarSeleced : MonoBehaviour
{
    public Material baseMaterila;
    public Material upperMaterial;
    public Texture yellowTexture, lowerYellowTexture;
    public Texture upperWhiteTexture, lowerWhiteTexture;

    void Start()
    {
        activeVehicle(PlayerPrefs.GetInt("Car"));
    }

    void Update()
    {

    }

    /// <summary>
    /// The materials are referenced assets, so setting mainTexture changes every renderer that
    /// shares them.
    /// </summary>
    void activeVehicle(int carNo)
    {
        switch (carNo)
        {
            case 0:
                upperMaterial.mainTexture = upperWhiteTexture;
                baseMaterila.mainTexture = lowerWhiteTexture;
                break;		
            case 1:
                upperMaterial.mainTexture = yellowTexture;
                baseMaterila.mainTexture = lowerYellowTexture;
                break;
            case 2:
                break;
            case 3:
                // Vehicle 3 gets a wider view: follow distance 13 and height 7 on the main
                // camera's VehicleCameraController.
                Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = 13;
                Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height = 7;
                break;
				case 4:			
                break;
				case 5:			
                break;
            default:
                break;
        }
    }
}
