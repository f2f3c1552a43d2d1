/*
 * Checks the progression and effect-sequencing rules through public calls. The first two tests
 * drive a ProfileManager built from DataBaseHelper.Load() and a PurchaseManager, then read back
 * stars, sublevel states and lock statuses. The third test queues chained effect processes in a
 * MoveResult and steps an FxController frame by frame to check when each one completes.
 */
using DataBaseLib;
using Xunit;

namespace GameLogic.Tests
{
	public class RuleTests
	{
		/// <summary>
		/// Wraps the level and sublevel numbers in Index1 values to build the stage key that every
		/// ProfileManager query takes.
		/// </summary>
		private static LevelNumber Stage(int level, int sublevel)
		{
			return new LevelNumber(new Index1<LevelSet>(level), new Index1<SublevelSet>(sublevel));
		}

		/// <summary>
		/// Completes sublevels 1 to 3 with 3 stars each; the tests rely on this unlocking sublevels
		/// 4 and 5 and the next level.
		/// </summary>
		private static void CompleteMain(ProfileManager profileManager, int level)
		{
			for (var sublevel = 1; sublevel <= 3; sublevel++)
			{
				profileManager.CompleteSublevel(Stage(level, sublevel), 3);
			}
		}

		[Fact]
		public void MainStagesUnlockInOrderThenBonusPuzzleAndNextLevel()
		{
			var profileManager = new ProfileManager(DataBaseHelper.Load(), new PurchaseManager());
			Assert.Equal(SublevelStateType.Unlocked, profileManager.GetSublevelStateTypeLogic(Stage(1, 1)));
			Assert.Equal(LockStatus.LockedByLevel, profileManager.GetLockStatusLogic(new Index1<LevelSet>(1)));

			profileManager.CompleteSublevel(Stage(1, 1), 2);
			// The second, lower result does not overwrite the first, so the star count read next
			// stays at 2.
			profileManager.CompleteSublevel(Stage(1, 1), 1);
			Assert.Equal(2, profileManager.GetSublevelStarLogic(Stage(1, 1)));
			Assert.Equal(SublevelStateType.Unlocked, profileManager.GetSublevelStateTypeLogic(Stage(1, 2)));
			// Sublevel 4 stays None while any of the first three sublevels is incomplete.
			Assert.Equal(SublevelStateType.None, profileManager.GetSublevelStateTypeLogic(Stage(1, 4)));
			Assert.Equal(SublevelStateType.Unlocked, profileManager.GetSublevelStateTypeVisual(Stage(1, 1)));

			CompleteMain(profileManager, 1);
			Assert.Equal(SublevelStateType.Unlocked, profileManager.GetSublevelStateTypeLogic(Stage(1, 4)));
			Assert.Equal(SublevelStateType.Unlocked, profileManager.GetSublevelStateTypeLogic(Stage(1, 5)));
			Assert.Equal(SublevelStateType.Unlocked, profileManager.GetSublevelStateTypeLogic(Stage(2, 1)));
			Assert.Equal(LockStatus.None, profileManager.GetLockStatusLogic(new Index1<LevelSet>(1)));
			// Logic and visual statuses are queried separately and can disagree, as here.
			Assert.Equal(LockStatus.LockedByLevel, profileManager.GetLockStatusVisual(new Index1<LevelSet>(1)));
			Assert.Equal(LockStatus.None, profileManager.GetLockStatusLogic(new Index1<LevelSet>(3)));
			Assert.False(profileManager.NeedShowMainLevelsComplete());
		}

		[Fact]
		public void PurchaseLockHoldsUntilBought()
		{
			var purchaseManager = new PurchaseManager();
			var profileManager = new ProfileManager(DataBaseHelper.Load(), purchaseManager);
			CompleteMain(profileManager, 1);
			CompleteMain(profileManager, 2);
			// Finishing level 2 does not open level 3 while it is locked by purchase.
			profileManager.SetCurrentLevelIndex(new Index1<LevelSet>(2));
			Assert.Equal(LockStatus.LockedByPurchase, profileManager.GetLockStatusLogic(new Index1<LevelSet>(2)));
			Assert.Equal(SublevelStateType.None, profileManager.GetSublevelStateTypeLogic(Stage(3, 1)));
			Assert.True(profileManager.NeedAttentionButton());
			Assert.True(profileManager.GetNeedPaywallButton());

			// After the purchase the lock falls back to LockedByLevel, and only a fresh completion
			// of sublevel (2,3) opens level 3.
			purchaseManager.SetState(true, true);
			Assert.Equal(LockStatus.LockedByLevel, profileManager.GetLockStatusLogic(new Index1<LevelSet>(2)));
			Assert.False(profileManager.NeedAttentionButton());
			profileManager.CompleteSublevel(Stage(2, 3), 3);
			Assert.Equal(SublevelStateType.Unlocked, profileManager.GetSublevelStateTypeLogic(Stage(3, 1)));
			Assert.Equal(LockStatus.None, profileManager.GetLockStatusLogic(new Index1<LevelSet>(2)));
		}

		/// <summary>
		/// Counts its own updates: it finishes on the first and asks to be destroyed on the third,
		/// so finishing and destruction fall on different frames.
		/// </summary>
		private class StepRender : FxProcessRender
		{
			private int Steps;

			public StepRender(FxProcess fxProcess)
				: base(fxProcess)
			{
			}

			public override void OnStartProcess()
			{
			}

			public override void OnUpdateProcess(float elapse)
			{
				Steps++;
				if (Steps == 1)
					Finish();
				if (Steps == 3)
					SetNeedDestroy();
			}

			public override void OnDestroyProcess()
			{
			}
		}

		private class StepFxController : FxController
		{
			public override FxProcessRender GetFxProcessRender(FxProcess fxProcess)
			{
				// Only the arrow process gets the stepping render, and every other process here
				// must be a TimeoutFxProcess for the cast to hold.
				return fxProcess is UnlockRightArrowFxProcess ? new StepRender(fxProcess) : (FxProcessRender)new TimeoutFxProcessRender((TimeoutFxProcess)fxProcess);
			}
		}

		[Fact]
		public void EffectStartsWhenWhatItFollowsIsFinishedOrDestroyed()
		{
			var fxController = new StepFxController();
			var moveResult = new MoveResult();
			var step = moveResult.Add(new UnlockRightArrowFxProcess());
			var afterFinish = moveResult.Add(new TimeoutFxProcess(0.1f, FxProcess.GroupType.LevelMenu));
			afterFinish.StartAfter(step);
			var afterDestroy = moveResult.Add(new TimeoutFxProcess(0.1f, FxProcess.GroupType.LevelMenu));
			// Chains the three processes so that each one waits on the one before it.
			afterDestroy.StartAfter(afterFinish);
			fxController.Execute(moveResult);

			fxController.OnUpdate(0.05f);
			Assert.True(step.Finished);
			Assert.False(afterFinish.Finished);
			// Two more 0.05 s updates make up afterFinish's 0.1 s timeout.
			fxController.OnUpdate(0.05f);
			fxController.OnUpdate(0.05f);
			Assert.True(afterFinish.Finished);
			Assert.False(afterDestroy.Finished);
			fxController.OnUpdate(0.05f);
			fxController.OnUpdate(0.05f);
			Assert.True(afterDestroy.Finished);
			// Nothing stays in process once all three chained effects have finished.
			Assert.False(fxController.InProcess());
		}
	}
}
