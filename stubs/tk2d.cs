// Stand-in for 2D Toolkit's sprites and text meshes: a sprite remembers which of its
// collection's sprites it shows, a text mesh the text it shows. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public string[] spriteNames;

	public int GetSpriteIdByName(string name) { return Array.IndexOf(spriteNames, name); }
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int SortingOrder;
	public int spriteId = -1;

	public void SetSprite(int id) { spriteId = id; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
