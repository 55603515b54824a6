/*
 * Drives one spawned car along a list of waypoints and stops it behind another car. Init must run
 * before Start, which takes the initial speed as startSpeed, snaps the car to the first waypoint
 * and starts the raycast coroutine. That coroutine sets CheckCarPause and the speeds,
 * RoadController sets CheckRoadPause, and Update does nothing while either flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarController : MonoBehaviour
{
    private bool CheckCarPause = false;
    public bool CheckRoadPause = false;
    //碰撞检测
    private RaycastHit hitInfo;

    [Header("射线长度")] public float raycastLength = 3;

    /// <summary>
    /// Counts down only while the car is moving, because Update returns before the countdown while
    /// paused; reaching zero destroys the car.
    /// </summary>
    private float destroyTime = 30;
    
    //射线更新间隔
    [Header("射线更新时间")] public float raycastUpdateTime = 0.1f;

    private int pathIndex = 0;
    private List<Vector3> pathList;

    private Transform raycastSpot1;

    private Color rayColor; //射线颜色

    public float startSpeed;

    public float targetSpeed;

    

    public float moveSpeed = 10;

    private void Start()
    {
        startSpeed = moveSpeed;
        HandPathIndex();
        InitRaycastPoint();
        StartCoroutine(RayCast());
    }

    private void InitRaycastPoint()
    {
       raycastSpot1 = transform.Find("RaycastSpot");
       if(raycastSpot1==null){
           raycastSpot1 = new GameObject("RaycastSpot").transform;
           raycastSpot1.SetParent(transform,false);
           raycastSpot1.localPosition = new Vector3(0,130,330);
           raycastSpot1.localScale = Vector3.one;
           raycastSpot1.localEulerAngles = Vector3.zero;
       }
    }
    
    private IEnumerator RayCast()
    {
        while (true)
        {
#region 即时获取Vector3.forward方向   
            var direction = raycastSpot1.TransformDirection(Vector3.forward);
            Debug.DrawRay(raycastSpot1.position, direction * raycastLength, rayColor);
#endregion
            
            if (Physics.Raycast(raycastSpot1.position, direction, out hitInfo, raycastLength))
            {
                // A hit on the car's own collider is ignored and leaves the pause state as it was.
                if (hitInfo.collider.gameObject == this.gameObject)
                {
                    yield return new WaitForSeconds(raycastUpdateTime);
                    continue;
                }
                
                // Only a hit whose name starts with Car changes state. The car ahead is raised to
                // the fastest of the six speeds below, so once its own ray clears it eases up to
                // that speed.
                if (hitInfo.collider.gameObject.name.StartsWith("Car",StringComparison.Ordinal))
                {
                    rayColor = Color.red;
                    CheckCarPause = true;

                    CarController car = hitInfo.collider.gameObject.GetComponent<CarController>();
                    if (car && !car.CheckRoadPause)
                    {
                        moveSpeed = car.moveSpeed;
                        car.targetSpeed = Mathf.Max(startSpeed,moveSpeed,targetSpeed, car.startSpeed, car.moveSpeed, car.targetSpeed);
                    }
                }
            }
            else
            {
                rayColor = Color.green;
                CheckCarPause = false;
                // Eases back toward the larger of targetSpeed and startSpeed; for example
                // moveSpeed 5, target 10 and deltaTime 0.02 give a factor of 0.04 and a new speed
                // of 5.2.
                moveSpeed = Mathf.Lerp(moveSpeed, Mathf.Max(targetSpeed,startSpeed), Time.deltaTime * 2);
            }

            //更新刷新射线时间
            yield return new WaitForSeconds(raycastUpdateTime);
        }
    }

    /// <summary>
    /// On the first call it places the car on waypoint 0 and aims it at waypoint 1; it returns
    /// false once the current index is already the last waypoint.
    /// </summary>
    private bool HandPathIndex()
    {
        if (pathIndex == 0)
        {
            transform.position = pathList[pathIndex];
        }
        
        if (pathIndex + 1 >= pathList.Count) return false;

        pathIndex += 1;
        return true;
    }

    private void Update()
    {
        if (pathList == null) return;

        if (CheckCarPause)
            return;

        if (CheckRoadPause)
            return;

        destroyTime -= Time.deltaTime;
        if (destroyTime <= 0)
            Destroy(gameObject);

        if (Vector3.Distance(transform.position, pathList[pathIndex]) < 1)
        {
            if (!HandPathIndex())
            {
                Destroy(gameObject);
            }
        }
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.Self);

        transform.LookAt(pathList[pathIndex]);
    }

    public void Init(float raycastLength, float moveSpeed, float destroyTime, List<Vector3> pathList)
    {
        this.moveSpeed = moveSpeed;
        this.destroyTime = destroyTime;
        this.pathList = pathList;
        this.raycastLength = raycastLength;
    }
}
