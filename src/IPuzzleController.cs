/*
 * Puzzle controller hooks: entering, each update with the elapsed time, and exiting.
 */
namespace GameLogic
{
  public interface IPuzzleController
  {
    void OnEnter();
    void OnUpdate(float elapse);
    void OnExit();
  }
}
