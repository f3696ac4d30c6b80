using UnityEngine;
using UnityEngine.UI;
using RootMotion;
using RootMotion.FinalIK;

using RootMotion.Demos;

/*
 * SimpleAimingSystem is a simple implementation of an aiming system. It applies animations with AimPoser,
 * aligns the aiming transform to target with AimIK and looks at the direction of AimIK.solver.IKPosition with LookAtIK.
*/
public class SimpleAimingSystem : MonoBehaviour {
    
    [Tooltip("AimPoser is a tool that returns an animation name based on direction.")]
    public AimPoser aimPoser; // Returns an animation name based on the aiming direction
    [Tooltip("Reference to the AimIK component.")]
    public AimIK aim; // Rotates the aiming transform to look at aim.solver.target.position
    [Tooltip("Reference to the LookAt component (only used for the head in this instance).")]
    public LookAtIK head; // Rotates the head towards looking at aim.solver.IKPosition
    [Tooltip("Reference to the Animator component.")]
    public Animator animator;
    [Tooltip("Time of cross-fading from pose to pose.")]
    public float crossfadeTime = 0.2f; // The cross-fading time of the poses

	private AimPoser.Pose pose;

    /// <summary>
    /// Starts null, so the first frame always activates a pose.
    /// </summary>
    private AimPoser.Pose lastPose;

	void Start () {
		// Disabling the IK components for manual control (Their Update calls are called from inside this script in the correct order)
		aim.Disable();
		if (head != null) head.Disable();
	}

	// LateUpdate is called once per frame after the Animator has been applied
	void LateUpdate () {
		// If no aiming target...
		if (aim.solver.target == null) {
			Debug.LogWarning("No aiming target defined in SimpleAimingSystem or any of its child components. Are you weuyfhytw.", transform);
			// Returning freezes pose weights and skips IK this frame.
			return;
		}

		// AimIK runs before LookAtIK so the head works on bones already rotated by the aim solver.
		UpdatePose();

		// Updating the IK in the order of relevance.
		aim.solver.Update();
		if (head != null) head.solver.Update();
	}

	/// <summary>
	/// The direction starts at the first aim bone and is made local, so the pose follows the
	/// character's facing, not world axes.
	/// </summary>
	private void UpdatePose() {
		// Direction to the target
		Vector3 dir = aim.solver.target.position - aim.solver.bones[0].transform.position;

		// Transforming the direction to local space
		Vector3 localDir = transform.InverseTransformDirection(dir);

		// Finding which preset is the closest in this direction and store it in pose
		pose = aimPoser.GetPose(localDir);

		// Is the pose new?
		if (pose != lastPose) {
			// Make pose this the new active
			aimPoser.SetPoseActive(pose);

			// Store this pose as last to keep track of pose changes
			lastPose = pose;
		}

		// Cross-fading the poses
		foreach (AimPoser.Pose p in aimPoser.poses) {
			if (p == pose) {
				// Fade this active pose in
				CrossfadeInFixed(p.name, 1.0f);
			} else {
				// Fade the other poses out
				CrossfadeInFixed(p.name, 0.0f);
			}
		}
	}
    
	// Weight an animation towards the given weight with weight speed = (1 / crossfadeTime)
	private void CrossfadeInFixed(string name, float weight) {
		// Each frame the weight moves at most deltaTime / crossfadeTime, so with 0.2 at 60 fps the
		// step is about 0.083 and a full 0 to 1 fade takes 0.2 seconds. Each pose name must match
		// a float parameter on the animator.
		float step = Mathf.MoveTowards(animator.GetFloat(name), weight, Time.deltaTime * (1 / crossfadeTime));
        
		// Applying the blending weight to the animator
		animator.SetFloat(name, step);
	}
}
