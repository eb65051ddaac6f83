/*
 * Declares an empty component class with no fields or methods.
 */
using UnityEngine;
using Common;
using SimpleJSON;

public class AndroidShareTest : MonoBehaviour {

}
