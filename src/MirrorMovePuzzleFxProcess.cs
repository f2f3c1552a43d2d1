namespace GameLogic
{
  /// <summary>
  /// Swap of two mirror tiles, given by their right coordinates.
  /// </summary>
  public class MirrorMovePuzzleFxProcess : FxProcess
  {
    public readonly Index2<RightCoord> TileRightCoord1;
    public readonly Index2<RightCoord> TileRightCoord2;

    public MirrorMovePuzzleFxProcess(Index2<RightCoord> tileRightCoord1, Index2<RightCoord> tileRightCoord2)
      : base(GroupType.PuzzleSimple)
    {
      TileRightCoord1 = tileRightCoord1;
      TileRightCoord2 = tileRightCoord2;
    }
  }
}
