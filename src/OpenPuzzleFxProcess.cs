/*
 * Effect process in the simple puzzle group that records which tile, by its right coordinate,
 * opens.
 */
namespace GameLogic
{
  public class OpenPuzzleFxProcess : FxProcess
  {
    public readonly Index2<RightCoord> TilePosition;

    public OpenPuzzleFxProcess(Index2<RightCoord> tilePosition)
      : base(GroupType.PuzzleSimple)
    {
      TilePosition = tilePosition;
    }
  }
}
