/*
 * Wraps one loaded AssetBundle with the time it was last used. The constructor stamps Time.time,
 * and Unload releases the bundle but keeps assets already loaded from it.
 */
using UnityEngine;

internal class BundleInstance
{
	private AssetBundle mInstance;

	private float mLastUsedTime;

	public AssetBundle Instance
	{
		get { return mInstance; }
	}

	public float LastUsedTime
	{
		get { return mLastUsedTime; }
		set { mLastUsedTime = value; }
	}

	public BundleInstance(AssetBundle bundle)
	{
		mInstance = bundle;
		mLastUsedTime = Time.time;
	}

	public void Unload()
	{
		if (mInstance != null)
		{
			mInstance.Unload(false);
			mInstance = null;
		}
	}
}
