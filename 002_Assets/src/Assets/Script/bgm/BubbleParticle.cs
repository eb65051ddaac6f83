/*
 * Replays the attached particle system indefinitely. Each play is scheduled 2 to 9 whole seconds
 * after the previous one, because the integer Random.Range excludes its maximum.
 */
using UnityEngine;

/// <summary>
/// 泡泡特效
/// </summary>
public class BubbleParticle : MonoBehaviour
{
    //自定义粒子特效
    private ParticleSystem ps;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        toEffect();
    }

    private void toEffect()
    {
        Invoke("toNormal", Random.Range(2, 10)); 
    }

    private void toNormal()
    {
        ps.Play();
        toEffect();
    }
}
