using UnityEngine;
using System.Collections;

namespace com.almetor.core
{
	public delegate void Invokee ();

	/**
	 * 延时调用: 在引擎的时钟上延时执行一次
	 */
	public class DelayInvoke : MonoBehaviour
	{
		private static GameObject holder;

		public static void call (Invokee invokee, float seconds, string key)
		{
			if (holder == null) {
				holder = new GameObject ("DelayInvoke");
			}
			MonoBehaviorFactory.getInstance<DelayInvoke> (holder).StartCoroutine (delay (invokee, seconds));
		}

		private static IEnumerator delay (Invokee invokee, float seconds)
		{
			yield return new WaitForSeconds (seconds);
			invokee ();
		}
	}
}
