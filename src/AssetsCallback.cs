using System.Collections.Generic;

/// <summary>
/// Generic form of the *LoadedCallback delegates: receives the loaded assets of type T as one list
/// (null when the bundle could not be loaded). AssetsMgr serves it for GameObject and Texture2D.
/// </summary>
public delegate void AssetsCallback<T>(List<T> assets);
