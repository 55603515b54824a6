/*
 * Runs a two-road traffic light and holds cars that arrive on the red road. Awake hands its
 * handler to every child RoadCheck; a car entering on red is queued and road-paused, and one
 * entering on green is released. A coroutine swaps the lights each cycle and, after a short delay,
 * releases every car queued on the road that just turned green.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RoadController : MonoBehaviour
{
    public RoadType CanMoveRoadEnum;

    public Dictionary<RoadType,Queue<CarController>> RoadCarDict = new Dictionary<RoadType, Queue<CarController>>();
    public Dictionary<RoadType, RedGreedLigEnum> RoadRedGreedLigDict = new Dictionary<RoadType, RedGreedLigEnum>();

    /// <summary>
    /// Cars now inside a check volume; a second enter for the same object before it exits is
    /// ignored, so a car is queued at most once per entry.
    /// </summary>
    private List<GameObject> Trigger = new List<GameObject>();

    public void Awake()
    {
        var roadArray = GetComponentsInChildren<RoadCheck>();
        roadArray.ToList().ForEach(m => { m.OnRoadCheckStateAction = OnRoadCheckStateAction; });

        RoadRedGreedLigDict.Add(RoadType.H, RedGreedLigEnum.Greed);
        RoadRedGreedLigDict.Add(RoadType.V, RedGreedLigEnum.Red);
        CanMoveRoadEnum = RoadType.H;
        RoadCarDict.Add(RoadType.H,new Queue<CarController>());
        RoadCarDict.Add(RoadType.V,new Queue<CarController>());
    }

    private void OnRoadCheckStateAction(RoadType roadType, bool flag, GameObject obj)
    {
        if (!obj.gameObject.name.StartsWith("Car"))
            return;
        if (flag)
        {
            if (Trigger.Contains(obj))
                return;

            CarController car = obj.GetComponent<CarController>();
            if (car == null)
                return;
            
            // The indexer throws for a road type other than H and V, the only keys Awake adds.
            if (RoadRedGreedLigDict[roadType] == RedGreedLigEnum.Greed)
            {
                car.CheckRoadPause = false;
            }
            else
            {
                RoadCarDict[roadType].Enqueue(car);
                car.CheckRoadPause = true;
            }

            Trigger.Add(obj);
        }
        else
        {
            if (Trigger.Contains(obj))
                Trigger.Remove(obj);
        }
    }

    public void Start()
    {
        StartCoroutine(RedGreedLig());
    }

    IEnumerator RedGreedLig()
    {
        RoadRedGreedLigDict[RoadType.H] = RedGreedLigEnum.Greed;
        RoadRedGreedLigDict[RoadType.V] = RedGreedLigEnum.Red;
        while (true)
        {
            // One cycle takes 23 seconds: 20 with the current lights, then a swap, then 3 more
            // before queued cars on the new green road move; cars entering that road during the
            // gap pass straight through.
            yield return new WaitForSeconds(20);
            if (RoadRedGreedLigDict[RoadType.H] == RedGreedLigEnum.Greed)
            {
                RoadRedGreedLigDict[RoadType.H] = RedGreedLigEnum.Red;
                RoadRedGreedLigDict[RoadType.V] = RedGreedLigEnum.Greed;
                
                CanMoveRoadEnum = RoadType.V;
            }
            else
            {
                RoadRedGreedLigDict[RoadType.H] = RedGreedLigEnum.Greed;
                RoadRedGreedLigDict[RoadType.V] = RedGreedLigEnum.Red;

                CanMoveRoadEnum = RoadType.H;
            }

            yield return new WaitForSeconds(3f);
            
            CanMoveRoad();
        }
    }

    private void CanMoveRoad()
    {
        while (RoadCarDict[CanMoveRoadEnum].Count > 0)
        {
            var carController = RoadCarDict[CanMoveRoadEnum].Dequeue();
            carController.CheckRoadPause = false;
        }
    }
}
