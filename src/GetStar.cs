/*
 * On contact with a CanTriggerStar collider, adds a star and strips its physics so it fires once.
 * It then floats up one unit and fades over 0.5 s before destroying itself.
 */
using DG.Tweening;
using UnityEngine;

public class GetStar : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.GetComponent<CanTriggerStar>() != null)
		{
			GameController.Instance.AddStartCount();
			Destroy(GetComponent<Rigidbody2D>());
			Destroy(GetComponent<CircleCollider2D>());
			transform.DOMove(transform.position + Vector3.up, 0.5f).OnComplete(delegate
			{
				Destroy(gameObject);
			});
			transform.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.5f);
		}
	}
}
