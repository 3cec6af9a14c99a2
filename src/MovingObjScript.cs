/*
 * Moves its object back and forth along x or y indefinitely, as chosen by dir. It chains iTween
 * moves whose OnComplete callbacks start the next leg.
 */
using UnityEngine;
					
public class MovingObjScript : MonoBehaviour
{
	private void Start()
	{
		// Any dir other than "x" or "y" leaves the object still. The first leg runs from the
		// current position to the end value, so the start value is reached only on the return.
		if (dir == "x")
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", endx, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete1"));
		}
		if (dir == "y")
		{
			iTween.MoveTo(gameObject, iTween.Hash("y", endy, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete3"));
		}
	}

	/// <summary>
	/// complete1 and complete2 name each other, as do complete3 and complete4, so each finished
	/// tween starts the opposite one.
	/// </summary>
	private void complete1()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", startx, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete2"));
	}

	private void complete2()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", endx, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete1"));
	}

	private void complete3()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", starty, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete4"));
	}

	private void complete4()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", endy, "time", speed, "easeType", iTween.EaseType.linear, "OnComplete", "complete3"));
	}

	public float starty;

	public float endy;

	public string dir = "x";

	public float startx = 11f;

	public float endx = -9f;

	/// <summary>
	/// Duration of one leg in seconds, not a velocity, so longer paths move faster for the same
	/// value.
	/// </summary>
	public float speed = 1f;
}
