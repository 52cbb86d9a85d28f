/*
 * Waits Delay seconds unless Delay is zero or less, stops every child emitter, then waits frame by
 * frame until no live emitter holds particles, and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

[AddComponentMenu("Destroy Particles %u")]
public class DestroyParticles : MonoBehaviour
{
	public float Delay = 4f;

	private IEnumerator Start()
	{
		if (Delay > 0f)
			yield return new WaitForSeconds(Delay);

		var emitters = GetComponentsInChildren<ParticleEmitter>();
		foreach (var emitter in emitters)
			emitter.emit = false;
		
		while (CheckEmittersParticleCount(emitters, 0))
			yield return null;

		Destroy(gameObject);
	}

	private bool CheckEmittersParticleCount(IEnumerable<ParticleEmitter> emitters, int minCount)
	{
		// Where drops emitters that are already destroyed, since a destroyed Unity object tests
		// false.
		return emitters.Where(emitter => emitter).Any(emitter => emitter.particleCount > minCount);
	}
}
