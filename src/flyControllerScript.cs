/*
 * Mouse movement accumulates yaw and pitch that rebuild the object's rotation each frame, while
 * the movement axes and space push it along its own axes.
 */
using UnityEngine;

[System.Serializable]
public partial class flyControllerScript : MonoBehaviour {
	public float lookSpeed;
	public float moveSpeed;
	public float rotationX;
	public float rotationY;
	public flyControllerScript() {
		lookSpeed = 15.0f;
		moveSpeed = 15.0f;
	}
	public virtual void Update () {
		rotationX += Input.GetAxis("Mouse X") * lookSpeed;
		rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
		// Clamping pitch to ±90 stops the view flipping upside down.
		rotationY = Mathf.Clamp(rotationY, -90, 90);
		
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		// Multiplying on the right pitches within the yawed frame, so the horizon stays level.
		transform.localRotation = transform.localRotation * Quaternion.AngleAxis(rotationY, Vector3.left);
		
		transform.position = transform.position + transform.forward * moveSpeed * Input.GetAxis("Vertical");
		transform.position = transform.position + transform.right * moveSpeed * Input.GetAxis("Horizontal");
		if(Input.GetKey("space")) {
			transform.position = transform.position + transform.up * moveSpeed;
		}
		// Speed changes after movement, so shift takes effect next frame.
		if(Input.GetKey("left shift")) {
			moveSpeed = 0.4f;
		} else {
			moveSpeed = 15.0f;
		}
	}
	virtual public void Main () {
	}
}
