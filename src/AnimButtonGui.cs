/*
 * Wraps a Unity button with its Animator and EventTrigger. Pointer enter and exit entries keep
 * PointerOver current. SetClickAction installs a single click handler that runs OnPressed, plays
 * the sound and then calls the action. The animation methods set Animator parameters by name, and
 * subclasses hook into OnPressed and OnUpdate.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Animated button. It knows whether the pointer is over it; a new click action replaces the
    /// one before.
    /// </summary>
    public class AnimButtonGui : GameObjectGui {
        private readonly Button Button;
        private readonly Animator Animator;
        protected bool PointerOver { get; private set; }

        public AnimButtonGui(GameObject gameObject) : base(gameObject) {
            Button = gameObject.GetComponent<Button>();
            Animator = gameObject.GetComponent<Animator>();
            var eventTrigger = gameObject.GetComponent<EventTrigger>();
            // Clearing first drops any entries set up on the prefab, so only the two pointer
            // entries added below run.
            eventTrigger.triggers.Clear();
            AddPointerEntry(eventTrigger, EventTriggerType.PointerEnter, true);
            AddPointerEntry(eventTrigger, EventTriggerType.PointerExit, false);
        }

        private void AddPointerEntry(EventTrigger eventTrigger, EventTriggerType eventTriggerType, bool over) {
            var entry = new EventTrigger.Entry { eventID = eventTriggerType };
            // The lambda sets a fixed value, so entering sets true and leaving sets false.
            entry.callback.AddListener(data => PointerOver = over);
            eventTrigger.triggers.Add(entry);
        }

        public void SetClickAction(Action action, SoundType soundType) {
            // Removing first keeps a single handler, so calling again replaces the action rather
            // than adding a second one.
            Button.onClick.RemoveAllListeners();
            Button.onClick.AddListener(() => {
                OnPressed();
                SoundManager.Instance.Play(soundType);
                action();
            });
        }

        protected virtual void OnPressed() {
        }

        public void SetSprite(string spriteName) {
            GameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(spriteName);
        }

        public void SetInteractable(bool interactable) {
            Button.interactable = interactable;
        }

        public void ShowAnimation() {
            AnimatorHelper.SetTrigger(Animator, AnimationTriggerType.Show);
        }

        public void SetBoolTrigger(AnimationTriggerType trigger, bool value) {
            // The enum member name is the Animator parameter name, so Show sets the bool called
            // Show.
            Animator.SetBool(trigger.ToString(), value);
        }

        protected void SetBool(string name, bool value) {
            Animator.SetBool(name, value);
        }

        public virtual void OnUpdate(float elapse) {
        }
    }
}
