/*
 * One cell of a mosaic picture, made from a prefab. It is placed from its grid coordinate and
 * shows a crystal sprite chosen by crystal index and palette slot. Each update either shakes it in
 * place, using MosaicCellRender's per-cell shift and rotation, or returns it to rest.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class PictureColorGui : ImageGui {
        private readonly ResourceReferenceManager ResourceReferenceManager;
        private readonly ImageGui Color;
        private readonly Index2<LevelGrid> CellCoord;
        private readonly Vector2 Position;
        public PictureColorGui(ResourceReferenceManager resourceReferenceManager, Index1<CrystalSet> crystalIndex, Index1<PaletteSlot> paletteSlotIndex, GameObjectGui parent, Index2<LevelGrid> cellCoord, GameObject gameObject) : base(gameObject) {
            ResourceReferenceManager = resourceReferenceManager;
            CellCoord = cellCoord;
            SetParent(parent);
            // The column maps to x and the row to negative y, with a scale of 10 per cell. Column
            // 3, row 2 gives (30, -20).
            Position = new Vector2(cellCoord.Column, -cellCoord.Row) * 10;
            SetVirtualPosition(Position);
            Color = new ImageGui(GetChild("Color"));
            // The Color child is switched on here explicitly, so the sprite shows whatever the
            // prefab's default state is.
            Color.SetActive(true);
            Color.SetSprite(resourceReferenceManager.GetCrystalSpriteName(crystalIndex, paletteSlotIndex));
        }
        public static PictureColorGui Create(ResourceReferenceManager resourceReferenceManager, Index1<CrystalSet> crystalIndex, Index1<PaletteSlot> paletteSlotIndex, GameObjectGui parent, Index2<LevelGrid> cellCoord) {
            return new PictureColorGui(resourceReferenceManager, crystalIndex, paletteSlotIndex, parent, cellCoord, RenderHelper.CreateGameObject("Gui/PictureColorGui"));
        }

        /// <summary>
        /// time is passed through as given rather than accumulated, so the caller supplies a
        /// running time. It is divided by 3 to slow the shake, the shift is scaled by 10 and the
        /// rotation by 1. When over is false, the cell snaps back to Position with zero rotation.
        /// </summary>
        public void OnUpdate(float time, bool over) {
            if(over) {
                var shake = MosaicCellRender.GetShakeShift(CellCoord, time / 3) * 10;
                var rotation = MosaicCellRender.GetShakeRotation(CellCoord, time / 3) * 1;
                SetVirtualPosition(Position + shake);
                SetRotation(rotation);
            } else {
                SetVirtualPosition(Position);
                SetRotation(0);
            }
        }
    }
}
