/*
 * Spawns each enemy car prefab from a shared settings entry once at startup, then removes that
 * entry and destroys the spawner itself.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        EnemyObjects enemyObjects = GameSettings.Get(Strings.EnemyObjectsName) as EnemyObjects;
        if (enemyObjects != null)
        {
            for (int i = 0; i < enemyObjects.carsObjects.Length; i++)
            {
                GameObject go = Instantiate(enemyObjects.carsObjects[i]);
                go.AddComponent<EnemyCar>();

                if (go.GetComponent<EVP.VehicleStandardInput>())   // Remove the player input controller
                    Destroy(go.GetComponent<EVP.VehicleStandardInput>());

                // Car i goes to child i, so this object needs at least as many children as there
                // are cars.
                go.transform.position = transform.GetChild(i).position;
            }

            GameSettings.Remove(Strings.EnemyObjectsName);
        }
        else Debug.LogError(Strings.EnemyObjectsNameNotFound);

        Destroy(gameObject);
    }
}
