/*
 * A star that destroys itself five seconds after Start, unless it first touches the trigger named
 * "JarFillTop"; that raises the reward counters, spawns starParticle at its position and destroys
 * the star at once.
 */
using UnityEngine;

public class StarForce : MonoBehaviour {

	public GlobalFunctions globalfunctions;
	public GameObject starParticle;

	void Start()
	{
		Invoke("KillMe", 5f);
		globalfunctions = GameObject.Find("GameManager").GetComponent<GlobalFunctions>();
	}

	void KillMe()
	{
		Destroy(gameObject);
	}

	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name == "JarFillTop")
		{
			print("today - collided!");
			globalfunctions.IncreaseRewardCounters();
			Instantiate(starParticle, transform.position, Quaternion.identity);
			Destroy(gameObject);

		}
	}
}
