/*
 * Spawns zombies at this object's position. Each frame the spawn timer counts down, the nearest
 * "Player" is found and the "Enemy" objects are counted. When the timer runs out on a wave text of
 * 1 to 90, a random prefab is spawned if enemies are few enough and the player is over 8 units
 * away.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SpawnerManager : MonoBehaviour
{
    public float TimeToSpawn = 5.0f;
    public GameObject[] Zombie;
    public int ZombieInt;
    public GameObject[] Enemies;
    public string LevelName = "";
    public GameObject Portal;
    public GameObject Player;
    public float DistanceToPlayer;
    public Text WaveLevel;
    public int i;
    public virtual void Start()
    {

    }
    public virtual void FindPlayer()
    {
        // Needs at least one object tagged "Player"; with none, FindClosestPlayer returns null and
        // Player has no transform to read.
        Player = FindClosestPlayer();
        DistanceToPlayer = Vector3.Distance(Player.transform.position, transform.position);
    }
    public virtual GameObject FindClosestPlayer()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Player");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            // Squared length is enough for comparing distances and skips the square root.
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }
    public virtual void WaveManager()
    {
        LevelName = Application.loadedLevelName;
        TimeToSpawn -= Time.deltaTime;
        for (i = 0; i < 90; i++)
        {
            if (WaveLevel.text == "Wave " + (i + 1) && TimeToSpawn <= 0)
            {
                // Example: on "Wave 3" (i = 2), spawning stops once 13 enemies exist.
                if (Enemies.Length < 11 + i && DistanceToPlayer > 8)
                {
                    Instantiate(Zombie[ZombieInt], transform.position, transform.rotation);
                }
                // Integer Range excludes its maximum: delays of 3 to 7 seconds and prefab indices
                // 0 to 4, so Zombie needs at least five entries.
                TimeToSpawn = Random.Range(3, 8);
                ZombieInt = Random.Range(0, 5);
            }
        }
    }
    public virtual void Update()
    {
        // WaveManager runs first, so it sees the distance and enemy list from the previous frame.
        WaveManager();
        FindPlayer();
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        //the amount of enemy
    }
}
