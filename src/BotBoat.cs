/*
 * Handles a boat whose passengers are eaten when an object tagged playercat enters its trigger.
 * Passengers g1 and g2 are replaced by instances of p, and the boat counter and player stats go
 * up. Physics then knocks the boat over. For two seconds, Update bobs the PlayerShark object
 * relative to Player, and then the boat is destroyed. Objects named Player, PlayerShark,
 * GameManager, soundScream, soundEat and soundPunch must exist in the scene.
 */
using UnityEngine;

public class BotBoat : MonoBehaviour
{
	public GameObject g1;

	public GameObject g2;

	public GameObject p;

	private float t;

	private bool eaten;

	private Transform playerShark;

	private Transform player;

	private void Awake()
	{
		this.player = GameObject.Find("Player").transform;
		this.playerShark = GameObject.Find("PlayerShark").transform;
	}

	/// <summary>
	/// Runs once per boat, because the trigger checks eaten before calling; eaten also starts the
	/// Update timer.
	/// </summary>
	private void SharkEatPeoplesInBoat()
	{
		this.eaten = true;
		// Each passenger still present adds one to counterBoat, so one boat adds 0 to 2.
		if (this.g1 != null)
		{
			Instantiate(this.p, this.g1.transform.position, Quaternion.identity);
			Destroy(this.g1);
			GameObject.Find("GameManager").GetComponent<PlayerController>().counterBoat++;
		}
		if (this.g2 != null)
		{
			Instantiate(this.p, this.g2.transform.position, Quaternion.Euler(0f, 160f, 0f));
			Destroy(this.g2);
			GameObject.Find("GameManager").GetComponent<PlayerController>().counterBoat++;
		}
		// The push and spin, together with gravity being turned on, make the boat tumble and fall
		// instead of staying in place.
		base.GetComponent<Rigidbody>().AddForce(20f, -100f, 50f);
		base.GetComponent<Rigidbody>().AddRelativeTorque(300f, 0f, 800f);
		base.GetComponent<Rigidbody>().useGravity = true;
		GameObject.Find("GameManager").GetComponent<GameManager>().playerInfo.XP += 30;
		GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent += 5;
		GameObject.Find("GameManager").GetComponent<PlayerController>().energyCurrent += 5;
		GameObject.Find("GameManager").GetComponent<PlayerController>().foodCurrent += 10;
		GameObject.Find("soundScream").GetComponent<AudioSource>().Play();
		GameObject.Find("soundEat").GetComponent<AudioSource>().Play();
		GameObject.Find("soundPunch").GetComponent<AudioSource>().Play();
	}

	private void Update()
	{
		if (this.eaten)
		{
			this.t += Time.deltaTime;
			if (this.t < 0.9f)
			{
				// The shark rises by 2·sin(4t) units and pitches by 30·sin(4t) degrees. At t of
				// about 0.39 s it peaks at 2 units. By 0.9 s sin(3.6) is already negative, so it
				// dips slightly below the player before snapping back.
				this.playerShark.position = this.player.position + new Vector3(0f, 2f * Mathf.Sin(4f * this.t), 0f);
				this.playerShark.rotation = Quaternion.Euler(this.player.rotation.eulerAngles.x - 30f * Mathf.Sin(4f * this.t), this.player.rotation.eulerAngles.y, this.player.rotation.eulerAngles.z);
			}
			else
			{
				this.playerShark.position = this.player.position;
				this.playerShark.rotation = this.player.rotation;
			}
			if (this.t > 2f)
			{
				// The boat is destroyed after 2 s, which ends the animation, so eaten is never
				// reset.
				Destroy(base.gameObject);
			}
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (!this.eaten && col.CompareTag("playercat"))
		{
			this.SharkEatPeoplesInBoat();
		}
	}
}
