/*
 * Drives a short combo particle burst. While more than 0.5 s of life remains, particles grow and
 * slow down. In their last half second they are pulled toward boxPosition with rising strength and
 * shrink. The script also keeps light a fixed offset below bubbleView, and destroys the parent one
 * particle lifetime after Start.
 */
using UnityEngine;

/// <summary>
/// 连击特效
/// </summary>
public class ComboParticle : MonoBehaviour {
	//用户自定义特效
	ParticleSystem _particleSystem;
    public Vector3 boxPosition = new Vector3(-270f * 0.0015625f , 520f * 0.0015625f , 100f * 0.0015625f);

	public Transform light;
	public Transform bubbleView;

	bool _emmited;
	
	float currentTime;
	float _count = -1;
	ParticleSystem.Particle[] particles = new ParticleSystem.Particle[1000];

	void Start () {
		_particleSystem = this.gameObject.GetComponent<ParticleSystem> ();
		// The whole effect is removed startLifetime seconds after Start, regardless of when
		// particles were emitted.
		Destroy (transform.parent.gameObject , _particleSystem.startLifetime);
	}

    public void startWithNum(int comboNum)
    {
		_particleSystem.Emit(3);
	}

	void Update()
	{
		light.position = bubbleView.position - new Vector3 (0 ,0.421875f ,0f);
        int particleCount = _particleSystem.GetParticles(particles);
        currentTime += Time.deltaTime;
        if (currentTime >= 0.1f)
        {
            currentTime = 0;
            // _count starts at -1 and gains 2 every 0.1 s, reaching 1, then 3, and so on. At -1
            // the pull velocity points away from boxPosition. It then points toward it with
            // growing strength.
            _count += 2;
        }
        for (int i = 0; i < particleCount; i++)
        {
            ParticleSystem.Particle tempParticle = particles[i];
            // While over 0.5 s of life remains, size grows 1 per second up to 0.1. Velocity is
            // multiplied each frame by 0.8*remaining + 0.3, which is below 1 once remaining is
            // under 0.875, so the particles decelerate.
            if (tempParticle.remainingLifetime > 0.5f)
            {
                tempParticle.size += 1f * Time.deltaTime;
                if (tempParticle.size >= 0.1f)
                {
                    tempParticle.size = 0.1f;
                }
                tempParticle.velocity = tempParticle.velocity * (tempParticle.remainingLifetime * 0.8f + 0.3f);
            }
            else
            {
                // In the last half second, velocity is replaced outright by the gap to boxPosition
                // times _count, and size shrinks 0.2 per second down to a floor of 0.02.
                tempParticle.velocity = (boxPosition - tempParticle.position) * _count;
                tempParticle.size -= 0.2f * Time.deltaTime;
                if (tempParticle.size <= 0.02f)
                {
                    tempParticle.size = 0.02f;
                }
            }
            // Particle is a struct, so the edited copy must be written back before SetParticles
            // applies it.
            particles[i] = tempParticle;
        }

        _particleSystem.SetParticles(particles, particleCount);
    }
}
