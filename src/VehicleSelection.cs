/*
 * A scene component that logs the screen size at Start and offers two coroutines. One eases a GUI
 * texture's inset position toward a target and the other eases a label's position. Both halve the
 * requested duration, advance a parameter t by frame time, and move part of the remaining distance
 * each frame. They yield once per frame until t passes 1, then log the elapsed time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable()]
public class VehicleSelection : MonoBehaviour
{
	public AudioClip bgMusic;

	public Transform[] carPrefab;

	public Vehicle player;

	public Font font;

	public UnityEngine.Transform labelPrefab;

	public GUITexture alert;

	public GUITexture btn1;

	public GUITexture btn2;

	public GUITexture btn3;

	private AudioSource backgroungMusic;

	private AKLabel speedLabel;

	private AKLabel scoreLabel;

	private AKLabel distanceLabel;

	public virtual void Start()
	{
		print("Width: " + Screen.width + " Height: " + Screen.height);
	}

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds)
	{
		float t = 0;
		seconds /= 2f;
		float orgSeconds = seconds;
		float diff = Time.time;
		Vector2 newpos = default(Vector2);
		while (t <= 1.0f)
		{
			// seconds grows by 1/29.5 of its halved value each frame, so each step of t shrinks.
			// For example, a request of 2 gives seconds = 1, which then gains about 0.034 per
			// frame.
			t += (Time.deltaTime) / (seconds);
			seconds += orgSeconds / 29.5f;
			// Lerps from the current position, not the start, so each frame covers a SmoothStep
			// fraction of what remains. SmoothStep clamps t, so the last pass lands exactly on
			// endpos.
			newpos = Vector2.Lerp(new Vector2(image.GetComponent<GUITexture>().pixelInset.x, image.GetComponent<GUITexture>().pixelInset.y), endpos, Mathf.SmoothStep(0f, 1.0f, t));
			Rect inset = image.GetComponent<GUITexture>().pixelInset;
			inset.x = newpos.x;
			image.GetComponent<GUITexture>().pixelInset = inset;
			inset = image.GetComponent<GUITexture>().pixelInset;
			inset.y = newpos.y;
			image.GetComponent<GUITexture>().pixelInset = inset;
			yield return null;
		}
		print(Time.time - diff);
	}

	public virtual System.Collections.IEnumerator SmoothMoveText(AKLabel label, Vector2 endpos, float seconds)
	{
		float t = 0;
		seconds /= 2f;
		float orgSeconds = seconds;
		float diff = Time.time;
		Vector2 newpos = default(Vector2);
		while (t <= 1.0f)
		{
			t += (Time.deltaTime) / (seconds);
			seconds += orgSeconds / 29.5f;
			// Same easing as SmoothMoveImage, read and written through the label's position and
			// setPosition.
			newpos = Vector2.Lerp(label.position, endpos, Mathf.SmoothStep(0f, 1.0f, t));
			label.setPosition(newpos);
			yield return null;
		}
		print(Time.time - diff);
	}
}
