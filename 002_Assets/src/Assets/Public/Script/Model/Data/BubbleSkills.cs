/*
 * Component pairing a bubbleType skill with cooldown and duration values, which Unity serializes
 * as public fields.
 */
using UnityEngine;

public class BubbleSkills : MonoBehaviour {
	public enum bubbleType {
		normal = 0,
		doubleHealth = 1,
		clear = 2,
		lowSpeed = 3,
		invincible = 4,
		rush = 5,
		doubleScore = 6
	}
	public bubbleType skillType;
	public float skillCD;
	public float skillDuration;
}
