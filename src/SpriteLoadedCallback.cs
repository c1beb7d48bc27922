/*
 * Callback that receives the list of sprites once they have loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void SpriteLoadedCallback(List<Sprite> sprites);
