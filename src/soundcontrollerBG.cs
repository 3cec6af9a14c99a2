/*
 * Plays or stops one background clip on the attached AudioSource.
 */
using UnityEngine;

public class soundcontrollerBG : MonoBehaviour {
public AudioClip soundbg;
	void Start () {
	
	}
	
	public void playBGSound () {	
		audio.clip = soundbg;
		audio.Play();
	}
	/// <summary>
	/// Assigns the clip before stopping, matching playBGSound's use of the same source.
	/// </summary>
	public void StopBGSound () {	
		audio.clip = soundbg;
		audio.Stop();
	}


}
