/*
 * Declares an empty subclass that inherits all its behavior from SpawnerBase.
 */
using UnityEngine;


public class StartSpawner : SpawnerBase
{
}
