using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CommonResources
{
    /// <summary>
    /// Codes of the progress messages sent to the caller's window. The PM_ names are the same
    /// values as their PROGRESS_ twins, so a host window reads both service classes alike.
    /// </summary>
    public enum PROGRESS_MESSAGE
    {
        PROGRESS_TEXT = 0,
        PROGRESS_MAX_VALUE = 1,
        PROGRESS_CURRENT_VALUE = 2,
        PROGRESS_END_VALUE = 3,

        PM_FILE_NAME = PROGRESS_TEXT,
        PM_STARTING = PROGRESS_MAX_VALUE,
        PM_ANALYZE = PROGRESS_CURRENT_VALUE,
        PM_ENDED = PROGRESS_END_VALUE,
    }

    public class CommonFunctions
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr User32SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Win32 SendMessage of user32.dll
        /// </summary>
        public IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            return User32SendMessage(hWnd, Msg, wParam, lParam);
        }

        /// <summary>
        /// Returns the DefaultValueAttribute value of the enum member, or an empty string where
        /// the value has no member or the member no attribute.
        /// </summary>
        public string GetEnumDefaultValue(Enum value)
        {
            string name = Enum.GetName(value.GetType(), value);
            if (name == null)
                return string.Empty;
            FieldInfo field = value.GetType().GetField(name);
            DefaultValueAttribute[] attributes = (DefaultValueAttribute[])field.GetCustomAttributes(typeof(DefaultValueAttribute), false);
            if (attributes.Length == 0 || attributes[0].Value == null)
                return string.Empty;
            return attributes[0].Value.ToString();
        }
    }
}
