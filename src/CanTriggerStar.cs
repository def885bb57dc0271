/*
 * Marker component: GetStar only counts a star when the touching collider carries it.
 */
using UnityEngine;

public class CanTriggerStar : MonoBehaviour
{
}
