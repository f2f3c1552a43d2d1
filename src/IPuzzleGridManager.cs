/*
 * Puzzle grid hooks: an update with the elapsed time, and Destroy.
 */
namespace GameLogic
{
  public interface IPuzzleGridManager
  {
    void OnUpdate(float elapse);
    void Destroy();
  }
}
