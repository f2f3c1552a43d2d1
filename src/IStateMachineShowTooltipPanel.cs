/*
 * Shows a localized tooltip at a position, and hides it again.
 */
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
	public interface IStateMachineShowTooltipPanel
	{
		void ShowTooltipPanel(LocalizedTextType localizedTextType, Vector3 position);
		void HideTooltipPanel();
	}
}
