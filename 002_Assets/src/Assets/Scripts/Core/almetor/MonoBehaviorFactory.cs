using UnityEngine;

namespace com.almetor.core
{
	/**
	 * 取得对象上的组件, 没有就添加
	 */
	public class MonoBehaviorFactory
	{
		public static T getInstance<T> () where T : Component
		{
			return getInstance<T> (new GameObject (typeof(T).Name));
		}

		public static T getInstance<T> (GameObject go) where T : Component
		{
			T t = go.GetComponent<T> ();
			if (t == null) {
				t = go.AddComponent<T> ();
			}
			return t;
		}
	}
}
