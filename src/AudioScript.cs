/*
 * Gives each assigned clip its own AudioSource on this GameObject and plays them by integer code
 * through playMusic. The sources are built in Awake, and other scripts reach this component on the
 * "Main Camera" object. Playback only happens while StaticVariables.soundsEnabled is true. Some
 * codes restart their clip only when it is not already playing, while codes 2, 3, 4 and 8 restart
 * it on every call. The three movement sounds are stopped together by stopWalkingSound.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	public AudioClip ElementGetClip;
	public AudioClip DogSoundClip;
	public AudioClip bgMusic;
	public AudioClip PonySoundClip;
	public AudioClip WoodCollisionClip;
	public AudioClip kickGroundClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip trotClip;
	public AudioClip walkClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;

	AudioSource ElementGetSource;
	AudioSource DogSoundSource;
	AudioSource bgMusicAudioSource;
	AudioSource PonySoundSource;
	AudioSource WoodCollisionSource;
	AudioSource kickGroundSource;
	AudioSource lookAroundSource;
	AudioSource eatingSource;
	AudioSource buttonClickSource;
	AudioSource trotClipSource;
	AudioSource walkSource;
	AudioSource runSource;
	AudioSource crashSource;
	AudioSource singleWheenSource;

	// Use this for initialization
	void Start () 
	{

	}

	/// <summary>
	/// Each call adds a new AudioSource component, so every clip has its own source and can overlap
	/// with the others; volume is Unity's 0–1 scale.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip, bool loop,bool playAwake,float vol)
	{
		AudioSource tempAudioSource = this.gameObject.AddComponent<AudioSource>();
		tempAudioSource.clip = clip;
		tempAudioSource.loop = loop;
		tempAudioSource.playOnAwake = playAwake;
		tempAudioSource.volume = vol;
		return tempAudioSource;
	}
	/// <summary>
	/// Awake runs before any Start in the scene, so the sources exist before the menu scripts call
	/// playMusic(-1) from their Start. Only the background source loops and is flagged playOnAwake.
	/// </summary>
	void Awake(){
		bgMusicAudioSource  = getAudioSource(bgMusic,true,true,0.5f);
		PonySoundSource     = getAudioSource(PonySoundClip,false,false,1f);
		WoodCollisionSource = getAudioSource(WoodCollisionClip,false,false,1f);
		kickGroundSource    = getAudioSource(kickGroundClip,false,false,0.3f);
		lookAroundSource    = getAudioSource(lookAroundClip,false,false,1f);
		eatingSource        = getAudioSource(eatingClip,false,false,0.5f);
		trotClipSource      = getAudioSource(trotClip,false,false,0.1f);
		walkSource          = getAudioSource(walkClip,false,false,0.1f);
		crashSource			= getAudioSource(crashClip,false,false,1f);
		runSource           = getAudioSource(runClip,false,false,0.1f);
		singleWheenSource   = getAudioSource(singleWheenClip,false,false,0.5f);
		ElementGetSource    = getAudioSource(ElementGetClip,false,false,1f);
		DogSoundSource      = getAudioSource(DogSoundClip,false,false,1f);
		buttonClickSource   = getAudioSource(buttonClick,false,false,1f);
	}

	/// <summary>
	/// Codes: -1 background music, 0 pony, 1 wood collision, 2 eating, 3 kick, 4 look around, 5
	/// trot, 6 walk, 7 run, 8 wheel, 9 crash, 11 element, 12 dog; code 10 and other values do
	/// nothing.
	/// </summary>
	public void playMusic(int animation)
	{
		if(StaticVariables.soundsEnabled)
		{
			if(animation == 0)
			{
				// The isPlaying guard lets callers send this code every frame without the clip
				// restarting from its start each time.
				if(!PonySoundSource.isPlaying)
				{
					PonySoundSource.Play();
				}
				
				
			}
			else if(animation == 1)
			{
				if(!WoodCollisionSource.isPlaying)
				{
					WoodCollisionSource.Play();
				}
			}
			else if(animation == 3)
			{
				
				// With no guard, AudioSource.Play restarts this clip from the beginning if it is
				// already playing.
				kickGroundSource.Play();
			}
			else if(animation == 4)
			{
				
				lookAroundSource.Play();
			}
			
			
			else if(animation == 2)
			{
				
				eatingSource.Play();
			}
			else if(animation == -1){
				
				bgMusicAudioSource.Play();
			}
			else if(animation == 5)
			{
				if(!trotClipSource.isPlaying)
				{
					trotClipSource.Play();
				}
			}
			else if(animation == 6)
			{
				if(!walkSource.isPlaying)
				{
					walkSource.Play();
				}
			}
			else if(animation == 7)
			{
				if(!runSource.isPlaying)
				{
					runSource.Play();
				}
			}
			else if(animation == 8)
			{
				
				singleWheenSource.Play();
			}
			else if (animation == 9)
			{
				if(!crashSource.isPlaying)
				{
					crashSource.Play();
				}
			}
			else if(animation == 11){
				if(!ElementGetSource.isPlaying){
					ElementGetSource.Play();
				}
			}
			else if(animation == 12){
				if(!DogSoundSource.isPlaying){
					DogSoundSource.Play();
				}
			}
		}
		else{
			// -2 is only checked when sounds are disabled; with sounds enabled it matches no
			// branch and the music keeps playing.
			if(animation == -2)
			{
				bgMusicAudioSource.Stop();
			}
			
		}
		
	}
	
	public void playButtonClickSound()
	{
		if(StaticVariables.soundsEnabled)
		{
			buttonClickSource.Play();
		}
	}

	/// <summary>
	/// Stops the trot, walk and run sources whether or not sounds are enabled.
	/// </summary>
	public void stopWalkingSound()
	{
		trotClipSource.Stop();
		walkSource.Stop();
		runSource.Stop();
		
	}
}
