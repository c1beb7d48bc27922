/*
 * Plays one looping background track and any number of named effects, each on its own AudioSource
 * added to this GameObject, with clips fetched by LoadClip and kept by name in m_Clips. Awake must
 * run before any other call, since it creates the background source. Both play paths act inside
 * LoadClip's callback. That callback runs at once on a cache hit and otherwise when AssetsMgr
 * delivers, so each callback checks the switches again before playing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Background music and sound effects. Clips come from bgm.ab by name (AssetsMgr.GetAudioAsset) and
/// are cached. The switches start from PlayerPrefs "Voice_M_str" (music) and "Voice_E_str"
/// (effects), where 2 means off and anything else on, as UISysteamSet stores them.
/// </summary>
public class AudioMgr : MonoBehaviour
{
    AudioSource m_BgSource;
    /// <summary>
    /// One source per effect name, reused on every play: replaying a name restarts that sound
    /// rather than layering a copy, while different names can overlap.
    /// </summary>
    readonly Dictionary<string, AudioSource> m_EffectSources = new Dictionary<string, AudioSource>();
    readonly Dictionary<string, AudioClip> m_Clips = new Dictionary<string, AudioClip>();

    bool m_CanPlayBg = true;
    bool m_CanPlayEffect = true;
    string m_CurBgName = string.Empty;

    public string CurBgName { get { return m_CurBgName; } }
    public bool CanPlayBgMusic { get { return m_CanPlayBg; } }
    public bool CanPlayEffectSound { get { return m_CanPlayEffect; } }

    void Awake()
    {
        m_CanPlayBg = PlayerPrefs.GetInt("Voice_M_str", 1) != 2;
        m_CanPlayEffect = PlayerPrefs.GetInt("Voice_E_str", 1) != 2;
        m_BgSource = gameObject.AddComponent<AudioSource>();
        m_BgSource.loop = true;
        m_BgSource.playOnAwake = false;
    }

    /// <summary>Switches the looping background track; the same track already playing is kept.</summary>
    public void PlayBGMusic(string name)
    {
        if (string.IsNullOrEmpty(name)) return;
        m_CurBgName = name;
        if (!m_CanPlayBg) return;
        // Matches by the clip's asset name, so a repeated call for the track already playing
        // neither reloads nor restarts it.
        if (m_BgSource.isPlaying && m_BgSource.clip != null && m_BgSource.clip.name == name) return;
        LoadClip(name, delegate(AudioClip clip)
        {
            // A later request, or the switch turned off meanwhile, wins over this load.
            if (clip == null || name != m_CurBgName || !m_CanPlayBg) return;
            m_BgSource.clip = clip;
            m_BgSource.Play();
        });
    }

    public void SetCanPlayBgMusic(bool value)
    {
        m_CanPlayBg = value;
        // Turning music back on plays nothing by itself; a further PlayBGMusic call is needed, and
        // it reloads because the stopped source is no longer playing.
        if (!value) m_BgSource.Stop();
    }

    public void SetCanPlayEffectSound(bool value)
    {
        m_CanPlayEffect = value;
        if (!value)
        {
            foreach (AudioSource source in m_EffectSources.Values) source.Stop();
        }
    }

    public void PlayEffectSound(string name, bool loop, float volume)
    {
        if (!m_CanPlayEffect || string.IsNullOrEmpty(name)) return;
        LoadClip(name, delegate(AudioClip clip)
        {
            if (clip == null || !m_CanPlayEffect) return;
            AudioSource source;
            // A destroyed component compares equal to null in Unity, so it is replaced here rather
            // than used.
            if (!m_EffectSources.TryGetValue(name, out source) || source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
                source.playOnAwake = false;
                m_EffectSources[name] = source;
            }
            source.clip = clip;
            source.loop = loop;
            source.volume = volume;
            source.Play();
        });
    }

    public void StopEffectSound(string name)
    {
        AudioSource source;
        if (name != null && m_EffectSources.TryGetValue(name, out source) && source != null)
        {
            source.Stop();
        }
    }

    void LoadClip(string name, System.Action<AudioClip> done)
    {
        AudioClip clip;
        // The null test also rejects a cached clip that Unity has since unloaded, which is then
        // requested from AssetsMgr again.
        if (m_Clips.TryGetValue(name, out clip) && clip != null)
        {
            done(clip);
            return;
        }
        AssetsMgr.Instance.GetAudioAsset(name, delegate(List<AudioClip> clips)
        {
            // Only the first clip of the list is used; a null or empty list gives null, which is
            // not cached and which both callers ignore.
            AudioClip loaded = (clips != null && clips.Count > 0) ? clips[0] : null;
            if (loaded != null) m_Clips[name] = loaded;
            done(loaded);
        });
    }
}
