/*
 * Callback that receives the list of 2D textures once they have loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void TextureLoadedCallback(List<Texture2D> textures);
