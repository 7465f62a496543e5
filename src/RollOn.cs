/*
 * Throws this object along parabolic arcs after rollRight, rollLeft or activate. Each arc runs
 * through the start point, a peak 25 steps ahead and a landing point 50 steps ahead. Update moves
 * x at speedX per 60 Hz frame, reads y from the parabola, and drags the shadow and body spin
 * along. On landing, speeds are damped and a new arc is solved. The explosion branch then fires:
 * an explosion is spawned, GamePlay.shakeFlag is raised, and the body, shadow and depth are reset.
 * The spawned explosion then keeps being shifted back in z by GamePlay.currSpeed each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class RollOn : MonoBehaviour
{
	public AudioClip blast;

	public Transform body;

	public Transform shadow;

	public Transform explosion;

	private Transform exp;

	private Vector3 shadowOrgPosition;

	private float xOfArrow;

	private float yOfArrow;

	private float speedX;

	private float speedY;

	/// <summary>
	/// A, B and C are the coefficients of y = A·x² + B·x + C for the current arc.
	/// </summary>
	private float A;

	private float B;

	private float C;

	/// <summary>
	/// Coef is the determinant of the 3×3 system for the three points. It is zero if any two x
	/// values match, so speedX must be nonzero before activate or a landing re-solve.
	/// </summary>
	private float Coef;

	private float x1;

	private float y1;

	private float x2;

	private float y2;

	private float x3;

	private float y3;

	/// <summary>
	/// Set to 1 once the body rises above half its height over the ground at y = -5; a drop back
	/// below while it is 1 counts as a landing.
	/// </summary>
	private int isInAir;

	private int bounceCount;

	private Vector3 prevPosition;

	public bool rollFlag;

	public bool debugFlag;

	public void Start()
	{
		this.rollFlag = false;
		if (this.debugFlag)
		{
			UnityEngine.Object.Instantiate(this.explosion, new Vector3(0f, 0f, -10f), Quaternion.identity);
		}
		this.debugFlag = false;
		this.speedX = 0.3f;
		this.speedY = 0.3f;
		// The object is moved to the origin only long enough to capture the shadow's position,
		// then put back.
		Vector3 position = base.transform.position;
		base.transform.position = Vector3.zero;
		this.isInAir = 0;
		this.bounceCount = 0;
		this.shadowOrgPosition = this.shadow.position;
		base.transform.position = position;
		base.GetComponent<AudioSource>().volume = 1f;
		// A stored option4 of 2 mutes this source; any other value leaves full volume.
		if (PlayerPrefs.GetInt("option4") == 2)
		{
			base.GetComponent<AudioSource>().volume = 0f;
		}
	}

	public void rollRight()
	{
		this.speedX = 0.2f;
		this.activate();
	}

	public void rollLeft()
	{
		this.speedX = -0.2f;
		this.activate();
	}

	public void activate()
	{
		this.speedY = 0.1f;
		this.x1 = base.transform.position.x;
		this.y1 = base.transform.position.y;
		// Since x3 − x1 is twice x2 − x1 and y3 equals y1, the arc is symmetric with its peak at
		// x2. Example: start (0,−4), speedX 0.2, speedY 0.1 gives points (5,−1.5) and (10,−4),
		// Coef −250, and y = −0.1x² + x − 4.
		this.x2 = base.transform.position.x + this.speedX * 25f;
		this.y2 = base.transform.position.y + this.speedY * 25f;
		this.x3 = base.transform.position.x + this.speedX * 50f;
		this.y3 = base.transform.position.y;
		this.xOfArrow = this.x1;
		this.Coef = this.x1 * this.x1 * (this.x2 - this.x3) - this.x1 * (this.x2 * this.x2 - this.x3 * this.x3) + (this.x2 * this.x2 * this.x3 - this.x2 * this.x3 * this.x3);
		this.A = (this.y1 * (this.x2 - this.x3) - this.x1 * (this.y2 - this.y3) - (this.x2 * this.y3 - this.y2 * this.x3)) / this.Coef;
		this.B = (this.x1 * this.x1 * (this.y2 - this.y3) - this.y1 * (this.x2 * this.x2 - this.x3 * this.x3) + (this.x2 * this.x2 * this.y3 - this.y2 * this.x3 * this.x3)) / this.Coef;
		this.C = (this.x1 * this.x1 * (this.x2 * this.y3 - this.y2 * this.x3) - this.x1 * (this.x2 * this.x2 * this.y3 - this.y2 * this.x3 * this.x3) + this.y1 * (this.x2 * this.x2 * this.x3 - this.x2 * this.x3 * this.x3)) / this.Coef;
		this.isInAir = 0;
		this.rollFlag = true;
	}

	public void Update()
	{
		if (this.rollFlag)
		{
			this.xOfArrow = base.transform.position.x;
			// Scaling by deltaTime·60 makes speedX a distance per 60 Hz frame regardless of actual
			// frame rate.
			this.xOfArrow += this.speedX * (Time.deltaTime * 60f);
			this.yOfArrow = this.A * this.xOfArrow * this.xOfArrow + this.B * this.xOfArrow + this.C;
			base.transform.position = new Vector3(this.xOfArrow, this.yOfArrow, base.transform.position.z + GamePlay.currSpeed);
			this.shadow.position = new Vector3(base.transform.position.x, -4.99f, base.transform.position.z);
			// The shadow scale is 1 at ground level (y = −5) and reaches 0 at y = 2. It passes 1.5
			// only when y drops below −8.5.
			float shadowScale = 1f - (this.yOfArrow + 5f) / 7f;
			this.shadow.localScale = new Vector3(shadowScale, shadowScale, shadowScale);
			// Spin about z is proportional to horizontal travel since the previous frame, 35
			// degrees per unit.
			this.body.Rotate(base.transform.rotation.x, base.transform.rotation.y, base.transform.rotation.z - (base.transform.position.x - this.prevPosition.x) * 35f);
			if (base.transform.position.y > -5f + this.body.GetComponent<Renderer>().bounds.size.y / 2f && this.isInAir == 0)
			{
				this.isInAir = 1;
			}
			// Landing damps speedX by 0.8 and speedY by 0.75, and restores normal time scale. The
			// blast clip plays only while |speedX| still exceeds 0.09; after a ±0.2 throw it is
			// 0.16, so it plays.
			if (base.transform.position.y < -5f + this.body.GetComponent<Renderer>().bounds.size.y / 2f && this.isInAir == 1)
			{
				this.isInAir = 0;
				this.bounceCount++;
				Time.timeScale = 1f;
				this.speedX *= 0.8f;
				this.speedY *= 0.75f;
				float f = (this.speedX <= 0f) ? -this.speedX : this.speedX;
				if (f > 0.09f)
				{
					base.GetComponent<AudioSource>().PlayOneShot(this.blast);
				}
				this.x1 = base.transform.position.x;
				this.y1 = base.transform.position.y;
				this.x2 = base.transform.position.x + this.speedX * 25f;
				this.y2 = base.transform.position.y + this.speedY * 25f;
				this.x3 = base.transform.position.x + this.speedX * 50f;
				this.y3 = base.transform.position.y;
				this.xOfArrow = this.x1;
				this.Coef = this.x1 * this.x1 * (this.x2 - this.x3) - this.x1 * (this.x2 * this.x2 - this.x3 * this.x3) + (this.x2 * this.x2 * this.x3 - this.x2 * this.x3 * this.x3);
				this.A = (this.y1 * (this.x2 - this.x3) - this.x1 * (this.y2 - this.y3) - (this.x2 * this.y3 - this.y2 * this.x3)) / this.Coef;
				this.B = (this.x1 * this.x1 * (this.y2 - this.y3) - this.y1 * (this.x2 * this.x2 - this.x3 * this.x3) + (this.x2 * this.x2 * this.y3 - this.y2 * this.x3 * this.x3)) / this.Coef;
				this.C = (this.x1 * this.x1 * (this.x2 * this.y3 - this.y2 * this.x3) - this.x1 * (this.x2 * this.x2 * this.y3 - this.y2 * this.x3 * this.x3) + this.y1 * (this.x2 * this.x2 * this.x3 - this.x2 * this.x3 * this.x3)) / this.Coef;
			}
			if (this.debugFlag)
			{
				MonoBehaviour.print(shadowScale);
			}
			// Stops the roll once vertical speed has decayed below 0.015. The object is pushed
			// back in z by the depth of the Links body found on this object.
			float absSpeedY = (this.speedY <= 0f) ? -this.speedY : this.speedY;
			if (absSpeedY < 0.015f)
			{
				this.rollFlag = false;
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, -((Links)base.transform.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z);
				this.body.rotation = Quaternion.Euler(0f, 0f, 0f);
				this.shadow.localScale = new Vector3(1f, 1f, 1f);
			}
			// The landing branch above has already raised bounceCount to 1 on the first touchdown,
			// so this branch runs in that same frame. It resets bounceCount so the next throw
			// starts clean.
			if (shadowScale > 1.5f || this.bounceCount >= 1)
			{
				this.rollFlag = false;
				this.exp = (Transform)UnityEngine.Object.Instantiate(this.explosion, base.transform.position, Quaternion.identity);
				GamePlay.shakeFlag = true;
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, -((Links)base.transform.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z);
				this.body.rotation = Quaternion.Euler(0f, 0f, 0f);
				this.shadow.localScale = new Vector3(1f, 1f, 1f);
				this.shadow.position = new Vector3(base.transform.position.x + this.shadowOrgPosition.x, base.transform.position.y + this.shadowOrgPosition.y, base.transform.position.z + this.shadowOrgPosition.z);
				this.bounceCount = 0;
			}
			this.prevPosition = base.transform.position;
		}
		// The spawned explosion drifts back in z by currSpeed each frame, opposite to the forward
		// z advance applied while rolling.
		if (this.exp)
		{
			this.exp.position = new Vector3(this.exp.position.x, this.exp.position.y, this.exp.position.z - GamePlay.currSpeed);
		}
	}
}
