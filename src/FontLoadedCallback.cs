/*
 * Callback that receives the list of fonts once they have loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void FontLoadedCallback(List<Font> fonts);
