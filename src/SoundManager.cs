/*
 * Plays single sound effects: each Play method hands its inspector-assigned clip to one
 * AudioSource through PlayOneShot, so calls in quick succession overlap instead of cutting each
 * other off.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds. The first instance becomes GlobalManager.SoundManager and survives
/// scene loads; any later copy destroys its own object.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioClip LifeLost;
    public AudioClip UseDie;
    public AudioClip Negative;
    public AudioClip WipeTileAway;
    public AudioClip ResetDice;
    public AudioClip RerollDice;
    public AudioClip BoardCleared;
    public AudioClip HighscoreReached;

    private AudioSource audioSource;

    void Awake()
    {
        if (GlobalManager.SoundManager == null)
        {
            GlobalManager.SoundManager = this;
            // The AudioSource is taken from the same object, and every Play method uses it, so
            // that object must carry one.
            audioSource = GetComponent<AudioSource>();
            DontDestroyOnLoad(this);
        }
        else
            Destroy(this.gameObject);
    }

    public void PlayLifeLost()
    {
        audioSource.PlayOneShot(LifeLost);
    }

    public void PlayUseDie()
    {
        audioSource.PlayOneShot(UseDie);
    }

    public void PlayNegative()
    {
        audioSource.PlayOneShot(Negative);
    }

    public void PlayWipeTileAway()
    {
        audioSource.PlayOneShot(WipeTileAway);
    }

    public void PlayResetDice()
    {
        audioSource.PlayOneShot(ResetDice);
    }

    public void PlayRerollDice()
    {
        audioSource.PlayOneShot(RerollDice);
    }

    public void PlayBoardCleared()
    {
        audioSource.PlayOneShot(BoardCleared);
    }

    public void PlayHighscoreReached()
    {
        audioSource.PlayOneShot(HighscoreReached);
    }
}
