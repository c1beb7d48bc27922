/*
 * Holds one pending bundle load request: the bundle name, optional asset names, and an untyped
 * Delegate to invoke when done, plus a flag marking the task as temporary.
 */
using System;

internal class LoadTask
{
	private bool mbIsTempTask;

	private Delegate mCallback;

	private string mBundleName;

	private string[] mAssetNames;

	public string BundleName
	{
		get { return mBundleName; }
	}

	public string[] AssetNames
	{
		get { return mAssetNames; }
	}

	public Delegate Callback
	{
		get { return mCallback; }
	}

	public bool IsTempTask
	{
		get { return mbIsTempTask; }
		set { mbIsTempTask = value; }
	}

	public LoadTask(string bundleName, string[] assetNames, Delegate callback)
	{
		mBundleName = bundleName;
		mAssetNames = assetNames;
		mCallback = callback;
	}

	/// <summary>
	/// AssetNames stays null with this constructor.
	/// </summary>
	public LoadTask(string bundleName, Delegate callback)
	{
		mBundleName = bundleName;
		mCallback = callback;
	}
}
