/*
 * Puts sprite1 at a random depth from 0 to 149 and sprite2 one level above it.
 */
using UnityEngine;

public class RandomDepth : MonoBehaviour 
{
	public UISprite sprite1;
	
	public UISprite sprite2;
	
	void Awake()
	{
		int value = Random.Range(0, 150);
		sprite1.depth = value;
		sprite2.depth = (value + 1);
		
	}
}
