/*
 * Each frame, places this object over OB_OBB by mapping its world position through Worldcam's
 * viewport into UIcam's world space, logging both positions.
 */
using UnityEngine;

public class NGUI_PTES : MonoBehaviour 
{
	
	public GameObject OB_OBB;
	public Camera Worldcam;
	public Camera UIcam;

	void Start()
	{
		
	}
	
	void Update()
	{
		
		Vector3 viewport_pos = Worldcam.WorldToViewportPoint(OB_OBB.transform.position);
		transform.position = UIcam.ViewportToWorldPoint(viewport_pos);
		Debug.Log ("position 3d: " + OB_OBB.transform.position);
		Debug.Log ("position ui: " + viewport_pos);
		
		
		
	}	
	
}
