/*
 * Holds one set's settings and its clips, each tagged with a track type; RandomClipForTrack
 * filters the clips down to one track and picks among them.
 */
using System.Collections.Generic;
using UnityEngine;

public class KCSet : MonoBehaviour
{
    public string name;

    public KJCanary.SetType type;

    public KJCanary.SetType[] setsToGoTo;

    public bool canGoToAllSets;

    public float lengthInSeconds;

    public KCMiniClip[] clips;

    [HideInInspector]
    public KCMiniClip currentClip;

    public KCMiniClip RandomClipForTrack(KJCanary.TrackType trackType)
    {
        List<KCMiniClip> validClips = new List<KCMiniClip>();
        foreach (KCMiniClip miniClip in clips)
        {
            if (miniClip.track == trackType)
            {
                validClips.Add(miniClip);
            }
        }

        // With no clip on the requested track the picker is not called at all and the method
        // returns null, so callers must handle null.
        if (validClips.Count > 0)
        {
            return KJDice.TrueRandomMemberOf(validClips, false);
        }
        return null;
    }

    [System.Serializable]
    public class KCMiniClip
    {
        public KJCanary.TrackType track;

        public AudioClip audioClip;
    }
}
