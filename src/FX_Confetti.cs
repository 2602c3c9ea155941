using DG.Tweening;
using UnityEngine;

/// <summary>
/// Starts or stops the left and right confetti emitters together.
/// </summary>
public class FX_Confetti : MonoBehaviour
{
    [SerializeField] ParticleSystem psConfetti_L;
    [SerializeField] ParticleSystem psConfetti_R;

    void Awake()
    {

    }

    void OnEnable()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    /// <summary>
    /// true plays both systems, false stops them. Particles already emitted stay until their
    /// lifetime ends.
    /// </summary>
    public void Play(bool b)
    {
        if (b)
        {
            psConfetti_L.Play();
            psConfetti_R.Play();
        }
        else
        {
            psConfetti_L.Stop();
            psConfetti_R.Stop();
        }
    }

}
