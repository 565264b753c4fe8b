/*
 * Awake makes one looping AudioSource per track type, and Start plays the first set. Update counts
 * the set's time down and, when it runs out, plays a random set that the current one allows.
 * Muting and the sound-effect switch work through static state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the music: one KCSet at a time with a clip of it on each track, then after the set's
/// length a set that it may go to. Muting and the sound-effect switch are static, so they hold for
/// music that starts later and in every scene.
/// </summary>
public class KJCanary : MonoBehaviour
{
    public enum SetType
    {
        Intro,
        Calm,
        Lively
    }

    public enum TrackType
    {
        Bass,
        Drums,
        Melody
    }

    public KCSet[] sets;

    public static bool SoundEffectsEnabled { get; private set; } = true;

    static KJCanary instance;
    static bool isMuted;
    AudioSource[] tracks;
    KCSet currentSet;
    float setTimeLeft;

    void Awake()
    {
        instance = this;
        // The array is indexed by (int)track, which fits because the enum's values run from 0 to
        // 2.
        tracks = new AudioSource[Enum.GetValues(typeof(TrackType)).Length];
        foreach (TrackType track in Enum.GetValues(typeof(TrackType)))
        {
            GameObject trackObject = new GameObject("Track " + track);
            trackObject.transform.SetParent(transform);
            tracks[(int)track] = trackObject.AddComponent<AudioSource>();
            tracks[(int)track].loop = true;
            // New tracks take the stored mute state, so muting before this scene loads still
            // holds.
            tracks[(int)track].mute = isMuted;
        }
    }

    void Start()
    {
        PlaySet(sets[0]);
    }

    void Update()
    {
        setTimeLeft -= Time.deltaTime;
        if (setTimeLeft <= 0)
        {
            // The overshoot is dropped: PlaySet resets the time to the full length, so a 20 s set
            // ending at -0.05 s gives the next set its whole length.
            PlaySet(NextSet());
        }
    }

    KCSet NextSet()
    {
        List<KCSet> nextSets = new List<KCSet>();
        foreach (KCSet set in sets)
        {
            // For Calm this keeps Calm and Lively; for Lively, which can go to all sets, it keeps
            // all three, Intro included.
            if (currentSet.canGoToAllSets || Array.IndexOf(currentSet.setsToGoTo, set.type) >= 0)
            {
                nextSets.Add(set);
            }
        }
        return KJDice.TrueRandomMemberOf(nextSets, false);
    }

    void PlaySet(KCSet set)
    {
        currentSet = set;
        setTimeLeft = set.lengthInSeconds;
        foreach (TrackType track in Enum.GetValues(typeof(TrackType)))
        {
            KCSet.KCMiniClip miniClip = set.RandomClipForTrack(track);
            if (miniClip == null)
            {
                // A set with no clip for a track stops that track.
                tracks[(int)track].Stop();
            }
            else
            {
                tracks[(int)track].clip = miniClip.audioClip;
                tracks[(int)track].Play();
            }
        }
    }

    public static void Mute()
    {
        isMuted = true;
        ApplyMute();
    }

    public static void Resume()
    {
        isMuted = false;
        ApplyMute();
    }

    static void ApplyMute()
    {
        // Unity's bool check is false when no player is alive; the state is then only stored, and
        // Awake applies it later.
        if (instance)
        {
            foreach (AudioSource track in instance.tracks)
            {
                track.mute = isMuted;
            }
        }
    }

    public static void DisableSoundEffects()
    {
        SoundEffectsEnabled = false;
    }

    public static void EnableSoundEffects()
    {
        SoundEffectsEnabled = true;
    }
}
