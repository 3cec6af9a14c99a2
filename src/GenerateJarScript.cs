/*
 * Spawns a "jar" prefab loaded from Resources at this object's position on Start and then every 13
 * frames. Each jar is tweened 32 units left or right, alternating, over 2 s, and destroyed after
 * 3.5 s.
 */
using UnityEngine;
					
public class GenerateJarScript : MonoBehaviour
{
	private int counter;

	private bool direct;

	private void Start()
	{
		GenerateJars();
	}

	private GameObject GenerateJars()
	{
		GameObject jar = Instantiate(Resources.Load("jar")) as GameObject;
		jar.transform.position = transform.position;
		if (direct)
		{
			iTween.MoveTo(jar, iTween.Hash("x", jar.transform.position.x - 32f, "time", 2f, "easeType", iTween.EaseType.linear));
		}
		else
		{
			iTween.MoveTo(jar, iTween.Hash("x", jar.transform.position.x + 32f, "time", 2f, "easeType", iTween.EaseType.linear));
		}
		// Toggling after each spawn alternates directions: direct starts false, so the first jar
		// moves right and the next moves left.
		direct = !direct;
		jar.name = "jar";
		Destroy(jar, 3.5f);
		return jar;
	}

	private void Update()
	{
		counter++;
		if (counter >= 13)
		{
			GenerateJars();
			counter = 0;
		}
	}
}
