/*
 * Plays one-shot sound effects for game events through the AudioSource on this object, checking
 * the stored sound setting every frame so that muting takes effect at once.
 */
using UnityEngine;

public class Audiomanager : MonoBehaviour {
    [SerializeField] AudioClip Dead;
    [SerializeField] AudioClip Pickup;
    [SerializeField] AudioClip LevelUp;
    [SerializeField] AudioClip FifthCoin;

    AudioSource audio;

    void Start() {
        // The play methods need this to have run first, since audio is null until Start.
        audio = GetComponent<AudioSource>();
    }

    void Update() {
        // "Sfxon" is 0 for on and 1 for off, as SettingsUI stores it.
        audio.mute = PlayerPrefs.GetInt("Sfxon") == 1;
    }

    public void DeadMusic() {
        // PlayOneShot lets clips overlap instead of cutting off one already playing.
        audio.PlayOneShot(Dead);
    }
    public void PickupMusic() {
        audio.PlayOneShot(Pickup);
    }
    public void LevelChangeMusic() {
        audio.PlayOneShot(LevelUp);
    }
    public void fifthCoinMusic() {
        audio.PlayOneShot(FifthCoin);
    }
}
