/*
 * Every spawnTime seconds, starting after the first interval, creates a random enemy prefab at a
 * random spawn point until enemyMax have been made, after which each call returns at once.
 * enemyInt only rises, so destroyed enemies are not replaced.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
 
 
[Serializable]
 
public class SpawnEnemies : MonoBehaviour
{
	public GameObject[] enemy;
	public float spawnTime = 7;
	public Transform[] spawnPoints;
	public int enemyInt;
	public int enemyMax = 10;

	public virtual void Start()
	{
		InvokeRepeating("Spawn", spawnTime, spawnTime);
	}

	public virtual void Spawn()
	{
		if (enemyInt >= enemyMax)
			return;
		int spawnPointIndex = UnityEngine.Random.Range(0, spawnPoints.Length);
		int index = UnityEngine.Random.Range(0, enemy.Length);
		Instantiate(enemy[index], spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
		enemyInt++;
	}
}
