/*
 * Cycles a Text through the given strings, one every delta seconds of unscaled time, so it keeps
 * changing while time scale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingAnim : MonoBehaviour
{
	public string[] texts;

	public float delta = 0.5f;

	private float nextTime;

	private int i;

	private Text txt;

	private void Awake()
	{
		this.txt = base.GetComponent<Text>();
		this.txt.text = this.texts[this.i];
		this.nextTime = Time.unscaledTime + this.delta;
	}

	private void Update()
	{
		if (this.nextTime < Time.unscaledTime)
		{
			// The index wraps by modulo, so with 3 texts it shows 1, 2, 0.
			this.txt.text = this.texts[this.i = ++this.i % this.texts.Length];
			this.nextTime = Time.unscaledTime + this.delta;
		}
	}
}
