/*
 * Window for choosing a crystal. It builds one button per CrystalSet entry, each with a sprite
 * from the settings palette, plus an OK button and a Selection marker. Clicks go to an IListener
 * that SetListener stores and wires to the buttons, so it must be called before any click.
 * RefreshSelectedCrystal reads the current choice from SettingsManager and moves the marker to
 * that button. OnUpdate forwards the frame time to every button.
 */
using UnityEngine;
using DataBaseLib;
using Utils;

namespace GameLogic {
    public class CrystalWindowPanelGui : WindowPanelGui {
        public interface IListener {
            void OnSelectCrystal(Index1<CrystalSet> crystalIndex);
            void OnCrystalWindowOkClick();
        }

        private readonly SettingsManager SettingsManager;
        private readonly ILocalizer Localizer;
        private readonly ResourceReferenceManager ResourceReferenceManager;
        /// <summary>
        /// One button per crystal, indexed by CrystalSet; each is bound to the child named
        /// "CrystalButton" plus its index.
        /// </summary>
        private readonly Array1<CrystalSet, AnimButtonGui> CrystalButton;
        private readonly AnimButtonGui OkButton;
        private IListener Listener;     //Слушает действия на GUI
        private readonly GameObjectGui Selection;
        /// <summary>
        /// Set both by RefreshSelectedCrystal and by clicks. A click changes only this field, not
        /// the marker position.
        /// </summary>
        private Index1<CrystalSet> SelectedCrystalIndex;
        public CrystalWindowPanelGui(ILocalizer localizer, SettingsManager settingsManager, ResourceReferenceManager resourceReferenceManager, GameObject gameObject) : base(gameObject) {
            SettingsManager = settingsManager;
            Localizer = localizer;
            ResourceReferenceManager = resourceReferenceManager;
            OkButton = new AnimButtonGui(GetChild("OkButton"));
            Selection = new GameObjectGui(GetChild("Selection"));
            CrystalButton = new Array1<CrystalSet, AnimButtonGui>(SetInfoHelper.CrystalSet);

            foreach (var crystalIndex in CrystalButton.TraverseIndex()) {
                CrystalButton[crystalIndex] = new AnimButtonGui(GetChild("CrystalButton" + crystalIndex));
                // Every crystal sprite uses the settings palette index, so the buttons show the
                // crystals in that palette's colours.
                CrystalButton[crystalIndex].SetSprite(ResourceReferenceManager.GetCrystalSpriteName(crystalIndex, GameplayHelper.SettingsPaletteIndex));
            }
        }

        public void SetListener(IListener listener) {
            Listener = listener;
            OkButton.SetClickAction(OnOkClick, SoundType.Button);
            foreach (var crystalIndex in CrystalButton.TraverseIndex()) {
                // The per-iteration copy gives each lambda its own crystal index.
                var crystalIndexLocal = crystalIndex;
                CrystalButton[crystalIndexLocal].SetClickAction(
                    () => OnCrystalClick(crystalIndexLocal), SoundType.Button);
            }
        }

        public void RefreshLocalization() {
        }

        /// <summary>
        /// The marker follows the settings value, not the last click. After a click, the marker
        /// moves only when the listener updates the settings and this method is called again.
        /// </summary>
        public void RefreshSelectedCrystal() {
            //Refresh selected crystal
            SelectedCrystalIndex = SettingsManager.CurrentCrystalIndex;
            var selectedCrystalPosition = CrystalButton[SelectedCrystalIndex].GetLocalVirtualPosition();
            Selection.SetLocalPosition(selectedCrystalPosition);
        }

        /// <summary>
        /// Records the clicked index and reports it at once. Listener must already be set.
        /// </summary>
        private void OnCrystalClick(Index1<CrystalSet> crystalIndex) {
            SelectedCrystalIndex = crystalIndex;
            Listener.OnSelectCrystal(SelectedCrystalIndex);
        }

        private void OnOkClick() {
            Listener.OnCrystalWindowOkClick();
        }
        
        /// <summary>
        /// Each button is advanced by the same elapsed time as the panel.
        /// </summary>
        public override void OnUpdate(float elapse) {
            base.OnUpdate(elapse);
            OkButton.OnUpdate(elapse);
            foreach(var crystalButton in CrystalButton) {
                crystalButton.OnUpdate(elapse);
            }
        }
    }
}
