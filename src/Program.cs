using System;
using System.Windows.Forms;

namespace BrareRex {
    static class Program {
        /// <summary>
        /// The operator's name comes as the first command-line argument and goes into the title.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.Run(new Reklamacije(args.Length > 0 ? args[0] : null));
        }
    }
}
