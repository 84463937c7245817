using System.Reflection;
using System.Windows.Forms;

namespace BrareRex {
    static class Prosirenja {
        /// <summary>
        /// DoubleBuffered is protected on Control, so it is set through reflection.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dgv, bool ukljuceno) {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgv, ukljuceno, null);
        }
    }
}
