/*
 * Eases the camera toward the target at z -10 and clamps its x between camLimitLeft and
 * camLimitRight. y is never clamped.
 */
using UnityEngine;

public class Camera2DFollow : MonoBehaviour {

	public Transform camLimitLeft;
	public Transform camLimitRight;
	public Transform target = null;
	
	// Use this for initialization
	void Start () {
		this.transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = new Vector3(target.position.x, target.position.y, -10);
		// Each frame covers 2*deltaTime of the gap, for example 4% at 0.02 seconds per frame.
		transform.position = Vector3.Lerp(this.transform.position, pos, 2 * Time.deltaTime);
		if(transform.position.x < camLimitLeft.position.x){
			transform.position = new Vector3(camLimitLeft.position.x,transform.position.y,transform.position.z);
		}
		else if(transform.position.x > camLimitRight.position.x){
			transform.position = new Vector3(camLimitRight.position.x,transform.position.y,transform.position.z);
		}
	}
}
