/*
 * Switches between two scene modes on each Escape press: leaving VR sets AR and loads "cam",
 * otherwise it sets VR and loads "wave1".
 */
using UnityEngine;

[System.Serializable]
public class ARTOVR : MonoBehaviour
{
    public bool VR = true;
    public bool AR;
    public virtual void Awake()
    {
        // Kept alive across scene loads so the two mode flags survive each switch.
        DontDestroyOnLoad(this.transform.gameObject);
    }
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (VR == true)
            {
                AR = true;
                VR = false;
                Application.LoadLevel("cam");
            }
            else
            {
                VR = true;
                AR = false;
                Application.LoadLevel("wave1");
            }
        }
    }
}
