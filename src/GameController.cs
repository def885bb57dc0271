using UnityEngine;

public class GameController : MonoBehaviour
{
	public static GameController Instance;

	/// <summary>
	/// Stars collected in this level.
	/// </summary>
	public int StarCount { get; private set; }

	private void Awake()
	{
		Instance = this;
	}

	public void AddStartCount()
	{
		StarCount++;
	}
}
