/*
 * Base for every level-menu effect renderer. It keeps the controller interface so subclasses reach
 * the panels, messages and stats.
 */
namespace GameLogic
{
	using Assets.Utils;

	public abstract class LevelMenuFxProcessRender : FxProcessRender
	{
		#region Fields
		protected readonly ILevelMenuFxController LevelMenuFxController;
		#endregion

		protected LevelMenuFxProcessRender(ILevelMenuFxController levelMenuFxController, FxProcess stateFxProcess)
			: base(stateFxProcess)
		{
			LevelMenuFxController = levelMenuFxController;
		}
	}
}
