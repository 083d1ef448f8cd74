// Stand-in for the 2D Toolkit (tk2d) plug-in: sprites and text meshes only record and print what
// they show.
using UnityEngine;

public class tk2dSpriteCollectionData : Object {}

public class tk2dBaseSprite : MonoBehaviour {
  public string spriteName;

  public void SetSprite(string name) {
    if (spriteName != name) Engine.Print(gameObject.name + " sprite " + name);
    spriteName = name;
  }
}

public class tk2dSprite : tk2dBaseSprite {}

public class tk2dSlicedSprite : tk2dBaseSprite {}

public class tk2dTextMesh : MonoBehaviour {
  string shown;

  public string text {
    get { return shown; }
    set { if (shown != value) Engine.Print(gameObject.name + " text " + value.Replace("\n", " / ")); shown = value; }
  }
}
