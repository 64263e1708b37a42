using UnityEngine;

//Ball effects, the Player and ObsctaclesInstantiate set the flags and this plays the effects from them
public class BallParticles : MonoBehaviour
{
    public int CollectedCoins;//Gems in a row, 5 or more gives the power to smash obstacles
    public bool DestroyObs;
    public bool LevelChange;
    public bool Dead;

    [SerializeField] private ParticleSystem PowerParticle;
    [SerializeField] private ParticleSystem LevelChangeParticle;
    [SerializeField] private ParticleSystem DestroyParticle;
    [SerializeField] private ParticleSystem DeadParticle;

    void Update()
    {
        PlayWhile(PowerParticle, CollectedCoins >= 5);
        PlayWhile(LevelChangeParticle, LevelChange);

        //One shot effects, the flag is cleared once the effect has started
        if (DestroyObs == true)
        {
            DestroyParticle.Play();
            DestroyObs = false;
        }
        if (Dead == true)
        {
            DeadParticle.Play();
            Dead = false;
        }
    }

    void PlayWhile(ParticleSystem particle, bool on)
    {
        if (on && !particle.isPlaying)
        {
            particle.Play();
        }
        else if (!on && particle.isPlaying)
        {
            particle.Stop();
        }
    }
}
