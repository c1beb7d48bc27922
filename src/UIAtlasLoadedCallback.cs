/*
 * Callback that receives the list of UI atlases once they have loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void UIAtlasLoadedCallback(List<UIAtlas> uiAltas);
