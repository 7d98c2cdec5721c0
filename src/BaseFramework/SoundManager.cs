/*
 * Plays the game's music and sound effects: the background music on musicSource, effects and the
 * click sound on sfxSource, and effects placed in the world.
 */
using UnityEngine;

namespace BaseFramework
{
	public class SoundManager : Singleton<SoundManager>
	{
		public AudioClip clickSound;
		public AudioSource musicSource;
		public AudioSource sfxSource;

		public void PlaySfx(AudioClip clip)
		{
			sfxSource.PlayOneShot(clip);
		}

		public void PlayClickSound()
		{
			PlaySfx(clickSound);
		}

		public void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			AudioSource.PlayClipAtPoint(clip, position, volume);
		}

		public void ChangeBgMusic(AudioClip music)
		{
			musicSource.clip = music;
			musicSource.Play();
		}
	}
}
