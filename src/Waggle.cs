/*
 * While wagging is true, rocks the object about the X axis, relative to its starting rotation, by
 * amount degrees times a sine of time.
 */
using UnityEngine;

public class Waggle : MonoBehaviour {

	public float amount = 1.0f;
	public float freq = 1.0f;
	private Quaternion initrot;
	public bool wagging;
	private float phase;
	void Start () 
	{
		// A random phase keeps several waggling objects out of step with each other.
		phase = Random.Range (0, 100f);
		initrot = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (wagging)
		{
			transform.localRotation = Quaternion.AngleAxis(amount * Mathf.Sin(phase + freq * Time.time), Vector3.right)*initrot;
		}
	}
}
