/*
 * Plays sound effects through the one AudioSource on this object: each method swaps its clip and
 * restarts it, cutting off whatever was playing. A static gate lets the bow pull sound play once
 * until a release sound resets it.
 */
using UnityEngine;

public class soundcontroller : MonoBehaviour {
    /// <summary>
    /// Static, so the gate is shared by every instance and keeps its value across scene loads.
    /// </summary>
    public static bool bowBool=true;
	public AudioClip menumiddle;
	public AudioClip levelcompletesound;
	public AudioClip levelfailsound;
	public AudioClip bowpullsound;
	public AudioClip bowreleasesound;
	public AudioClip arrowhitsound;
	public AudioClip bottleblastsound;
	public AudioClip potblast;
	
	public void playLevelCompleteSound() {	
		// Only this clip loops; every other effect turns loop off again.
		audio.loop=true;
		audio.clip = levelcompletesound;
		audio.Play();
	}
	public void playLevelFailSound() {	
		
		audio.loop=false;
		audio.clip = levelfailsound;
		audio.Play();
	}
	public void bowpull() {
		// Pull plays only once per release; bowrelease reopens the gate.
		if(bowBool){
			bowBool=false;
		audio.loop=false;
		audio.clip = bowpullsound;
		audio.Play();
		}	
	}
	/// <summary>
	/// Reopens the pull gate whether or not a pull sound was played.
	/// </summary>
	public void bowrelease() {	
		audio.loop=false;
		audio.clip = bowreleasesound;
		audio.Play();
		bowBool=true;
	}
	public void playArrowHitSound() {
		audio.loop=false;
		audio.clip = arrowhitsound;
		audio.Play();
		}
	public void playBottleBlastSound() {
		audio.loop=false;
		audio.clip = bottleblastsound;
		audio.Play();
		}
	public void playPotBlastSound() {
		audio.loop=false;
		audio.clip = potblast;
		audio.Play();
		}
}
