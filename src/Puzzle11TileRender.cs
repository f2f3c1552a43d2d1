/*
 * Draws one mirror tile, whose BackSide child receives the same material, texture and texture
 * scale as the front. MoveTo records a new board position and starts a 0.333 s animation. During
 * the animation, OnUpdate swings the tile 180 degrees about the midpoint between its old and new
 * positions, shifted by -1 on z. Once the animation ends, the tile snaps to the new position and
 * to the flip state computed for that position.
 */
using DataBaseLib;
using UnityEngine;
using Utils;

namespace GameLogic
{
  public class Puzzle11TileRender : PuzzleTileRender
  {
    public RealCoord SetInfoRealCoord;
    public Index2<RealCoord> RealCoord;

    
    private GameObject BackSide;

    private Vector3 Position;

    /// <summary>
    /// Whether the tile is shown turned by 180 degrees. CalcFlip derives it from the board
    /// position.
    /// </summary>
    private bool Flip = false;

    
    private SimpleAnimator MoveAnimator = new SimpleAnimator(0.333f);
    private Vector3 AxisPosition;
    private Vector3 AxisShift;
    private Vector3 AxisDirection;

    private bool FlipPrev = false;

    public Puzzle11TileRender(
      RealCoord setInfoRealCoord,
      Index2<RealCoord> realCoord,
      GameObject puzzleGameObject,
      Index2<RightCoord> rightCoord,
      Index1<LevelSet> levelIndex,
      AssetBundleManager assetBundleManager)
      : base(puzzleGameObject, rightCoord, levelIndex,
        PrefabType.Mirror,
        MaterialType.Unlit, assetBundleManager)
    {
      SetInfoRealCoord = setInfoRealCoord;
      RealCoord = realCoord;
      Position = PuzzleHelper.GetPositionLocal(realCoord, 3);
      Flip = CalcFlip(RealCoord);
    }

    protected override void Init()
    {
      BackSide = RenderHelper.GetChild(GameObject, "BackSide");
    }

    public void MoveTo(Index2<RealCoord> realCoord, bool first)
    {
      var realCoordPrev = RealCoord;

      RealCoord = realCoord;

      AxisPosition = (
        PuzzleHelper.GetPositionLocal(realCoord, 3) + PuzzleHelper.GetPositionLocal(realCoordPrev, 3)) / 2;
      // Vector from the old position to the midpoint. The swing computes AxisPosition minus the
      // rotated shift: at progress 0 this gives the old position, and at 180 degrees the shift is
      // reversed, giving the new position.
      AxisShift =  AxisPosition - PuzzleHelper.GetPositionLocal(realCoordPrev, 3);
      FlipPrev = Flip;

      MoveAnimator.Start();

      AxisDirection = new Vector3(0, 0, 1);
      Position = PuzzleHelper.GetPositionLocal(realCoord, 3);
      Flip = CalcFlip(realCoord);
    }

    public bool CalcFlip(Index2<RealCoord> realCoord)
    {
      // True when the board position and the tile's RightCoord differ by an odd total of rows and
      // columns. For example, a tile whose RightCoord is (0,0) sitting at (1,2) gives a total of
      // 3, so it is flipped.
      var delta = realCoord.ToOtherIndex<RightCoord>().Minus(RightCoord);
      return (delta.Column + delta.Row).Mod(2) == 1;
    }

    public void OnUpdate(float elapse)
    {
      MoveAnimator.OnUpdate(elapse);
      
      if (MoveAnimator.InProgress)
      {
        Quaternion rotation = Quaternion.AngleAxis(MoveAnimator.Progress * 180f, AxisDirection);
        Vector3 position = AxisPosition - rotation * AxisShift + new Vector3(0, 0, -1);

        SetCurrentPosition(position);
        SetCurrentRotation(rotation * RotationFromFlip(FlipPrev));
      }
      else
      {
        SetCurrentRotation(RotationFromFlip(Flip));
        SetCurrentPosition(Position);
      }
    }

    public static Quaternion RotationFromFlip(bool flip)
    {
      return flip == false ? Quaternion.identity : Quaternion.Euler(0, 0, 180);
    }
    
    public override void SetMaterialScale(Vector2 scale, Vector2 offset)
    {
      base.SetMaterialScale(scale, offset);
      var material = BackSide.GetComponent<MeshRenderer>().material;
      material.SetTextureScale("_MainTex", scale);
      material.SetTextureOffset("_MainTex", offset);
    }

    public override void SetMaterialTexture(Texture texture)
    {
      base.SetMaterialTexture(texture);
      BackSide.GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
    }

    public override void SetMaterial(Material material)
    {
      base.SetMaterial(material);
      BackSide.GetComponent<Renderer>().material = material;
    }
  }
}
