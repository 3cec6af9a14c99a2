/*
 * Spawns obj1 or obj2, picked at random, at this object's position on Start and then every 25
 * frames. Each copy is named "fruit", tweened along x and destroyed after 3 s.
 */
using System;
using UnityEngine;
					
public class GenerateJarScript_1side : MonoBehaviour
{
	private int counter;

	public bool rightside;

	private GameObject g;

	public GameObject obj1;

	public GameObject obj2;

	private void Start()
	{
		GenerateJars();
	}

	private GameObject GenerateJars()
	{
		// Range with int bounds excludes the maximum, so choice is 0 or 1 with equal odds.
		int choice = UnityEngine.Random.Range(0, 2);
		print("gen: " + choice);
		if (choice == 0)
		{
			g = Instantiate(obj2) as GameObject;
		}
		else
		{
			g = Instantiate(obj1) as GameObject;
		}
		g.transform.position = transform.position;
		// Right-side spawners move 42 units left over 15 s, others 42 right over 10 s; the 3 s
		// Destroy removes the object before either tween completes.
		if (rightside)
		{
			iTween.MoveTo(g, iTween.Hash("x", g.transform.position.x - 42f, "time", 15f, "easeType", iTween.EaseType.linear));
		}
		else
		{
			iTween.MoveTo(g, iTween.Hash("x", g.transform.position.x + 42f, "time", 10f, "easeType", iTween.EaseType.linear));
		}
		g.name = "fruit";
		Destroy(g, 3f);
		return g;
	}

	private void Update()
	{
		counter++;
		if (counter >= 25)
		{
			GenerateJars();
			counter = 0;
		}
	}
}
