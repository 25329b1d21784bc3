/*
 * Returns a trolley load limit set in the inspector and emits bursts from a smoke particle system.
 */
using UnityEngine;

public class TrolleyContainer : MonoBehaviour {

    [SerializeField]
    private ParticleSystem smoke;
    public int _trolleyLoadingLimit;
	void Start () {
	
	}
	
	void Update () {
	
	}

    public int TrolleyLoadLimit() {

        return _trolleyLoadingLimit;
    }

    public void EmitSmoke() {
       smoke.Emit(10);            
    }
    public void stopEmitSmoke() {
        // Emit(0) adds no particles and leaves existing ones to finish.
        smoke.Emit(0);
    }
}
