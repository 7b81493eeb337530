/*
 * Spawns pickups and asteroids from a clock that Update advances: one shield at a random whole
 * second from 11 to 29, one bullet-boost pickup at 60 seconds, a bullet pickup every 20 seconds
 * and an asteroid every 4 seconds. Each spawn check compares runningTime with its own schedule, so
 * the four never wait on each other. Positions take an integer x from Random.Range(4, -4).
 */
using UnityEngine;
using System.Collections;

public class powerups : MonoBehaviour
{

    public GameObject bulletpower;
    public GameObject sheildpower;
    public GameObject asteroids;
    public GameObject incbulletpowerup;
    float runningTime;
    float nextPowerUpSpawn;
    float nextAsteroidSpawn;
    float shieldSpawnTime;
    bool hasSheildSpawned = false;
    bool hasSpecialPowerSpawned = false;

    void Start()
    {
        runningTime = 0;
        // Schedules are absolute times on runningTime, so the first bullet pickup comes at 20 s
        // and the first asteroid at 4 s.
        nextPowerUpSpawn = runningTime + 20;
        nextAsteroidSpawn = runningTime + 4;
        // Integer overload with exclusive max, so the shield time is a whole second from 11 to 29.
        shieldSpawnTime = Random.Range(11, 30);
    }

    void Update()
    {
        Timer();
        SpawnAllObjects();
    }

    public float Timer()
    {
        // Time.deltaTime is scaled, so a time scale of 0 also pauses every spawn schedule.
        runningTime += Time.deltaTime;
        return runningTime;
    }

    public void SpawnSheild()
    {
        // The flag makes the shield a one-time spawn after Start; runningTime only grows, so the
        // condition would otherwise stay true every frame.
        if (shieldSpawnTime <= runningTime && hasSheildSpawned == false)
        {
            hasSheildSpawned = true;
            Vector3 pos = new Vector3(Random.Range(4, -4), transform.position.y, 0);
            Instantiate(sheildpower, pos, Quaternion.identity);
        }
    }

    public void SpawnSpecialAbility()
    {
        if (runningTime >= 60 && hasSpecialPowerSpawned == false)
        {
            hasSpecialPowerSpawned = true;
            Vector3 pos = new Vector3(Random.Range(4, -4), transform.position.y, 0);
            Instantiate(incbulletpowerup, pos, Quaternion.identity);
        }
    }

    public void SpawnPowerUps()
    {
        if (runningTime >= nextPowerUpSpawn)
        {
            // Advances from the scheduled time, not the current one, so late frames don't drift
            // the period: firing at 20.3 sets the next spawn at 40.
            nextPowerUpSpawn = nextPowerUpSpawn + 20;
            Vector3 pos = new Vector3(Random.Range(4, -4), transform.position.y, 0);
            Instantiate(bulletpower, pos, Quaternion.identity);
        }
    }

    public void SpawnAsteroids()
    {
        if (runningTime >= nextAsteroidSpawn)
        {
            // Same fixed-step schedule: an asteroid at 8.1 sets the next at 12.
            nextAsteroidSpawn = nextAsteroidSpawn + 4;
            // Asteroids ignore the spawner's height and enter at a fixed y of 11.
            Vector3 pos = new Vector3(Random.Range(4, -4), 11f, 0);
            Instantiate(asteroids, pos, Quaternion.identity);
        }
    }

    public void SpawnAllObjects()
    {
        SpawnSheild();
        SpawnSpecialAbility();
        SpawnPowerUps();
        SpawnAsteroids();
    }

    IEnumerator sheild()
    {
        yield return new WaitForSecondsRealtime(Random.Range(11, 30));
        Vector3 pos = new Vector3(Random.Range(4, -4), transform.position.y, 0);
        Instantiate(sheildpower, pos, Quaternion.identity);
    }

    IEnumerator incbulet()
    {
        yield return new WaitForSecondsRealtime(60);
        Vector3 pos = new Vector3(Random.Range(4, -4), transform.position.y, 0);
        Instantiate(incbulletpowerup, pos, Quaternion.identity);
    }

    IEnumerator powerup()
    {
        yield return new WaitForSecondsRealtime(20);
        Vector3 pos = new Vector3(Random.Range(4, -4), transform.position.y, 0);
        Instantiate(bulletpower, pos, Quaternion.identity);
        yield return new WaitForSecondsRealtime(20);
        StartCoroutine("powerup");
    }

    IEnumerator asteroidsgo()
    {
        yield return new WaitForSecondsRealtime(4);
        Vector3 pos = new Vector3(Random.Range(4, -4), 11, 0);
        Instantiate(asteroids, pos, Quaternion.identity);
        StartCoroutine("asteroidsgo");
    }
}
