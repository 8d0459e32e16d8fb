/*
 * Plays sound effects and background music by creating a child GameObject with its own AudioSource
 * for each sound under this manager. Effects load a clip from Resources/Audio by name, do nothing
 * when the Setting_Audio preference is off, and destroy their object after the clip length unless
 * looped. Music uses one tracked object: playMusic destroys any previous one before creating a new
 * looping track, and stopMusic and updateMusicValue act on that tracked object.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager instance;
	private AudioSource audioSource;
	private GameObject backGroundMusic;

	private void Awake () {
		instance = this;//initial AudioManager 

		//此项必须置空 解决换场景音乐播放异常问题
		backGroundMusic = null;
	}

	public AudioSource playAudio (string audioName, bool isLoop) {
		//加载音效
		if (!iPlayerPrefs.GetBool ("Setting_Audio")) {
			// Returns null when sound effects are off, so callers must check before using the
			// returned source.
			return null;
		}
		
		AudioClip audioClip = Resources.Load("Audio/"+audioName, typeof(AudioClip)) as AudioClip;
		
		GameObject audioObject = new GameObject("Audio");
		audioObject.transform.parent = transform;
		audioObject.transform.position = Vector3.zero;
		// audioSource is overwritten on every call and refers only to the most recently created
		// source.
		audioSource = audioObject.AddComponent<AudioSource> ();
		audioSource.clip = audioClip;
		audioSource.volume = 1f;
		// panLevel 0 makes the sound 2D, so the object's position does not change what is heard.
		audioSource.panLevel = 0.0f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Play ();
		audioSource.loop = isLoop;
		if (!isLoop) {
			// One-shot sounds remove themselves once the clip's length has elapsed; looped sounds
			// stay until the caller destroys the returned source's object.
			Destroy (audioObject, audioClip.length);
		}
		return audioSource;
	}

	public AudioSource playAudio (string audioName, string objectName, bool isLoop) {
		//加载音效
		if (!iPlayerPrefs.GetBool ("Setting_Audio")) {
			return null;
		}
		
		AudioClip audioClip = Resources.Load("Audio/"+audioName, typeof(AudioClip)) as AudioClip;
		
		GameObject audioObject = new GameObject("Audio");
		// Unlike the other overloads, the object ends up named by the caller instead of "Audio".
		audioObject.name = objectName;
		audioObject.transform.parent = transform;
		audioObject.transform.position = Vector3.zero;
		audioSource = audioObject.AddComponent<AudioSource> ();
		audioSource.clip = audioClip;
		audioSource.volume = 1f;
		audioSource.panLevel = 0.0f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Play ();
		audioSource.loop = isLoop;
		if (!isLoop) {
			Destroy (audioObject, audioClip.length);
		}
		return audioSource;
	}

	public AudioSource playAudio (string audioName, float audioVolume, bool isLoop) {
		//加载音效
		if (!iPlayerPrefs.GetBool ("Setting_Audio")) {
			return null;
		}
		
		AudioClip audioClip = Resources.Load("Audio/"+audioName, typeof(AudioClip)) as AudioClip;
		
		GameObject audioObject = new GameObject("Audio");
		audioObject.transform.parent = transform;
		audioObject.transform.position = Vector3.zero;
		audioSource = audioObject.AddComponent<AudioSource> ();
		audioSource.clip = audioClip;
		// Volume comes from the caller instead of the fixed 1.
		audioSource.volume = audioVolume;
		audioSource.panLevel = 0.0f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Play ();
		audioSource.loop = isLoop;
		if (!isLoop) {
			Destroy (audioObject, audioClip.length);
		}
		return audioSource;
	}

	/// <summary>
	/// Takes an already loaded clip, so no Resources lookup happens here.
	/// </summary>
	public AudioSource playAudio (AudioClip audioClip, bool isLoop) {
		//加载音效
		if (!iPlayerPrefs.GetBool ("Setting_Audio")) {
			return null;
		}
		
		GameObject audioObject = new GameObject("Audio");
		audioObject.transform.parent = transform;
		audioObject.transform.position = Vector3.zero;
		audioSource = audioObject.AddComponent<AudioSource> ();
		audioSource.clip = audioClip;
		audioSource.volume = 1f;
		audioSource.panLevel = 0.0f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Play ();
		audioSource.loop = isLoop;
		if (!isLoop) {
			Destroy (audioObject, audioClip.length);
		}
		return audioSource;
	}

	/// <summary>
	/// Picks a track: Music_1 at volume 0.5, or Music_2 at full volume when Random.Range(1, 10)
	/// gives 6 to 9 (4 of its 9 values). isPianTou replaces the name but keeps that random volume.
	/// The draw happens before the Setting_Music check, which returns null when music is off.
	/// </summary>
	public AudioSource playMusic (bool isPianTou) {
		float audioVolume = 0.5f;
		string _audioName = "Music_1";
		if (Random.Range (1, 10) > 5) {
			audioVolume = 1f;
			_audioName = "Music_2";
		}
		if (isPianTou) {
			_audioName = "PianTou";
		}
		if (!iPlayerPrefs.GetBool ("Setting_Music")) {
			return null;
		}
		stopMusic ();//防止HOME键返回再进时重播多首背景音乐
		
		AudioClip audioClip = Resources.Load("Audio/" + _audioName, typeof(AudioClip)) as AudioClip;
		backGroundMusic = new GameObject("Music");
		backGroundMusic.transform.parent = transform;
		backGroundMusic.transform.position = Vector3.zero;
		audioSource = backGroundMusic.AddComponent<AudioSource> ();
		audioSource.clip = audioClip;
		audioSource.volume = audioVolume;
		audioSource.panLevel = 0.0f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Play ();
		// Music always loops and is never scheduled for destruction; it lives until stopMusic or
		// the next playMusic.
		audioSource.loop = true;
		return audioSource;
	}

	public void stopMusic () {
		if (backGroundMusic != null) {
			Destroy(backGroundMusic);//销毁背景音乐
			backGroundMusic = null;
		}
	}

	//更新音效大小
	public void updateAudioValue (float tValue) {
		// Only stores the value; the playAudio overloads here use fixed or passed volumes and do
		// not read this key.
		PlayerPrefs.SetFloat ("AudioValue", tValue);
	}

	//更新背景音乐大小
	public void updateMusicValue (float tValue) {
		// Only the tracked music object's volume changes at once; the next playMusic still applies
		// its own 0.5 or 1.
		PlayerPrefs.SetFloat ("MusicValue", tValue);
		if (backGroundMusic != null) {
			backGroundMusic.GetComponent<AudioSource>().volume = tValue;//及时更新背景音乐值
		}
	}
}
