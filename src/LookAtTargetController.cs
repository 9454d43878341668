/*
 * Turns this object toward Target after all Update calls each frame, either snapping straight at
 * it or easing toward it; with no Target it does nothing.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour {

    public Transform Target;
    public bool smooth = true;
    public float damping = 6.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
	    if (Target != null)
	    {
	        if (smooth)
	        {
	            var lookPos = Target.position - transform.position;
	            var lookatRotation = Quaternion.LookRotation(lookPos);
	            // The Slerp fraction is frame-based: at 60 fps with damping 6, t = 0.1, closing a
	            // tenth of the remaining angle per frame, and Slerp clamps t above 1.
	            transform.rotation = Quaternion.Slerp(transform.rotation, lookatRotation, Time.deltaTime*damping);
	        }
	        else
	        {
	            transform.LookAt(Target);
	        }
	    }
	}
}
