/*
 * Opens a message panel of a given size, or a dialogue that calls onOk or onCancel.
 */
using System;

namespace GameLogic
{
	public interface IStateMachineShowDialoguePanel
	{
		void ShowMessagePanel(string text, MessagePanelGui.PanelSize size);
		void ShowDialoguePanel(string text, Action onOk, Action onCancel);
	}
}
