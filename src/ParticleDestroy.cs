/*
 * Destroys its own object once the particle system on each direct child has finished. Start fills
 * the list by child index, and LateUpdate checks every entry each frame.
 */
using UnityEngine;

public class ParticleDestroy : MonoBehaviour {
    public ParticleSystem[] particleList;

	void Start () {
        particleList = new ParticleSystem[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).particleSystem != null)
            {
                particleList[i] = transform.GetChild(i).particleSystem;
            }
        }
	}
	
    void LateUpdate()
    {
        bool destroy = true;
        foreach (var p in particleList)
        {
            // A null slot also keeps destroy false, so a child without a particle system stops the
            // object from being destroyed.
            if (p == null || p.IsAlive())
            {
                destroy = false;
            }
        }

        if (destroy)
        {
            Destroy(gameObject);
        }
	}
}
