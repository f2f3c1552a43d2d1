using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameLogic
{
  /// <summary>
  /// The tiles of a puzzle under one puzzle object, which is destroyed when the puzzle ends.
  /// </summary>
  public abstract class PuzzleGridManager<TProgress, TTile> : IPuzzleGridManager where TTile : PuzzleTileRender
  {
    private readonly AssetBundleManager AssetBundleManager;
    private RightCoord SetInfo;
    protected TProgress PuzzleProgress { get; private set; }
    protected GameObject PuzzleGameObject { get; private set; }

    protected PuzzleGridManager(TProgress progress, AssetBundleManager assetBundleManager)
    {
      PuzzleProgress = progress;
      AssetBundleManager = assetBundleManager;
      PuzzleGameObject = new GameObject("Puzzle");
    }

    /// <summary>
    /// The level's whole picture behind the tiles.
    /// </summary>
    protected PuzzleTileRender CreateBackground(RightCoord setInfo, PuzzleTileRender.MaterialType materialType, Index1<LevelSet> levelIndex)
    {
      SetInfo = setInfo;
      var background = new PuzzleTileRender(PuzzleGameObject, new Index2<RightCoord>(0, 0), levelIndex,
        PuzzleTileRender.PrefabType.Background, materialType, AssetBundleManager);
      background.GameObject.transform.localPosition = new Vector3((setInfo.ColumnCount - 1) / 2f, -(setInfo.RowCount - 1) / 2f, 5);
      background.GameObject.transform.localScale = new Vector3(setInfo.ColumnCount, setInfo.RowCount, 1);
      return background;
    }

    /// <summary>
    /// Makes the tile show its own part of the picture.
    /// </summary>
    protected void SetScaleOffset(TTile puzzleTile)
    {
      var scale = new Vector2(1f / SetInfo.ColumnCount, 1f / SetInfo.RowCount);
      var offset = new Vector2(puzzleTile.RightCoord.Column * scale.x, (SetInfo.RowCount - 1 - puzzleTile.RightCoord.Row) * scale.y);
      puzzleTile.SetMaterialScale(scale, offset);
    }

    public abstract void OnUpdate(float elapse);

    protected abstract IEnumerable<TTile> TraversePuzzleTile();

    /// <summary>
    /// The tile under the pointer, or null.
    /// </summary>
    public TTile GetSelectedPuzzleTile(Camera camera)
    {
      RaycastHit hit;
      if (!Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
        return null;
      return TraversePuzzleTile().FirstOrDefault(tile => tile.GameObject == hit.transform.gameObject);
    }

    public void Destroy()
    {
      Object.Destroy(PuzzleGameObject);
    }
  }
}
