/*
 * Callback that receives the list of game objects once they have loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void GameObjectLoadedCallback(List<GameObject> assets);
