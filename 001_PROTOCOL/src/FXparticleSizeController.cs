/*
 * Sets the start size of each listed particle system to _sizeMax times a rate, clamped to
 * _sizeMin.._sizeMax, and skips the write when the size has not changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class FXparticleSizeController : MonoBehaviour
{

	public float parSize = 0;
	public float _sizeMin = 0;
	public float _sizeMax = 1;
	public List <ParticleSystem> _lParticles = new List <ParticleSystem>();
	float curParSize = -1;
	// Use this for initialization
	void Start ()
	{
		UpdateParticleSize(0);
	}

	public void UpdateParticleSize(float fRate)
	{
		if(_lParticles != null)
		{
			// For example, _sizeMax 1, _sizeMin 0.2 and rate 0.1 give 0.1, which is clamped up to
			// 0.2.
			parSize = _sizeMax * fRate;

			if(parSize < _sizeMin)
				parSize = _sizeMin;

			if(parSize > _sizeMax)
				parSize = _sizeMax;

			if(curParSize != parSize)
			{
				curParSize = parSize;
				if( _lParticles.Count > 0)
				{
					for(int i=0; i<_lParticles.Count; i++)
					{
						ParticleSystem.MainModule main = _lParticles[i].main;
						main.startSize = parSize;
					}
				}
			}
		}
	}
}
