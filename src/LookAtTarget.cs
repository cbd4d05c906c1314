using UnityEngine;

[System.Serializable]
public class LookAtTarget : MonoBehaviour
{
    public Transform target;
	// Use this for initialization
	public virtual void Start ()
    {
	}

    // Update is called once per frame
    public virtual void Update ()
    {
        // Turns the forward axis toward target every frame; target must be assigned.
        transform.LookAt(target);
    }
}
