using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Receives the loaded audio clips as one list (null when the bundle could not be loaded).
/// </summary>
public delegate void AudioClipLoadedCallback(List<AudioClip> clips);
