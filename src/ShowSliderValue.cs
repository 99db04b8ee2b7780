/*
 * Shows a slider value as a rounded percentage label, so 0.256 displays as "26%".
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour {
	public void UpdateLabel (float value) {
		Text myText = GetComponent<Text>();
		if(myText != null)
			myText.text = Mathf.RoundToInt(value * 100) + "%";
	}
}
