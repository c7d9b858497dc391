using UnityEngine;

[ExecuteInEditMode]
public class LoveParticleAttractor : MonoBehaviour
{
	public Animator		sliderAnimator;

	[SerializeField]
	private RectTransform _attractorTransform;

	[SerializeField]
	private ParticleSystem _particleSystem;

	/// <summary>
	/// Only the first 1000 live particles are read and steered.
	/// </summary>
	private ParticleSystem.Particle[] _particles = new ParticleSystem.Particle[1000];


	private void Awake()
	{
		// Replaces the serialized reference with this object's own system.
		_particleSystem = GetComponent<ParticleSystem>();
	}

	public void PlayParticles (bool loop = false, int amount = 10 )
	{
		sliderAnimator.SetBool ("bump", true);
		ParticleSystem.EmissionModule emission = _particleSystem.emission;
		emission.rate = amount;
		_particleSystem.Play();
	}

	public void StopParticles()
	{
		sliderAnimator.SetBool ("bump", false);
	}

	private void LateUpdate()
	{
		if(_particleSystem.isPlaying)
		{
			// GetParticles is allocation free because we reuse the _particles buffer between updates
			int liveParticles = _particleSystem.GetParticles(_particles);

			// Change only the particles that are alive
			Vector3 pos = _attractorTransform.position;
			for (int i = 0; i < liveParticles; i++)
			{
				// Each frame closes deltaTime/remaining-lifetime of the gap, so a heart lands as
				// it expires; e.g. 0.5 s left and a 0.02 s frame moves it 4% closer.
				_particles[i].position += (pos - _particles[i].position) / _particles[i].lifetime * Time.deltaTime;
			}

			// Apply the particle changes to the particle system
			_particleSystem.SetParticles(_particles, liveParticles);
		}
	}
}
