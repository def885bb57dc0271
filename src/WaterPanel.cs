/*
 * Sorts this mesh on the Character layer at order 100, among the sprites.
 */
using UnityEngine;

public class WaterPanel : MonoBehaviour
{
	private void Awake()
	{
		MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
		meshRenderer.sortingLayerName = "Character";
		meshRenderer.sortingOrder = 100;
	}
}
