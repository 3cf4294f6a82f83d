/*
 * Every three seconds, spawns a random one of the first three meteors prefabs at a random x
 * between -8 and 8, with y fixed at -1.85.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeteorSpawner : MonoBehaviour
{
    public GameObject[] meteors;

    void Start()
    {
        StartCoroutine(Spawning());
    }

    void Update()
    {
        
    }

    private IEnumerator Spawning()
    {
        while(true)
        {
            yield return new WaitForSeconds(3);
        
            // The integer upper bound is exclusive, giving 0 to 2, so meteors needs at least three
            // entries.
            int prefabSelect = Random.Range(0, 3);

            float spawnX = Random.Range(-8f, 8f);
            Vector3 spawnPosition = new Vector3(spawnX, -1.85f, 0);

            Instantiate(meteors[prefabSelect], spawnPosition, Quaternion.identity);
        }
    }
}
