/*
 * Makes the scale breathe between from and to. It starts at a random scale in that range, then
 * grows or shrinks at speed per second and reverses direction at each bound.
 */
using UnityEngine;

public class ButtonBreath : MonoBehaviour {
    private bool reverse;
    public float speed = 0.1f;
    public float from = 1.0f;
    public float to = 1.1f;
	// Use this for initialization
	void Start () {
        // The bounds are converted to hundredths so the integer Random.Range picks whole steps.
        // For example, 1.0 to 1.1 yields 1.00 through 1.09, since the maximum is excluded.
        int _from = (int)(from * 100);
        int _to = (int)(to * 100);
        float temp = Random.Range(_from, _to);
        float temp1 = temp / 100;
        // Assigning a Vector2 sets the z scale to 0.
        transform.localScale = new Vector2(temp1, temp1);
	}
	
	// Update is called once per frame
	void Update () {
	    if(reverse)
        {
           transform.localScale -= new Vector3(speed * Time.deltaTime, speed * Time.deltaTime, speed * Time.deltaTime);
           if (transform.localScale.x <= from)
           {
                reverse = false;
           }
        }else{
            transform.localScale += new Vector3(speed * Time.deltaTime, speed * Time.deltaTime, speed * Time.deltaTime);
           if (transform.localScale.x >= to)
           {
                reverse = true;
           }
        }
	}
}
