/*
 * Plain holder of a style, size and weight, all set by its constructor.
 */
using UnityEngine;

public class FishPrototype  {
	public string style;
	public int weight;
	public float size;
	public FishPrototype(string style,float size,int weight)
	{
		this.style = style;
		this.weight = weight;
		this.size = size;
	}
}
