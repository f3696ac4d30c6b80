/*
 * Holds the enemy car objects stored in GameSettings for the spawner.
 */
using UnityEngine;

public class EnemyObjects
{
    public GameObject[] carsObjects;
}
