using UnityEngine;

/// <summary>
/// Base of the pets that end a level.
/// </summary>
public class FinishPet : MonoBehaviour
{
	protected virtual void Awake()
	{
	}
}
