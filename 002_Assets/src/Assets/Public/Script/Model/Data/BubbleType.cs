/*
 * Holds three static seven-entry tables of bubble names, cooldowns and durations, each read
 * through the same index.
 */
using UnityEngine;

public class BubbleType {
	
	
	public static readonly string[] bubblesType = {
		"Bubble1",
		"Bubble2",
		"Bubble3",
		"Bubble4"
		,"Bubble5"
		,"Bubble6"
		,"Bubble7"
	};
	
	public static readonly float[] skillsCD = {
		0f,
		5f,
		0f,
		100f,
		100f,
		100f,
		100f
	};
	
	public static readonly float[] durations=
	{
		0f,
		0f,
		0f,
		5f,
		5f,
		6f,
		0f
	};

}
