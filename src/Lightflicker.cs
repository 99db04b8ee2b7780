using UnityEngine;

public class Lightflicker : MonoBehaviour {
	Light mylight;
	public float minFlickerIntensity = .5f;
	public float maxFlickerIntensity = 2.5f;
	float randomintensity;
	// Use this for initialization
	void Start () {
		// A per-light offset along the noise axis keeps lights flickering out of step.
		randomintensity = Random.Range (0f,6f);
	
	}
	
	// Update is called once per frame
	void Update () {
		float noise = Mathf.PerlinNoise(randomintensity,Time.time);
			mylight = GetComponent<Light>();
			// With the defaults, noise 0.5 gives intensity 1.5.
			mylight.intensity = Mathf.Lerp (minFlickerIntensity, maxFlickerIntensity, noise);
	}
}
