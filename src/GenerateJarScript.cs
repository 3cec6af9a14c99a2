using UnityEngine;
					
/// <summary>
/// Spawns a jar every 13 frames, alternating direction so consecutive jars slide opposite ways.
/// </summary>
public class GenerateJarScript : MonoBehaviour
{
	private int counter;

	private bool direct;

	private void Start()
	{
		this.GenerateJars();
	}

	private GameObject GenerateJars()
	{
		GameObject jar = Instantiate(Resources.Load("jar")) as GameObject;
		jar.transform.position = base.transform.position;
		if (this.direct)
		{
			iTween.MoveTo(jar, iTween.Hash(new object[]
			{
				"x",
				jar.transform.position.x - 32f,
				"time",
				2f,
				"easeType",
				iTween.EaseType.linear
			}));
		}
		else
		{
			iTween.MoveTo(jar, iTween.Hash(new object[]
			{
				"x",
				jar.transform.position.x + 32f,
				"time",
				2f,
				"easeType",
				iTween.EaseType.linear
			}));
		}
		this.direct = !this.direct;
		jar.name = "jar";
		// Jars live 3.5 s, longer than their 2 s slide, so each one stops and rests briefly before
		// removal.
		Destroy(jar, 3.5f);
		return jar;
	}

	private void Update()
	{
		this.counter++;
		// Frame-counted rather than timed, so spawn rate scales with frame rate.
		if (this.counter >= 13)
		{
			this.GenerateJars();
			this.counter = 0;
		}
	}
}
