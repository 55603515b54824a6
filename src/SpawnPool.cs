/*
 * Spawns cars from random prefabs at random intervals, giving each a random speed and the waypoint
 * path read from this object's children. Start builds the path once and removes the spawner if
 * fewer than two waypoints exist.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
    [Header("汽车列表")] public List<GameObject> CarList;

    private float CurrTimeOut;

    [Header("销毁汽车时间")] public float DestroyTimeOut = 30;

    [Header("汽车最高移动速度")] public float maxMoveSpeed = 15;

    [Header("最大孵化汽车时间")] public float maxSpawnTimeOut = 15;

    [Header("汽车最低移动速度")] public float minMoveSpeed = 5;

    [Header("最小孵化汽车时间")] public float minSpawnTimeOut = 5;

    private List<Vector3> PathList = new List<Vector3>();

    [Header("射线长度")] public float raycastLength = 3;

    private void Start()
    {
        if (!InitPathList())
        {
            Debug.LogError("Init Car Move Path Fail !");
            Destroy(gameObject);
            enabled = false;
        }
    }

    public bool InitPathList()
    {
        List<Transform> Transforms = transform.GetComponentsInChildren<Transform>().ToList();
        // GetComponentsInChildren includes this object's own transform first; dropping it leaves
        // only the children, in hierarchy order, as waypoints.
        Transforms.RemoveAt(0);
        
        if (Transforms.Count < 2)
            return false;
        
        PathList.AddRange(Transforms.Select(m=>m.position));
        return true;
    }

    private void Update()
    {
        if (CarList.Count <= 0)
            return;

        // CurrTimeOut starts at zero, so the first car spawns on the first Update.
        CurrTimeOut -= Time.deltaTime;
        if (CurrTimeOut <= 0)
        {
            CurrTimeOut = Random.Range(minSpawnTimeOut, maxSpawnTimeOut);
            SpawnCar();
        }
    }

    private void SpawnCar()
    {
        var carIndex = Random.Range(0, CarList.Count);
        var car = Instantiate(CarList[carIndex]);
        car.transform.SetParent(transform,false);
        var carController = car.AddComponent<CarController>();
        var moveSpeed = Random.Range(minMoveSpeed, maxMoveSpeed);
        // Every car receives the same PathList instance.
        carController.Init(raycastLength,moveSpeed,DestroyTimeOut,PathList);
    }
}
