/*
 * Animates a short-lived puff. Awake lifts it one unit and gives it a random scale. Update drifts
 * it sideways while a shrinking t makes it rise and then fall. The puff is destroyed once t drops
 * below -1 or whenever the time scale is 0.
 */
using UnityEngine;

public class TimeLife : MonoBehaviour
{
	private float t;

	private float rx;

	private float rz;

	private float rs;

	private void Awake()
	{
		base.transform.position += Vector3.up;
		// t starts between 0.2 and 0.4, so the vertical step t/3 turns downward once t passes
		// zero.
		this.t = 0.2f + Random.Range(0f, 0.2f);
		this.rx = Random.Range(-0.05f, 0.05f);
		this.rz = Random.Range(-0.05f, 0.05f);
		this.rs = Random.Range(0.8f, 2f);
		base.transform.localScale = new Vector3(this.rs, this.rs, this.rs);
	}

	private void Update()
	{
		if (Time.timeScale == 0f)
		{
			Destroy(base.gameObject);
		}
		this.t -= Time.deltaTime;
		base.transform.position += new Vector3(this.rx, this.t / 3f, this.rz);
		if (this.t < -1f)
		{
			Destroy(base.gameObject);
		}
	}
}
