using System.Collections;
using UnityEngine;
					
/// <summary>
/// Starts the menu loop after 2 s, then restarts the clip every 7 s.
/// </summary>
public class MenuSounds : MonoBehaviour
{
	public AudioClip menusdloop;

	private void Start()
	{
		base.StartCoroutine(this.wait(2f));
	}

	private void Update()
	{
	}

	private IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
		this.sdloop();
	}

	private void sdloop()
	{
		base.audio.clip = this.menusdloop;
		base.audio.Play();
		// Replays on a fixed 7 s timer regardless of clip length, cutting off or leaving silence.
		base.StartCoroutine(this.wait(7f));
	}
}
