/*
 * Drives an animated button through two bools passed to SetBool, "Selected" and "Available", and a
 * "Label" child filled from the localizer. The label text changes only when RefreshLocalization
 * runs, once in the constructor and again on each later call. Selected keeps the last value set so
 * that subclasses can read it.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Button with a localized label, a selected mark and an available look.
    /// </summary>
    public class RadioButtonGui : AnimButtonGui {
        private readonly ILocalizer Localizer;
        private readonly LocalizedTextType LocalizedTextType;
        private readonly TextGui Label;
        protected bool Selected { get; private set; }

        public RadioButtonGui(GameObject gameObject, ILocalizer localizer, LocalizedTextType localizedTextType) : base(gameObject) {
            Localizer = localizer;
            LocalizedTextType = localizedTextType;
            Label = new TextGui(GetChild("Label"));
            RefreshLocalization();
        }

        public void SetSelected(bool selected) {
            Selected = selected;
            SetBool("Selected", selected);
        }

        public void SetAvailable(bool available) {
            SetBool("Available", available);
        }

        public void RefreshLocalization() {
            Label.SetText(Localizer.GetLocalizedText(LocalizedTextType));
        }
    }
}
