using UnityEngine;

// Attaching this script to a control such as a label or a sprite will enable primitive tilt-based interaction.
public class TiltWindow : MonoBehaviour {
	/// <summary>
	/// Maximum tilt in degrees: x limits the yaw from horizontal mouse movement, y limits the pitch
	/// from vertical movement.
	/// </summary>
	public Vector2 range = new Vector2(5f, 3f);

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	void Start() {
		mTrans = transform;
		// Tilt is applied on top of this rest rotation each frame rather than accumulating.
		mStart = mTrans.localRotation;
	}

	void Update () {
		Vector3 pos = Input.mousePosition;

		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// Maps the cursor to -1..1 around screen centre; at three quarters of the width this gives
		// 0.5.
		float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth, -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);

		// Lerp() makes it a smooth transition
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

		// Implement tilting by rotating the object
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0);
	}
}	
