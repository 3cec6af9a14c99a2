using UnityEngine;

public class ButtonClickSoundScript : MonoBehaviour 
{
	public AudioClip clicksound;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// This needs an AudioSource on the same object. Each call restarts the clip.
	/// </summary>
	public void playButtonSound ()
	{
		audio.clip = clicksound;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
