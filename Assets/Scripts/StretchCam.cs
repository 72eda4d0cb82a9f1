/*
 * Frames every object in dogTargets with one orthographic camera. Each frame it finds their
 * bounding box, centres on it and sizes the view from its longer side.
 */
using UnityEngine;
using System.Collections.Generic;

public class StretchCam : MonoBehaviour {

	
	//search for living dogs and rise off them

	public List<GameObject> dogTargets;

	private Camera cam;

	private float goalCamSize;

	public float minSize;
	public float maxSize;

	public float sizeFactor;

	public bool xLimited;
	public bool yLimited;

	//fin xp, fax xp, fin yp
	public Vector4 furthest;

	private bool checkedFirstDog;
	
	// Use this for initialization
	void Start () {
		cam = GetComponent<Camera>();

		furthest = new Vector4();
	}
	
	// Update is called once per frame
	void Update () {
		checkedFirstDog = false;

		foreach(GameObject dog in dogTargets){
			float newX = dog.transform.position.x;
			float newY = dog.transform.position.y;

			// The first object seeds all four bounds, and furthest holds min x, max x, min y and
			// max y in x, y, z and w.
			if(!checkedFirstDog || newX < furthest.x){
				furthest.x = newX;
			}
			if(!checkedFirstDog || newX > furthest.y){
				furthest.y = newX;
			}
			if(!checkedFirstDog || newY < furthest.z){
				furthest.z = newY;
			}
			if(!checkedFirstDog || newY > furthest.w){
				furthest.w = newY;
			}
			
			checkedFirstDog = true;
		}

		float xDiff = furthest.y - furthest.x;
		float yDiff = furthest.w - furthest.z;

		// Objects at (0,0) and (4,2) give spans of 4 and 2, a size of 4 * sizeFactor before
		// clamping, and a centre of (2,1); equal spans count as y-limited.
		if(xDiff > yDiff){
			goalCamSize = sizeFactor * xDiff;
			xLimited = true;
			yLimited = false;
		}
		else{
			goalCamSize = sizeFactor * yDiff;
			xLimited = false;
			yLimited = true;
		}

		cam.orthographicSize = Mathf.Clamp(goalCamSize, minSize, maxSize);

		transform.position = new Vector3((furthest.x + furthest.y)/2, (furthest.z + furthest.w)/2, transform.position.z);
	}
}
