/*
 * Level-select overlay. It holds a fading container, two animated bottom panels with Book and
 * Store buttons, and one page dot per level. A MoveableBool starting at true with speed 1 drives
 * the alpha of both Container and DotPanel. Show, Hide and ShowInstantly set that value and fire
 * the bottom panels' animator triggers, and OnUpdate advances the value and every child each
 * frame. SetListener routes the button and dot clicks to the listener, each dot carrying its level
 * index.
 */
using System;
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class LevelPanelGui : GameObjectGui {
        public interface IListener {
            void OnBookButtonClick();
            void OnStoreButtonClick();
            void OnDotClick(Index1<LevelSet> levelIndex);
        }
        private readonly GameObjectGui Container;
        private readonly AnimGameObjectGui BottomLeftPanel;
        private readonly AnimGameObjectGui BottomRightPanel;
        private readonly TooltipAnimButtonGui BookButton;
        private readonly TooltipAnimButtonGui StoreButton;
        /// <summary>
        /// Child of the Store button rather than of the panel, so it moves with that button's
        /// animation.
        /// </summary>
        private readonly GameObjectGui AttentionIcon;
        private readonly MoveableBool Visible = new MoveableBool(true);
        private readonly GameObjectGui DotPanel;
        /// <summary>
        /// One dot per LevelSet entry, bound to the child "PageDot_" plus the index.
        /// </summary>
        public readonly Array1<LevelSet, PageDotGui> PageDotGui;
        private LevelPanelGui(IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            Container = new GameObjectGui(GetChild("Container"));
            BottomLeftPanel = new AnimGameObjectGui(GetChild("BottomLeftPanel"));
            BottomRightPanel = new AnimGameObjectGui(GetChild("BottomRightPanel"));
            BookButton = new TooltipAnimButtonGui(LocalizedTextType.Book, stateMachine, BottomLeftPanel.GetChild("BookButton"));
            StoreButton = new TooltipAnimButtonGui(LocalizedTextType.Store, stateMachine, BottomRightPanel.GetChild("StoreButton"));
            AttentionIcon = new GameObjectGui(StoreButton.GetChild("AttentionIcon"));
            DotPanel = new GameObjectGui(GetChild("DotPanel"));
            PageDotGui = new Array1<LevelSet, PageDotGui>(SetInfoHelper.LevelSet);
            foreach (Index1<LevelSet> levelIndex in PageDotGui.TraverseIndex()) {
                PageDotGui[levelIndex] = new PageDotGui(DotPanel.GetChild("PageDot_" + levelIndex));
            }
            Visible.SetSpeed(1);
        }
        public static LevelPanelGui Find(IStateMachineShowTooltipPanel stateMachine) {
            var gameObject = RenderHelper.Find("LevelPanelGui");
            return new LevelPanelGui(stateMachine, gameObject);
        }

        public static LevelPanelGui Create(IStateMachineShowTooltipPanel stateMachine, GameObject canvas) {
            var gameObject = RenderHelper.CreateGameObject("Gui/LevelPanelGui");
            var result = new LevelPanelGui(stateMachine, gameObject);
            result.SetParent(canvas);
            return result;
        }

        public void OnUpdate(float elapse) {
            // The value advances first, so both alpha writes below use this frame's value.
            Visible.OnUpdate(elapse);
            foreach (var pageDot in PageDotGui) {
                pageDot.OnUpdate(elapse);
            }
            Container.SetCanvasGroupAlpha(Visible.ValueFloat);
            BookButton.OnUpdate(elapse);
            StoreButton.OnUpdate(elapse);
            DotPanel.SetCanvasGroupAlpha(Visible.ValueFloat);
        }

        public void SetListener(IListener listener) {
            BookButton.SetClickAction(listener.OnBookButtonClick, SoundType.Button);
            StoreButton.SetClickAction(listener.OnStoreButtonClick, SoundType.Button);
            // Copying the index gives each dot's lambda its own level.
            foreach (var item in PageDotGui.TraverseWithIndex()) {
                var levelIndexLocal = item.Index;
                item.Object.SetClickAction(() => listener.OnDotClick(levelIndexLocal), SoundType.Button);
            }
        }

        /// <summary>
        /// Besides fading the container in, it fires the panels' Show triggers and replays both
        /// buttons' show animations.
        /// </summary>
        public void Show() {
            Visible.Set(true);
            BottomLeftPanel.Show();
            BottomRightPanel.Show();
            BookButton.ShowAnimation();
            StoreButton.ShowAnimation();
        }

        /// <summary>
        /// Fades out and fires the panels' Hide triggers; the buttons get no separate call here.
        /// </summary>
        public void Hide() {
            Visible.Set(false);
            BottomLeftPanel.Hide();
            BottomRightPanel.Hide();
        }

        /// <summary>
        /// Visible is set the same way as in Show. Only the bottom panels use the instant trigger,
        /// and the buttons' show animations are not played.
        /// </summary>
        public void ShowInstantly() {
            Visible.Set(true);
            BottomLeftPanel.ShowInstantly();
            BottomRightPanel.ShowInstantly();
        }

        /// <summary>
        /// Passes the flag to the IdleJimJim animation parameter of the Store button.
        /// </summary>
        public void SetStoreButtonIdleJimJim(bool idleJimJim) {
            StoreButton.SetBoolTrigger(AnimationTriggerType.IdleJimJim, idleJimJim);
        }

        public void SetAttentionVisible(bool visible) {
            AttentionIcon.SetActive(visible);
        }
    }
}
