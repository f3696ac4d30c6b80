using UnityEngine;

public class KepceDizController : MonoBehaviour
{
    public float yDistance = 1;

    int[] levelLimits;

    int[] triggerCounts;

    public GameObject normalTrigger;
    KepceDizTrigger[] triggers;


    // Start is called before the first frame update
    void Start()
    {
        // Each entry is how many objects one level must hold: level 0 needs 2, level 1 needs 1.
        levelLimits = new int[2] { 2, 1 };

        triggerCounts = new int[levelLimits.Length];
        triggers = new KepceDizTrigger[levelLimits.Length];

        for (int i = 0; i < levelLimits.Length; i++)
        {
            GameObject go = Instantiate(normalTrigger);
            // Level i sits yDistance * i above this object, and its x scale grows by limit - 1, so
            // the 2-object level is one unit wider.
            go.transform.position = transform.position + Vector3.up * yDistance * i;
            go.transform.localScale += Vector3.right * (levelLimits[i] - 1);
            triggers[i] = go.GetComponent<KepceDizTrigger>();
            triggers[i].overlapLimit = levelLimits[i];
        }
    }

    // Update is called once per frame
    void Update()
    {
        bool allTriggered = true;
        foreach (KepceDizTrigger trigger in triggers)
        {
            allTriggered &= trigger.reached;
        }
        if (allTriggered)
        {
            // An object counted in two adjacent levels is taken off the upper level's count, so
            // one object cannot fill both.
            for (int i = 0; i < levelLimits.Length - 1; i++)
            {
                foreach (GameObject go in triggers[i].overlappingObjects)
                {
                    if (triggers[i + 1].overlappingObjects.Contains(go))
                    {
                        triggers[i + 1].OverlapOneLess(go);
                        allTriggered &= triggers[i + 1].reached;
                    }
                }
            }
            if (allTriggered)
            {
                Debug.LogError("YOU BEAT THE GAME. THIS IS WHERE YOU FINISH-YOU GET THE CUP CONGRATZ");
            }
        }
    }
}
