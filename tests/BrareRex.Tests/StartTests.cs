/*
 * Runs the program's entry point with the argument "Marko" while a polling timer reads the first
 * Reklamacije form's title and edit-group state, then closes that form; the assertions check those
 * values and that no form stays open.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrareRex.Tests {
    public class StartTests {
        [Fact]
        public void ProgramOpensTheWindowWithTheOperatorAndTheEditGroupLockedAndClosingItEnds() {
            string naslov = null;
            bool? urediOtkljucano = null;
            Timer tajmer = new Timer { Interval = 100 };
            tajmer.Tick += (s, e) => {
                Form forma = Application.OpenForms.OfType<Reklamacije>().FirstOrDefault();
                if (forma != null) {
                    // Stopping first keeps a later tick from reading or closing the form again.
                    tajmer.Stop();
                    naslov = forma.Text;
                    urediOtkljucano = Pomoc.Kontrola<GroupBox>(forma, "gbEdit").Enabled;
                    forma.Close();
                }
            };
            tajmer.Start();
            // A Windows Forms timer ticks only while a message loop runs on this thread, so the
            // polling happens inside this call.
            typeof(Reklamacije).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "Marko" } });
            tajmer.Dispose();

            Assert.Equal("Reklamacije - Marko", naslov);
            Assert.False(urediOtkljucano);
            Assert.Empty(Application.OpenForms);
        }
    }
}
