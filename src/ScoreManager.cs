/*
 * Keeps one public integer score as a component on its object.
 */
using UnityEngine;

[System.Serializable]
public class ScoreManager : MonoBehaviour
{
    public int Score;
}
