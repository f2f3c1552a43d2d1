using UnityEngine;

namespace GameLogic {
    /// <summary>
    /// Shake of a picture cell: each cell moves on its own phase, from its row and column.
    /// </summary>
    public static class MosaicCellRender {
        public static Vector2 GetShakeShift(Index2<LevelGrid> cellCoord, float time) {
            return new Vector2(Mathf.Sin(time * 40 + cellCoord.Row), Mathf.Cos(time * 35 + cellCoord.Column)) * 0.1f;
        }

        /// <summary>
        /// In degrees, up to 5 either way.
        /// </summary>
        public static float GetShakeRotation(Index2<LevelGrid> cellCoord, float time) {
            return Mathf.Sin(time * 30 + cellCoord.Row + cellCoord.Column) * 5;
        }
    }
}
