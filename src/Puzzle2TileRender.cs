using UnityEngine;

namespace GameLogic
{
  /// <summary>
  /// A memory tile: closed it shows its back, open its value; a found group hides and shows the
  /// picture behind.
  /// </summary>
  public class Puzzle2TileRender : PuzzleTileRender
  {
    private readonly int Value;
    private readonly AssetBundleManager AssetBundleManager;
    private bool Opened;

    public Puzzle2TileRender(int value, GameObject puzzleGameObject, Index2<RightCoord> rightCoord, AssetBundleManager assetBundleManager)
      : base(puzzleGameObject, rightCoord, PrefabType.Tile, MaterialType.Unlit, assetBundleManager)
    {
      Value = value;
      AssetBundleManager = assetBundleManager;
      SetCurrentPosition(PuzzleHelper.GetPositionLocal(rightCoord.ToOtherIndex<RealCoord>(), 3));
      Close();
    }

    /// <summary>
    /// Only a closed tile can be picked.
    /// </summary>
    public bool CanBeSelected()
    {
      return !Opened;
    }

    public void Open()
    {
      Opened = true;
      SetMaterialTexture(AssetBundleManager.Load<Texture>("Puzzle/Value" + Value));
    }

    public void Close()
    {
      Opened = false;
      SetMaterialTexture(AssetBundleManager.Load<Texture>("Puzzle/Closed"));
    }

    public void Hide()
    {
      GameObject.SetActive(false);
    }

    public void OnUpdate(float elapse)
    {
    }
  }
}
