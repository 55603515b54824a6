/*
 * Reports each collider entering (true) or leaving (false) this trigger, tagged with RoadType,
 * through the callback RoadController assigns.
 */
using System;
using UnityEngine;

public class RoadCheck : MonoBehaviour
{
    public Action<RoadType, bool, GameObject> OnRoadCheckStateAction = null;

    public RoadType RoadType;

    public void OnTriggerEnter(Collider other)
    {
        OnRoadCheckStateAction(RoadType, true, other.gameObject);
    }

    public void OnTriggerExit(Collider other)
    {
        OnRoadCheckStateAction(RoadType, false, other.gameObject);
    }
}
