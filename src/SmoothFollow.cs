/*
 * Each LateUpdate moves the camera toward a point height above and distance behind its target by
 * at most positionDamping × deltaTime × speed, and turns it toward the target by at most
 * rotationDamping × deltaTime × rotationSpeed degrees.
 */
using UnityEngine;

/// <summary>
/// Keeps a camera behind and above its target and turns it to face the target.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance;
	public float height;
	public float positionDamping;
	public float rotationDamping;
	public int speed;
	public int rotationSpeed;

	public void Reset()
	{
		distance = 3.0f;
		height = 1.0f;
		positionDamping = 6.0f;
		rotationDamping = 60.0f;
	}

	public void LateUpdate() {
		ensureReferencesAreIntact();
		Vector3 wantedPos= target.position + target.up * height - target.forward * distance;
		// The look direction starts from the camera's current position, not from the wanted one.
		Quaternion wantedRot = Quaternion.LookRotation(target.position - transform.position, target.up);
		transform.position = Vector3.MoveTowards(transform.position,wantedPos , positionDamping * Time.deltaTime * speed);
		transform.rotation = Quaternion.RotateTowards(transform.rotation,wantedRot,rotationDamping * Time.deltaTime * rotationSpeed);
	}

	void ensureReferencesAreIntact() {
		if (target == null) {
			Debug.LogError("No target is set in the SmoothFollow Script attached to " + name);
			enabled = false;
		}
	}
}
