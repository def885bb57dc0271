/*
 * A water pipe that shows either its horizontal or its vertical model and turns both of its
 * faucets on and off together. Awake picks the model from _EWaterPipe and gives each faucet its
 * spray direction and this pipe's force. Because of ExecuteInEditMode, the model switch also shows
 * in the editor. Clicks through WaterPipe_OnOff and the WAKE_UP_GAME event both call
 * OnTriggerOnOff.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 水管
/// </summary>
[ExecuteInEditMode]
public class WaterPipe : MonoBehaviour, IWakeUpHandler
{
    public enum EWaterPipe
    {
        Horizontal_Pipe,     //水平管
        Vertical_Pipe,       //垂直管
    }

    public EWaterPipe _EWaterPipe;
    [SerializeField] private GameObject PipeHor;    //水平管模型
    [SerializeField] private GameObject PipeVer;    //垂直管模型
    [SerializeField] private WaterPipe_faucet waterPipe_hor;    //水平管子
    [SerializeField] private WaterPipe_faucet waterPipe_ver;    //垂直管子
    /// <summary>
    /// Flipped by OnTriggerOnOff. It starts false, so the first toggle plays.
    /// </summary>
    private bool bl_Play;
    [SerializeField] private float startForce;  //水的灑水力度

    private void Awake()
    {
        Init();
    }

    private void Start()
    {
        // Added in Start and removed in OnDestroy, so a destroyed pipe gets no further wake-up
        // events.
        Reg.EventDispatcher.AddEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);
    }

    private void OnDestroy()
    {
        Reg.EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);
    }

    private void Update()
    {

    }

    private void Init()
    {
        ChangeModel(_EWaterPipe);
        // The spray point's up axis, reduced to a Vector2, becomes the spray direction, so
        // rotating initWaterPoint aims the water.
        waterPipe_hor.WaterDir = waterPipe_hor.initWaterPoint.transform.up;
        waterPipe_ver.WaterDir = waterPipe_ver.initWaterPoint.transform.up;

        // Overwrites each faucet's own serialized startForce, so the pipe's value is the one used.
        waterPipe_hor.startForce = startForce;
        waterPipe_ver.startForce = startForce;
    }
    
    /// <summary>
    /// 改變水管模型
    /// </summary>
    /// <param name="_EWaterPipe"></param>
    private void ChangeModel(EWaterPipe _EWaterPipe)
    {
        switch (_EWaterPipe)
        {
            case EWaterPipe.Horizontal_Pipe:
                if (!PipeHor.activeSelf)
                {
                    PipeHor.SetActive(true);
                }
                if (PipeVer.activeSelf)
                {
                    PipeVer.SetActive(false);
                }
                break;
            case EWaterPipe.Vertical_Pipe:
                if (PipeHor.activeSelf)
                {
                    PipeHor.SetActive(false);
                }
                if (!PipeVer.activeSelf)
                {
                    PipeVer.SetActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// 按鈕觸發開關
    /// </summary>
    public void OnTriggerOnOff()
    {
        bl_Play = !bl_Play;
        if (bl_Play)
        {
            // Both faucets start whichever model is visible.
            waterPipe_hor.Play();
            waterPipe_ver.Play();
        }
        else
        {
            waterPipe_hor.Stop();
            waterPipe_ver.Stop();
        }
    }

    public void OnWakeUp(AppEvent eventData)
    {
        OnTriggerOnOff();
    }
}
