// Stand-in for NGUI's UIAtlas: the asset UISprites take their sprites from. Headless: only its type
// is used (atlases are looked up and cast); no texture or sprite table is kept.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
