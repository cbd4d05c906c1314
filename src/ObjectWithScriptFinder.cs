/*
 * Shows memory counts and keeps hinge springs off. Start gathers the HingeJoints present in the
 * scene, and every frame Update disables their springs and re-collects all cameras and game
 * objects. OnGUI lists counts of loaded objects by type. The two small serializable classes are
 * inspector records of a name, a flag and day and night times.
 */
using UnityEngine;
[System.Serializable]
public class StringName
{
    public string name1;
    public bool bool1;
    public float DayTime1;
    public float NightTime1;
}
[System.Serializable]
public class NamedBoolean
{
    public string name;
    public bool @bool;
    public float DayTime;
    public float NightTime;
}
[System.Serializable]
public class ObjectWithScriptFinder : MonoBehaviour
{
    public NamedBoolean[] ObjectFind;
    public GameObject[] AllObject;
    public Camera[] ObjectWithCamera;
    public StringName[] StringName;
    public HingeJoint[] hinges;
    public virtual void Start()
    {
        // Filled once at Start, so joints created later are never in the array.
        this.hinges = FindObjectsOfType(typeof(HingeJoint)) as HingeJoint[];
        // ObjectFind needs at least one entry set in the inspector, or this indexing throws.
        ObjectFind[0].DayTime = 1;
    }
    public virtual void Update()
    {

        ObjectWithCamera = FindObjectsOfType(typeof(Camera)) as Camera[];
        AllObject = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach (HingeJoint hinge in this.hinges)
        {
            // Repeated each frame, so a spring turned back on elsewhere is switched off again next
            // frame.
            hinge.useSpring = false;
        }
    }
    public virtual void OnGUI()
    {
        // FindObjectsOfTypeAll also counts inactive objects and assets, and every label repeats
        // its scan on each GUI event.
        GUILayout.Label("All " + Resources.FindObjectsOfTypeAll(typeof(Object)).Length);
        GUILayout.Label("Textures " + Resources.FindObjectsOfTypeAll(typeof(Texture)).Length);
        GUILayout.Label("AudioClips " + Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length);
        GUILayout.Label("Meshes " + Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length);
        GUILayout.Label("Materials " + Resources.FindObjectsOfTypeAll(typeof(Material)).Length);
        GUILayout.Label("GameObjects " + Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length);
        GUILayout.Label("Components " + Resources.FindObjectsOfTypeAll(typeof(Component)).Length);
    }
}
