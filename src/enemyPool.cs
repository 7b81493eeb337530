/*
 * Keeps pools of reusable objects keyed by tag. Start creates each configured prefab size times,
 * inactive. spawnFromPool takes an object out of its tag's queue, and addBackToPool returns it.
 * Instance is set in Awake, so the dictionary exists only after Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class enemyPool : MonoBehaviour
{

    public static enemyPool Instance;

    public Dictionary<string, Queue<GameObject>> enemiesPoolDictionary;
    public List<singlePool> enemyPools;

    [System.Serializable]
    public class singlePool
    {
        public string tag;
        public GameObject prefab;
        public int size;
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        enemiesPoolDictionary = new Dictionary<string, Queue<GameObject>>();
        foreach (singlePool pool in enemyPools)//thic for loop makes pools
        {
            Queue<GameObject> objectQueue = new Queue<GameObject>();
            for (int i = 0; i < pool.size; ++i)
            {
                GameObject obj = Instantiate(pool.prefab);
                obj.SetActive(false);
                objectQueue.Enqueue(obj);
            }
            // A repeated tag makes Add throw, which stops pool creation.
            enemiesPoolDictionary.Add(pool.tag, objectQueue);
        }
    }


    public GameObject spawnFromPool(string tag, Vector2 position, Quaternion rotation)
    {
        if (!enemiesPoolDictionary.ContainsKey(tag))
        {
            // An unknown tag returns null rather than throwing.
            return null;
        }
        // An empty queue makes Dequeue throw, because nothing here creates objects after Start.
        GameObject pooledObject = enemiesPoolDictionary[tag].Dequeue();
        // The object is activated before it is moved, so its OnEnable sees its old position.
        pooledObject.SetActive(true);
        pooledObject.transform.position = position;
        pooledObject.transform.rotation = rotation;
        return pooledObject;
    }

    public void addBackToPool(string tag, GameObject enemy)
    {
        enemy.SetActive(false);
        // An unknown tag throws KeyNotFoundException here.
        enemiesPoolDictionary[tag].Enqueue(enemy);

    }

    public bool isKeyPresent(string key)
    {
        return enemiesPoolDictionary.ContainsKey(key);
    }
}
