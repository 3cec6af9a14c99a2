/*
 * Turns an arrow hit on a target into points, a knock-down animation and, about 0.35 seconds
 * later, a blast effect in its place. It also steers the main camera to a fixed viewpoint as a
 * flying arrow nears. OnCollisionEnter does the scoring and sets blastready, and Update counts the
 * delay and destroys the object. Hits feed the shared GameController counters for targets, target
 * score, coins and overall score.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Handles an arrow striking a target: scores by distance from the centre, knocks it down, then
/// swaps it for a blast effect a moment later.
/// </summary>
public class TargetAimScript : MonoBehaviour {

	float distance;
	GameObject innerobj;
	GameObject scoreobj;
	TextMesh textDisplay;
	bool iscoll = false;
	float dist_from_center;
	GameObject effect;
	bool blastready;
	float timer;
	GameObject campoint;
    Vector3 arrowCamDist = new Vector3(0.1f, 0.25f, 6);
    soundcontroller sc;

	void Start () {


		scoreobj = GameObject.Find ("ScoreClip");
		Transform t = scoreobj.transform.FindChild ("Score");
		textDisplay = t.gameObject.GetComponent<TextMesh> ();

		// The camera point is a sibling under the same parent, so the target must sit under a
		// parent that holds a child named campoint.
		campoint = transform.parent.FindChild ("campoint").gameObject;

        sc = GameObject.Find("soundclipps").GetComponent<soundcontroller>();

	}
	

	void OnCollisionEnter(Collision coll)
	{

		if (coll.gameObject.name == "arr(Clone)") 
		{
			blastready = true;

			Destroy(coll.gameObject.rigidbody);

			GameController.Arrows.Remove(coll.gameObject);

			transform.parent.GetComponent<Animator>().SetBool("FallDown", true);

			coll.gameObject.transform.parent = transform;

			// Disabling the collider keeps a second arrow from scoring this target again.
			collider.enabled = false; 

			// The centre and the arrow are both placed 1.5 units toward negative z, so the
			// measured distance covers only the x and y offset of the hit.
			Vector3 center = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1.5f);

			coll.gameObject.transform.position = new Vector3(coll.gameObject.transform.position.x, coll.gameObject.transform.position.y, transform.position.z - 1.5f);

			Vector3 dist = center - coll.gameObject.transform.position;
			
			dist_from_center = dist.magnitude;

			textDisplay.text = calculateScore(dist_from_center);

			if(GameController.currentLevel == 2)
				StartCoroutine("showcoin");
			else
			{
				Vector3 v3 = transform.position - Camera.main.transform.position;
				v3.Normalize();

				scoreobj.transform.position = transform.position;
				iTween.MoveTo(scoreobj, iTween.Hash("y", scoreobj.transform.position.y+200, "delay", 1f, "easeType", "easeInQuint"));
			}

			
			iscoll = true;

			GameController.num_targets += 1;

			GameController.num_targets_score += int.Parse(textDisplay.text);

			GameController.coinsearned += 1;
			
		}
		
	}


	IEnumerator showcoin()
	{
		yield return new WaitForSeconds(0.3f);

		scoreobj.transform.position = transform.position - new Vector3(0,-30,0);
		
		iTween.MoveTo(scoreobj, iTween.Hash("y", scoreobj.transform.position.y+200, "time", 1, "easeType", "easeInQuint"));

	}


	 string calculateScore(float gotscore)
	{
		// The score falls by 200 per unit of distance from the centre: a distance of 2 gives 1000
		// - 400 = 600, and 5 or more gives 0. The running score gets the truncated value while the
		// text gets the rounded one, so 599.6 adds 599 here but shows 600.
		gotscore = 1000f - (gotscore * 200f);

		if(gotscore < 0)
			gotscore = 0;

		GameController.score += (int)gotscore;

		return Mathf.Round(gotscore).ToString();
	}



	void Update () {

		if (blastready) 
		{
			// The delay is counted in seconds, so at any frame rate it outlasts the 0.3 s wait in
			// showcoin, which stops when this object is destroyed.
			timer += Time.deltaTime;
			if( timer > 0.35f)
			{

				effect = Instantiate(Resources.Load ("bottleBlast_brown")) as GameObject;
				effect.transform.position = transform.position;
				blastready = false;
				Destroy(gameObject);
                sc.playArrowHitSound();
			}
		}


		if (GameController.shootArrow != null && !iscoll && gameObject.name != "Goal_steady") 
		{
			Vector3 v3 = transform.position - GameController.shootArrow.transform.position;
			distance = v3.magnitude;

			if(distance < 15)
			{		
				Camera.main.transform.LookAt(transform.position);

				Camera.main.transform.position = campoint.transform.position;
			}



		}

	
	}
}
