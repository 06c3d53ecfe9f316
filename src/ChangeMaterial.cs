/*
 * Swaps this object's renderer material for the assigned target whenever a particle collides with
 * it.
 */
using UnityEngine;

public class ChangeMaterial : MonoBehaviour {

    public Material target;

	void Start () {
		
	}
	
	void Update () {
		
	}
    void OnParticleCollision(GameObject other)
    {
        gameObject.GetComponent<Renderer>().material = target;
    }
}
