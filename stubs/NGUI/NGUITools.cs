// Stand-in for NGUI's NGUITools: child creation, sound playback and activation helpers.
using UnityEngine;

public static class NGUITools
{
	static AudioSource mSource;

	// Plays the clip once on a shared audio source and returns that source (also when the clip is missing).
	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }
	public static AudioSource PlaySound(AudioClip clip, float volume) { return PlaySound(clip, volume, 1f); }

	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (mSource == null)
		{
			GameObject go = new GameObject("NGUI Sound");
			Object.DontDestroyOnLoad(go);
			mSource = go.AddComponent<AudioSource>();
		}
		mSource.pitch = pitch;
		if (clip != null) mSource.PlayOneShot(clip, volume);
		return mSource;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
}
