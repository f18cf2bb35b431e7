/*
 * Persistent singleton that plays named clips from two inspector tables on AudioSources, at the
 * global level times a per-entry volume. Every source used is remembered in soundList or
 * musicList. When Update sees a global level change, it rescales all remembered sources of that
 * kind. Child objects named Button, Collectable and SpecialSounds provide dedicated sources.
 * Game-sound muting spares the Button source.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundController : MonoBehaviour
{

    public static SoundController instance;

    public SoundLink[] sounds, musics;

    public AudioSource soundSource, musicSource;

    /// <summary>
    /// Levels last applied, compared with the global values each frame.
    /// </summary>
    float _musicVol, _soundVol;

    List<AudioSource> soundList = new List<AudioSource>();
    List<AudioSource> musicList = new List<AudioSource>();

    [System.Serializable]
    public class SoundLink
    {
        public string name;
        public AudioClip sound;
        /// <summary>
        /// Per-clip multiplier; for example, 0.8 with a global level of 0.5 gives 0.4.
        /// </summary>
        public float volume = 1;
    }

    void Start()
    {
        // A controller kept from an earlier scene stays; the scene's own copy removes itself.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _musicVol = Global.musicValue;
        _soundVol = Global.soundValue;
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Does nothing when no controller exists.
    /// </summary>
    public static void PlaySound(string name, AudioSource source = null)
    {
        if (instance != null)
        {
            instance.PlaySoundControl(name, source);
        }
    }

    public static void PlayMusic(string name, AudioSource source = null)
    {
        if (instance != null)
        {
            instance.PlayMusicControl(name, source);
        }
    }

    void PlaySoundControl(string name, AudioSource source = null)
    {
        SoundLink link = GetSoundLink(name, sounds);
        if (link == null)
            return;
        if (source == null)
            source = soundSource;

        // Assigning a new clip to a shared source replaces whatever it was playing.
        source.clip = link.sound;
        source.volume = Global.soundValue * link.volume;
        source.Play();
        AddSource(source, soundList);
    }

    void PlayMusicControl(string name, AudioSource source = null)
    {
        SoundLink link = GetSoundLink(name, musics);

        if (link == null)
            return;
        if (source == null)
            source = musicSource;

        source.clip = link.sound;
        source.volume = Global.musicValue * link.volume;
        source.Play();
        AddSource(source, musicList);
    }

    /// <summary>
    /// First exact, case-sensitive name match wins; null if none.
    /// </summary>
    SoundLink GetSoundLink(string name, SoundLink[] links)
    {
        for (int i = 0; i < links.Length; i++)
        {
            if (links[i].name.Equals(name))
            {
                return links[i];
            }
        }

        return null;
    }
    /// <summary>
    /// ChangeVolume relies on every remembered source's clip being found here.
    /// </summary>
    SoundLink GetSoundLink(AudioClip clip, SoundLink[] links)
    {
        for (int i = 0; i < links.Length; i++)
        {
            if (links[i].sound == clip)
            {
                return links[i];
            }
        }

        return null;
    }

    /// <summary>
    /// No duplicates are added; slots of destroyed sources are reused before the list grows.
    /// </summary>
    void AddSource(AudioSource source, List<AudioSource> list)
    {
        if (list.Contains(source))
            return;

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                list[i] = source;
                return;
            }
        }
        list.Add(source);
    }

    void ChangeVolume(float vol, List<AudioSource> list, SoundLink[] links)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null)
                list[i].volume = vol * GetSoundLink(list[i].clip, links).volume;
        }
    }

    void Update()
    {
        // Keeps the child sources at the main camera's position.
        if (Camera.main != null)
            transform.position = Camera.main.transform.position;

        // Any change, however small, rescales the whole music list.
        if (_musicVol != Global.musicValue)
        {
            _musicVol = Global.musicValue;
            ChangeVolume(_musicVol, musicList, musics);
        }

        if (_soundVol != Global.soundValue)
        {
            _soundVol = Global.soundValue;
            ChangeVolume(_soundVol, soundList, sounds);
        }
    }

    public static void ButtonClick()
    {
        if (instance != null)
            instance.PlaySoundControl("Button", instance.transform.FindChild("Button").GetComponent<AudioSource>());
    }
    public static void PlayCollectable(string name)
    {
        if (instance != null)
            instance.PlaySoundControl(name, instance.transform.FindChild("Collectable").GetComponent<AudioSource>());
    }

    public static void PlaySpecialSound(string name)
    {
        if (instance != null)
            instance.PlaySoundControl(name, instance.transform.FindChild("SpecialSounds").GetComponent<AudioSource>());
    }
    public static void StopGameSounds()
    {
        if (instance != null)
            instance.GameSoundsControl(true);
    }
    public static void PlayGameSounds()
    {
        if (instance != null)
            instance.GameSoundsControl(false);
    }

    public static void PlayGameMusic()
    {
        if (instance != null)
        {
            // Starts Background only when musicSource is idle, so repeated calls do not restart
            // it.
            if (!instance.musicSource.isPlaying)
                instance.PlayMusicControl("Background");
        }
    }
    /// <summary>
    /// The name is a child object's name, not a clip name.
    /// </summary>
    public static void StopSource(string name)
    {
        if (instance != null)
            instance.transform.FindChild(name).GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Mutes rather than stops, so sounds resume mid-clip when unmuted; button clicks stay audible.
    /// </summary>
    void GameSoundsControl(bool isStop)
    {
        AudioSource buttonSource = transform.FindChild("Button").GetComponent<AudioSource>();
        for (int i = 0; i < soundList.Count; i++)
        {
            if (soundList[i] != null && soundList[i] != buttonSource)
                soundList[i].mute = isStop;
        }
    }
}
