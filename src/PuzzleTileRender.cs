/*
 * Wraps one instantiated prefab as a puzzle tile. The protected constructor loads the prefab named
 * by PrefabType, parents it to the puzzle object, enables its collider, runs Init, and gives it a
 * copy of the material named by MaterialType. The public constructor then also sets the level's
 * puzzle image as the texture, and the texture scale and offset choose which part of it shows.
 */
using UnityEngine;

namespace GameLogic
{
  /// <summary>
  /// One tile of a puzzle, a prefab under the puzzle object; with a level it shows that level's
  /// picture.
  /// </summary>
  public class PuzzleTileRender
  {
    public enum MaterialType
    {
      Unlit,
      Blue
    }

    public enum PrefabType
    {
      Tile,
      Mirror,
      Background
    }

    public GameObject GameObject { get; private set; }
    public Index2<RightCoord> RightCoord { get; private set; }

    public PuzzleTileRender(GameObject puzzleGameObject, Index2<RightCoord> rightCoord, Index1<LevelSet> levelIndex,
      PrefabType prefabType, MaterialType materialType, AssetBundleManager assetBundleManager)
      : this(puzzleGameObject, rightCoord, prefabType, materialType, assetBundleManager)
    {
      SetMaterialTexture(assetBundleManager.Load<Texture>(PuzzleHelper.GetPuzzleImageName(levelIndex)));
    }

    protected PuzzleTileRender(GameObject puzzleGameObject, Index2<RightCoord> rightCoord,
      PrefabType prefabType, MaterialType materialType, AssetBundleManager assetBundleManager)
    {
      // Enum names double as asset names, so PrefabType.Mirror loads "Puzzle/Mirror" and
      // MaterialType.Blue loads "Puzzle/Blue".
      GameObject = Object.Instantiate(assetBundleManager.Load<GameObject>("Puzzle/" + prefabType));
      GameObject.transform.SetParent(puzzleGameObject.transform, false);
      GameObject.GetComponent<BoxCollider>().enabled = true;
      RightCoord = rightCoord;
      // Init runs after RightCoord is set and before the material is replaced, so overrides can
      // use the coordinate.
      Init();
      // Copying the loaded material keeps this tile's texture and scale changes away from the
      // shared asset and from other tiles.
      SetMaterial(new Material(assetBundleManager.Load<Material>("Puzzle/" + materialType)));
    }

    protected virtual void Init()
    {
    }

    protected void SetCurrentPosition(Vector3 position)
    {
      GameObject.transform.localPosition = position;
    }

    protected void SetCurrentRotation(Quaternion rotation)
    {
      GameObject.transform.localRotation = rotation;
    }

    public void SetColliderEnabled(bool enabled)
    {
      GameObject.GetComponent<BoxCollider>().enabled = enabled;
    }

    public virtual void SetMaterialScale(Vector2 scale, Vector2 offset)
    {
      var material = GameObject.GetComponent<MeshRenderer>().material;
      material.SetTextureScale("_MainTex", scale);
      material.SetTextureOffset("_MainTex", offset);
    }

    public virtual void SetMaterialTexture(Texture texture)
    {
      GameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
    }

    public virtual void SetMaterial(Material material)
    {
      GameObject.GetComponent<Renderer>().material = material;
    }
  }
}
