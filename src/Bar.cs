/*
 * Draws a value as a horizontal bar by setting the indicator's x scale to pcur divided by pmax,
 * clamped to 0..1, both in SetCurrent and every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar : MonoBehaviour
{
	public int pcur;

	public int pmax;

	public Color barColor;

	public GameObject BarIndicator;

	public GameObject BarBack;

	private float dx;

	private void Awake()
	{
		this.BarIndicator.GetComponent<Image>().color = this.barColor;
	}

	public void SetCurrent(int a)
	{
		// Clamps the input into 0..pmax; for example, pmax 120 and an input of 30 give an x scale
		// of 0.25.
		if (a < 0)
		{
			this.pcur = 0;
		}
		else if (a > this.pmax)
		{
			this.pcur = this.pmax;
		}
		else
		{
			this.pcur = a;
		}
		this.dx = (float)this.pcur / this.pmax;
		if (this.dx > 1f)
		{
			this.dx = 1f;
		}
		else if (this.dx < 0f)
		{
			this.dx = 0f;
		}
		this.BarIndicator.transform.localScale = new Vector3(this.dx, 1f, 1f);
	}

	public void SetMax(int a)
	{
		// A zero or negative maximum is ignored and the previous pmax is kept.
		if (a > 0)
		{
			this.pmax = a;
		}
	}

	private void Update()
	{
		// Recomputing every frame lets direct writes to pcur show on the bar.
		this.dx = (float)this.pcur / this.pmax;
		if (this.dx > 1f)
		{
			this.dx = 1f;
		}
		else if (this.dx < 0f)
		{
			this.dx = 0f;
		}
		this.BarIndicator.transform.localScale = new Vector3(this.dx, 1f, 1f);
	}
}
