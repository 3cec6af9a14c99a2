/*
 * Swings this object back and forth about its x axis without end. Start turns it to -80, and each
 * finished tween's callback starts the turn to the other end, using the same duration and easing.
 */
using UnityEngine;

public class RopeJarAnimScript : MonoBehaviour {

	public float time = 1f;
	void Start () {
				iTween.RotateTo(gameObject, iTween.Hash("x",-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
	}
	
	/// <summary>
	/// Called when the turn to -80 finishes. It starts the turn to +80, whose callback is onComp2,
	/// which turns it back again, so the two methods alternate.
	/// </summary>
	void onComp1 (){
		print("tween COmpleted");
		iTween.RotateTo(gameObject, iTween.Hash("x",80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp2"));
		
	}
	void onComp2 (){
		print("tween COmpleted");
		iTween.RotateTo(gameObject, iTween.Hash("x",-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
		
	}
}
