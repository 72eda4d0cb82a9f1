/*
 * Jitters the camera in LateUpdate by a random x and y offset scaled by shakeAmount and by a shake
 * level that decays over time, and shakeScreen calls add to that level.
 */
using UnityEngine;

public class ScreenShake : MonoBehaviour {
	
	private float shake = 0f;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void LateUpdate () 
	{
		if (shake > 0)
		{
			transform.position += new Vector3(Random.Range(-1f,1f) * shakeAmount * shake , 0, 0);
			transform.position += new Vector3(0, Random.Range(-1f,1f) * shakeAmount * shake, 0);
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0f;
		}
	}
	
	public void shakeScreen(float amt)
	{
		shake += amt;
	}
}
