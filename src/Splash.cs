using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class splash : MonoBehaviour
{
    public string LevelToLoad = "";
    public float WaitTime = 2.0f;
    // Use this for initialization
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(WaitTime);
        // Start resumes after this yield only once the scene has finished loading.
        AsyncOperation async = Application.LoadLevelAsync(LevelToLoad);
        yield return async;
    }
    // Update is called once per frame
    public virtual void Update()
    {

    }
}
