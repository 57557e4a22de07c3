// Stand-in for 2D Toolkit (tk2d): a button behaviour whose enabled the scripts set, and the sprite
// collection type that tk2dRuntime.ISpriteCollectionForceBuild names.
using UnityEngine;

public class tk2dButton : MonoBehaviour { }

public class tk2dSpriteCollectionData { }
