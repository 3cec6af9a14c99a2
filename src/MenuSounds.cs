/*
 * Two seconds after Start, plays menusdloop on the attached AudioSource, then restarts it every 7
 * s as wait and sdloop call each other.
 */
using System.Collections;
using UnityEngine;
					
public class MenuSounds : MonoBehaviour
{
	public AudioClip menusdloop;

	private void Start()
	{
		StartCoroutine(wait(2f));
	}

	private void Update()
	{
	}

	private IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
		sdloop();
	}

	private void sdloop()
	{
		audio.clip = menusdloop;
		audio.Play();
		StartCoroutine(wait(7f));
	}
}
