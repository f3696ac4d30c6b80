// Stand-in for the vehicle-physics asset's player input component, which the enemy spawner removes.
namespace EVP
{
    public class VehicleStandardInput : UnityEngine.MonoBehaviour
    {
    }
}
