// Stand-in for the UI tween library that src/AnimationOrTween belongs to: a position tween, written
// from its callers.
using System;
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	float elapsed;
	bool playing;

	public void ResetToBeginning()
	{
		elapsed = 0;
		transform.localPosition = from;
	}

	public void Play() => playing = true;

	/// <summary>Moves localPosition from from to to over duration seconds of unscaled time, so it
	/// runs while the game is paused.</summary>
	void Update()
	{
		if (playing)
		{
			elapsed += Time.unscaledDeltaTime;
			transform.localPosition = Vector3.Lerp(from, to, elapsed / duration);
			playing = elapsed < duration;
		}
	}
}
