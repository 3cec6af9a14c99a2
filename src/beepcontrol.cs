/*
 * Plays a looping beep clip on this object's audio source and stops it on demand. Repeated start
 * calls don't restart playback.
 */
using UnityEngine;

public class beepcontrol : MonoBehaviour {
	
	public AudioClip beepsound;
	
	private bool isplaying;
	/// <summary>
	/// Set in Start, so it holds the instance that started most recently.
	/// </summary>
	public static beepcontrol obj;
	
	void Start(){
		obj = this;
	}
	
	public void startBeepSound()
	{
		if(!isplaying){
			
		audio.clip = beepsound;
		audio.loop = true;
		audio.Play();
		isplaying= true;
		}
	}
	
	public void stopBeepSound()
	{
		isplaying = false;
		audio.Stop();
	}
	
}
