/*
 * Hands this object back to the Ubh object pool and adds the explosion object to enemyPool under
 * "dieexplosion".
 */
using UnityEngine;

public class selfdestroy : MonoBehaviour
{
    public GameObject explosion;
    // Use this for initialization
    void Start()
    {

    }
    void SelfDestroy()
    {
        UbhSingletonMonoBehavior<UbhObjectPool>.Instance.ReleaseGameObject(gameObject, false);
        enemyPool.Instance.addBackToPool("dieexplosion", explosion);
    }
}
