/*
 * Turns a radio button into a toggle. Each click flips Selected, applies the new value and passes
 * it to the callback stored by SetListener.
 */
using System;
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    public class CheckboxGui : RadioButtonGui {
        private Action<bool> OnChangeValue;
        public CheckboxGui(GameObject gameObject, ILocalizer localizer, LocalizedTextType localizedTextType) : base(gameObject, localizer, localizedTextType) {
            SetClickAction(OnClick, SoundType.Button);
        }

        public void SetListener(Action<bool> onChangeValue) {
            OnChangeValue = onChangeValue;
        }

        private void OnClick() {
            var selected = !Selected;
            SetSelected(selected);
            // The callback is invoked with no null check, so SetListener must be called before the
            // first click.
            OnChangeValue(selected);
        }
    }
}
