/*
 * Keeps one selection frame, loaded from Resources and parented to the puzzle object, hidden until
 * Show. Show stores the tile and depth, applies the current Color and places the frame. Each
 * OnUpdate then copies the tile's local position moved by -Z on z, until Hide clears the tile.
 */
using UnityEngine;

namespace GameLogic
{
  /// <summary>
  /// Frame in front of the tile under the pointer; it follows the tile while it moves.
  /// </summary>
  public class PuzzleTileSelection
  {
    public static readonly Color GreenColor = Color.green;
    private readonly GameObject GameObject;
    private PuzzleTileRender PuzzleTile;
    private float Z;
    public Color Color { get; set; }

    public PuzzleTileSelection(GameObject puzzleGameObject)
    {
      GameObject = RenderHelper.CreateGameObject("Puzzle/Selection");
      GameObject.transform.SetParent(puzzleGameObject.transform, false);
      GameObject.SetActive(false);
      Color = Color.white;
    }

    public void Show(PuzzleTileRender puzzleTile, float z)
    {
      PuzzleTile = puzzleTile;
      Z = z;
      // Color is read only here, so changing it takes effect at the next Show.
      GameObject.GetComponent<Renderer>().material.color = Color;
      GameObject.SetActive(true);
      OnUpdate(0);
    }

    public void Hide()
    {
      PuzzleTile = null;
      GameObject.SetActive(false);
    }

    public void OnUpdate(float elapse)
    {
      if (PuzzleTile != null)
      {
        GameObject.transform.localPosition = PuzzleTile.GameObject.transform.localPosition - new Vector3(0, 0, Z);
      }
    }
  }
}
