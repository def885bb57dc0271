/*
 * Clicking this object's collider toggles the linked pipe's water.
 */
using UnityEngine;

public class WaterPipe_OnOff : MonoBehaviour
{
    [SerializeField] private WaterPipe _waterPipe;
    private void OnMouseDown()
    {
        _waterPipe.OnTriggerOnOff();
    }
}
