/*
 * An empty component by which spawned enemy cars are found by type.
 */
using UnityEngine;

public class EnemyCar : MonoBehaviour
{
}
