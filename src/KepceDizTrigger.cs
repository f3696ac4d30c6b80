/*
 * Counts objects on playerLayer inside this trigger and sets reached once the count meets
 * overlapLimit; KepceDizController assigns that limit and can lower the count through
 * OverlapOneLess.
 */
using System.Collections.Generic;
using UnityEngine;

public class KepceDizTrigger : MonoBehaviour
{
    public int playerLayer = 9;

    public int overlapCount;

    [HideInInspector]
    public int overlapLimit;

    [HideInInspector]
    public bool reached;

    public List<GameObject> overlappingObjects = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == playerLayer)
        {
            overlapCount++;
            // With a limit of 2, the first entry leaves reached false and the second sets it true.
            reached = overlapCount >= overlapLimit;
            overlappingObjects.Add(other.gameObject);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Only objects recorded on entry are uncounted, so an exit for an unlisted object leaves
        // the count unchanged.
        if (other.gameObject.layer == playerLayer
            && overlappingObjects.Contains(other.gameObject))
        {
            overlappingObjects.Remove(other.gameObject);
            overlapCount--;
            reached = overlapCount >= overlapLimit;
        }
    }

    public void OverlapOneLess(GameObject go)
    {
        overlappingObjects.Remove(go);
        overlapCount--;
        reached = overlapCount >= overlapLimit;
    }
}
