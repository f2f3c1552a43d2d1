/*
 * A puzzle effect process in the PuzzleSimple group that carries the grid positions of the tiles
 * it acts on.
 */
using System.Collections.Generic;

namespace GameLogic
{
  public class ClosePuzzleFxProcess : FxProcess
  {
    public readonly List<Index2<RightCoord>> TilePositionList;

    public ClosePuzzleFxProcess(List<Index2<RightCoord>> tilePositionList)
      : base(GroupType.PuzzleSimple)
    {
      TilePositionList = tilePositionList;
    }
  }
}
