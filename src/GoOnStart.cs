/*
 * Destroys itself when scene index 0 loads; after any other load it copies the position and
 * rotation of the scene object found by name.
 */
using UnityEngine;

public class GoOnStart : MonoBehaviour
{

    public string name;
    void OnLevelWasLoaded(int level)
    {
        if (level == 0)
        {
            Destroy(this.gameObject);
            return;
        }
        if (GameObject.Find(name))
        {
            this.transform.position = GameObject.Find(name).transform.position;
            this.transform.rotation = GameObject.Find(name).transform.rotation;
        }
    }

    void Update()
    {

    }
}
