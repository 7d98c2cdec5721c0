/*
 * A singleton holding the audio clips for background music and sound effects, which other scripts
 * read, such as BossWarningPanel for its warning and boss music.
 */
using UnityEngine;
using BaseFramework;

namespace HeroStrike{
public class SoundGame : Singleton<SoundGame>
{
    [Header("Background Music")]
    public AudioClip backgroundMusicNormal;
    /// <summary>
    /// Clips may be left unassigned; BossWarningPanel checks for null before switching music.
    /// </summary>
    public AudioClip backgroundMusicBoss;
    public AudioClip backgroundMusicRare;
    public AudioClip bossWarning;

    [Header("Sfx")]
    public AudioClip bulletExplode;
    public AudioClip bossDead;
    public AudioClip coinSound;
    public AudioClip fairy;
    public AudioClip passiveSkill;
    public AudioClip skill;
    public AudioClip jackpot;

    protected override void Initialize()
    {
        
    }

}

}
