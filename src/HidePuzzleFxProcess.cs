/*
 * A puzzle effect process in the PuzzleSimple group that carries the grid positions of the tiles
 * it acts on.
 */
using System.Collections.Generic;

namespace GameLogic
{
  public class HidePuzzleFxProcess : FxProcess
  {
    public readonly List<Index2<RightCoord>> TilePositionList;

    public HidePuzzleFxProcess(List<Index2<RightCoord>> tilePositionList)
      : base(GroupType.PuzzleSimple)
    {
      TilePositionList = tilePositionList;
    }
  }
}
