/*
 * Callback that receives the list of text assets once they have loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void TextAssetLoadedCallback(List<TextAsset> texts);
