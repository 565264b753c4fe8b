/*
 * Checks the music and effect toggles, the music player's moves between sets, and how a sound
 * effect refuses to repeat. Count matches a regex against the text that Host.Show returns.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    static int Count(string pattern) => Regex.Matches(Host.Show(), pattern).Count;

    [Fact]
    public void TheTogglesSilenceMusicAndEffectsAndTheirChoiceSurvivesARestart()
    {
        OpenMap();
        // Three music tracks play at the start. After both toggles all three keep playing but
        // muted, and a button click makes no effect sound.
        Assert.Equal(3, Count(@"Track \w+: plays \w+\n"));

        Click("Music");
        Click("Sound");
        Click("MoreOffer");
        Assert.Equal(3, Count(@"plays \w+ \(muted\)"));
        Assert.Contains("Music: <music_off>", Host.Show());
        Assert.Equal(0, Count("plays ButtonClick"));

        // Both muted states come back after a restart. Turning Sound back on lets one click be
        // heard again.
        Host.Quit();
        OpenMap();
        Assert.Equal(3, Count(@"plays \w+ \(muted\)"));
        Click("MoreOffer");
        Assert.Equal(0, Count("plays ButtonClick"));
        Click("Sound");
        Click("MoreOffer");
        Assert.Equal(1, Count("plays ButtonClick"));
    }

    [Fact]
    public void TheNextSetIsOneThatTheSetMayGoTo()
    {
        OpenMap();
        KCSet[] sets = Find<KJCanary>("Music Player").sets;
        // The playing set is the one owning the clip on the Track Melody source.
        KCSet Playing() => sets.Single(s => s.clips.Any(c => c.audioClip == Find<AudioSource>("Track Melody").clip));
        KCSet current = Playing();
        for (int i = 0; i < 30; i++)
        {
            // Each wait lasts the set's full length plus 50 ms so that the player moves on. Over
            // 30 moves, each must be allowed by canGoToAllSets or by the set's setsToGoTo list.
            Host.Wait(current.lengthInSeconds + 0.05);
            KCSet next = Playing();
            Assert.True(current.canGoToAllSets || current.setsToGoTo.Contains(next.type), current.type + " went to " + next.type);
            current = next;
        }
    }

    [Fact]
    public void AnEffectPlaysOnceUntilItsPlayStatusIsReset()
    {
        OpenMap();
        KCSoundData sounds = Find<KCSoundData>("SoundEffects");

        // A second call for Win gives null until ResetPlayStatus, after which the next clip, Win2,
        // is expected.
        Assert.Equal("Win1", sounds.PlaySoundById("Win", Vector2.zero).clip.name);
        Assert.Null(sounds.PlaySoundById("Win", Vector2.zero));
        sounds.ResetPlayStatus();
        Assert.Equal("Win2", sounds.PlaySoundById("Win", Vector2.zero).clip.name);
    }
}
