using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component has no behaviour of its own.
/// </summary>
public class HeavyMachineController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
