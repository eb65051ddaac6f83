/*
 * Shows one randomly chosen line from LevelArrayJson.speekStr on start.
 */
using UnityEngine;

public class RandomSpeekScript : MonoBehaviour {
	public UILabel info;
	void Start () {
		int index = UnityEngine.Random.Range(0, LevelArrayJson.speekStr.Count);
		info.text = LevelArrayJson.speekStr[index];
	}
}
