/*
 * Extension methods that format vectors and level numbers as bracketed, comma-separated text for
 * logging.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    public static class LogHelper {
        /// <summary>
        /// string.Format uses the current culture, so 1.5 may print as "1,5" and make the
        /// separators ambiguous.
        /// </summary>
        public static string Log(this Vector2 vector) {
            return string.Format("[{0}, {1}]", vector.x, vector.y);
        }
        public static string Log(this Vector3 vector) {
            return string.Format("[{0}, {1}, {2}]", vector.x, vector.y, vector.z);
        }
        public static string Log(this Vector4 vector) {
            return string.Format("[{0}, {1}, {2}, {3}]", vector.x, vector.y, vector.z, vector.w);
        }
        /// <summary>
        /// Level 3, sublevel 7 gives "[3, 7]".
        /// </summary>
        public static string Log(this LevelNumber levelNumber) {
            return string.Format("[{0}, {1}]", levelNumber.Level, levelNumber.Sublevel);
        }
    }
}
