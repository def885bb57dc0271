/*
 * Sprays water drops. While on, it spawns a drop every 0.1 / initSpeed seconds at initWaterPoint
 * and pushes it with a Rigidbody2D force of WaterDir times startForce, until waterYield runs out.
 * WaterPipe sets the direction and force and calls Play and Stop.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 水管噴水口
/// </summary>
public class WaterPipe_faucet : MonoBehaviour
{
    [SerializeField] private int waterYield;    //水的產量
    [SerializeField] private float initSpeed;   //預設灑水速度倍率
    [SerializeField] public float startForce;   //水的灑水力度
    [SerializeField] private bool bl_play;      //開關水柱
    [SerializeField] private bool bl_startPlay = true;      //開始時立即噴水
    private float timer;

    [SerializeField] private GameObject smallWater;     //小水球
    [SerializeField] private GameObject bigWater;       //大水球
    [SerializeField] public GameObject initWaterPoint;  //噴出來的初始點

    private List<GameObject> waterList;     //水的實際物件
    [SerializeField] private BeWateredTarget _beWateredTarget;    //被灑水的目標
    public Vector2 WaterDir;    //噴水的方向

    private void Awake()
    {
        waterList = new List<GameObject>();
    }

    private void Update()
    {
        if (bl_play)
        {
            timer += Time.deltaTime;

            // With initSpeed 2 the interval is 0.05 s. The timer resets to 0, not by the interval,
            // so at most one drop spawns per frame.
            if (timer >= 0.1f / initSpeed)
            {
                // The spawn count picks the size: counts 0 and 1 are small, 2 is big, 3 and 4 are
                // small, 5 is big. waterList is not cleared here, so the pattern carries across
                // Play calls.
                if (waterList.Count % 3 == 2)
                {
                    InitWater(bigWater);
                }
                else
                {
                    InitWater(smallWater);
                }

                timer = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Play();

        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Stop();
        }
    }

    /// <summary>
    /// 生成水水
    /// </summary>
    private void InitWater(GameObject waterObj)
    {
        GameObject go = Instantiate(waterObj, initWaterPoint.transform.position, Quaternion.identity, transform);
        go.SetActive(true);

        go.GetComponent<Rigidbody2D>().AddForce(WaterDir * startForce);

        waterList.Add(go);
        waterYield--;
        // Stops only when the count reaches exactly zero. Play refuses a yield of 0 or less before
        // any spawn.
        if (waterYield == 0)
            Stop();

    }

    public void Play()
    {
        if (waterYield <= 0)       //產量小於等於0=無水可噴
            return;

        if (bl_startPlay)
        {
            // Setting the timer to the full interval makes the first drop spawn on the next Update
            // instead of after one interval.
            timer = 0.1f / initSpeed;
        }
        bl_play = true;
    }

    public void Stop()
    {
        bl_play = false;
        timer = 0;
    }

    private void Over()
    {
        _beWateredTarget.GameOverCallBack();
    }
}
