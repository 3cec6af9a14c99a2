/*
 * Handles arrows hitting fruit or fan objects, chosen by the GameObject's name. Each such hit
 * spawns a blast effect that removes itself after three seconds, destroys both the arrow and the
 * object, and awards 500 points and one coin. It also raises GameController.num_jars, the count
 * that the level checks compare against their goals.
 */
using UnityEngine;
using System.Collections;

public class bottleBlastScript : MonoBehaviour {

	GameObject blast;
	ParticleSystem pemit;
	GameObject scoreobj;
	TextMesh textDisplay;
	bool iscoll = false;
	float distance;
    soundcontroller sc;
	Vector3 arrowCamDist = new Vector3(-0.1f, -0.25f, 10);
	

	void Start () {


		scoreobj = GameObject.Find ("ScoreClip");
		Transform t = scoreobj.transform.FindChild ("Score");
		textDisplay = t.gameObject.GetComponent<TextMesh> ();
        sc = GameObject.Find("soundclipps").GetComponent<soundcontroller>();

	}

	void OnCollisionEnter(Collision coll)
	{


		if (gameObject.transform.name == "apple"   || gameObject.transform.name == "watermelon" ||
		    gameObject.transform.name == "pear"    || gameObject.transform.name == "pineapple" ||
		    gameObject.transform.name == "pumpkin" || gameObject.transform.name == "jack" || 
		    gameObject.transform.name == "fruit"   || gameObject.transform.name == "orange") 
		{
            // For the fruit names the hit sound plays on any collision, not only with an arrow,
            // while the fan branch plays it only for arrows.
            sc.playArrowHitSound();
			if (coll.gameObject.name == "arr(Clone)") 
			{
				GameObject c = Instantiate(Resources.Load ("bottleBlast_brown")) as GameObject;
				Destroy(c, 3);
				c.transform.position = gameObject.transform.position;

				Destroy(coll.gameObject);
				GameController.Arrows.Remove(coll.gameObject);
				// Destroy takes effect at the end of the frame, so the lines after it still run
				// and can read this transform.
				Destroy(gameObject);

				scoreobj.transform.position = transform.position;

				textDisplay.text = "500";
				GameController.score += 500;

				GameController.coinsearned += 1;


                // The score label slides sideways here, whereas the fan branch lifts it upward.
                iTween.MoveTo(scoreobj, iTween.Hash("x", scoreobj.transform.position.x+100, "delay", 1.5f, "easeType", "easeInQuint"));

				GameController.num_jars += 1;

				iscoll = true;
				
			}
		}



		if (gameObject.transform.name == "fan") 
		{
			if (coll.gameObject.name == "arr(Clone)") {
				
                sc.playArrowHitSound();

				GameObject c = Instantiate(Resources.Load ("bottleBlast_brown")) as GameObject;
				Destroy(c, 3);
				c.transform.position = gameObject.transform.position;
				
				Destroy(coll.gameObject);
				GameController.Arrows.Remove(coll.gameObject);
				Destroy(gameObject);



				scoreobj.transform.position = transform.position;

				iTween.MoveTo(scoreobj, iTween.Hash("y", scoreobj.transform.position.y+200, "delay", 0.5f, "easeType", "easeInQuint"));

				textDisplay.text = "500";
				GameController.score += 500;

				GameController.coinsearned += 1;

				GameController.num_jars += 1;

				iscoll = true;

			}
		}

	}

	IEnumerator DisplayCoin()
	{

		yield return new WaitForSeconds (2);

		scoreobj.gameObject.SetActive (true);
	}


	void Update () {



	}
}
